/*
 * Backs a settings screen with one on/off flag and a manual update check. The check reads the
 * installed version and downloads the app's store page. On Android it takes a version string from
 * that page and compares the two versions part by part as numbers. When the store version is
 * higher, the user is asked whether to open the store page in the browser. A failed download ends
 * the check with an alert, and an empty version on either side ends it with no further message.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.Input;
using MonkeyCache.FileStore;
using System;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Net.Http;
using System.Diagnostics.Contracts;
using Microsoft.Maui.Controls.Shapes;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GalvoZo.ViewModel
{
    public partial class SettingsViewModel : BaseViewModel
    {

        [ObservableProperty]
        bool autoDeleteNotificationsAfterNumberOfDaysPicker = false;

          /// <summary>
          /// The BRIDALIA_STORE_URL environment variable can replace the fixed store address. This
          /// address is downloaded for the version check and opened for the update.
          /// </summary>
          readonly string _appUrl = Environment.GetEnvironmentVariable("BRIDALIA_STORE_URL") ?? "https://play.google.com/store/apps/details?id=com.lanteren.androidfmt";


        public SettingsViewModel()
        {

        }


        [RelayCommand]
        private void AutoDeleteNotificationsAfterNumberOfDaysClicked()
        {
            // Each call flips the flag, so two calls bring back the original value.
            if (!AutoDeleteNotificationsAfterNumberOfDaysPicker)
                AutoDeleteNotificationsAfterNumberOfDaysPicker = true;
            else
                AutoDeleteNotificationsAfterNumberOfDaysPicker = false;
        }

        [RelayCommand]
        async Task CheckForUpdatesAsync()
        {
            await showToast("Checking...", ToastDuration.Short);
            var currentVersion = Version;

            string remoteVersion;
            try
            {
                remoteVersion = await GetLatestVersionAvailableOnStores();
            }
            catch (Exception ex)
            {
                // Offline or a failed store request ends the check with its reason.
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
                return;
            }

            // Non-Android devices, and pages where no version was found, return an empty remote
            // version, so the check stops here after the toasts.
            if (string.IsNullOrEmpty(currentVersion) || string.IsNullOrEmpty(remoteVersion))
                return;

            // Returns true only when a is lower than b. For example, "1.4.2" against "1.10.0" is
            // equal at 1, then 4 < 10 gives true, even though plain string order would put "1.4"
            // after "1.10". Every part must be numeric for Convert.ToInt32.
            Func<string, string, bool> CompareNaturalStringsOfAppVersion = (a, b) =>
            {
                var parts1 = a.Split('.');
                var parts2 = b.Split('.');

                // A missing part counts as 0, so "1.2" vs "1.2.1" offers the update and "1.2" vs
                // "1.2.0" does not.
                for (int i = 0; i < parts1.Length || i < parts2.Length; i++)
                {
                    var number1 = i < parts1.Length ? Convert.ToInt32(parts1[i]) : 0;
                    var number2 = i < parts2.Length ? Convert.ToInt32(parts2[i]) : 0;

                    if (number1 < number2) return true;
                    if (number1 > number2) return false;
                }

                // Equal versions, including versions that differ only by trailing zero parts, need
                // no update.
                return false;
            };


            var needToUpdateApp = CompareNaturalStringsOfAppVersion(currentVersion, remoteVersion);


            if (needToUpdateApp)
            {
                bool update = await Shell.Current.DisplayAlert("New Version", $"There is a new version({remoteVersion}) of BRIDALIA Control Panle available. Would you like to update now?", "Yes", "No");
                if (update)
                {
                    Uri uri = new Uri(_appUrl);
                    await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
                }
            }
            else
                await showToast("App is upto date", ToastDuration.Short);
        }

        public async Task<string> GetLatestVersionAvailableOnStores()
        {
            //https://developer.android.com/distribute/marketing-tools/link-to-google-play#java


            var AppVersion = "";


            using (var httpClient = new HttpClient())
            {
                // GetStringAsync throws on a failed request or a non-success status;
                // CheckForUpdatesAsync catches that and shows an alert.
                var raw = await httpClient.GetStringAsync(new Uri(_appUrl));

                var IsAndroid = Microsoft.Maui.Devices.DeviceInfo.Current.Platform == Microsoft.Maui.Devices.DevicePlatform.Android;

                if(IsAndroid)
                {
                    // Looks in the page source for a version written as [["x.y.z"]]; only
                    // three-part versions match.
                    var versionMatch = Regex.Match(raw, "\\[\\[\"\\d+.\\d+.\\d+\"\\]\\]");

                    // The pattern has no capture groups, so its one group is the whole match.
                    // Success tells whether anything was found, and the brackets and quotes are
                    // then removed, turning [["2.3.1"]] into 2.3.1.
                    if (versionMatch.Groups.Count == 1)
                    {
                        var versionMatchGroup = versionMatch.Groups[0];
                        if (versionMatchGroup.Success)
                            AppVersion = versionMatch.Value.Replace("[", "").Replace("]", "").Replace("\"", "");

                    }
                }
                else
                {
                    await showToast("This feature is only availabe for android.", ToastDuration.Short);
                }

            }
            // This toast runs even when nothing was found, and then shows an empty version.
            await showToast("Remote Verion " + AppVersion, ToastDuration.Short);
            return AppVersion;
        }
    }
}
