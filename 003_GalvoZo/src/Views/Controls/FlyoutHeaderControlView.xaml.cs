/*
 * Fills the flyout header's labels from the static App.LoggedInUser when built, and opens account
 * details when the profile element is tapped.
 */
using GalvoZo.ViewModel;
using CommunityToolkit.Maui;
using Microsoft.Maui.Layouts;
namespace GalvoZo.Views.Controls;



public partial class FlyoutHeaderControlView : StackLayout
{
    public FlyoutHeaderControlView()
    {
        InitializeComponent();
        // Labels are set only here, once; with no user they stay as declared, and a later login
        // won't refresh them.
        if (App.LoggedInUser != null)
        {
            loggedInUserFirstAndLastName.Text = $"Hi, {App.LoggedInUser.FirstName} {App.LoggedInUser.LastName}";
            loggedInUserName.Text = App.LoggedInUser.UserName;
            loggedUserRole.Text = App.LoggedInUser.UserRole;

        }
    }



  
    void btnUserProfile_Pressed(System.Object sender, Microsoft.Maui.Controls.TappedEventArgs e)
    {
        // Each tap pushes a fresh page and view model onto the current Shell's stack.
        Shell.Current.Navigation.PushAsync(new AccountDetailsView(new AccountDetailsViewModel()));
    }
}
