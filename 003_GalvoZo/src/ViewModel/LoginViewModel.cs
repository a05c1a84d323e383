/*
 * Backs the sign-in screen. It validates the login ID and password, authenticates through
 * AppUsersService, and loads the user's profile and roles. The result is stored as JSON in
 * Preferences and in App.LoggedInUser, and the app then navigates to HomeView. The constructor
 * starts loading remembered credentials from the local profile store. The fields
 * isPasswordRemembered, storedUserName and encryptedPassword record what that store holds, so a
 * later sign-in can decide whether to add, update or leave the saved profile. Other commands
 * toggle password masking, clear saved credentials and show contact alerts.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Interfaces.Mobile;
using LanteRen.Security;
using GalvoZo.Data;
using GalvoZo.Exceptions;
using GalvoZo.Interfaces;
using GalvoZo.Models;
using GalvoZo.Platforms.Android;
using GalvoZo.Services;
using GalvoZo.Validations;
using System.Diagnostics.CodeAnalysis;
using System.Security.Authentication;
using CommunityToolkit.Maui.Alerts;
using Newtonsoft.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using GalvoZo.Views.Controls;

namespace GalvoZo.ViewModel;

public partial class LoginViewModel : BaseViewModel
{
    [ObservableProperty]
    private ValidatableObject<string> loginID = new ValidatableObject<string>();

    /// <summary>
    /// True masks the password entry; ShowPasswordTapped flips it together with IspasswordIcon.
    /// </summary>
    [ObservableProperty]
    bool ispassword = true;

    [ObservableProperty]
    string appVersion;

    [ObservableProperty]
    string ispasswordIcon = "eye";

    /// <summary>
    /// Set when stored credentials are found or after a profile is added, and cleared by
    /// ClearCredentailsTapped; while false, the next sign-in adds a new profile.
    /// </summary>
    bool isPasswordRemembered = false;
    /// <summary>
    /// Hold the stored encrypted password and user name, not the typed ones, so a sign-in can
    /// detect that either has changed.
    /// </summary>
    string encryptedPassword = string.Empty;
    string storedUserName = string.Empty;

    [ObservableProperty]
    private ValidatableObject<string> password = new ValidatableObject<string>();

    /// <summary>
    /// Set by Validate and checked by LoginUserAsync before any network call.
    /// </summary>
    [ObservableProperty]
    bool isValid;

    [ObservableProperty]
    bool isLoginIdValid;

    [ObservableProperty]
    bool isPasswordValid;

    public LoginViewModel()
    {
        addValidations();
        // The task is not awaited, so the constructor continues once the load reaches its first
        // await and the fields may fill in after the view appears; errors are shown by the
        // method's own catch.
        checkCredentialsIfRemembered().GetAwaiter();
        AppVersion = "Version " + Version;
    }

    async Task checkCredentialsIfRemembered()
    {
        try
        {
            using (IUserProfileGateway userGw = new UserProfileGateway())
            {
                UserProfileModel? checkCredentals = await userGw.GetLogedInUser();
                // Fields are prefilled only when both a user name and a password are stored; the
                // password is decrypted for the entry, while its encrypted form is kept for later
                // comparison.
                if (checkCredentals?.UserName != null && checkCredentals?.Password != null)
                {
                    LoginID.Value = checkCredentals.UserName;
                    Password.Value = BridaliaCryptographer.Decrypt(checkCredentals.Password);
                    storedUserName = checkCredentals.UserName;
                    encryptedPassword = checkCredentals.Password;
                    isPasswordRemembered = true;
                }
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message ?? "", "OK", FlowDirection.LeftToRight);
        }
    }

    void addValidations()
    {
        // Called again after each sign-in, so the rules are set afresh rather than added twice.
        LoginID.Validations.Clear();
        Password.Validations.Clear();
        //LoginID add validations
        LoginID.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Login ID is required" });

        //Password add validations
        Password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Password is required" });  
    }

    [RelayCommand]
    async Task LoginUserAsync()
    {
        IsBusy = true;
        // Because of the && in Validate, the password is not validated at all when the login ID
        // fails.
        Validate();
        if (!IsValid)
        {
            IsBusy = false;
            return;
        }

        try
        {
            if (LoginID != null && Password != null)
            {
                AppUsersService service = new AppUsersService();
                // The login ID is trimmed but the password is sent exactly as typed.
                JwtTokenModel? jwtToken = await service.AuthenticateUser(LoginID.Value.Trim(), Password.Value);

                if (jwtToken != null)
                {
                    // The expiry is set locally to 30 minutes from now, replacing whatever the
                    // returned token held; signing in at 10:00 gives 10:30.
                    jwtToken.ExpiresOn = DateTime.Now.AddMinutes(30);
                    // App.LoggedInUser holds the token before the profile calls below and is
                    // replaced by the full record only if a profile comes back.
                    App.LoggedInUser = new LoggedInUser { JwtToken = jwtToken };

                    // With a null token or a blank access token, nothing is saved and there is no
                    // navigation; only IsBusy is cleared.
                    if (!String.IsNullOrWhiteSpace(jwtToken.AccessToken))
                    {
                        using (IUserController gw = new UserManagerService())
                        {
                            CustomerDetail? userDetails = await gw.GetBillableCompanyProfile();
                            List<BridaliaUserRole> userRoles = await gw.GetLoggedInUserRoles();

                            //Add Login User info in the preferences
                            if (Preferences.ContainsKey("LoggedInUser"))
                            {
                                // The old entry is removed first, so if no profile comes back the
                                // key stays absent.
                                Preferences.Remove("LoggedInUser");
                            }

                            if (userDetails != null)
                            {
                                LoggedInUser loggedinUser = new LoggedInUser
                                {
                                    UserGuid = userDetails.UserGuid,
                                    FirstName = userDetails.FirstName,
                                    LastName = userDetails.LastName,
                                    UserName = userDetails.LoginID,
                                    UserRole = userDetails.UserTypeDetail,
                                    UserRoleType = userDetails.UserType,
                                    LoggedInUserRoles = userRoles,
                                    JwtToken = jwtToken
                                };

                                string loggedinUserStr = JsonConvert.SerializeObject(loggedinUser);

                                Preferences.Set("LoggedInUser", loggedinUserStr);
                                App.LoggedInUser = loggedinUser;
                                // The flyout header is rebuilt after App.LoggedInUser is replaced.
                                Shell.Current.FlyoutHeader = new FlyoutHeaderControlView();
                            }

                            addValidations();
                            string platfrom = $"{Manufacturer}, {Platform} ({OSVersion})";
                            string bridaliaAppVersion = AppName + " (" + Version + ")";
                            // The email call gets the token's user name, a device string such as
                            // "Manufacturer, Platform (OSVersion)" and the app name with its
                            // version.
                            await gw.SendLoggedInConfirmationEmail(jwtToken.UserName, platfrom, bridaliaAppVersion);


                            // Save login info for auto login....

                            using (IUserProfileGateway userGw = new UserProfileGateway())
                            {
                                // On a sign-in without remembered credentials the profile is added
                                // once; the flag then stops it being added again during this view
                                // model's life.
                                if (!isPasswordRemembered)
                                {
                                    await userGw.AddUserProfileSettings(new UserProfileModel { UserName = LoginID.Value.Trim(), Password = BridaliaCryptographer.Encrypt(Password.Value) });
                                    isPasswordRemembered = true;
                                }

                                // On a first sign-in storedUserName is still empty, so this branch
                                // runs too: the profile just added is rewritten with cursor 0 and
                                // all local notifications are deleted.
                                if (LoginID.Value != storedUserName || BridaliaCryptographer.Encrypt(Password.Value) != encryptedPassword)
                                {
                                    // A new password for the same user keeps the notification cursor.
                                    int lastIndexOfNotificationReceived = LoginID.Value == storedUserName ? (await userGw.GetLogedInUser()).LastIndexOfNotificationReceived : 0;
                                    await userGw.UpdateUserNameAndPassword(new UserProfileModel { UserName = LoginID.Value.Trim(), Password = BridaliaCryptographer.Encrypt(Password.Value), LastIndexOfNotificationReceived = lastIndexOfNotificationReceived });
                                    // Local notifications are deleted only when the user name
                                    // changes, not when only the password changes.
                                    if (LoginID.Value != storedUserName) 
                                    {
                                        using (INotificationsGateway notificationsGw = new NotificationsGateway())
                                        {
                                            await notificationsGw.DeleteAllNotifications();
                                        }                                     
                                    }
                                    // The stored values now match, so signing in again as the same
                                    // user rewrites and deletes nothing.
                                    storedUserName = LoginID.Value;
                                    encryptedPassword = BridaliaCryptographer.Encrypt(Password.Value);

                                }
                            }

                            await showToast(App.LoggedInUser.UserName + " has been logged in Successfully.", ToastDuration.Short);

                        }

                        // The background service is started only if it is not already running.
                        if (!AndroidServiceManager.IsRunning)
                        {
                            AndroidServiceManager.StartMyService();
                        }  

                        // The leading "//" makes this an absolute Shell route to HomeView.
                        await Shell.Current.GoToAsync("//HomeView");
                    }
                }
                IsBusy = false;
            }
            else
            {
                await Shell.Current.DisplayAlert("Data Validation Error", "Please provide correct Login ID and Password", "OK", FlowDirection.LeftToRight);
            }

        }
        catch (AuthenticationException ex)
        {
            // Authentication errors, BridaliaException and any other exception all end in the same
            // alert showing the exception's message.
            await Shell.Current.DisplayAlert("Login Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
        catch (BridaliaException ex)
        {
            await Shell.Current.DisplayAlert("Login Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Login Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }

        // Reached after the try block and after each handler, so the busy flag set at the start is
        // cleared on these paths.
        IsBusy = false;
    }

    [RelayCommand]
    void ValidateLoginID() => IsLoginIdValid = LoginID.Validate();

    [RelayCommand]
    void ValidatePassword() => IsPasswordValid = Password.Validate();

    [RelayCommand]
    void Validate() => IsValid = LoginID.Validate() && Password.Validate();

    [RelayCommand]
    void SignUpTapped()
    {
        // The alert is not awaited, so the command returns at once.
        Shell.Current.DisplayAlert("Contact", "Please contact to support@vendor.example for assistance.", "OK");
    }

    [RelayCommand]
    void ForgotPasswordTapped()
    {
        Shell.Current.DisplayAlert("Contact", "Please access the BRIDALIA Control Panel or contact support@vendor.example for assistance.", "OK");
    }

    [RelayCommand]
    async Task ClearCredentailsTapped()
    {
        // The fields are emptied before the gateway call, so ClearUserCredentials receives an
        // empty user name and password; clearing isPasswordRemembered makes the next sign-in add a
        // profile again.
        if (await Shell.Current.DisplayAlert("Confirm", "Do you want to clear your saved credentails from this device?", "Yes", "No"))
        {
            //Remember your credentials removed
            LoginID.Value = string.Empty;
            Password.Value = string.Empty;
            isPasswordRemembered = false;

            using (IUserProfileGateway userGw = new UserProfileGateway())
            {
                await userGw.ClearUserCredentials(new UserProfileModel { UserName = LoginID.Value.Trim(), Password = Password.Value.Trim() });
            }
        }
    }

    [RelayCommand]
    void ShowPasswordTapped()
    {
        // The icon names the current state: "eye" while masked and "eye-slash" while visible.
        if (Ispassword)
        {
            Ispassword = false;
            IspasswordIcon = "eye-slash";
        }
        else
        {
            Ispassword = true;
            IspasswordIcon = "eye";
        }

    }

}
