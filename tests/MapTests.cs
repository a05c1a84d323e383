using Android.App;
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
    static Task<string> MapCall(string call, int skip) => AndroidDevice.WaitForScreen(l => l.StartsWith($"[map] {call}"), skip);

    async Task<(MapView Map, int Skip)> Map(string user, string password)
    {
        var (_, home, skip) = await fixture.Home(user, password);
        return ((MapView)await OpenEntry(home, "Map"), skip);
    }

    /// <summary>Finds an asset with the map's search bar and picks it.</summary>
    static Task Pick(MapView map, string search, string assetName) => OnUi(() =>
    {
        map.FindByName<SearchBar>("assetSearchBar").Text = search;
        var results = map.FindByName<ListView>("assetSearchResults");
        results.SelectedItem = ((IEnumerable<AssetBase>)results.ItemsSource).Single(a => a.AssetName == assetName);
        return Task.CompletedTask;
    });

    [Fact]
    public async Task TheMapFromHomeShowsTheLastPositionOfEveryAsset()
    {
        var (_, skip) = await Map("customer", "Customer#2026");

        await Shown("[sheet] MapViewBottomSheet shown", skip);
        var call = await MapCall("initailizeMap(", skip);
        Assert.EndsWith(", 1)", call);
        Assert.Contains("\"AssetName\":\"Sea Breeze\",\"AssetMaxSpeed\":0,\"ReturnMessageIndex\":1006", call);
        Assert.Contains("\"AssetName\":\"Ocean Star\"", call);
        Assert.DoesNotContain("Harbour Tug", call);
    }

    [Fact]
    public async Task PickingAnAssetShowsItsPositionsAndAMarkersWeather()
    {
        var (map, _) = await Map("customer", "Customer#2026");
        await Until(() => map.FindByName<ListView>("assetSearchResults").ItemsSource != null);
        int skip = AndroidDevice.ScreenLog.Count;
        await Pick(map, "sea", "Sea Breeze");

        var call = await MapCall("initailizeMap(", skip);
        Assert.EndsWith(", 2)", call);
        Assert.Equal(5, call.Split("\"ReturnMessageIndex\"").Length - 1);
        Assert.Contains("\"ReturnMessageIndex\":1006", call);
        Assert.DoesNotContain("\"ReturnMessageIndex\":1001", call);

        skip = AndroidDevice.ScreenLog.Count;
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
        Assert.Equal(new[] { 1004, 1003, 1002 }, new[] { 1004, 1003, 1002 }.Where(i => call.Contains($"\"ReturnMessageIndex\":{i}")));
        Assert.Equal(3, call.Split("\"ReturnMessageIndex\"").Length - 1);

        var again = await OnUi(() => Task.FromResult(new PositionsFilterPopUpView(map)));
        Assert.True(again.FindByName<RadioButton>("btn_Date").IsChecked);
        Assert.Equal((new DateTime(2026, 12, 9), new DateTime(2026, 12, 11)),
            (again.FindByName<DatePicker>("fromDateTimePicker").Date, again.FindByName<DatePicker>("toDateTimePicker").Date));
    }
}
