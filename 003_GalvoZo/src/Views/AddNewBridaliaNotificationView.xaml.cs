/*
 * Binds a notification-settings page to its view model: the constructor restores the saved report
 * format into the picker for the saved sending method, and the picker handlers pass later choices
 * back. Stored format indexes are one-based and picker indexes zero-based.
 */
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class AddNewBridaliaNotificationView : ContentPage
{
    AddNewBridaliaNotificationViewModel _vm;
    public AddNewBridaliaNotificationView(AddNewBridaliaNotificationViewModel vm)
    {
        InitializeComponent();
        BindingContext = _vm = vm;

        if (_vm.NotificationSettingsModel != null)
        {
            switch (_vm.NotificationSettingsModel.NotificationSendingMethod)
            {
                case "Email":
                    pickerNotificationsRerportForEmail.SelectedIndex = (_vm.NotificationSettingsModel.ReportFormatIndex - 1);
                    break;
                case "SMS":
                    pickerNotificationsRerportforSms.SelectedIndex = (_vm.NotificationSettingsModel.ReportFormatIndex - 1);
                    break;
                case "WhatsApp":
                    pickerNotificationsRerportforWhatsApp.SelectedIndex = (_vm.NotificationSettingsModel.ReportFormatIndex - 1);
                    break;
            }
        }
    }

    private void OnSelectedReportSendingMethodIndexChanged(object sender, EventArgs e)
    {
        Picker picker = (Picker)sender;
        int selectedIndex = picker.SelectedIndex;
        // SelectedIndex is -1 when nothing is selected, so the view model is not called then.
        if (selectedIndex != -1)
        {
            _vm.setupViewAccordingToSendingReportType(picker.Items[selectedIndex]);
        }
    }



    private void OnSelectedReportFormateChanged(object sender, EventArgs e)
    {
        Picker picker = (Picker)sender;
        int selectedIndex = picker.SelectedIndex;
        if (selectedIndex != -1)
        {
            // Converts back to the one-based format index, so picker index 0 is passed as 1.
            _vm.setupViewAccordingToSendingReportFormate(picker.Items[selectedIndex], (short)(selectedIndex + 1));
        }
    }
}
