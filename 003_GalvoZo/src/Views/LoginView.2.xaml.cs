using Microsoft.Maui.Platform;
using GalvoZo.Validations;
using The49.Maui.BottomSheet;

namespace GalvoZo.Views;

public partial class LoginView : ContentPage
{
    /// <summary>
    /// Starts with the password hidden and the slashed-eye icon, so the reveal toggle begins from a
    /// known state.
    /// </summary>
    public LoginView()
    {
        InitializeComponent();
        ViewModel.Ispassword = false;
        ViewModel.IspasswordIcon = FontsFile.eye_slash;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    private async void EntryCompletedLoginID_Clicked(object sender, EventArgs e)
    {
        // Validation runs first, so IsValid below reflects the text just entered.
        ViewModel.ValidateLoginIDCommand.Execute(LoginID.Text);
        if (ViewModel?.LoginID?.IsValid is true)
        {
            Password.Focus();
        }
        else if (ViewModel?.LoginID?.IsValid is false)
        {
            
        }
        else
        {
            
            // Reached only when ViewModel or LoginID is null; focus stays on the login field.
            LoginID.Focus();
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
            
            // Reached only when ViewModel or Password is null; focus returns to the password
            // field.
            Password.Focus();
        }
    }
}
