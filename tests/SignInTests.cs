/*
 * Covers start-up, sign-in, remembered credentials and sign-out, driving LoginViewModel and the
 * Shell on the UI thread. The session is stored as JSON in Preferences under "LoggedInUser". The
 * remembered user name, encrypted password and notification cursor are kept in the local profile,
 * read through UserProfileGateway. Sign-out clears the session and stops the foreground service.
 * Answers to confirmation dialogs are queued on AndroidDevice before the action that raises them.
 */
using Android.App;
using GalvoZo.Data;
using GalvoZo.Platforms.Android;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using GalvoZo.Models;
using GalvoZo.ViewModel;
using GalvoZo.Views.Controls;
using LanteRen.BaseStandard.Enums;
using LanteRen.Security;
using Newtonsoft.Json;
using Xunit;
using static GalvoZo.Tests.AppFixture;

namespace GalvoZo.Tests;

/// <summary>Start, sign in and sign out, through the pages' own view models.</summary>
[Collection("App")]
public class SignInTests(AppFixture fixture)
{
    /// <summary>
    /// A fresh device starts empty. Without it, stored data stays, so remembered credentials can be
    /// loaded.
    /// </summary>
    Task<LoginViewModel> LoginPage(bool freshDevice) => fixture.LoginPage(freshDevice);

    [Fact]
    public async Task StartGoesToLoginThenToHomeWhileTheSavedSessionIsValid()
    {
        await SignIn(await LoginPage(freshDevice: true), "reseller", "Reseller#2026");

        // A restart with a valid saved session skips the login page, opens Home, starts the
        // service again and restores App.LoggedInUser.
        int skip = await fixture.StartApp(freshDevice: false);
        await Shown("[page] HomeView", skip);
        await Shown("[service] BridaliaForgroundService started in the foreground", skip);
        Assert.Equal("reseller", App.LoggedInUser.UserName);

        var session = JsonConvert.DeserializeObject<LoggedInUser>(Preferences.Get("LoggedInUser", ""));
        // Setting the token's expiry a minute in the past makes the next start treat the session
        // as invalid, show the login page and remove the saved session.
        session.JwtToken.ExpiresOn = DateTime.Now.AddMinutes(-1);
        Preferences.Set("LoggedInUser", JsonConvert.SerializeObject(session));
        skip = await fixture.StartApp(freshDevice: false);
        await Shown("[page] LoginView", skip);
        Assert.False(Preferences.ContainsKey("LoggedInUser"));
    }

    [Fact]
    public async Task SignInKeepsTheSessionRemembersCredentialsAndShowsHome()
    {
        var login = await LoginPage(freshDevice: true);
        int skip = AndroidDevice.ScreenLog.Count;
        await SignIn(login, "admin", "Admin#2026");

        await Shown("[toast] admin has been logged in Successfully.", skip);
        await Shown("[service] BridaliaForgroundService started in the foreground", skip);
        var session = JsonConvert.DeserializeObject<LoggedInUser>(Preferences.Get("LoggedInUser", ""));
        Assert.Equal(("Alice", "Admin", "Admin"), (session.FirstName, session.LastName, session.UserRole));
        // The session keeps every role of the user, and for this account the order is Admin then
        // SuperAdmin.
        Assert.Equal(new[] { BridaliaUserRole.Admin, BridaliaUserRole.SuperAdmin }, session.LoggedInUserRoles);
        // Signing in sends a mail to the user's own address, and its body begins with the user
        // name and the platform.
        Assert.Contains(fixture.Data.SentMails, m => m.To == "alice.admin@tracking.example" && m.Body.StartsWith("admin signed in on Android"));
        Assert.Equal("admin", await OnUi(() => Task.FromResult(((Label)((FlyoutHeaderControlView)Shell.Current.FlyoutHeader).FindByName("loggedInUserName")).Text)));

        var remembered = await new UserProfileGateway().GetLogedInUser();
        Assert.Equal("admin", remembered.UserName);
        // The stored password differs from the plain text but decrypts back to it with
        // BridaliaCryptographer.
        Assert.NotEqual("Admin#2026", remembered.Password);
        Assert.Equal("Admin#2026", BridaliaCryptographer.Decrypt(remembered.Password));

        // Removing only the session leaves the profile, so a new login page fills both fields from
        // it.
        Preferences.Remove("LoggedInUser");
        var next = await LoginPage(freshDevice: false);
        await AndroidDevice.WaitForScreen(_ => next.Password.Value == "Admin#2026", 0);
        Assert.Equal("admin", next.LoginID.Value);
    }

    [Fact]
    public async Task WrongPasswordShowsTheServersReason()
    {
        var login = await LoginPage(freshDevice: true);
        int skip = AndroidDevice.ScreenLog.Count;
        await OnUi(async () =>
        {
            login.LoginID.Value = "admin";
            login.Password.Value = "wrong";
            await login.LoginUserCommand.ExecuteAsync(null);
        });
        await Shown("[alert] Login Error: The user name or password is incorrect. [OK]", skip);
        // A rejected sign-in saves no session, and the last page logged is still the login page.
        Assert.False(Preferences.ContainsKey("LoggedInUser"));
        Assert.Equal("[page] LoginView", AndroidDevice.ScreenLog.Last(l => l.StartsWith("[page]")));
    }

    [Fact]
    public async Task WhileTheServerDoesNotAnswerThePageStaysResponsive()
    {
        var login = await LoginPage(freshDevice: true);
        int skip = AndroidDevice.ScreenLog.Count;
        // The command is started without being awaited, so the UI-thread call must return within
        // five seconds while the server gives no answer, which shows the page is not blocked.
        await WithoutServer(() => OnUi(() =>
        {
            login.LoginID.Value = "admin";
            login.Password.Value = "Admin#2026";
            _ = login.LoginUserCommand.ExecuteAsync(null);
            return Task.CompletedTask;
        }).WaitAsync(TimeSpan.FromSeconds(5)), holdOpen: true);
        // Once the request fails, a Login Error alert appears and IsBusy is cleared.
        await AndroidDevice.WaitForScreen(l => l.StartsWith("[alert] Login Error: "), skip);
        await Until(() => !login.IsBusy);
    }

    [Fact]
    public async Task EmptyFieldsShowTheValidationErrorsAndSendNothing()
    {
        var login = await LoginPage(freshDevice: true);
        int requests = fixture.Data.Requests.Count;
        await OnUi(async () =>
        {
            login.LoginID.Value = "";
            login.Password.Value = "secret";
            await login.LoginUserCommand.ExecuteAsync(null);
        });
        // An empty Login ID fails validation before any request is made, so the request count is
        // unchanged and busy is never left on.
        Assert.Equal("Login ID is required", login.LoginID.Errors.First());
        Assert.False(login.IsBusy);
        Assert.Equal(requests, fixture.Data.Requests.Count);
    }

    [Fact]
    public async Task LoginPageControlsAskAndAnswer()
    {
        var login = await LoginPage(freshDevice: true);
        await SignIn(login, "customer", "Customer#2026");
        Preferences.Remove("LoggedInUser");
        login = await LoginPage(freshDevice: false);
        await AndroidDevice.WaitForScreen(_ => login.Password.Value == "Customer#2026", 0);

        int skip = AndroidDevice.ScreenLog.Count;
        // Answering No keeps the remembered profile. Answering Yes clears the saved name and
        // empties the password field, and the prompt text is checked against the log after both
        // answers.
        AndroidDevice.Answer("No");
        await OnUi(() => login.ClearCredentailsTappedCommand.ExecuteAsync(null));
        Assert.Equal("customer", (await new UserProfileGateway().GetLogedInUser()).UserName);
        AndroidDevice.Answer("Yes");
        await OnUi(() => login.ClearCredentailsTappedCommand.ExecuteAsync(null));
        await Shown("[alert] Confirm: Do you want to clear your saved credentails from this device? [Yes / No]", skip);
        Assert.Null((await new UserProfileGateway().GetLogedInUser()).UserName);
        Assert.Equal("", login.Password.Value);

        // The password starts hidden, and the show command flips Ispassword.
        Assert.True(login.Ispassword);
        await OnUi(() => { login.ShowPasswordTappedCommand.Execute(null); return Task.CompletedTask; });
        Assert.False(login.Ispassword);

        skip = AndroidDevice.ScreenLog.Count;
        await OnUi(() => { login.SignUpTappedCommand.Execute(null); login.ForgotPasswordTappedCommand.Execute(null); return Task.CompletedTask; });
        await Shown("[alert] Contact: Please contact to support@vendor.example for assistance. [OK]", skip);
        // Only the start of the second alert is matched.
        await AndroidDevice.WaitForScreen(l => l.StartsWith("[alert] Contact: Please access the BRIDALIA Control Panel"), skip);
    }

    [Fact]
    public async Task ANewPasswordKeepsTheNotificationCursor()
    {
        var login = await LoginPage(freshDevice: true);
        await SignIn(login, "admin", "Admin#2026");
        var stored = await new UserProfileGateway().GetLogedInUser();
        // An older password and a cursor of 42 are stored first. Signing in again must replace the
        // password but carry the cursor over.
        stored.Password = BridaliaCryptographer.Encrypt("an older password");
        stored.LastIndexOfNotificationReceived = 42;
        await new UserProfileGateway().UpdateUserNameAndPassword(stored);

        Preferences.Remove("LoggedInUser");
        await SignIn(await LoginPage(freshDevice: false), "admin", "Admin#2026");
        var updated = await new UserProfileGateway().GetLogedInUser();
        Assert.Equal("Admin#2026", BridaliaCryptographer.Decrypt(updated.Password));
        Assert.Equal(42, updated.LastIndexOfNotificationReceived);
    }

    [Fact]
    public async Task SignOutAsksAndOnlyYesSignsOut()
    {
        await SignIn(await LoginPage(freshDevice: true), "admin", "Admin#2026");
        // The sign-out button is created from the flyout footer template, the same way the Shell
        // builds it.
        var logout = await OnUi(() => Task.FromResult((Button)Shell.Current.FlyoutFooterTemplate.CreateContent()));

        int skip = AndroidDevice.ScreenLog.Count;
        AndroidDevice.Answer("No");
        await OnUi(() => { ((IButtonController)logout).SendClicked(); return Task.CompletedTask; });
        await Shown("[alert] answered No", skip);
        // After No, the session is still saved and the service is still running.
        Assert.True(Preferences.ContainsKey("LoggedInUser"));
        Assert.True(AndroidServiceManager.IsRunning);

        skip = AndroidDevice.ScreenLog.Count;
        AndroidDevice.Answer("Yes");
        await OnUi(() => { ((IButtonController)logout).SendClicked(); return Task.CompletedTask; });
        // After Yes, the app returns to the login page, stops the service and removes the session.
        await Shown("[page] LoginView", skip);
        await Shown("[service] BridaliaForgroundService stopped", skip);
        Assert.False(AndroidServiceManager.IsRunning);
        Assert.False(Preferences.ContainsKey("LoggedInUser"));
    }
}
