/*
 * Drives the customer and reseller screens end to end through the shared App fixture: each Home
 * entry's user list, a user's detail and billing profile, the billing summary with its balance
 * warning, and selling units from the admin's balance. The helpers log in, open an entry, wait for
 * its users, and choose one by setting the list's selection as a tap would. Balances are checked
 * on the fixture's data through BalanceOf, so a sale is confirmed on the server and not only on
 * screen.
 */
using Android.App;
using GalvoZo.ViewModel;
using GalvoZo.Views;
using LanteRen.BaseStandard.Entity;
using Microsoft.Maui.Controls;
using Xunit;
using static GalvoZo.Tests.AppFixture;

namespace GalvoZo.Tests;

/// <summary>Customers and resellers, their detail and billing summary, and selling units.</summary>
[Collection("App")]
public class CustomerTests(AppFixture fixture)
{
    /// <summary>Opens an Account or Billing entry of Home and waits for its users.</summary>
    async Task<(CustomersListView Page, CustomersListViewModel List)> Users(string user, string password, string entry)
    {
        var (_, home, _) = await fixture.Home(user, password);
        // Logs in first, then uses the overload that works from an existing Home.
        return await Users(home, entry);
    }

    static async Task<(CustomersListView Page, CustomersListViewModel List)> Users(HomeViewModel home, string entry)
    {
        var page = (CustomersListView)await OpenEntry(home, entry);
        var list = (CustomersListViewModel)page.BindingContext;
        // Waits until the users have loaded; an entry with no users would keep this waiting.
        await Until(() => list.BillingUsers?.Count > 0);
        return (page, list);
    }

    /// <summary>Chooses a user in the list, as a finger does, and gives the page it opens.</summary>
    static async Task<Page> Choose(CustomersListView page, string login)
    {
        await OnUi(() =>
        {
            var list = page.FindByName<ListView>("ListView_CustomerList");
            // Single fails the test if the login is missing from the list or appears twice.
            list.SelectedItem = ((IEnumerable<BridaliaBillingUserProfileBase>)list.ItemsSource).Single(u => u.UserName == login);
            return Task.CompletedTask;
        });
        // Setting the selection opens the detail page; this waits for that navigation before
        // reading the current page.
        await Until(() => CurrentPage != page);
        return await OnUi(() => Task.FromResult(CurrentPage));
    }

    static async Task<BillingSummaryViewModel> Summary(CustomerDetailView detail)
    {
        await OnUi(() => { ((IButtonController)detail.FindByName<Button>("btnBillingSummary")).SendClicked(); return Task.CompletedTask; });
        await Until(() => CurrentPage is BillingSummaryView);
        var summary = (BillingSummaryViewModel)(await OnUi(() => Task.FromResult(CurrentPage))).BindingContext;
        // The summary page appears before its data, so the test waits for the billing profile.
        await Until(() => summary.BillingDetail.BillingUserProfile != null);
        return summary;
    }

    [Fact]
    public async Task EachAccountEntryListsItsUsersAndAUserOpensTheirDetailAndMonth()
    {
        var (_, home, _) = await fixture.Home("reseller", "Reseller#2026");
        var (customers, list) = await Users(home, "Customers");
        // A reseller's Customers entry lists only that reseller's own customer.
        Assert.Equal(new[] { "customer" }, list.BillingUsers.Select(u => u.UserName));
        var detail = (CustomerDetailView)await Choose(customers, "customer");
        var vm = (CustomerDetailViewModel)detail.BindingContext;
        // Waits for both the selected customer and the profile's company, since the texts below
        // need both.
        await Until(() => vm.SelectedCustomer?.LoginID == "customer" && vm.UserProfile.CompanyName != null);
        Assert.All(new[] { "Mr", "Carl", "Customer", "carl.customer@tracking.example", "customer", "Support Team", "Created by: admin On 01-Mar-2025" },
            t => Assert.Contains(t, Texts(detail)));
        // The billing profile button switches the detail to the billing profile tab.
        await OnUi(() => { ((IButtonController)detail.FindByName<Button>("btnBillingProfile")).SendClicked(); return Task.CompletedTask; });
        Assert.All(new[] { "Active", "Carl Fishing Co", "1 Harbour Road", "Ireland", "PO1 1AA", "https://customer.tracking.example", "20" },
            t => Assert.Contains(t, Texts(detail)));
        await Back();

        var (resellers, _) = await Users(home, "Resellers");
        var reseller = (CustomerDetailView)await Choose(resellers, "harbourresale");
        var resellerVm = (CustomerDetailViewModel)reseller.BindingContext;
        await Until(() => resellerVm.SelectedCustomer?.LoginID == "harbourresale" && resellerVm.UserProfile.CompanyName != null);
        await OnUi(() => { ((IButtonController)reseller.FindByName<Button>("btnBillingProfile")).SendClicked(); return Task.CompletedTask; });
        Assert.Contains("Address Line 1", Texts(reseller));
        // A reseller's billing profile has no account manager row.
        Assert.DoesNotContain("Account Manager", Texts(reseller));
        var summary = await Summary(reseller);
        // 120 last month, plus 0 purchased, minus 100 used, leaves 20.
        Assert.Equal((120m, 0m, 100m, 20m), (summary.BillingDetail.LastMonthBalance, summary.BillingDetail.TotalCreditPurchasedOrEarned, summary.BillingDetail.UsageTillDate, summary.BillingDetail.CurrentBalance));
        // 20 is below the critical limit of 30, so the warning is red; for a reseller the label
        // counts units sold.
        Assert.Equal(("red", "Units Sold till Date"), (summary.TextColorPerWarning, summary.UnitsSoldOrUsageLableTitle));
        Assert.StartsWith("Warning: the balance of 20 units is below the critical limit of 30 units.", summary.BillingDetail.SumaryMessage);
    }

    [Fact]
    public async Task CustomersAreSearchedAndOnlyANonTrialProfileOffersItsBillingSummary()
    {
        var (page, list) = await Users("admin", "Admin#2026", "Customers");
        Assert.Equal(new[] { "customer", "fleetco", "trialco" }, list.BillingUsers.Select(u => u.UserName));
        // Fleet Company is not in the login fleetco, so the search matches the company name.
        await OnUi(() => { list.CustomerSearchChangedCommand.Execute("Fleet Company"); return Task.CompletedTask; });
        Assert.Equal(("fleetco", "1 result"), (list.BillingUsers.Single().UserName, list.CountLabel));

        var fleet = (CustomerDetailView)await Choose(page, "fleetco");
        await Until(() => ((CustomerDetailViewModel)fleet.BindingContext).UserProfile.CompanyName != null);
        Assert.True(fleet.FindByName<Button>("btnBillingSummary").IsVisible);
        var summary = await Summary(fleet);
        // A balance of 70 is above the limit, so it is green, and a customer's label counts usage.
        Assert.Equal((70m, "green", "Usage till Date"), (summary.BillingDetail.CurrentBalance, summary.TextColorPerWarning, summary.UnitsSoldOrUsageLableTitle));
        // Two Backs leave the summary and then the detail, returning to the list for the next
        // search.
        await Back();
        await Back();

        await OnUi(() => { list.CustomerSearchChangedCommand.Execute("trial"); return Task.CompletedTask; });
        var trial = (CustomerDetailView)await Choose(page, "trialco");
        await Until(() => ((CustomerDetailViewModel)trial.BindingContext).UserProfile.CompanyName != null);
        // A trial profile hides the billing summary button.
        Assert.False(trial.FindByName<Button>("btnBillingSummary").IsVisible);
    }

    async Task<SellAirTimesViewModel> SellPage(string login)
    {
        var (page, list) = await Users("admin", "Admin#2026", "Sell Units");
        // The admin's Sell Units entry lists resellers and customers together.
        Assert.Equal(new[] { "reseller", "customer", "harbourresale", "fleetco", "trialco" }, list.BillingUsers.Select(u => u.UserName));
        var sell = (SellAirTimesViewModel)(await Choose(page, login)).BindingContext;
        // Waits for both the company and the balance, which load separately.
        await Until(() => sell.SelectedCustomer?.CompanyName != null && sell.CurrentBridaliaBlanceOfSelectedUser != null);
        return sell;
    }

    /// <summary>
    /// Reads the balance from the fixture's data for the user's closing month, not from the screen.
    /// </summary>
    decimal BalanceOf(string login) => fixture.Data.ClosingMonth(fixture.Data.Seed.Users.Single(u => u.Profile.LoginID == login)).CurrentBalance;

    [Fact]
    public async Task SellingMovesTheUnitsToTheUserAndReturns()
    {
        var sell = await SellPage("fleetco");
        Assert.Equal(("Fleet Company AS", "Fleet Account", "70 Units"), (sell.SelectedCustomer.CompanyName, sell.SelectedCustomer.CustomerAccountType, sell.CurrentBridaliaBlanceOfSelectedUser));
        var sellPage = await OnUi(() => Task.FromResult(CurrentPage));

        int skip = AndroidDevice.ScreenLog.Count;
        sell.NumberOfBridaliaUnitsToAdd.Value = "25";
        await OnUi(() => sell.AddBridaliaUnitsCommand.ExecuteAsync(null));
        await Shown("[alert] Operation Successful: 25 units sold to fleetco. [OK]", skip);
        await Until(() => CurrentPage != sellPage);
        // The sale moves 25 units: 70 + 25 = 95 for the buyer, and the admin's 4800 − 25 = 4775.
        Assert.Equal((95m, 4775m), (BalanceOf("fleetco"), BalanceOf("admin")));
    }

    [Fact]
    public async Task AnEmptyOrNonNumericNumberIsRefusedAndTheServerRefusesMoreThanTheBalance()
    {
        var sell = await SellPage("trialco");
        int sales = fixture.Data.Requests.Count(r => r.Contains("/sellfmtairtimeunits/"));

        sell.NumberOfBridaliaUnitsToAdd.Value = "";
        await OnUi(() => sell.AddBridaliaUnitsCommand.ExecuteAsync(null));
        // An empty value is refused by the field's own validation, with no alert.
        Assert.Equal("Please enter valid units.", sell.NumberOfBridaliaUnitsToAdd.Errors.First());
        int skip = AndroidDevice.ScreenLog.Count;
        sell.NumberOfBridaliaUnitsToAdd.Value = "12a";
        await OnUi(() => sell.AddBridaliaUnitsCommand.ExecuteAsync(null));
        // A value that isn't a number reaches parsing and shows the parse error as an alert.
        await AndroidDevice.WaitForScreen(l => l.StartsWith("[alert] Error: The input string '12a' was not in a correct format."), skip);
        // Neither refusal may send a sale request.
        Assert.Equal(sales, fixture.Data.Requests.Count(r => r.Contains("/sellfmtairtimeunits/")));

        skip = AndroidDevice.ScreenLog.Count;
        sell.NumberOfBridaliaUnitsToAdd.Value = "5000";
        await OnUi(() => sell.AddBridaliaUnitsCommand.ExecuteAsync(null));
        // 5000 is more than the admin's 4800, so the server refuses it and the buyer keeps 8
        // units.
        await Shown("[alert] Operation Failed: Not enough units: your balance is 4800 units. [OK]", skip);
        Assert.Equal(8m, BalanceOf("trialco"));
    }
}
