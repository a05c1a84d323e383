/*
 * Reads a user's unit balance and closing-month balance, and submits unit sales, through the web
 * API. All three calls use the gateway's uncached GET with the user GUID in the path. Each method
 * creates and disposes its own InternetApiCallService and only logs exception messages. Callers
 * therefore receive the gateway's default value, or the value set before the call, instead of an
 * error.
 */
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Interfaces.Mobile;

namespace GalvoZo.Services
{
    public class BillingService : IBillingController, IDisposable
    {
        #region Variables

            private readonly string urlInitials = BridaliaApiUrls.BaseUrl + "/api/mobile/v1/billingmobapp";
            private bool disposedValue;
        #endregion

        #region Methods

            public async Task<decimal> GetBillalbeUserCurrentBridaliaUnitsBalance(Guid ug)
            {
                decimal currentBridaliaUnits = default(decimal);
                try
                {
                    var url = $"{urlInitials}/getbillalbeusercurrentfmtunitsbalance/{ug}";
                    using (IinternetApiCallService gw = new InternetApiCallService())
                    {
                        // On any failure the gateway returns default(decimal), which is 0, so an
                        // offline device or a server error looks the same as a zero balance.
                        currentBridaliaUnits = await gw.GetDataFromInternetApiAsync<decimal>(url);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                return currentBridaliaUnits;
            }

            public async Task<ForwardMessageActionResult?> SellBridaliaAirTimeUnits(Guid ug, int numberOfUnits)
            {
                var status = new ForwardMessageActionResult();
                try
                {
                    // The sale is sent as a GET with the unit count in the path, e.g. 10 units
                    // gives .../{ug}/10. The reply is read as the action result.
                    var url = $"{urlInitials}/sellfmtairtimeunits/{ug}/{numberOfUnits}";
                    using (IinternetApiCallService gw = new InternetApiCallService())
                    {
                        // This becomes null when the request fails, replacing the instance created
                        // above.
                        status = await gw.GetDataFromInternetApiAsync<ForwardMessageActionResult>(url);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                return status;
            }

            public async Task<ClosingMonthBalanceDetail> GetClosingMonthBalanceDetails(Guid ug)
            {
                // This instance is kept only if an exception escapes the gateway; a failed request
                // still yields null.
                var closingBalanceDetail = new ClosingMonthBalanceDetail();
                try
                {
                    var url = $"{urlInitials}/getclosingmonthbalancedetails/{ug}";
                    using (IinternetApiCallService gw = new InternetApiCallService())
                    {
                        closingBalanceDetail = await gw.GetDataFromInternetApiAsync<ClosingMonthBalanceDetail>(url);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                return closingBalanceDetail;
            }

        #endregion

        #region IDisposable Support

            /// <summary>
            /// The service owns no resources, so disposal only sets the flag.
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
