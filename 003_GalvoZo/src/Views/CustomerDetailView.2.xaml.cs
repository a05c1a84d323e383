using LanteRen.BaseStandard.Entity;
using GalvoZo.Common;
using GalvoZo.Resources.Localization;
using GalvoZo.Services;
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class CustomerDetailView : ContentPage
{
    public CustomerDetailView(CustomerDetailViewModel model)
    {
        // Copied only when non-blank, so an empty page value never overwrites the name already on
        // the model.
        if (!string.IsNullOrWhiteSpace(CustomerNameOnly))
            model.CustomerNameOnly = CustomerNameOnly;
        InitializeComponent();
        // Set after InitializeComponent so the XAML bindings resolve against this model.
        this.BindingContext = this.ViewModel = model;
        this.ViewModel.LoadCustomerIndex = ChosenCustomerIndex;
        ViewModel.CustomerPageViewInstance = this;
        // Inserted at index 0 only when this model is the very instance held globally.
        if (object.ReferenceEquals(ViewModel, MyApp.CertifiedCustomerGlobal))
        {
            ViewModel.MyCustomers.Insert(0, MyApp.CertifiedCustomerGlobal);
        }
        MyApp._browserControl = MyApp.hybridWebView;
        MyApp._browserControl_DevEnv = MyApp._dwb;
        MyApp._browserControl_DevInstance = MyApp._dwb_2;
        if (Application.Current.MainPage != null)
        {
            Views.MainPage.ClearBackstack(Application.Current.MainPage);
        }
    }

    public CustomerDetailView(CustomerDetailViewModel vm, string loginIdOnlyPar)
        : this(vm)
    {
        this.ViewModel.LoginIDOnlyPar = loginIdOnlyPar;
    }

    void btnDeactivateUserOnClicked(System.Object sender, System.EventArgs e)
    {
    }

    void ddlCustomers_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        if (ddlCustomers.SelectedItem is CustomerDetail c)
        {
            ViewModel.AccountManagerSelectedItem = ddlCustomers.SelectedItem as CustomerDetail;
        }

    }

    void lblAcctManagerLst_Clicked(System.Object sender, System.EventArgs e)
    {
        if (!string.IsNullOrWhiteSpace(lblAcctManagerLst.Text))
        {
            // Matches on FirstName and takes the first hit; with no items source or no match the
            // selection becomes null.
            this.ddlCustomers.SelectedItem = ddlCustomers.ItemsSource?.Cast<CustomerDetail>().FirstOrDefault(x => x.FirstName == lblAcctManagerLst.Text);
            this.btnAddCustomer.IsEnabled = this.btnAddCustomer.IsVisible = true;
        }
        else
        {
            btnAddCustomer.IsEnabled = btnAddCustomer.IsVisible = false;
        }
    }

    async void btnSubDistributorCatalogDownload_Clicked(System.Object sender, System.EventArgs e)
    {
        // Clicks are ignored unless the button is both visible and enabled.
        if (((Button)sender).IsVisible && ((Button)sender).IsEnabled)
        {
            pnlCatalogSharingOptions.IsEnabled = pnlCatalogSharingOptions.IsVisible = true;
        }
    }
}
