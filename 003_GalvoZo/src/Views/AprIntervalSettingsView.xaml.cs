/*
 * Binds the page to its constructor-supplied view model and, once the page has loaded, asks that
 * view model to initialize the interval settings.
 */
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class AprIntervalSettingsView : ContentPage
{
    private readonly AprIntervalSettingsViewModel _vm;

    public AprIntervalSettingsView(AprIntervalSettingsViewModel vm)
    {
        InitializeComponent();
        BindingContext = _vm = vm;
        // The view model's setup runs on each Loaded event rather than at construction.
        Loaded += AprIntervalSettingsView_Loaded;
    }

    private void AprIntervalSettingsView_Loaded(object? sender, EventArgs e)
    {
        _vm.initializeAprSettintsView();
    }
}    
