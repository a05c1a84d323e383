/*
 * Tests the background notification service, the device's notification store and the inbox and
 * settings pages. The service asks the server for notifications newer than the user's stored
 * cursor, saves them through NotificationsGateway and shows them through the local notification
 * plugin. It then moves the cursor forward. OnServer adds an item to the server's seed so that a
 * later poll finds something new. Tests wait with Eventually on stored rows and the cursor, and
 * with Shown on '[notification]' lines in the screen log.
 */
using Android.App;
using GalvoZo.Data;
using GalvoZo.Models;
using GalvoZo.Platforms.Android;
using GalvoZo.ViewModel;
using GalvoZo.Views;
using LanteRen.BaseStandard.Entity;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Plugin.LocalNotification;
using TrackingServer;
using Xunit;
using static GalvoZo.Tests.AppFixture;

namespace GalvoZo.Tests;

/// <summary>The background notification service, the inbox and the settings.</summary>
[Collection("App")]
public class NotificationTests(AppFixture fixture)
{
    /// <summary>
    /// Reads every notification stored on the device.
    /// </summary>
    static Task<List<NotificationsModel>> Stored() => new NotificationsGateway().GetAllNotifications();

    /// <summary>
    /// The cursor is the highest server index received; the next poll asks for indices after it, as
    /// the request path checked further down shows.
    /// </summary>
    static async Task<int> Cursor() => (await new UserProfileGateway().GetLogedInUser()).LastIndexOfNotificationReceived;

    /// <summary>Signs the customer in; the service's first poll brings the three seed notifications.</summary>
    async Task<Page> CustomerWithNotifications()
    {
        var (home, _, skip) = await fixture.Home("customer", "Customer#2026");
        // Three seed notifications arrive in one poll and are shown as a single summary. The
        // cursor becomes 3, the highest seed index.
        await Shown("[notification] 3 new notifications availabe.: Check your updates.", skip);
        await Eventually(async () => (await Stored()).Count == 3 && await Cursor() == 3);
        return home;
    }

    /// <summary>
    /// Tests call this with index 5, which leaves a gap after 3. A cursor of 5 with four stored
    /// rows then shows that the cursor takes the highest index, not a count.
    /// </summary>
    void OnServer(int index, string type, string body) => fixture.Data.Seed.Notifications.Add(new SeedNotification
    {
        User = "customer",
        Notification = new MobileBridaliaNotification
        {
            MobileAppNotificationIndex = index, MessageType = type, MessageBody = body, CreatedOn = DateTime.UtcNow,
            AssetGuid = Guid.Parse("a5e7c0de-0000-4000-8000-000000000001"), AssetName = "Sea Breeze",
        },
    });

    [Fact]
    public async Task TheServiceStoresAndShowsNewNotificationsAndMovesTheCursor()
    {
        // Clearing delivered notifications first means the delivered-titles check at the end sees
        // only this test's two.
        LocalNotificationCenter.Current.ClearAll();
        await CustomerWithNotifications();
        Assert.Equal(new[] { "Power Failure", "Terminal Deactivated", "Position Report" }, (await Stored()).Select(n => n.MessageType));

        // The service is given its next start command when its next poll is due, not at once.
        var service = Android.Content.Context.RunningServices.OfType<BridaliaForgroundService>().Single();
        // StartCount is a private field of the Android Service read by reflection. If it is
        // unchanged after 2.5 seconds, no extra start command was issued.
        var startCommands = typeof(Service).GetField("StartCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        int sent = (int)startCommands.GetValue(service);
        await Task.Delay(2500);
        Assert.Equal(sent, (int)startCommands.GetValue(service));

        OnServer(5, "Speed Alert", "Sea Breeze is faster than 20 knots.");
        // Restarting the app without wiping the device keeps the cursor at 3, so the next poll
        // finds only the new item.
        int skip = await fixture.StartApp(freshDevice: false);
        await Shown("[notification] Speed Alert: Sea Breeze is faster than 20 knots.", skip);
        await Eventually(async () => (await Stored()).Count == 4 && await Cursor() == 5);
        Assert.Contains(fixture.Data.Requests, r => r.EndsWith("/GetLastedBridaliaNotifications/customer/3/"));
        // The three seed items appear as one summary, while a single new item is shown with its
        // own type and body.
        Assert.Equal(new[] { "3 new notifications availabe.", "Speed Alert" }, ((LocalNotificationService)LocalNotificationCenter.Current).DeliveredNotifications.Select(n => n.Title));
    }

    [Fact]
    public async Task AfterABootTheReceiverStartsTheServiceAndShowsItsNotification()
    {
        // After a boot the receiver shows a toast and starts the service in the foreground on its
        // channel. The app still opens on the login page because a fresh device has no session.
        int skip = await fixture.StartApp(freshDevice: true, afterBoot: true);
        await Shown("[toast] Boot completed event received", skip);
        await Shown("[service] BridaliaForgroundService started in the foreground", skip);
        await Shown("[service] BridaliaForgroundService in the foreground: BRIDALIA Background Service Channel", skip);
        await Shown("[notification] Notification: New Updated...", skip);
        await Shown("[page] LoginView", skip);
    }

    [Fact]
    public async Task TheDaysSetInSettingsDeleteOlderNotifications()
    {
        var home = await CustomerWithNotifications();
        // Rows four and two days old fall on either side of the three-day limit chosen below.
        foreach (var days in new[] { 4, 2 })
            await new NotificationsGateway().AddNewNotification(new NotificationsModel { MessageType = $"{days} days old", ReceivedOn = DateTime.Now.AddDays(-days) });

        await Tap(home, "btnSettings_Pressed");
        await Until(() => CurrentPage is SettingsView);
        await OnUi(() =>
        {
            // Picker index 2 is saved as the string "3", the number of days notifications are
            // kept.
            CurrentPage.FindByName<Picker>("pickerAutoDeletNotifications").SelectedIndex = 2;
            ((IButtonController)CurrentPage.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == "Save")).SendClicked();
            return Task.CompletedTask;
        });
        Assert.Equal("3", Preferences.Get("AutoDeleteDays", ""));

        // The clean-up runs when the app starts: the four-day-old row goes and the two-day-old row
        // stays, leaving the three seeds plus one.
        await fixture.StartApp(freshDevice: false);
        await Eventually(async () => (await Stored()).Count == 4);
        Assert.DoesNotContain(await Stored(), n => n.MessageType == "4 days old");
        Assert.Contains(await Stored(), n => n.MessageType == "2 days old");
    }

    [Fact]
    public async Task CheckForUpdatesComparesTheStoresVersionWithTheApps()
    {
        var (_, home, _) = await fixture.Home("customer", "Customer#2026");
        // The settings view model is built directly instead of being reached by navigation.
        var settings = (SettingsViewModel)(await OnUi(() => Task.FromResult(new SettingsView(new SettingsViewModel())))).BindingContext;

        int skip = AndroidDevice.ScreenLog.Count;
        AndroidDevice.Answer("Yes");
        await OnUi(() => settings.CheckForUpdatesCommand.ExecuteAsync(null));
        // The store reports a newer version, so the user is asked. Answering Yes opens the store
        // address read from BRIDALIA_STORE_URL.
        await Shown("[alert] New Version: There is a new version(1.2.0) of BRIDALIA Control Panle available. Would you like to update now? [Yes / No]", skip);
        await Shown($"[browser] {Environment.GetEnvironmentVariable("BRIDALIA_STORE_URL")}", skip);

        // With the store's version set to 1.0.0, no update is offered and a toast says the app is
        // up to date.
        fixture.Data.Seed.StoreVersion = "1.0.0";
        skip = AndroidDevice.ScreenLog.Count;
        await OnUi(() => settings.CheckForUpdatesCommand.ExecuteAsync(null));
        await Shown("[toast] App is upto date", skip);

        skip = AndroidDevice.ScreenLog.Count;
        // With the server and the store-address setting taken away, the check fails, and the
        // failure shows as an Error alert.
        await WithoutServer(() => OnUi(() => new SettingsViewModel().CheckForUpdatesCommand.ExecuteAsync(null)), setting: "BRIDALIA_STORE_URL");
        await AndroidDevice.WaitForScreen(l => l.StartsWith("[alert] Error: "), skip);
    }

    [Fact]
    public async Task AnInboxThatWasLeftNoLongerReloadsOnNotifications()
    {
        var home = await CustomerWithNotifications();
        var left = new List<NotificationsViewModel>();
        // Opening and leaving the inbox twice leaves two view models behind. The first must be
        // idle before changes are counted.
        for (int i = 0; i < 2; i++)
        {
            await Tap(home, "btnNotifications_Pressed");
            await Until(() => CurrentPage is NotificationsView);
            left.Add((NotificationsViewModel)(await OnUi(() => Task.FromResult(CurrentPage))).BindingContext);
            await Back();
        }
        await Until(() => !left[0].IsBusy);

        // A notification shown on the UI thread must not change IsBusy on the inbox that was left;
        // any IsBusy change would mean it reloaded.
        int reloads = await OnUi(async () =>
        {
            int busy = 0;
            left[0].PropertyChanged += (_, e) => busy += e.PropertyName == nameof(NotificationsViewModel.IsBusy) ? 1 : 0;
            await LocalNotificationCenter.Current.Show(new NotificationRequest { NotificationId = 99, Title = "Arrived" });
            return busy;
        });
        Assert.Equal(0, reloads);
    }

    [Fact]
    public async Task TheInboxListsMarksReadDeletesRefreshesAndOpensTheAsset()
    {
        var home = await CustomerWithNotifications();
        // Navigating by absolute route opens the inbox, whose view model loads the three stored
        // notifications in stored order.
        await OnUi(() => Shell.Current.GoToAsync("//NotificationsView"));
        var inbox = (NotificationsView)await OnUi(() => Task.FromResult(CurrentPage));
        var vm = (NotificationsViewModel)inbox.BindingContext;
        await Until(() => vm.NotificationList.Count == 3);
        Assert.Equal(new[] { "Power Failure", "Terminal Deactivated", "Position Report" }, vm.NotificationList.Select(n => n.MessageType));
        // Once the inbox is open, no unread rows may remain; a null result also counts as none.
        await Eventually(async () => (await new NotificationsGateway().GetUnReadNotification())?.Any() != true);

        // One row is deleted through the command. A second is deleted through multi-select: switch
        // to multiple selection, select the row, then press Delete. After that, selection must be
        // back to single.
        await OnUi(() => vm.DeleteNotificaionCommand.ExecuteAsync(vm.NotificationList.Single(n => n.MessageType == "Position Report")));
        var shown = inbox.FindByName<CollectionView>("notificationsCollectionView");
        await OnUi(() =>
        {
            ((IMenuItemController)inbox.ToolbarItems.Single(t => t.Text == "Select Multiple")).Activate();
            shown.SelectedItems.Add(vm.NotificationList.Single(n => n.MessageType == "Terminal Deactivated"));
            ((IMenuItemController)inbox.ToolbarItems.Single(t => t.Text == "Delete")).Activate();
            return Task.CompletedTask;
        });
        await Until(() => vm.NotificationList.Count == 1 && shown.SelectionMode == SelectionMode.Single);
        Assert.Equal(new[] { "Power Failure" }, (await Stored()).Select(n => n.MessageType));

        // A row added behind the view model's back only appears after a pull-to-refresh, which
        // clears IsRefresh when it finishes.
        await new NotificationsGateway().AddNewNotification(new NotificationsModel { MessageType = "Added", ReceivedOn = DateTime.Now });
        Assert.True(await new NotificationsGateway().MarkAsReadAllNotifications());
        await OnUi(() => { vm.IsRefresh = true; return Task.CompletedTask; });
        await Until(() => vm.NotificationList.Count == 2 && !vm.IsRefresh);

        // Selecting a notification opens the detail page of the asset it names.
        await OnUi(() => { shown.SelectedItem = vm.NotificationList.Single(n => n.MessageType == "Power Failure"); return Task.CompletedTask; });
        await Until(() => CurrentPage is AssetDetailView);
        var asset = (AssetDetailViewModel)(await OnUi(() => Task.FromResult(CurrentPage))).BindingContext;
        await Until(() => asset.SelectedAsset?.AssetName == "Sea Breeze");

        await OnUi(() => Shell.Current.GoToAsync("//HomeView"));
        OnServer(5, "Speed Alert", "Sea Breeze is faster than 20 knots.");
        int skip = AndroidDevice.ScreenLog.Count;
        // Stopping and starting the service makes it poll again, so the item just added on the
        // server is shown.
        await OnUi(() => { AndroidServiceManager.StopMyService(); AndroidServiceManager.StartMyService(); return Task.CompletedTask; });
        await Shown("[notification] Speed Alert: Sea Breeze is faster than 20 knots.", skip);
        await Until(() => CurrentPage is HomeView);
        ((LocalNotificationService)LocalNotificationCenter.Current).Tap(((LocalNotificationService)LocalNotificationCenter.Current).DeliveredNotifications.Last().NotificationId);
        await Until(() => CurrentPage is NotificationsView);
    }
}
