using CommunityToolkit.Mvvm.DependencyInjection;
using GalvoZo.Platforms.Android;
using GalvoZo.Views.Controls;
using Newtonsoft.Json;

namespace GalvoZo.Views;

public partial class LoadingView : ContentPage
{
    public LoadingView()
    {
        InitializeComponent();
    }

    protected async override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // Get the user's login info to determine whether the user is logged in
        //  and retrieve the user's JwtToken if the user is!
        var loggedInUserStr = Microsoft.Maui.Storage.Preferences.Get("LoggedInUser", string.Empty);

        // Preferences.Get returns the empty default when the key is missing, so a first run or
        // cleared app lands here.
        if (loggedInUserStr == string.Empty) // User was not logged in already
        {
            await Shell.Current.GoToAsync($"//LoginView");
        }
        else  // User was logged in so take the user to home screen because
        {    //  a jwt token was retrieved from the user's preferences!
            var loggedInUser = JsonConvert.DeserializeObject<Models.LoggedInUser>(loggedInUserStr);

            // A null user, a null token or an expiry at or before the current local time all fall
            // through to the reset branch.
            if (loggedInUser?.JwtToken?.ExpiresOn > DateTime.Now)  // JwtToken hasn't expired yet!
            {
                App.LoggedInUser = loggedInUser;
                Shell.Current.FlyoutHeader = new FlyoutHeaderControlView();  // load the FlyoutHeader;

                // Checked first so revisiting this page does not start the service a second time.
                if (!AndroidServiceManager.IsRunning)
                {
                    AndroidServiceManager.StartMyService();
                }

                await Shell.Current.GoToAsync($"//HomeView");
            }
            else  // JwtToken has expired so reset app!
            {
                 //-> Reset app in the event the retrieved JwtToken has expired already!
                Microsoft.Maui.Storage.Preferences.Clear();

                // Return user to login screen because
                //  Jwt token retrieved has expired already!
                await Shell.Current.GoToAsync($"//LoginView");
            }
        }

        // This runs only after the awaited navigation above has finished.
        base.OnNavigatedTo(args);
    }
}
