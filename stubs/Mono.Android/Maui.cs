// Stand-in for MAUI's Android-only glue (MauiApplication, MauiAppCompatActivity and
// Platform.AppContext), which exists only in the Android build of MAUI.
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Microsoft.Maui
{
    public abstract class MauiApplication : Context, IPlatformApplication
    {
        /// <summary>
        /// The handle and ownership are ignored here, whereas the real constructor passes them on
        /// to its Java base class.
        /// </summary>
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership)
        {
        }

        /// <summary>The running application, once OnCreate has run.</summary>
        public static MauiApplication? Current { get; private set; }

        public IServiceProvider Services { get; private set; } = null!;

        public IApplication Application => Services.GetRequiredService<IApplication>();

        protected abstract MauiApp CreateMauiApp();

        public virtual void OnCreate()
        {
            Current = this;
            Services = CreateMauiApp().Services;
            IPlatformApplication.Current = this;
        }
    }

    public class MauiAppCompatActivity : Context
    {
        /// <summary>The intent that started the activity.</summary>
        public Intent Intent { get; set; } = new();

        /// <summary>The app's window, created by OnCreate.</summary>
        public IWindow? Window { get; private set; }

        protected internal virtual void OnCreate(Bundle? savedInstanceState)
        {
            var context = Android.App.Screen.CreateContext(IPlatformApplication.Current!.Services);
            Window = IPlatformApplication.Current.Application.CreateWindow(new ActivationState(context));
            Android.App.Screen.Show((Microsoft.Maui.Controls.Window)Window);
        }

        /// <summary>
        /// This stub replaces Intent with the new intent, whereas on Android the activity keeps the
        /// intent that started it unless SetIntent is called.
        /// </summary>
        protected virtual void OnNewIntent(Intent? intent)
        {
            if (intent is not null)
                Intent = intent;
        }
    }
}

namespace Android.Content
{
    public static class PlatformExtensions
    {
        extension(Microsoft.Maui.ApplicationModel.Platform)
        {
            /// <summary>The application's context.</summary>
            public static Context AppContext => Microsoft.Maui.MauiApplication.Current ?? throw new InvalidOperationException("The application has not been created yet.");
        }
    }
}
