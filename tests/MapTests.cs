/*
 * Exercises the map page and the Fleet command pages against the fixture's tracking server. Map
 * data reaches the page's web view as an initailizeMap call. The test device writes that call to
 * the screen log as a '[map]' line holding the positions' JSON and a trailing number. That number
 * is 1 when the map opens from Home and 2 when it opens for one chosen asset. Tests find the line
 * after a log offset and search its JSON text. Command tests queue a Yes answer for the
 * confirmation dialog, then poll a status label until it shows an outcome.
 */
using Android.App;
using GalvoZo.ViewModel;
using GalvoZo.Views;
using LanteRen.BaseStandard.Entity;
using Microsoft.Maui.Controls;
using Xunit;
using static GalvoZo.Tests.AppFixture;

namespace GalvoZo.Tests;

/// <summary>The map with its search, markers, filter and bottom sheet, and the terminal commands.</summary>
[Collection("App")]
public class MapTests(AppFixture fixture)
{
    /// <summary>
    /// Returns the first '[map]' line after skip that starts with the call name. The whole call,
    /// arguments included, is one string.
    /// </summary>
    static Task<string> MapCall(string call, int skip) => AndroidDevice.WaitForScreen(l => l.StartsWith($"[map] {call}"), skip);

    /// <summary>
    /// Signs in, opens the Map entry from Home and returns the sign-in offset for later waits.
    /// </summary>
    async Task<(MapView Map, int Skip)> Map(string user, string password)
    {
        var (_, home, skip) = await fixture.Home(user, password);
        return ((MapView)await OpenEntry(home, "Map"), skip);
    }

    /// <summary>Finds an asset with the map's search bar and picks it.</summary>
    static Task Pick(MapView map, string search, string assetName) => OnUi(() =>
    {
        // Setting the search text fills the results list. Selecting the single result with that
        // exact name is what picking it by hand does, and Single throws if no result or more than
        // one result has that name.
        map.FindByName<SearchBar>("assetSearchBar").Text = search;
        var results = map.FindByName<ListView>("assetSearchResults");
        results.SelectedItem = ((IEnumerable<AssetBase>)results.ItemsSource).Single(a => a.AssetName == assetName);
        return Task.CompletedTask;
    });

    [Fact]
    public async Task TheMapFromHomeShowsTheLastPositionOfEveryAsset()
    {
        var (_, skip) = await Map("customer", "Customer#2026");

        // The bottom sheet is shown along with the map, so it is checked before the data call.
        await Shown("[sheet] MapViewBottomSheet shown", skip);
        var call = await MapCall("initailizeMap(", skip);
        // Opened from Home, the map gets every asset's last position: both of the customer's
        // assets appear and Harbour Tug does not.
        Assert.EndsWith(", 1)", call);
        Assert.Contains("\"AssetName\":\"Sea Breeze\",\"AssetMaxSpeed\":0,\"ReturnMessageIndex\":1006", call);
        Assert.Contains("\"AssetName\":\"Ocean Star\"", call);
        Assert.DoesNotContain("Harbour Tug", call);
    }

    [Fact]
    public async Task PickingAnAssetShowsItsPositionsAndAMarkersWeather()
    {
        var (map, start) = await Map("customer", "Customer#2026");
        // The seed is edited after the map has opened, so only a call made after the pick below
        // can carry the new time. This shows that picking fetches positions again.
        fixture.Data.Seed.Positions.Single(p => p.ReturnMessageIndex == 1006).MessageUTC = new DateTime(2026, 12, 13, 14, 30, 0);
        // Waiting for the search results and then for the first map call keeps that first call
        // from being mistaken for the pick's call.
        await Until(() => map.FindByName<ListView>("assetSearchResults").ItemsSource != null);
        await MapCall("initailizeMap(", start);
        // The log length is taken just before the pick, so the next wait only sees lines the pick
        // caused.
        int skip = AndroidDevice.ScreenLog.Count;
        await Pick(map, "sea", "Sea Breeze");

        var call = await MapCall("initailizeMap(", skip);
        Assert.EndsWith(", 2)", call);
        // The position time appears as StrMessageUTC in dd-MMM-yy HH:mm form.
        Assert.Contains("\"StrMessageUTC\":\"13-Dec-26 14:30\"", call);
        // Splitting on the property name gives one more piece than there are occurrences, so
        // Length - 1 counts positions: five for the picked asset, including 1006 and not 1001.
        Assert.Equal(5, call.Split("\"ReturnMessageIndex\"").Length - 1);
        Assert.Contains("\"ReturnMessageIndex\":1006", call);
        Assert.DoesNotContain("\"ReturnMessageIndex\":1001", call);

        skip = AndroidDevice.ScreenLog.Count;
        // Calling GetMarkerDetails through the hybrid web view stands in for the page's script
        // asking .NET about marker 1006. The reply comes back as a markerDetails call carrying the
        // weather and the speed.
        await OnUi(() => Task.FromResult(map.FindByName<HybridWebView.HybridWebView>("hybridWebView").InvokeDotNetMethod("GetMarkerDetails", "1006", "true")));
        var details = await MapCall("markerDetails(", skip);
        Assert.Contains("\"Weather\":\"Partly cloudy\"", details);
        Assert.Contains("\"Speed\":\"8.5 kn\"", details);
    }

    [Fact]
    public async Task TheFilterShowsTheAssetsPositionsInADateRangeAndKeepsIt()
    {
        var (map, _) = await Map("customer", "Customer#2026");
        await Until(() => map.FindByName<ListView>("assetSearchResults").ItemsSource != null);
        await Pick(map, "breeze", "Sea Breeze");

        var popup = await OnUi(() =>
        {
            // The popup is built for the map page and set to the date option, with a range that
            // should cover exactly three of the asset's positions.
            var filter = new PositionsFilterPopUpView(map);
            filter.FindByName<RadioButton>("btn_Date").IsChecked = true;
            filter.FindByName<DatePicker>("fromDateTimePicker").Date = new DateTime(2026, 12, 9);
            filter.FindByName<DatePicker>("toDateTimePicker").Date = new DateTime(2026, 12, 11);
            return Task.FromResult(filter);
        });
        int skip = AndroidDevice.ScreenLog.Count;
        await OnUi(() =>
        {
            ((IButtonController)popup.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == "Refresh Map")).SendClicked();
            return Task.CompletedTask;
        });
        var call = await MapCall("initailizeMap(", skip);
        // Filtering the expected list by what the call contains checks that all three indices are
        // present, and the count on the next line rules out any others.
        Assert.Equal(new[] { 1004, 1003, 1002 }, new[] { 1004, 1003, 1002 }.Where(i => call.Contains($"\"ReturnMessageIndex\":{i}")));
        Assert.Equal(3, call.Split("\"ReturnMessageIndex\"").Length - 1);

        // A new popup on the same map must start with the saved option and dates, so the filter is
        // kept after the popup closes.
        var again = await OnUi(() => Task.FromResult(new PositionsFilterPopUpView(map)));
        Assert.True(again.FindByName<RadioButton>("btn_Date").IsChecked);
        Assert.Equal((new DateTime(2026, 12, 9), new DateTime(2026, 12, 11)),
            (again.FindByName<DatePicker>("fromDateTimePicker").Date, again.FindByName<DatePicker>("toDateTimePicker").Date));
    }

    [Fact]
    public async Task TheMapOfAnAssetFillsTheSheetWhoseActionsOpenTheCommandPagesAndHome()
    {
        // Here the map is opened from an asset's detail page, so it behaves like a pick: the call
        // ends with 2 and the search bar already holds the asset's name.
        var (list, _) = await fixture.AssetList("customer", "Customer#2026", "Assets");
        var asset = (AssetDetailViewModel)(await Choose(list, "Sea Breeze")).BindingContext;
        await Until(() => asset.SelectedAsset != null);
        int skip = AndroidDevice.ScreenLog.Count;
        await OnUi(() => asset.BtnMapClickedCommand.ExecuteAsync(null));
        var map = (MapView)await OnUi(() => Task.FromResult(CurrentPage));
        var call = await MapCall("initailizeMap(", skip);
        Assert.EndsWith(", 2)", call);
        Assert.Equal("Sea Breeze", map.FindByName<SearchBar>("assetSearchBar").Text);

        foreach (var (action, question, opens) in new[] { ("PollPositionView_Tapped", "Poll Position", "PollCurrentPositionView"),
            ("PollPowerView_Tapped", "Poll Power Status", "PollPowerStatusView"), ("ResetSsasView_Tapped", "Reset SSAS", "SsasView") })
        {
            // Each round waits until the map is current again with its sheet showing all five
            // positions. Until then, the previous round's Back may not have finished and the
            // sheet's actions may not be ready.
            await Until(() => CurrentPage == map && Sheet(map).IsShowing && ((MapViewBottomSheetViewModel)Sheet(map).BindingContext).BottomViewPositonList.Count == 5);
            skip = AndroidDevice.ScreenLog.Count;
            // The answer is queued before the tap, so the confirmation dialog is answered Yes as
            // soon as it appears.
            AndroidDevice.Answer("Yes");
            await Tap(Sheet(map), action);
            await Shown($"[alert] Please confirm!: Do you want to {question}. [Yes / No]", skip);
            // The type name is compared because each action opens a different command page.
            await Until(() => CurrentPage.GetType().Name == opens);
            await Back();
        }
        await Until(() => CurrentPage == map && Sheet(map).IsShowing);
        // The sheet's last action leaves the map for Home.
        await Tap(Sheet(map), "GotoHomeView_Tapped");
        await Until(() => CurrentPage is HomeView);
    }

    /// <summary>
    /// The bottom sheet is a private field of MapView and is read through reflection, so renaming
    /// that field breaks these tests.
    /// </summary>
    static MapViewBottomSheet Sheet(MapView map) => (MapViewBottomSheet)typeof(MapView).GetField("bottomSheet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(map);

    /// <summary>Opens a Fleet command entry for the asset, confirms the command and gives the status it ends on.</summary>
    async Task<string> Command(string entry, string assetName, string handler, string status)
    {
        var (list, _) = await fixture.AssetList("admin", "Admin#2026", entry);
        var page = await Choose(list, assetName);
        int skip = AndroidDevice.ScreenLog.Count;
        // The Yes answer is queued before the tap; the log line '[alert] answered Yes' confirms
        // the dialog was shown and answered.
        AndroidDevice.Answer("Yes");
        await Tap(page, handler);
        await Shown("[alert] answered Yes", skip);
        var label = page.FindByName<Label>(status);
        // Texts starting with 'Press' or 'Waiting' count as unfinished, so polling stops at the
        // first other text, which is returned as the outcome.
        await Until(() => label.Text != null && !label.Text.StartsWith("Press") && !label.Text.StartsWith("Waiting"));
        return label.Text;
    }

    [Theory]
    [InlineData("Northern Light", "Poll Command has been sent Successfully.", true)]
    [InlineData("Polar Wind", "Selected Asset is not Active.", false)]
    public async Task PollPositionIsSentAndAThurayaStatusIsFollowedUntilReceived(string assetName, string shown, bool sent)
    {
        // Baselines are taken first because the shared server keeps its status queries and
        // commands from earlier tests.
        int asked = fixture.Data.Requests.Count(r => r.Contains("getForwardMessageStatus")), commands = fixture.Data.Commands.Count;
        Assert.Equal(shown, await Command("Poll Position", assetName, "onClickPollPosition", "pollPositionStatusLable"));
        // Only the active terminal gets a command and a status query; the inactive one changes
        // neither count.
        Assert.Equal(sent, fixture.Data.Commands.Count > commands);
        Assert.Equal(sent, fixture.Data.Requests.Count(r => r.Contains("getForwardMessageStatus")) > asked);
    }

    [Fact]
    public async Task PollPositionOfAnIdpTerminalIsSentWithoutFollowingItsStatus()
    {
        int asked = fixture.Data.Requests.Count(r => r.Contains("getForwardMessageStatus"));
        Assert.Equal("Poll Position Command has been sent Successfully.", await Command("Poll Position", "Harbour Tug", "onClickPollPosition", "pollPositionStatusLable"));
        // The IDP terminal gets its command without any status query, so the query count stays
        // where it was.
        Assert.Equal(asked, fixture.Data.Requests.Count(r => r.Contains("getForwardMessageStatus")));
    }

    [Fact]
    public async Task PollPowerIsSentAndFollowedUntilReceived()
    {
        Assert.Equal("Poll Power has been sent Successfully!", await Command("Poll Power", "Harbour Tug", "onClickPollCurrentPowerStatus", "pollPositionStatusLable"));
        // The stored commands are searched by name because the power command is the one checked
        // here, not a count.
        Assert.Contains(fixture.Data.Commands.Values, c => c.Command == "Poll power");
    }

    [Fact]
    public async Task AnsweringNoToResetSsasSendsNothingAndLeavesNoSpinner()
    {
        var (list, _) = await fixture.AssetList("admin", "Admin#2026", "SSAS");
        var page = (SsasView)await Choose(list, "Northern Light");
        int skip = AndroidDevice.ScreenLog.Count, commands = fixture.Data.Commands.Count;
        AndroidDevice.Answer("No");
        await Tap(page, "onclickedResetSsas");
        await Shown("[alert] answered No", skip);
        // Answering No must leave the progress bar off and store no command.
        Assert.False(page.IsProgressBarLoading);
        Assert.Equal(commands, fixture.Data.Commands.Count);
    }

    [Theory]
    [InlineData("Northern Light", "Security alert reset Completed!", true)]
    [InlineData("Harbour Tug", "Selected satellite terminal does not support Reset SSAS Command.", false)]
    public async Task ResetSsasIsSentAndAThurayaStatusIsFollowedUntilReceived(string assetName, string shown, bool followed)
    {
        // Reset SSAS is recorded even for the terminal that does not support it, so both cases
        // expect one more; only the supported terminal has its status followed.
        int asked = fixture.Data.Requests.Count(r => r.Contains("getForwardMessageStatus")), resets = fixture.Data.Commands.Values.Count(c => c.Command == "Reset SSAS");
        Assert.Equal(shown, await Command("SSAS", assetName, "onclickedResetSsas", "showResultOfResetRequest"));
        Assert.Equal(resets + 1, fixture.Data.Commands.Values.Count(c => c.Command == "Reset SSAS"));
        Assert.Equal(followed, fixture.Data.Requests.Count(r => r.Contains("getForwardMessageStatus")) > asked);
    }
}
