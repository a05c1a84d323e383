/*
 * Drives the home page through the shared app fixture for the admin, reseller and customer
 * accounts. Each test gets the page, its view model and a screen-log offset from fixture.Home. It
 * acts on the UI thread through OnUi, Tap or the view model's commands, then waits on
 * AndroidDevice's screen log or on view-model state. Using the offset means only log lines written
 * after this sign-in can satisfy a check, so lines left by earlier tests in the collection do not
 * count.
 */
using Android.App;
using GalvoZo.ViewModel;
using GalvoZo.Views;
using Microsoft.Maui.Controls;
using Xunit;
using static GalvoZo.Tests.AppFixture;

namespace GalvoZo.Tests;

/// <summary>Home, its menu and buttons, My Account and the flyout, for each kind of user.</summary>
[Collection("App")]
public class HomeTests(AppFixture fixture)
{
    /// <summary>
    /// Each case pairs an account with two expected values. The first is the five header values
    /// joined by '|'. The second is the account's role-specific menu groups, also separated by '|'
    /// and each written as 'Group: entry, entry'.
    /// </summary>
    [Theory]
    [InlineData("admin", "Admin#2026", "Hi, Alice Admin|Admin|AA|3 Activated Assets|3 Deactivated Assets",
        "Account: My Account, Customers|Billing: Sell Units")]
    [InlineData("reseller", "Reseller#2026", "Hi, Rita Reseller|Reseller|RR|2 Activated Assets|2 Deactivated Assets",
        "Account: My Account, Resellers, Customers|Billing: Sell Units, Billing Summary")]
    [InlineData("customer", "Customer#2026", "Hi, Carl Customer|Customer|CC|1 Activated Assets|1 Deactivated Assets",
        "Account: My Account")]
    public async Task HomeGreetsTheUserCountsTheirAssetsAndBuildsTheMenuOfTheirRoles(string user, string password, string header, string roleGroups)
    {
        // skip is the screen-log length before this sign-in. The last assertion skips that many
        // lines, so it only counts error alerts raised while Home loaded.
        var (_, home, skip) = await fixture.Home(user, password);

        // Joining the five properties in a fixed order lets one string comparison cover the
        // greeting, role, initials and both asset counts.
        Assert.Equal(header, string.Join("|", home.LoggedInUserFirstAndLastName, home.LoggedUserRole, home.NameInitials, home.ActivatedAssets, home.DeActivatedAssets));
        Assert.Equal(user, home.LoggedInUserName);
        // Each menu group is flattened to the same 'Name: a, b' form as the inline data, so the
        // order of the groups and of the entries inside them is part of the comparison.
        var menu = home.LoggedInUserControlsList.Select(g => $"{g.Name}: {string.Join(", ", g.Select(c => c.ControlName))}");
        // The role groups must come first, followed by the Fleet and Services groups, which are
        // identical for every role; any other group order fails.
        Assert.Equal(roleGroups.Split('|').Concat(new[]
        {
            "Fleet: Assets, Notification, APR Interval, SSAS, Poll Position, Poll Power, Map",
            "Services: Sat V-Mail, IDP V-Mail, AIS, Nautical Chart",
        }), menu);
        Assert.DoesNotContain(AndroidDevice.ScreenLog.Skip(skip), l => l.StartsWith("[alert] Error"));
    }

    [Fact]
    public async Task AnEmptyFirstNameGivesNoInitialAndHomeStillCountsAndBuildsTheMenu()
    {
        // The seed is reset first because the next line edits the shared seed, and that edit must
        // not reach later tests.
        fixture.ResetServerData();
        fixture.Data.Seed.Users.Single(u => u.Profile.LoginID == "customer").Profile.FirstName = "";
        // A fresh device forces a real sign-in, so the edited profile is fetched from the server
        // rather than taken from a saved session.
        await SignIn(await fixture.LoginPage(freshDevice: true), "customer", "Customer#2026");
        var home = (HomeViewModel)(await OnUi(() => Task.FromResult(CurrentPage))).BindingContext;
        // Home loads asynchronously, so the initials and counts are final only once it is no
        // longer busy and its menu has groups.
        await Until(() => !home.IsBusy && home.LoggedInUserControlsList.Count > 0);
        // With the first name empty the initials come from the last name alone, here the single
        // letter "C", while the asset count is unaffected.
        Assert.Equal(("C", "1 Activated Assets"), (home.NameInitials, home.ActivatedAssets));
    }

    [Fact]
    public async Task EveryHomeEntryAndButtonOpensItsPage()
    {
        var (page, home, _) = await fixture.Home("reseller", "Reseller#2026");

        // The reseller has the widest menu, so walking every entry of every group reaches the most
        // pages.
        foreach (var entry in home.LoggedInUserControlsList.SelectMany(g => g))
        {
            // Running the view model's tap command with the entry does what a tap on the menu
            // does. The page shown must be the one named by the entry's ViewName.
            await OnUi(() => home.BridaliaControlTappedCommand.ExecuteAsync(entry));
            Assert.Equal(entry.ViewName, await PageShown());
            if (entry.ControlName == "Billing Summary")
            {
                var summary = (BillingSummaryViewModel)entry.ControlPage.BindingContext;
                // The title holds the current UTC month abbreviation and year, so the expected
                // string is built the same way at run time.
                Assert.Equal($"Billing Summary ({DateTime.UtcNow:MMM} {DateTime.UtcNow.Year})", summary.Title);
                // The seeded figures agree with each other: 800 last month plus 200 bought minus
                // 150 used gives the current balance of 850.
                Assert.Equal((800m, 200m, 150m, 850m), (summary.BillingDetail.LastMonthBalance, summary.BillingDetail.TotalCreditPurchasedOrEarned, summary.BillingDetail.UsageTillDate, summary.BillingDetail.CurrentBalance));
            }
            // Going back after each page returns to Home, so every entry is opened from the same
            // starting point.
            await Back();
        }

        // Each pair names a click handler on the home page and the page type it must open; both
        // asset tiles lead to the same list page.
        foreach (var (button, opens) in new[] { ("btnNotifications_Pressed", "NotificationsView"), ("btnNameInitials_Pressed", "AccountDetailsView"),
            ("ActivatedAssetsTapGesture_Tapped", "AssetListView"), ("DeActivatedAssetsTapGesture_Tapped", "AssetListView"),
            ("btnMap_Pressed", "MapView"), ("btnSettings_Pressed", "SettingsView"), ("btnUser_Pressed", "AccountDetailsView") })
        {
            await Tap(page, button);
            // The predicate ignores the log line and reads the current page, and the offset is 0,
            // so this simply polls until the page type matches.
            await AndroidDevice.WaitForScreen(_ => CurrentPage.GetType().Name == opens, 0);
            await Back();
        }
        await Tap(page, "btnHome_Pressed");
        // Pressing Home while Home is already shown must leave the very same page instance
        // current.
        Assert.Same(page, await OnUi(() => Task.FromResult(CurrentPage)));

        await Tap(page, "btnFlyOutBar_Pressed");
        Assert.True(Shell.Current.FlyoutIsPresented);
        // All texts of the flyout header are collected, so the check does not depend on which
        // control holds which value.
        var header = await OnUi(() => Task.FromResult(Texts((Element)Shell.Current.FlyoutHeader).ToList()));
        Assert.All(new[] { "Hi, Rita Reseller", "reseller", "Reseller" }, t => Assert.Contains(t, header));
    }

    [Fact]
    public async Task MyAccountShowsTheCompanyProfile()
    {
        var (home, _, _) = await fixture.Home("customer", "Customer#2026");
        await Tap(home, "btnNameInitials_Pressed");
        await AndroidDevice.WaitForScreen(_ => CurrentPage is AccountDetailsView, 0);
        var account = await OnUi(() => Task.FromResult(CurrentPage));
        var vm = (AccountDetailsViewModel)account.BindingContext;
        // Waiting until CreatedByOnStr is non-empty means the account details have arrived before
        // the page's texts are read.
        await AndroidDevice.WaitForScreen(_ => vm.CreatedByOnStr != "", 0);

        var shown = await OnUi(() => Task.FromResult(Texts(account).ToList()));
        Assert.All(new[] { "Mr", "Carl", "Customer", "carl.customer@tracking.example", "customer", "10-Dec-2026 08:15", "Created by admin On 01-Mar-2025" },
            t => Assert.Contains(t, shown));
        Assert.True(vm.CompanyProfile.ShouldSendLoginConfirmationEmail);
    }

    [Fact]
    public async Task TermsOfUseOpensItsPageInTheBrowser()
    {
        var (_, _, skip) = await fixture.Home("customer", "Customer#2026");
        // Terms of Use is a Shell menu item rather than a button, so it is activated through
        // IMenuItemController on the UI thread.
        await OnUi(() =>
        {
            ((IMenuItemController)Shell.Current.Items.Single(i => i.Title == "Terms of Use")).Activate();
            return Task.CompletedTask;
        });
        // The app hands the page's address to the browser, which the test device records as a
        // '[browser]' line after the sign-in offset.
        await Shown("[browser] https://vendor-site.example/terms-of-use/", skip);
    }
}
