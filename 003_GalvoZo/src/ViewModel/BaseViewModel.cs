/*
 * Shared base for the app's view models, giving them a busy flag with its negation for bindings, a
 * title, read-only device and app details, and helpers that show a toast or a snackbar through the
 * .NET MAUI Community Toolkit.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace GalvoZo.ViewModel
{
    public partial class BaseViewModel : ObservableObject
    {
        #region Device Property
        /// <summary>
        /// Changing IsBusy also raises change notification for IsNotBusy, which has no backing
        /// field and is computed on each read.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsNotBusy))]
        bool isBusy;
        public bool IsNotBusy => !IsBusy;

        [ObservableProperty]
        string title;

        /// <summary>
        /// Read from DeviceInfo.Current on each access; these plain getters raise no change
        /// notifications of their own.
        /// </summary>
        public string DeviceModel => DeviceInfo.Current.Model;
        public string Manufacturer => DeviceInfo.Current.Manufacturer;
        public string Name => DeviceInfo.Current.Name;
        public string OSVersion => DeviceInfo.Current.VersionString;

        public DeviceIdiom Idiom => DeviceInfo.Current.Idiom;
        public DevicePlatform Platform => DeviceInfo.Current.Platform;

        #endregion

        #region Device App Info
        /// <summary>
        /// Same pattern as the device properties, read from AppInfo.Current.
        /// </summary>
        public string AppName => AppInfo.Current.Name;
        public string PackageName => AppInfo.Current.PackageName;
        public string Version => AppInfo.Current.VersionString;
        public string Build => AppInfo.Current.BuildString;

        #endregion

        [ObservableProperty]
        private bool isRefresh = false;
        /// <summary>
        /// Awaits only the showing of a toast at a fixed 13-point font size; the duration defaults
        /// to short.
        /// </summary>
        public async Task showToast(string message, CommunityToolkit.Maui.Core.ToastDuration duration = ToastDuration.Short)
        {

            double fontSize = 13;


            var cancellationTokenSource = new CancellationTokenSource();

            IToast toast = Toast.Make(message, duration, fontSize);

            await toast.Show(cancellationTokenSource.Token);
        }


        /// <summary>
        /// Returns true only if the action button was tapped while the snackbar was shown; the flag
        /// is set by the callback and read once its duration is over.
        /// </summary>
        public async Task<bool> snackBar(string message, string actionButtonText = "Click Here to Dismiss")
        {
            bool isSnackBarTabbed = false;
            var cancellationTokenSource = new CancellationTokenSource();
            // Captured by the snackbar and run only if its action button is tapped.
            Action action = () => { isSnackBarTabbed = true; };

            // The same 3-second span sets the snackbar's display time and the wait before the flag
            // is read, so the result is taken as the snackbar closes; changing one without the
            // other would read the flag early or late.
            TimeSpan duration = TimeSpan.FromSeconds(3);

            var snackbarOptions = new SnackbarOptions
            {
                BackgroundColor = Colors.White,
                TextColor = Colors.Black,
                ActionButtonTextColor = Colors.Black,
                CornerRadius = new CornerRadius(10),
                Font = Microsoft.Maui.Font.SystemFontOfSize(14),
                ActionButtonFont = Microsoft.Maui.Font.SystemFontOfSize(14),
                CharacterSpacing = 0
            };

            ISnackbar snackbar = CommunityToolkit.Maui.Alerts.Snackbar.Make(message, action, actionButtonText, duration, snackbarOptions);
            await snackbar.Show(cancellationTokenSource.Token);
            // Show completes once the snackbar is displayed, before any tap.
            await Task.Delay(duration);
            return isSnackBarTabbed;
        }





    }
}
