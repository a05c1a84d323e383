/*
 * Login page code-behind: binds the injected view model, then on each entry's Completed event runs
 * its validation command and picks where focus goes next.
 */
using CommunityToolkit.Mvvm.Messaging;
using GalvoZo.ViewModel;
using static GalvoZo.ViewModel.LoginViewModel;

namespace GalvoZo.Views;

public partial class LoginView : ContentPage
{
    LoginViewModel ViewModel { get; }

    /// <summary>
    /// Starts with the password hidden and the eye icon, so the reveal toggle begins from a known
    /// state.
    /// </summary>
    public LoginView(LoginViewModel vm)
    {

       InitializeComponent();
        BindingContext = ViewModel = vm;
        ViewModel.Ispassword = true;
        ViewModel.IspasswordIcon = "eye";
    }

    private async void EntryCompletedLoginID_Clicked(object sender, EventArgs e)
    {
        ViewModel.ValidateLoginIDCommand.Execute(LoginId.Text);
        // Three cases: a valid result moves on to Password, an invalid one does nothing, and a
        // null result refocuses LoginId.
        if (ViewModel?.LoginID?.IsValid is true)
        {
            Password.Focus();
        }
        else if (ViewModel?.LoginID?.IsValid is false)
        {
            
        }
        else
        {
            
            LoginId.Focus();
        }
    }

    private void EntryCompletedPassword_Clicked(object sender, EventArgs e)
    {
        ViewModel.ValidatePasswordCommand.Execute(Password.Text);
        if (ViewModel?.Password?.IsValid is true)
        {

        }
        else if (ViewModel?.Password?.IsValid is false)
        {

        } 
        else
        {
            
            // Same pattern as the login ID handler, except that a valid password moves focus
            // nowhere.
            Password.Focus();
        }
    }
}
