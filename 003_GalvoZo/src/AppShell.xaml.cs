/*
 * Sets up the app shell with bindings from an injected view model, and ends the current session
 * when the logout button is clicked.
 */
using GalvoZo.ViewModel;

namespace GalvoZo
{
    public partial class AppShell : Shell
    {
        public AppShell(ShellViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }

        void LogoutButton_Clicked(object sender, EventArgs e)
        {
            // A new users service is created for each click and disposed right after logging out.
            using (var _appUserService = new Services.AppUsersService())
            {
                _appUserService.LogOutCurrentSession();
            }
        }
    }
}
