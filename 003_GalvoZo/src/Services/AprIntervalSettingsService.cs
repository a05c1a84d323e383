/*
 * Fetches one asset's position-report frequency and power-alert settings from the web API. The
 * method checks connectivity itself. When offline it shows a Shell alert and returns null.
 * Otherwise it builds the URL from the asset GUID and passes it to an InternetApiCallService that
 * it creates and disposes within the call. Any exception that escapes is shown in an alert and
 * also becomes null, so callers must handle a null result.
 */
using LanteRen.BaseStandard.Entity;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Networking;

namespace GalvoZo.Services
{
    public class AprIntervalSettingsService : IDisposable
    {
        #region Variables
            /// <summary>
            /// Route prefix appended to the shared API base URL. The method adds its action name
            /// and the asset GUID, followed by a trailing slash.
            /// </summary>
            private readonly string urlInitials = BridaliaApiUrls.BaseUrl + "/api/mobile/v1/aprintervalsettingsmobapp";
            private bool disposedValue;
        #endregion

        #region Methods

            public async Task<PositionReportFrequencyAndPowerAlerts?> GetPositionReportFrequencyDetailsAsync(Guid assetGuid)
            {
                PositionReportFrequencyAndPowerAlerts? positionReportFrequency = new PositionReportFrequencyAndPowerAlerts();
                try
                {
                    var accessType = Connectivity.Current.NetworkAccess;
                    if (accessType == NetworkAccess.Internet)
                    {
                        var url = $"{urlInitials}/getpositionreportfrequencydetails/{assetGuid}/";
                        using (IinternetApiCallService gw = new InternetApiCallService())
                        {
                            // The gateway returns null on a failed or non-OK request, and that
                            // null replaces the empty instance created above.
                            positionReportFrequency = await gw.GetDataFromInternetApiAsync<PositionReportFrequencyAndPowerAlerts>(url);
                        }
                    }
                    else
                    {
                        // Because connectivity is checked here, an offline user sees this modal
                        // alert instead of the gateway's toast, and no gateway is created.
                        await Shell.Current.DisplayAlert("Error", "Please check your internet connection!", "OK");
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    await Shell.Current.DisplayAlert("Error", $"Error Occurred while getting Position Frequency Details: {ex}", "OK");
                    return null;
                }
                return positionReportFrequency;
            }

        #endregion

        #region IDisposable Support

            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                    }

                    disposedValue = true;
                }
            }

            // This code added to correctly implement the disposable pattern.
            public void Dispose()
            {
                // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
                Dispose(true);
                GC.SuppressFinalize(this);
            }

        #endregion
    }
}
