/*
 * Fetches asset positions and marker weather details for map tracking from the web API. The three
 * position queries use the gateway's cached GET, keyed by the full URL, and the marker lookup is
 * uncached. Every method opens and disposes its own InternetApiCallService. Failures are rethrown
 * as a new Exception whose message is the original message followed by ReturnType.Default.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Interfaces.Mobile;
using Microsoft.Maui;

namespace GalvoZo.Services
{
    public class AssetTrackingService : IAssetTrackingController, IDisposable
    {
        private readonly string urlInitials = BridaliaApiUrls.BaseUrl + "/api/mobile/v1/assettrackingmobapp";
        private bool disposedValue;

        public async Task<List<AssetPositionMessage>> GetAssetPositions(Guid assetGuid, int numberofRows)
        {
            List<AssetPositionMessage> positions = new List<AssetPositionMessage>();
            try
            {
                // Each pair of asset and row count has its own cache entry, e.g. numberofRows 50
                // and 20 are cached and refreshed independently.
                var url = $"{urlInitials}/getassetPositions/{assetGuid}/{numberofRows}";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    positions = await gw.GetDataFromInternetApiOrCasheAsync<List<AssetPositionMessage>>(url);
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept. The original exception is not attached as
                // InnerException, so callers lose its type and stack trace.
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }
            return positions;
        }

        public async Task<MarkerWeatherDetails> GetMarkerWeatherDetailsByReturnMessageIndex(int returnMessageIndex, bool shouldShowRouteStatistics)
        {
            MarkerWeatherDetails markerDetails = new MarkerWeatherDetails();
            try
            {
                // Interpolation writes the flag as True or False, e.g.
                // .../getmarkerweatherdetailsbyreturnmessageindex/1234/True.
                var url = $"{urlInitials}/getmarkerweatherdetailsbyreturnmessageindex/{returnMessageIndex}/{shouldShowRouteStatistics}";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    markerDetails = await gw.GetDataFromInternetApiAsync<MarkerWeatherDetails>(url);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }
            return markerDetails;
        }

        public async Task<List<AssetPositionMessageWithProximity>?> GetAllAssetPosition()
        {
            List<AssetPositionMessageWithProximity>? allAssetPositions = new List<AssetPositionMessageWithProximity>();
            try
            {
                var url = urlInitials + "/getallassetposition";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    // A "[]" body makes the gateway return null, so an empty result comes back as
                    // null rather than as an empty list.
                    allAssetPositions = await gw.GetDataFromInternetApiOrCasheAsync<List<AssetPositionMessageWithProximity>>(url);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }

            return allAssetPositions;
        }

        public async Task<List<AssetPositionMessage>> GetAssetPositionByDateInterval(Guid assetGuid, string fromDate, string toDate)
        {
            List<AssetPositionMessage> positions = new List<AssetPositionMessage>();
            try
            {
    
                // The date strings go into the path unescaped, so a value containing '/' adds
                // extra path segments.
                var url = $"{urlInitials}/getassetpositionsbydateinterval/{assetGuid}/{fromDate}/{toDate}";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    positions = await gw.GetDataFromInternetApiOrCasheAsync<List<AssetPositionMessage>>(url);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }
            return positions;
        }


        /// <summary>
        /// There is nothing to release here; the flag only makes repeated calls do nothing.
        /// </summary>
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

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
