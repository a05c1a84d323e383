// What the Android device gives MAUI's essentials (plain net10.0 MAUI has none of them): the app's
// folders, preferences kept in a JSON file, the network, the app's and the device's facts, a browser
// (it writes the address on the screen log), the main thread and the dispatcher.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace Android.App;

static class Essentials
{
    /// <summary>Installs the device's services through MAUI's own (internal) hooks.</summary>
    public static void Install()
    {
        // The value is always Wi-Fi with internet access, and ConnectivityChanged is never raised.
        // MAUI on Android reports the device's actual network and raises the event when it
        // changes.
        Hook(typeof(FileSystem), "SetCurrent", new DeviceFileSystem());
        Hook(typeof(Preferences), "SetDefault", new DevicePreferences());
        Hook(typeof(Connectivity), "SetCurrent", new DeviceConnectivity());
        Hook(typeof(AppInfo), "SetCurrent", new DeviceAppInfo());
        Hook(typeof(DeviceInfo), "SetCurrent", new DevicePhone());
        Hook(typeof(Browser), "SetDefault", new DeviceBrowser());
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, new object[] { (Func<bool>)(() => AndroidDevice.IsUiThread), (Action<Action>)AndroidDevice.Post });
        DispatcherProvider.SetCurrent(AndroidDevice.UiDispatcher.Instance);
#pragma warning disable CS0612, CS0618 // named font sizes are still looked up through this service
        DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new AndroidFontSizes());
    }

    /// <summary>The text sizes an Android phone gives the named sizes.</summary>
    sealed class AndroidFontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Caption => 12,
            NamedSize.Header => 14,
            NamedSize.Title => 24,
            NamedSize.Subtitle => 16,
            _ => 14,
        };
#pragma warning restore CS0612, CS0618
    }

    static void Hook(Type type, string method, object implementation)
        => type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(null, new[] { implementation });

    sealed class DeviceFileSystem : IFileSystem
    {
        public string CacheDirectory => Directory.CreateDirectory(Path.Combine(AndroidDevice.Folder, "cache")).FullName;
        public string AppDataDirectory => Directory.CreateDirectory(Path.Combine(AndroidDevice.Folder, "files")).FullName;

        public Task<Stream> OpenAppPackageFileAsync(string filename)
            => Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));

        public Task<bool> AppPackageFileExistsAsync(string filename)
            => Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
    }

    /// <summary>Each shared name is one JSON file in the app data folder.</summary>
    sealed class DevicePreferences : IPreferences
    {
        readonly object gate = new();

        static string PathOf(string? sharedName)
            => Path.Combine(FileSystem.AppDataDirectory, (sharedName ?? AndroidDevice.PackageName + "_preferences") + ".json");

        JsonObject Load(string? sharedName)
        {
            var path = PathOf(sharedName);
            return File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path))!.AsObject() : new JsonObject();
        }

        void Save(string? sharedName, JsonObject values) => File.WriteAllText(PathOf(sharedName), values.ToJsonString());

        public bool ContainsKey(string key, string? sharedName = null)
        {
            lock (gate) return Load(sharedName).ContainsKey(key);
        }

        public void Remove(string key, string? sharedName = null)
        {
            lock (gate)
            {
                var values = Load(sharedName);
                values.Remove(key);
                Save(sharedName, values);
            }
        }

        public void Clear(string? sharedName = null)
        {
            lock (gate) Save(sharedName, new JsonObject());
        }

        public void Set<T>(string key, T value, string? sharedName = null)
        {
            lock (gate)
            {
                var values = Load(sharedName);
                if (value is null)
                    values.Remove(key);
                else
                    values[key] = JsonSerializer.SerializeToNode(value);
                Save(sharedName, values);
            }
        }

        public T Get<T>(string key, T defaultValue, string? sharedName = null)
        {
            lock (gate)
            {
                var values = Load(sharedName);
                return values.TryGetPropertyValue(key, out var node) && node is not null ? node.Deserialize<T>()! : defaultValue;
            }
        }
    }

    sealed class DeviceConnectivity : IConnectivity
    {
        public IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };
        public NetworkAccess NetworkAccess => NetworkAccess.Internet;
        public event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged { add { } remove { } }
    }

    sealed class DeviceAppInfo : IAppInfo
    {
        public string PackageName => AndroidDevice.PackageName;
        public string Name => AndroidDevice.AppName;
        public string VersionString => AndroidDevice.AppVersion;
        public Version Version => Version.Parse(AndroidDevice.AppVersion);
        public string BuildString => Version.Build < 0 ? "1" : Version.Build.ToString();
        /// <summary>
        /// The theme is always Light here, while MAUI on Android reports the system's current
        /// theme.
        /// </summary>
        public AppTheme RequestedTheme => AppTheme.Light;
        public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;

        /// <summary>
        /// Only writes a log line in this stub, while MAUI on Android opens the app's settings
        /// page.
        /// </summary>
        public void ShowSettingsUI() => Console.WriteLine($"[settings] {PackageName}");
    }

    /// <summary>A plain Android phone.</summary>
    sealed class DevicePhone : IDeviceInfo
    {
        /// <summary>
        /// These are fixed values in this stub, while MAUI's DeviceInfo on Android reports the
        /// actual device's model, maker, name and OS version.
        /// </summary>
        public string Model => "Phone";
        public string Manufacturer => "Android";
        public string Name => "Android Phone";
        public string VersionString => "14";
        public Version Version => new(14, 0);
        public DevicePlatform Platform => DevicePlatform.Android;
        public DeviceIdiom Idiom => DeviceIdiom.Phone;
        public DeviceType DeviceType => DeviceType.Virtual;
    }

    sealed class DeviceBrowser : IBrowser
    {
        public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
        {
            Console.WriteLine($"[browser] {uri}");
            return Task.FromResult(true);
        }
    }
}
