/*
 * A bottom sheet whose tapped controls either push a home page or, after checking the view model's
 * IsTerminalActive flag and asking the user to confirm, raise OnClickBottomSheetControls with a
 * string naming the requested action. The subscriber decides what each string triggers. An
 * inactive terminal only gets a warning and raises nothing.
 */
using CommunityToolkit.Maui.Alerts;
using GalvoZo.ViewModel;
using System;

namespace GalvoZo.Views;

public partial class MapViewBottomSheet : The49.Maui.BottomSheet.BottomSheet
{
    /// <summary>
    /// Data Members
    /// </summary>
    private MapViewBottomSheetViewModel _vm;

    // Create an event handler delegate and event.
    /// <summary>
    /// Events
    /// </summary>
    public event EventHandler OnClickBottomSheetControls;

    /// <summary>
    /// Constructor
    /// </summary>
    public MapViewBottomSheet(MapViewBottomSheetViewModel vm)
    {
        InitializeComponent();
        // The view model is kept in _vm so the tap handlers can read IsTerminalActive, and is also
        // the binding context for the XAML.
        BindingContext = _vm = vm;
    }

    #region Control Events

    private async void GotoHomeView_Tapped(object sender, TappedEventArgs e)
    {
        // A new HomeView with a fresh view model is pushed on each tap, so repeated taps stack
        // pages.
        await Shell.Current.Navigation.PushAsync(new HomeView(new HomeViewModel()));
    }

    private async void ResetSsasView_Tapped(object sender, TappedEventArgs e)
    {
        if (!_vm.IsTerminalActive)
        {
            await Shell.Current.DisplayAlert("Warning", "Selected Terminal is not Activated.", "OK");
            return;
        }

        bool answer = await Shell.Current.DisplayAlert("Please confirm!", "Do you want to Reset SSAS.", "Yes", "No");

        // The action string is passed as the event sender rather than the sheet, so subscribers
        // must compare that string. Answering No raises nothing.
        if (answer == true)
        {
            // Call the event raise method.
            OnClickBottomSheetControls?.Invoke("SsasView", EventArgs.Empty);
        }
    }

    private async void PollPowerView_Tapped(object sender, TappedEventArgs e)
    {
        if (!_vm.IsTerminalActive)
        {
            await Shell.Current.DisplayAlert("Warning", "Selected Terminal is not Activated.", "OK");
            return;
        }

        bool answer = await Shell.Current.DisplayAlert("Please confirm!", "Do you want to Poll Power Status.", "Yes", "No");

        if(answer == true)
        {
            // Call the event raise method.
            OnClickBottomSheetControls?.Invoke("PollPowerStatusView", EventArgs.Empty);
        }
    }

    private async void PollPositionView_Tapped(object sender, TappedEventArgs e)
    {
        if (!_vm.IsTerminalActive)
        {
            await Shell.Current.DisplayAlert("Warning", "Selected Terminal is not Activated.", "OK");
            return;
        }

        bool answer = await Shell.Current.DisplayAlert("Please confirm!", "Do you want to Poll Position.", "Yes", "No");

        // Same check, confirm and raise order as the other guarded handlers; only the prompt and
        // action string differ.
        if (answer == true)
        {
            // Call the event raise method.
            OnClickBottomSheetControls?.Invoke("PollCurrentPositionView", EventArgs.Empty);
        }
    }

    #endregion
}
