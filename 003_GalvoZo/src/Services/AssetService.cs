/*
 * Reads asset data for the mobile app from the web API. The two list queries use the gateway's
 * file-cache-backed GET, and the single-asset detail and terminal lookups use its uncached GET.
 * Each method builds its URL from the route prefix, opens and disposes its own
 * InternetApiCallService, and writes any exception message to the console instead of throwing.
 * Failures therefore reach callers as null, or as the value set before the call.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Interfaces.Mobile;
using Microsoft.Maui.Networking;

namespace GalvoZo.Services
{
    public class AssetService : IAssetGateway, IDisposable
    {
        #region Fields

            private readonly string urlInitials = BridaliaApiUrls.BaseUrl + "/api/mobile/v2/assetmobappv2";
            private bool disposedValue;

        #endregion

        #region Methods

            /// <summary>
            /// When the reply body is "[]" or the request fails, the gateway returns null. That
            /// null replaces the empty list created here, so this method can return null rather
            /// than an empty list.
            /// </summary>
            public async Task<List<AssetBase>> GetAllAssetsListAsync() {
                List<AssetBase> assetList = new List<AssetBase>();
                try
                {
                    var url = urlInitials + "/getallassetslistasync";
                    using (IinternetApiCallService gw = new InternetApiCallService()) {
                        // The cache key is this full URL. A cached copy younger than the default
                        // 15 minutes is returned without sending a request.
                        assetList = await gw.GetDataFromInternetApiOrCasheAsync<List<AssetBase>>(url).ConfigureAwait(false);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                return assetList;
            }

            public async Task<List<AssetBase>> GetAssetsHavingAssociatedServiceAsync(int assetsListType)
            {
                List<AssetBase> assetList = new List<AssetBase>();
                try
                {
                    // The list type goes into the path as a number, e.g. 3 gives
                    // .../getassetshavingassociatedserviceasync/3, so each value has its own cache
                    // entry.
                    var url = $"{urlInitials}/getassetshavingassociatedserviceasync/{assetsListType}";
                    using (IinternetApiCallService gw = new InternetApiCallService())
                    {
                        assetList = await gw.GetDataFromInternetApiOrCasheAsync<List<AssetBase>>(url).ConfigureAwait(false);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                return assetList;
            }

            public async Task<AssetDetail> GetAssetByAssetGuidAsync(Guid ag)
            {
                AssetDetail assetDetail = null;
                try
                {
                    var url = $"{urlInitials}/getassetbyassetguidasync/{ag}";
                    using (IinternetApiCallService gw = new InternetApiCallService())
                    {
                        // This call is uncached: when offline, the gateway only shows a toast, and
                        // null comes back.
                        assetDetail = await gw.GetDataFromInternetApiAsync <AssetDetail>(url);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                return assetDetail;
            }

            public async Task<AssetTerminal> GetAssetTerminalByAssetGuidAsync(Guid ag)
            {
                // This instance is returned only if an exception escapes the gateway. A failed
                // request returns null, which overwrites it.
                var assetTerminal = new AssetTerminal();
                try
                {
                    var url = $"{urlInitials}/getassetterminalbyassetguidasync/{ag}";
                    using (IinternetApiCallService gw = new InternetApiCallService())
                    {
                        assetTerminal = await gw.GetDataFromInternetApiAsync<AssetTerminal>(url);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                return assetTerminal;
            }

        #endregion

        #region IDisposable Support

            /// <summary>
            /// The service holds no disposable resources of its own, and each gateway is disposed
            /// by its using block, so this only records that disposal happened.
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

        #endregion
    }
}
