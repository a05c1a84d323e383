/*
 * Bottom tab bar whose four tap handlers each push a new page onto the Shell navigation stack,
 * unless the current page's Title equals that handler's fixed string.
 */
using CommunityToolkit.Maui.Views;
using GalvoZo.ViewModel;
using The49.Maui.BottomSheet;


namespace GalvoZo.Views.Controls;

public partial class TabBar : Grid
{
    public TabBar()
    {
        InitializeComponent();
    }

    void btnHome_Pressed(object sender, TappedEventArgs e)
    {
        // Only the current page's Title is checked, so each tap from another page pushes a fresh
        // view and view model, and the stack grows.
        var title = Shell.Current.CurrentPage.Title;
        if (title != "Home")
        {
            // PushAsync is not awaited, so the handler returns before navigation finishes.
            Shell.Current.Navigation.PushAsync(new HomeView(new HomeViewModel()));
        }
 
    }
    void btnMap_Pressed(object sender, TappedEventArgs e)
    {
        var title = Shell.Current.CurrentPage.Title;
        if (title != "MapView")
        {
            // The map page receives a newly constructed AssetBase.
            Shell.Current.Navigation.PushAsync(new MapView(new LanteRen.BaseStandard.Entity.AssetBase()));
        }
        
    }
    void btnSettings_Pressed(object sender, TappedEventArgs e)
    {
        var title = Shell.Current.CurrentPage.Title;
        if (title != "Settings")
        {
            Shell.Current.Navigation.PushAsync(new SettingsView(new SettingsViewModel()));
        }
  
    }
    void btnUser_Pressed(object sender, TappedEventArgs e)
    {
        var title = Shell.Current.CurrentPage.Title;
        if (title != "Account Details")
        {
            Shell.Current.Navigation.PushAsync(new AccountDetailsView(new AccountDetailsViewModel()));
        }

    }
}
