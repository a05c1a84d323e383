using GalvoZo.Views;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Storage;

namespace GalvoZo;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();

		PortOpenTimes.LoadSsasCodes();
        MainPage = new AppShell();
    }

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
