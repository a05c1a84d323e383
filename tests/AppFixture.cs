using Android.App;
using Android.Content;
using GalvoZo;
using GalvoZo.Platforms.Android;
using GalvoZo.ViewModel;
using GalvoZo.Views;
using LanteRen.BaseStandard.Entity;
using System.Reflection;
using Microsoft.Maui.Controls;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using TrackingServer;
using Xunit;

namespace GalvoZo.Tests;

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<AppFixture>
{
}

/// <summary>
/// The tracking server in this process on 127.0.0.1 and one device folder; each test starts the app
/// as the launcher does, on a fresh device or on the device as the last test left it.
/// </summary>
public class AppFixture : IAsyncLifetime
{
    public WebApplication Server { get; private set; }
    public TrackingData Data => Server.Services.GetRequiredService<TrackingData>();
    public string DeviceFolder { get; } = Directory.CreateTempSubdirectory("galvozo-device").FullName;

    public async Task InitializeAsync()
    {
        Server = TrackingServerHost.Create();
        await Server.StartAsync();
        Environment.SetEnvironmentVariable("BRIDALIA_API_URL", Server.Urls.First());
        Environment.SetEnvironmentVariable("BRIDALIA_STORE_URL", Server.Urls.First() + "/store/apps/details?id=com.example.androidfmt");
    }

    public async Task DisposeAsync() => await Server.StopAsync();

    /// <summary>
    /// Ends the running app as Android ends its process (its services stop, its memory is gone),
    /// optionally wipes the device's app data, then starts the app again.
    /// </summary>
    public async Task<int> StartApp(bool freshDevice, bool afterBoot = false)
    {
        // Pages load their lists a second after they show (AssetListView); let that finish first.
        await Task.Delay(1500);
        await OnUi(() =>
        {
            foreach (var service in Context.RunningServices)
                service.StopService(new Intent(service, service.GetType()));
            return Task.CompletedTask;
        });
        AndroidServiceManager.IsRunning = false;
        App.LoggedInUser = null;
        if (freshDevice && AndroidDevice.Folder == DeviceFolder)
        {
            SQLite.SQLiteAsyncConnection.ResetPool();
            AndroidDevice.ClearAppData();
            // A connection the ended app opened in between would still point at the deleted file.
            SQLite.SQLiteAsyncConnection.ResetPool();
        }
        int skip = AndroidDevice.ScreenLog.Count;
        await Launcher.AppLauncher.StartAsync(DeviceFolder, afterBoot).WaitAsync(TimeSpan.FromMinutes(1));
        return skip;
    }

    public static Task<string> Shown(string line, int skip) => AndroidDevice.WaitForScreen(l => l == line, skip);

    public async Task<LoginViewModel> LoginPage(bool freshDevice)
    {
        int skip = await StartApp(freshDevice);
        await Shown("[page] LoadingView", skip);
        await Shown("[page] LoginView", skip);
        return await OnUi(() => Task.FromResult((LoginViewModel)CurrentPage.BindingContext));
    }

    public static async Task SignIn(LoginViewModel login, string user, string password)
    {
        int skip = AndroidDevice.ScreenLog.Count;
        await OnUi(async () =>
        {
            login.LoginID.Value = user;
            login.Password.Value = password;
            await login.LoginUserCommand.ExecuteAsync(null);
        });
        await Shown("[page] HomeView", skip);
    }

    /// <summary>Signs the user in on a fresh device and waits until Home has built its menu.</summary>
    public async Task<(Page Page, HomeViewModel Home, int Skip)> Home(string user, string password)
    {
        ResetServerData();
        int skip = AndroidDevice.ScreenLog.Count;
        await SignIn(await LoginPage(freshDevice: true), user, password);
        var page = await OnUi(() => Task.FromResult(CurrentPage));
        var home = (HomeViewModel)page.BindingContext;
        await AndroidDevice.WaitForScreen(_ => !home.IsBusy && home.LoggedInUserControlsList.Count > 0, skip);
        return (page, home, skip);
    }

    /// <summary>Puts the server's data back as seed.json has it, undoing what earlier tests changed.</summary>
    public void ResetServerData()
    {
        var seed = TrackingData.Load(Path.Combine(AppContext.BaseDirectory, "seed.json")).Seed;
        foreach (var part in typeof(SeedData).GetProperties())
        {
            if (part.GetValue(Data.Seed) is not System.Collections.IList list)
            {
                part.SetValue(Data.Seed, part.GetValue(seed));
                continue;
            }
            list.Clear();
            foreach (var item in (System.Collections.IList)part.GetValue(seed))
                list.Add(item);
        }
    }

    /// <summary>Opens a Fleet entry of Home and waits for its asset list.</summary>
    public async Task<(AssetListView Page, AssetListViewModel List)> AssetList(string user, string password, string entry)
    {
        var (_, home, _) = await Home(user, password);
        var page = (AssetListView)await OpenEntry(home, entry);
        var list = (AssetListViewModel)page.BindingContext;
        await Until(() => list.AssetList?.Count > 0);
        return (page, list);
    }

    /// <summary>Chooses an asset in the list, as a finger does, and gives the page it opens.</summary>
    public static async Task<Page> Choose(AssetListView page, string assetName)
    {
        var before = await OnUi(() => Task.FromResult(CurrentPage));
        await OnUi(() =>
        {
            var list = page.FindByName<ListView>("listView_Assets");
            list.SelectedItem = ((IEnumerable<AssetBase>)list.ItemsSource).Single(a => a.AssetName == assetName);
            return Task.CompletedTask;
        });
        await Until(() => CurrentPage != before);
        return await OnUi(() => Task.FromResult(CurrentPage));
    }

    /// <summary>Taps a Home menu entry and gives the page it opened.</summary>
    public static async Task<Page> OpenEntry(HomeViewModel home, string name)
    {
        await OnUi(() => home.BridaliaControlTappedCommand.ExecuteAsync(home.LoggedInUserControlsList.SelectMany(g => g).Single(c => c.ControlName == name)));
        return await OnUi(() => Task.FromResult(CurrentPage));
    }

    /// <summary>Waits until the condition holds, checked on the UI thread.</summary>
    public static Task Until(Func<bool> condition) => AndroidDevice.WaitForScreen(_ => OnUi(() => Task.FromResult(condition())).Result, 0);

    /// <summary>Waits until the check, which may read the device's storage, holds.</summary>
    public static async Task Eventually(Func<Task<bool>> check)
    {
        for (var until = DateTime.UtcNow.AddSeconds(20); !await check(); await Task.Delay(100))
            if (DateTime.UtcNow > until)
                throw new TimeoutException("The device never reached the expected state.");
    }

    /// <summary>
    /// Runs work while the app's server address (or the store's) is one where nothing answers:
    /// refused at once, or, held open, connections taken and left unanswered until the work is done.
    /// </summary>
    public static async Task WithoutServer(Func<Task> work, bool holdOpen = false, string setting = "BRIDALIA_API_URL")
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        string server = Environment.GetEnvironmentVariable(setting);
        Environment.SetEnvironmentVariable(setting, "http://" + listener.LocalEndpoint);
        if (!holdOpen)
            listener.Stop();
        try
        {
            await work();
        }
        finally
        {
            listener.Stop();
            Environment.SetEnvironmentVariable(setting, server);
        }
    }

    public static Task<string> PageShown() => OnUi(() => Task.FromResult(CurrentPage.GetType().Name));

    public static Task Back() => OnUi(() => Shell.Current.Navigation.PopAsync());

    public static IEnumerable<string> Texts(Element page) => page.GetVisualTreeDescendants().OfType<Label>().Where(l => l.IsVisible).Select(l => l.Text);

    /// <summary>Runs work on the UI thread; a screen stuck for a minute fails the test instead of hanging the run.</summary>
    public static Task<T> OnUi<T>(Func<Task<T>> work) => AndroidDevice.RunOnUiThread(work).WaitAsync(TimeSpan.FromMinutes(1));

    public static Task OnUi(Func<Task> work) => AndroidDevice.RunOnUiThread(work).WaitAsync(TimeSpan.FromMinutes(1));

    /// <summary>Taps the view whose tap gesture runs the named handler, as a finger on the screen does.</summary>
    public static Task Tap(Element root, string handler) => OnUi(() =>
    {
        var tapped = typeof(TapGestureRecognizer).GetField("Tapped", BindingFlags.NonPublic | BindingFlags.Instance);
        var view = root.GetVisualTreeDescendants().OfType<View>()
            .First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => ((Delegate)tapped.GetValue(g))?.Method.Name == handler));
        var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tap, new object[] { view, null });
        return Task.CompletedTask;
    });

    public static Page CurrentPage => Shell.Current.CurrentPage;
}
