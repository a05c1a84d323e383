using GalvoZo.ViewModel;
using System.Net.Http.Json;
using System.Text.Json;
using MonkeyCache.FileStore;
using GalvoZo.Services;
using The49.Maui.BottomSheet;
using Variables = GalvoZo.ViewModel.BridaliaControlListSortGroups;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using GalvoZo.Views.Popups;
using GalvoZo.ViewModel.Bases;
using GalvoZo.Views.Controls;
using GalvoZo.ViewModel.Components;
using GalvoZo.Views.Components;
using GalvoZo.ViewModel.Enums;
using GalvoZo.ViewModel.Models;
using GalvoZo.ViewModel.Helpers;
using GalvoZo.ViewModel.Controls;

namespace GalvoZo.Views;

public partial class HomeView : ContentPage
{
    public HomeView(HomeViewModel homeViewModel)
	{
        try
        {
            InitializeComponent();

            Shell.SetNavBarIsVisible(this, false);
            Shell.SetTabBarIsVisible(this, false);
            // This is assigned before BindingContext so the XAML bindings resolve against the same
            // instance.
            HomeViewModel = homeViewModel;
            BindingContext = HomeViewModel;

            HandleComponentsBindingContext(new ActivityIndicatorContentView() { Root = this });
            // The tab bar gets its own binding context rather than the page's, with TabRoute set
            // to Home.
            var AppTabBarBindingContext = new TabBarViewModel()
            {
                Root = this,
                TabRoute = BridaliaControlPages.Home,
            };
            HandleComponentsBindingContext(new Controls.TabBar() { BindingContext = AppTabBarBindingContext });
            LoadSortGroups();
        }
        catch (Exception ex)
        {
            // The busy overlay spans all three rows of the page, so it is hidden here so that a
            // failed setup does not leave it covering the screen.
            HideActivityIndicator();
            FalconException.LogGeneralException("HomeView.Constructor", ex);
        }
    }

    #region Variables--------------------------------

    private HomeViewModel HomeViewModel { get; }

    #endregion

}
