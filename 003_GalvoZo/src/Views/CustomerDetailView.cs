using GalvoZo.ViewModel;
namespace GalvoZo.Views;

public partial class CustomerDetailView: ContentPage
{
	CustomerDetailViewModel model;
	public CustomerDetailView(CustomerDetailViewModel vm)
	{
		InitializeComponent();
		BindingContext = vm;
        model = vm;

        // The page opens on the login details section, matching the section the buttons switch
        // between.
        frameBillingProfile.IsVisible = false;
		frameLoginDetail.IsVisible = true;
    }

    private void btnLoginDetail_Clicked(object sender, EventArgs e)
    {
        btnLoginDetail.IsEnabled = false;
        btnBillingSummary.IsEnabled = true;
        btnBillingProfile.IsEnabled = true;

        frameLoginDetail.IsVisible = true;
        frameBillingProfile.IsVisible = false;
    }

    private void btnBillingProfile_Clicked(object sender, EventArgs e)
    {
        btnLoginDetail.IsEnabled = true;
        btnBillingSummary.IsEnabled = true;
        btnBillingProfile.IsEnabled = false;

        frameLoginDetail.IsVisible = false;
        frameBillingProfile.IsVisible = true;
    }

    protected override bool OnBackButtonPressed()
    {
        // The leading "//" makes this an absolute Shell route to HomeView.
        Shell.Current.GoToAsync("//HomeView");
        Shell.Current.Unfocus();
        // Returning true stops the default back navigation, so the absolute route above decides
        // where back goes.
        return true;
    }

}
