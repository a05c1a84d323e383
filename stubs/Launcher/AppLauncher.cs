// Stand-in for Android's start of the app (there is no Android here): it switches the device on,
// creates MainApplication and calls OnCreate (MauiProgram.CreateMauiApp runs), then launches
// MainActivity, whose OnCreate creates the App's window with AppShell.
using Android.App;
using GalvoZo;

namespace Launcher;

public static class AppLauncher
{
    /// <summary>
    /// Starts the app on the device in the given folder (else GALVOZO_DEVICE_DIR or the default);
    /// after a boot the app's receivers get the boot broadcast first.
    /// </summary>
    public static Task<MainActivity> StartAsync(string? deviceFolder = null, bool afterBoot = false)
    {
        var app = typeof(MainApplication).Assembly;
        var packageName = (string)app.GetType("GalvoZo.BridaliaAppContants")!.GetField("BundleID")!.GetRawConstantValue()!;
        AndroidDevice.Start(packageName, app.GetName().Name!, app.GetName().Version!.ToString(2), deviceFolder);
        return AndroidDevice.Launch<MainApplication, MainActivity>(afterBoot);
    }
}
