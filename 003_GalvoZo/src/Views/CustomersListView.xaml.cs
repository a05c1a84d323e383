/*
 * Code-behind for a MAUI page that lists customers, with its view model injected and used as the
 * binding context. The page raises bindable commands when it loads (after a one-second delay) and
 * when it unloads. A tapped customer is passed straight to the view model, and then the list
 * selection is cleared.
 */
using System.Windows.Input;

namespace GalvoZo.Views;

public partial class CustomersListView : ContentPage
{
	/// <summary>
	/// These command properties default to null and are bound one way, so a binding supplies the
	/// commands and the page only executes them.
	/// </summary>
	public static readonly BindableProperty OnLoadedCommandProperty = BindableProperty.Create(nameof(OnLoadedCommand), typeof(ICommand), typeof(CustomersListView), null, BindingMode.OneWay);

	public static readonly BindableProperty OnUnloadCommandProperty = BindableProperty.Create(nameof(OnUnloadCommand), typeof(ICommand), typeof(CustomersListView), null, BindingMode.OneWay);

	public static readonly BindableProperty OnSearchTextChangedCommandProperty = BindableProperty.Create(nameof(OnSearchTextChangedCommand), typeof(ICommand), typeof(CustomersListView), null, BindingMode.OneWay);
    /// <summary>
    /// The handler below calls the view model directly instead of going through a command, so the
    /// page keeps this reference.
    /// </summary>
    GalvoZo.ViewModel.CustomersListViewModel _vm;

    public CustomersListView(GalvoZo.ViewModel.CustomersListViewModel vm)
    {
        InitializeComponent();
        BindingContext = _vm = vm;

        this.Loaded += CustomersListView_Loaded;
        this.Unloaded += CustomersListView_Unloaded;
    }

    private void CustomersListView_Unloaded(object? sender, EventArgs e)
    {
        // With no bound command, the null-conditional call does nothing.
        OnUnloadCommand?.Execute(null);
    }

    private void CustomersListView_Loaded(object? sender, EventArgs e)
    {
        try
        {
            // Since many things needs to be loaded when user is transitioning over and from the MainPage.
            // these things can create laggy experience on the interface. therefore we have to launch the loading of employees
            // on delay
            Task.Delay(1000).ContinueWith(task =>
            {
                // Runs one second after each Loaded event, with a null parameter.
                OnLoadedCommand?.Execute(null);
            }).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
    }



    public ICommand OnLoadedCommand
    {
        get => (ICommand)GetValue(CustomersListView.OnLoadedCommandProperty);
        set => SetValue(CustomersListView.OnLoadedCommandProperty, value);
    }

    public ICommand OnUnloadCommand
    {
        get => (ICommand)GetValue(CustomersListView.OnUnloadCommandProperty);
        set => SetValue(CustomersListView.OnUnloadCommandProperty, value);
    }

    public ICommand OnSearchTextChangedCommand
    {
        get => (ICommand)GetValue(CustomersListView.OnSearchTextChangedCommandProperty);
        set => SetValue(CustomersListView.OnSearchTextChangedCommandProperty, value);
    }

    private async void ShowCustomerDetailsOfSelectedCustomer(object? sender, SelectedItemChangedEventArgs e)
    {
        var customer = e.SelectedItem as LanteRen.BaseStandard.Entity.BridaliaBillingUserProfileBase;
        // Items that are not profiles, and customers with an empty Guid, are ignored. Setting the
        // selection to null below raises this handler again, and this check discards that call.
        if (customer != null && customer.UserGuid != Guid.Empty)
        {
            await _vm.onSelectionChanged(customer);
            // Clearing the selection after the view model finishes lets the same customer be
            // tapped again.
            ListView_CustomerList.SelectedItem = null;
        }
    }
}
