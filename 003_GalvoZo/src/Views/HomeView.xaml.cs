/*
 * Code-behind for the home page: the constructor takes the view model and uses it both as the
 * binding context and as a stored property. OnAppearing asks it to reload each time the page
 * shows, and the tap handlers open the flyout or push notification, account and asset list pages
 * onto the shell's navigation stack.
 */
using GalvoZo.ViewModel;
using LanteRen.BaseStandard.Enums;

namespace GalvoZo.Views;

public partial class HomeView : ContentPage
{
	public HomeView(HomeViewModel data)
	{
		// The binding context is set before the XAML is built, so its bindings resolve against
		// this view model from the start.
		this.BindingContext = data;
		InitializeComponent();
        HomeViewModel = data;
	}

    /// <summary>
    /// The page's data (greeting, asset counts, menu) is loaded each time the page shows, without
    /// blocking the first render.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        HomeViewModel.Initialize_HomeView();
    }

    void btnFlyOutBar_Pressed(object sender, TappedEventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }

    void btnNotifications_Pressed(object sender, TappedEventArgs e)
    {
        // Each tap builds a fresh page and view model, so no state carries over between visits.
        Shell.Current.Navigation.PushAsync(new NotificationsView(new NotificationsViewModel()));
    }

    void btnNameInitials_Pressed(object sender, TappedEventArgs e)
    {
        Shell.Current.Navigation.PushAsync(new AccountDetailsView(new AccountDetailsViewModel()));
    }

    void ActivatedAssetsTapGesture_Tapped(object sender, TappedEventArgs e)
    {
        // This handler and the one below push the same list page; only the enum argument picks
        // enabled or disabled tracking service assets.
        Shell.Current.Navigation.PushAsync(new AssetListView(new AssetListViewModel(new Page { Title = "AssetDetailView" }, BridaliaAssetsListTypeAssociatedWithServiceMobApp.EnabledTrackingService)));
    }

    void DeActivatedAssetsTapGesture_Tapped(object sender, TappedEventArgs e)
    {
        Shell.Current.Navigation.PushAsync(new AssetListView(new AssetListViewModel(new Page { Title = "AssetDetailView" }, BridaliaAssetsListTypeAssociatedWithServiceMobApp.DisabledTrackingService)));
    }

    #region Variables--------------------------------

    /// <summary>
    /// Kept so that OnAppearing can reach the view model without casting BindingContext.
    /// </summary>
    private HomeViewModel HomeViewModel { get; }

    #endregion

}
