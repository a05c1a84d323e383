using GalvoZo.Models;
using GalvoZo.ViewModel;
using MonkeyCache.FileStore;
using Android.Graphics;
using Microsoft.Maui.Handlers;

namespace GalvoZo;

public partial class App : Application
{
	public App()
	{
		InitializeComponent();
        // MonkeyCache stores its barrel under this id, so it must be set before any cache access.
        Barrel.ApplicationId = AppInfo.PackageName;
        MainPage = new AppShell(new ShellViewModel());

		EntryHandler.Mapper.AppendToMapping("BorderlessEntry", (handler, view)=>
		{
			if(view is Views.Controls.BorderlessEntry)
			{
                // Clears the native Android underline and background for BorderlessEntry only.
#if ANDROID
                handler.PlatformView.SetBackgroundColor(Android.Graphics.Color.Transparent);
#endif
			}
		});
    }

	public static LoggedInUser LoggedInUser;

    protected override Window CreateWindow(IActivationState? activationState)
    {
        const int newWidth = 1200;
        const int newHeight = 600;

        var window = base.CreateWindow(activationState);

        window.MaximumWidth = window.Width = newWidth;
        window.MaximumHeight = window.Height = newHeight;
        window.Title = "BRIDALIA Asset Tracking - Version: " + AppInfo.VersionString;
        return window;
    }

    
}
