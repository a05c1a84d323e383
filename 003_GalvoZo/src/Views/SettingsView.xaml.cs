/*
 * Keeps the notification auto-delete period in preferences: the constructor restores the picker
 * from the saved day count, the picker handler caches the chosen count, and the update handler
 * saves it with a time that many days ahead.
 */
using CommunityToolkit.Maui.Views;
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class SettingsView : ContentPage
{
    SettingsViewModel _vm;
    int selectedNumberOfDays = 0;
    public SettingsView(SettingsViewModel vm)
    {
        InitializeComponent();
        BindingContext = _vm = vm;
        // An empty value means nothing was saved, so the picker keeps its default selection.
        var value = Preferences.Get(BridaliaAppContants.AutoDeleteDays, string.Empty);
        if (value != "")
        {
            var daysValue = 10;
            // A failed parse sets daysValue to 0, replacing the 10.
            int.TryParse(value, out daysValue);
            // Stored "7" selects index 6, and -1 selects index 0.
            pickerAutoDeletNotifications.SelectedIndex = daysValue == -1 ? 0 : daysValue - 1;
        }
    }

    private void updateNumberOfDaysToDeleteNotifications(object sender, EventArgs e)
    {
        Preferences.Remove(BridaliaAppContants.AutoDeleteDays);
        Preferences.Remove(BridaliaAppContants.LastNotificationsDeletedOn);
        Preferences.Set(BridaliaAppContants.AutoDeleteDays, $"{selectedNumberOfDays}");
        // Saved as now plus the chosen days, so 3 gives a time three days ahead.
        Preferences.Set(BridaliaAppContants.LastNotificationsDeletedOn, $"{DateTime.Now.AddDays(selectedNumberOfDays)}");
    }

    private void onChangedNotificationsIndex(object sender, EventArgs e)
    {
        Picker selected = (Picker)sender;
        int selectedIndex = selected.SelectedIndex;
        if(selectedIndex != -1)
        {
            var value = 0;
            // Item text that does not parse gives a count of 0.
            int.TryParse(selected.Items[selectedIndex], out value);
            selectedNumberOfDays = value;
        }
    }
}
