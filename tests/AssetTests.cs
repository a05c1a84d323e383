/*
 * Drives the app's asset screens end to end through the shared App fixture: the asset list and its
 * search, asset detail with its terminal and map, terminal state per asset, APR interval settings,
 * and notification recipients. Each test logs in, opens a Home entry, chooses an asset, then
 * checks either the view model or the rendered texts. UI changes go through OnUi, and Until polls
 * because loading finishes after the call that starts it returns. Recipient tests read the
 * fixture's seed data through OnServer to confirm that saves, edits, freezes and deletes reached
 * the server.
 */
using Android.App;
using GalvoZo.ViewModel;
using GalvoZo.Views;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Entity;
using Microsoft.Maui.Controls;
using Xunit;
using static GalvoZo.Tests.AppFixture;

namespace GalvoZo.Tests;

/// <summary>Assets and their detail, APR interval settings and notification recipients.</summary>
[Collection("App")]
public class AssetTests(AppFixture fixture)
{
    /// <summary>
    /// Casts the named button to IButtonController and calls SendClicked so its Clicked handlers
    /// run as on a tap, on the UI thread.
    /// </summary>
    static Task Click(Page page, string button) => OnUi(() =>
    {
        ((IButtonController)page.FindByName<Button>(button)).SendClicked();
        return Task.CompletedTask;
    });

    [Fact]
    public async Task AssetsAreListedSearchedAndOpenTheirAssetAndTerminalTabs()
    {
        var (_, home, _) = await fixture.Home("customer", "Customer#2026");
        // Flattens Home's grouped controls and takes the single entry named Assets; Single fails
        // the test if that entry is missing or appears twice. The view model is taken before the
        // page opens so the handler below is attached before any loading starts.
        var list = (AssetListViewModel)home.LoggedInUserControlsList.SelectMany(g => g).Single(c => c.ControlName == "Assets").ControlPage.BindingContext;
        var offUiThread = new List<string>();
        // Records every property raised off the UI thread; the empty check at the end of the list
        // steps needs loading, searching and refreshing to raise all their changes on the UI
        // thread.
        list.PropertyChanged += (_, e) => { if (!AndroidDevice.IsUiThread) offUiThread.Add(e.PropertyName); };
        var page = (AssetListView)await OpenEntry(home, "Assets");
        await Until(() => list.AssetList?.Count > 0);
        // The list keeps the server's order rather than sorting by name.
        Assert.Equal(new[] { "Sea Breeze", "Ocean Star", "Little Dinghy" }, list.AssetList.Select(a => a.AssetName));
        Assert.Equal("3 results", list.CountLabel);

        // No asset name contains SKY1, so the single match has to come from other data of that
        // asset, such as the terminal number checked on its terminal tab.
        await OnUi(() => { page.FindByName<SearchBar>("searchBar").Text = "SKY1"; return Task.CompletedTask; });
        Assert.Equal(new[] { "Sea Breeze" }, list.AssetList.Select(a => a.AssetName));
        // Lower-case star still finds Ocean Star, so the match ignores case; one match gives the
        // singular label.
        await OnUi(() => { page.FindByName<SearchBar>("searchBar").Text = "star"; return Task.CompletedTask; });
        Assert.Equal(("Ocean Star", "1 result"), (list.AssetList.Single().AssetName, list.CountLabel));
        // Refreshing also clears the search text, so the search box is back to empty afterwards.
        await OnUi(() => list.RefreshGetAssetsCommand.ExecuteAsync(null));
        Assert.Equal("", page.FindByName<SearchBar>("searchBar").Text);
        // Typing a term and then clearing it must bring back all three assets, not just the last
        // filtered set.
        await OnUi(() => { page.FindByName<SearchBar>("searchBar").Text = "sea"; return Task.CompletedTask; });
        await OnUi(() => { page.FindByName<SearchBar>("searchBar").Text = ""; return Task.CompletedTask; });
        Assert.Equal(3, list.AssetList.Count);
        // A second refresh with an empty search must still give three assets, so reloading
        // replaces the list instead of adding to it.
        await OnUi(() => list.RefreshGetAssetsCommand.ExecuteAsync(null));
        Assert.Equal(3, list.AssetList.Count);
        Assert.Empty(offUiThread);

        var detail = await Choose(page, "Sea Breeze");
        var asset = (AssetDetailViewModel)detail.BindingContext;
        // Waits for the terminal because the detail texts below are filled only when it has
        // loaded.
        await Until(() => asset.SelectedAssetTerminal != null);
        Assert.All(new[] { "Sea Breeze", "235000001", "MBRZ1", "9123456", "Sea Asset", "Fishing Vessel", "United Kingdom", "Lloyd's Register", "2010", "450", "8 berths", "Portsmouth" },
            t => Assert.Contains(t, Texts(detail)));
        await Click(detail, "btnTerminalDetail");
        // A 60 minute interval gives 1h-00m and 1440 / 60 = 24 positions per day.
        Assert.All(new[] { "Serial Number", "ST61001", "01234567SKY1A2B", "ORBCOMM", "ST6100", "Satellite", "Standard 60", "Activated", "Normal",
            "Time: 60 Min(s); (1h-00m); 24 Positions per day Distance: 0 NM Set by admin On 01-Mar-2025" }, t => Assert.Contains(t, Texts(detail)));
        await OnUi(() => asset.BtnMapClickedCommand.ExecuteAsync(null));
        // The cast fails the test unless the map command has put MapView on top.
        var map = (MapView)await OnUi(() => Task.FromResult(CurrentPage));
        // Two Backs leave the map and then the detail, returning to the asset list for the next
        // choice.
        await Back();
        await Back();

        detail = await Choose(page, "Little Dinghy");
        // This asset has no terminal, so the test waits for SelectedAsset; waiting for
        // SelectedAssetTerminal would never end.
        await Until(() => ((AssetDetailViewModel)detail.BindingContext).SelectedAsset != null);
        await Click(detail, "btnTerminalDetail");
        Assert.Contains("Tracking is not added to this asset.", Texts(detail));
    }

    [Fact]
    public async Task AnAssetThatCannotLoadShowsTheErrorAndItsNotificationSettingWaitsForIt()
    {
        var (page, _) = await fixture.AssetList("customer", "Customer#2026", "Assets");
        // Remembers how long the screen log is so that Shown looks only at entries written after
        // this point.
        int skip = AndroidDevice.ScreenLog.Count;
        AssetDetailViewModel asset = null;
        await WithoutServer(async () =>
        {
            asset = (AssetDetailViewModel)(await Choose(page, "Sea Breeze")).BindingContext;
            // Choosing the asset while the server is unreachable must raise this alert inside the
            // block, before the server comes back.
            await Shown("[alert] Error: Please check your internet connection and try again. [OK]", skip);
        });
        // Waits until loading has given up, so the command below acts on an asset that failed to
        // load.
        await Until(() => !asset.IsBusy);
        await OnUi(() => asset.NotificationSettingCommand.ExecuteAsync(null));
        // The notification setting command must stay on the detail page while the asset itself is
        // missing.
        Assert.IsType<AssetDetailView>(await OnUi(() => Task.FromResult(CurrentPage)));
    }

    [Theory]
    [InlineData("Harbour Tug", "Time: 90 Min(s); (1h-30m); 16 Positions per day", "Activated", "SSAS Test Mode", "Serial Number")]
    [InlineData("Northern Light", "Time: 45 Min(s); (0h-45m); 32 Positions per day", "Activated", "SSAS Alert", "Serial Number")]
    [InlineData("Ocean Star", "Time: 30 Min(s); (0h-30m); 48 Positions per day", "De-activated", null, "Mobile ID")]
    public async Task TheTerminalTabShowsTheIntervalInHoursAndMinutesAndTheTerminalsState(string assetName, string interval, string activation, string ssas, string idLabel)
    {
        var (page, _) = await fixture.AssetList("admin", "Admin#2026", "Assets");
        var asset = (AssetDetailViewModel)(await Choose(page, assetName)).BindingContext;
        await Until(() => asset.SelectedAssetTerminal != null);

        // StartsWith because more text follows the interval; for example 90 minutes gives 1h-30m
        // and 1440 / 90 = 16 positions per day.
        Assert.StartsWith(interval, asset.PositionIntervalDetail);
        Assert.Equal((activation, ssas, idLabel), (asset.ActivationStatus, asset.SsasStatus, asset.Text));
    }

    [Fact]
    public async Task AprIntervalShowsTheAssetsReportFrequencyAndPowerAlerts()
    {
        var (page, _) = await fixture.AssetList("reseller", "Reseller#2026", "APR Interval");
        var apr = (AprIntervalSettingsViewModel)(await Choose(page, "Harbour Tug")).BindingContext;
        // Waits for AssetName because PositionReportFrequency is present before its fields are
        // loaded.
        await Until(() => apr.PositionReportFrequency.AssetName != null);

        var shown = apr.PositionReportFrequency;
        Assert.Equal(("Harbour Tug", "ST6100", "Standard 60", 90), (shown.AssetName, shown.BridaliaModel, shown.BillingPlanName, shown.PositionInternalInMinutes));
        // Distance control is on at 5 NM, and power failure alerts repeat every 180 minutes.
        Assert.Equal((true, 5, true, true, 180), (shown.EnableAprDistanceControl, shown.NuticalMilesTrackByDistance, shown.EnablePowerAlerts, shown.RepeatPowerFailureAlerts, shown.RepeatPowerFailureAlertInMinutes));
        // A reseller login is not a support user.
        Assert.False(apr.IsLoggedInSupportUser);
    }

    /// <summary>Opens the recipients of Sea Breeze from Home's Notification entry.</summary>
    async Task<(Page Page, BridaliaNotificationViewModel Recipients)> Recipients()
    {
        var (page, _) = await fixture.AssetList("customer", "Customer#2026", "Notification");
        var recipients = await Choose(page, "Sea Breeze");
        var vm = (BridaliaNotificationViewModel)recipients.BindingContext;
        // Waits until the settings list itself is filled, not only its wrapper.
        await Until(() => vm.NotificationSettingsModel?.NotificationSettings != null);
        return (recipients, vm);
    }

    static async Task<AddNewBridaliaNotificationViewModel> AddPage(Page recipients)
    {
        // Activates the toolbar item titled Add through IMenuItemController, as a tap would.
        await OnUi(() => { ((IMenuItemController)recipients.ToolbarItems.Single(t => t.Text == "Add")).Activate(); return Task.CompletedTask; });
        await Until(() => CurrentPage is AddNewBridaliaNotificationView);
        var add = (AddNewBridaliaNotificationViewModel)(await OnUi(() => Task.FromResult(CurrentPage))).BindingContext;
        // The title is set after navigation, so the test waits for it before the page's model is
        // used.
        await Until(() => add.NotificationViewTitle == "Add New Notification");
        return add;
    }

    /// <summary>
    /// Sets SelectedIndex on the named picker of whichever page is current, on the UI thread.
    /// </summary>
    static Task Pick(string picker, int index) => OnUi(() => { CurrentPage.FindByName<Picker>(picker).SelectedIndex = index; return Task.CompletedTask; });

    /// <summary>
    /// Builds a new list from the fixture's seed on every read, so each use sees the server's
    /// records for this asset as they are at that moment.
    /// </summary>
    List<NotificationSettingModel> OnServer => fixture.Data.Seed.NotificationSettings.Where(n => n.AssetGuid == Guid.Parse("a5e7c0de-0000-4000-8000-000000000001")).ToList();

    [Fact]
    public async Task RecipientsAreAddedEditedFrozenAndDeleted()
    {
        var (page, recipients) = await Recipients();
        // The list keeps the server's order; the third recipient starts frozen.
        Assert.Equal(new[] { "Carl Customer", "Sam Safety", "Ops Desk" }, recipients.NotificationSettingsModel.NotificationSettings.Select(n => n.ToUserName));
        Assert.Equal(new[] { "Active", "Active", "Freezed" }, recipients.NotificationSettingsModel.NotificationSettings.Select(n => n.EmailSendingStatus));

        var add = await AddPage(page);
        int skip = AndroidDevice.ScreenLog.Count;
        await OnUi(() =>
        {
            add.NotificationSettingsModel.ToUserName = "Harbour Master";
            add.NotificationSettingsModel.Designation = "Traffic Controller";
            return Task.CompletedTask;
        });
        // Index 2 of the sending method picker is WhatsApp, as the saved record confirms below.
        await Pick("reportMethodPicker", 2);
        await OnUi(() => { add.NotificationSettingsModel.CountryCode = "44"; add.NotificationSettingsModel.MobileNumber = "7700900456"; return Task.CompletedTask; });
        await Pick("pickerNotificationsRerportforWhatsApp", 1);
        // The SSAS report type is switched on directly on the model; the server stores it as SSAS
        // Alert.
        add.NotificationSettingsModel.ListOfReportTypes.Single(r => r.NotificationReportShortName == "SSAS").IsEnabled = true;
        await OnUi(() => add.NotificationUpdateButtonClickedCommand.ExecuteAsync(null));
        await Shown("[alert] Operation Successful: Notification to Harbour Master saved. [OK]", skip);
        // After saving, the app returns to the list, which must then hold four recipients.
        await Until(() => CurrentPage == page && recipients.NotificationSettingsModel.NotificationSettings.Count == 4);
        var added = OnServer.Single(n => n.ToUserName == "Harbour Master");
        Assert.Equal(("WhatsApp", "44", "7700900456", "Text with Map Link", "SSAS Alert", "customer"),
            (added.NotificationSendingMethod, added.CountryCode, added.MobileNumber, added.ReportFormatDisplayName, added.ReportTypesDisplayNames, added.CreatedBy));

        var edited = recipients.NotificationSettingsModel.NotificationSettings.Single(n => n.ToUserName == "Sam Safety");
        await OnUi(() => recipients.EditBridaliaNotificaionCommand.ExecuteAsync(edited));
        await Until(() => CurrentPage is AddNewBridaliaNotificationView);
        var edit = (AddNewBridaliaNotificationViewModel)(await OnUi(() => Task.FromResult(CurrentPage))).BindingContext;
        // Editing reuses the add page with a new title and preselects the record's SMS format,
        // Short Text.
        Assert.Equal(("Edit Notification", "Short Text"), (edit.NotificationViewTitle, CurrentPage.FindByName<Picker>("pickerNotificationsRerportforSms").SelectedItem is NotificationReportFormatEntity f ? f.NotificationFormatDispalyName : null));
        edit.NotificationSettingsModel.MobileNumber = "7700900999";
        await OnUi(() => edit.NotificationUpdateButtonClickedCommand.ExecuteAsync(null));
        await Until(() => CurrentPage == page);
        // Only the mobile number is changed, and the server must hold the new value.
        Assert.Equal("7700900999", OnServer.Single(n => n.ToUserName == "Sam Safety").MobileNumber);

        var carl = recipients.NotificationSettingsModel.NotificationSettings.Single(n => n.ToUserName == "Carl Customer");
        await OnUi(() => recipients.ChangeBridaliaNotificaionStatusCommand.ExecuteAsync(carl));
        var status = (ChangeBridaliaNotificationStatusViewModel)(await OnUi(() => Task.FromResult(CurrentPage))).BindingContext;
        // The status page opens showing the recipient's current Active state.
        Assert.Equal("Active", status.ActiveNotificationStatus);
        status.ActiveNotificationStatus = "Freeze";
        status.ChangeNotificationStatusComment = "Away at sea";
        await OnUi(() => status.ChangeNotificationButtonPresedCommand.ExecuteAsync(null));
        // The list must show the frozen state once the app is back on it.
        await Until(() => CurrentPage == page && recipients.NotificationSettingsModel.NotificationSettings.Single(n => n.ToUserName == "Carl Customer").EmailSendingStatus == "Freezed");
        // The server keeps the status comment together with the new state.
        Assert.Contains("1 Freezed: Away at sea", fixture.Data.StatusComments);

        var shownList = page.FindByName<CollectionView>("notificationsCollectionView");
        // Keeps the current items source so the test can check that deleting swaps in a new one.
        var shownBefore = shownList.ItemsSource;
        var ops = recipients.NotificationSettingsModel.NotificationSettings.Single(n => n.ToUserName == "Ops Desk");
        // Sets the answer to the confirmation in advance; with No the record must stay on the
        // server.
        AndroidDevice.Answer("No");
        await OnUi(() => recipients.DeleteBridaliaNotificaionCommand.ExecuteAsync(ops));
        Assert.Contains(OnServer, n => n.ToUserName == "Ops Desk");
        AndroidDevice.Answer("Yes");
        await OnUi(() => recipients.DeleteBridaliaNotificaionCommand.ExecuteAsync(ops));
        Assert.DoesNotContain(OnServer, n => n.ToUserName == "Ops Desk");
        // The list shows a new collection without the deleted recipient, not the old one.
        Assert.NotSame(shownBefore, shownList.ItemsSource);
        Assert.DoesNotContain(ops, (IEnumerable<NotificationSettingModel>)shownList.ItemsSource);
    }

    [Fact]
    public async Task ARecipientIsRefusedUntilEachFieldOfItsSendingMethodIsValid()
    {
        var (page, _) = await Recipients();
        var add = await AddPage(page);
        // Counts PUT requests so far; no refused save may send one.
        int puts = fixture.Data.Requests.Count(r => r.StartsWith("PUT"));
        var model = add.NotificationSettingsModel;

        // Presses save and waits for the given error alert among screen entries written after the
        // press.
        async Task Refused(string message)
        {
            int skip = AndroidDevice.ScreenLog.Count;
            await OnUi(() => add.NotificationUpdateButtonClickedCommand.ExecuteAsync(null));
            await Shown($"[alert] Error: {message} [OK]", skip);
        }
        // The checks run in a fixed order: user name, sending method, its fields, designation,
        // report format, then report type, and each step fills just enough for the next message to
        // appear.
        await Refused("Please enter to User Name!");
        model.ToUserName = "Night Watch";
        await Refused("Please select sending method!");
        await Pick("reportMethodPicker", 1);
        // Index 1 asks for an email address; a value with nothing after @ is refused.
        model.EmailAddress = "night.watch@";
        await Refused("Please enter valid email address!");
        // Indexes 0 and 2 ask for a phone number; switching method does not carry over the email
        // as valid.
        await Pick("reportMethodPicker", 0);
        await Refused("Please enter valid country code or number!");
        await Pick("reportMethodPicker", 2);
        model.CountryCode = "44";
        // A country code on its own is still refused until the number is filled in.
        await Refused("Please enter valid country code or number!");
        model.MobileNumber = "7700900777";
        await Refused("Please select designation!");
        model.Designation = "Radio Room";
        await Refused("Please select report format!");
        await Pick("pickerNotificationsRerportforWhatsApp", 0);
        await Refused("Please select any report type which you want!");
        // No PUT may have reached the server during the refusals.
        Assert.Equal(puts, fixture.Data.Requests.Count(r => r.StartsWith("PUT")));
    }

    [Fact]
    public async Task AStatusChangeNeedsACommentLongerThanFiveCharacters()
    {
        var (page, recipients) = await Recipients();
        var sam = recipients.NotificationSettingsModel.NotificationSettings.Single(n => n.ToUserName == "Sam Safety");
        await OnUi(() => recipients.ChangeBridaliaNotificaionStatusCommand.ExecuteAsync(sam));
        var status = (ChangeBridaliaNotificationStatusViewModel)(await OnUi(() => Task.FromResult(CurrentPage))).BindingContext;
        status.ActiveNotificationStatus = "Freeze";

        int skip = AndroidDevice.ScreenLog.Count;
        // Leave has five characters and is refused; adding ! gives six, which is accepted.
        status.ChangeNotificationStatusComment = "Leave";
        await OnUi(() => status.ChangeNotificationButtonPresedCommand.ExecuteAsync(null));
        await Shown("[alert] Error: Please enter comment to change the notification status. [OK]", skip);
        // After the refusal the recipient must still be active on the server.
        Assert.True(OnServer.Single(n => n.ToUserName == "Sam Safety").IsActive);

        status.ChangeNotificationStatusComment = "Leave!";
        await OnUi(() => status.ChangeNotificationButtonPresedCommand.ExecuteAsync(null));
        await Until(() => CurrentPage == page);
        Assert.False(OnServer.Single(n => n.ToUserName == "Sam Safety").IsActive);
    }
}
