// Stand-in for CommunityToolkit.Maui (not served by any registry here): the app builder set-up the
// app calls. Nothing is rendered on this device, so there is nothing to register.
using CommunityToolkit.Maui;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]

namespace CommunityToolkit.Maui
{
    public class Options
    {
        /// <summary>This device is not Windows, so the setting changes nothing.</summary>
        public void SetShouldEnableSnackbarOnWindows(bool value)
        {
        }
    }
}

namespace CommunityToolkit.Maui.Extensions
{
    public static class AppBuilderExtensions
    {
        /// <summary>Safe to call more than once; each call only applies the options.</summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder, Action<Options>? options = null)
        {
            options?.Invoke(new Options());
            return builder;
        }
    }
}
