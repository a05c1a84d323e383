using CommunityToolkit.Mvvm.Messaging;
using GalvoZo.ViewModel;
using static GalvoZo.ViewModel.LoginViewModel;

namespace GalvoZo.Views;

public partial class LoginView : ContentPage
{
    /// <summary>
    /// Sets no BindingContext, so LoginViewModel bindings need one assigned elsewhere.
    /// </summary>
    public LoginView()
    {

       InitializeComponent();
    }
}
