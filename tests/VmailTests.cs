/*
 * Tests the Sat V-Mail list and detail pages end to end. Each test signs in as the customer
 * through the shared "App" fixture, opens the list from the home menu and waits for the grouped
 * addresses to load. The first test checks the grouping by asset, the result count and the search.
 * The second taps one address, checks its settings page and navigates back.
 */
using GalvoZo.ViewModel;
using GalvoZo.Views;
using Microsoft.Maui.Controls;
using Xunit;
using static GalvoZo.Tests.AppFixture;

namespace GalvoZo.Tests;

/// <summary>Sat V-Mail: the addresses grouped by asset, their search and an address's settings.</summary>
[Collection("App")]
public class VmailTests(AppFixture fixture)
{
    async Task<(VmailListView Page, VmailListViewModel List)> Vmails()
    {
        var (_, home, _) = await fixture.Home("customer", "Customer#2026");
        var page = (VmailListView)await OpenEntry(home, "Sat V-Mail");
        var list = (VmailListViewModel)page.BindingContext;
        // Waits for at least one group, so the assertions never run against a list that is still
        // loading.
        await Until(() => list.AssetInternetVmailAddressesList.Count > 0);
        return (page, list);
    }

    /// <summary>
    /// Flattens each group into "Asset: address, address" so that both the grouping and the order
    /// can be checked with one array comparison.
    /// </summary>
    static string[] Shown(VmailListViewModel list)
        => list.AssetInternetVmailAddressesList.Select(g => $"{g.AssetName}: {string.Join(", ", g.Select(a => a.InternetEmailAddess))}").ToArray();

    [Fact]
    public async Task TheAddressesAreGroupedByAssetAndSearchedFromThreeCharacters()
    {
        var (page, list) = await Vmails();
        Assert.Equal(new[] { "Ocean Star: bridge.oceanstar@vmail.example", "Sea Breeze: captain.seabreeze@vmail.example, crew.seabreeze@vmail.example" }, Shown(list));
        Assert.Equal(3, list.ResultCount);

        await OnUi(() => { page.FindByName<SearchBar>("searchBar").Text = "cr"; return Task.CompletedTask; });
        // "cr" would match only the crew address, so a count still at 3 shows that a two-character
        // search leaves the list unfiltered.
        Assert.Equal(3, list.ResultCount);
        await OnUi(() => { page.FindByName<SearchBar>("searchBar").Text = "crew"; return Task.CompletedTask; });
        Assert.Equal(new[] { "Sea Breeze: crew.seabreeze@vmail.example" }, Shown(list));
        Assert.Equal(1, list.ResultCount);
    }

    [Fact]
    public async Task AnAddressOpensItsSettings()
    {
        var (_, list) = await Vmails();
        var address = list.AssetInternetVmailAddressesList.SelectMany(g => g).Single(a => a.InternetEmailAddess == "bridge.oceanstar@vmail.example");
        await OnUi(() => list.VmailCollectionViewItemTappedCommand.ExecuteAsync(address));
        var detail = (VmailDetailView)await OnUi(() => Task.FromResult(CurrentPage));
        var vm = (VmailDetailViewModel)detail.BindingContext;
        await Until(() => vm.AssetInternetVmailAddressSettings != null);

        Assert.All(new[] { "Ocean Star", "bridge.oceanstar@vmail.example", "2048", "31-Dec-2026 00:00", "admin", "01-Jun-2025 10:00" }, t => Assert.Contains(t, Texts(detail)));
        var settings = vm.AssetInternetVmailAddressSettings;
        // The last three flags are nullable, and .Value throws if a flag is null.
        Assert.Equal((false, true, false, true), (settings.IsHtmlMessagesAllowed, settings.ShoreToVesselEnable.Value, settings.IsActive.Value, settings.IsOnDemo.Value));

        await Back();
        // Returning to the list must leave both asset groups in place.
        await Until(() => list.AssetInternetVmailAddressesList.Count == 2);
    }
}
