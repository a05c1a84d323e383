/*
 * Fetches the internet vmail address list, and one address's settings, from the web API. The list
 * goes through the gateway's cached GET and the settings through its uncached GET. Each call opens
 * and disposes its own InternetApiCallService and rethrows failures as a new Exception with the
 * original message and ReturnType.Default. The class does not implement IDisposable.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Entity;
using Microsoft.Maui;

namespace GalvoZo.Services
{
    public class InternetVmailService
    {
        private string urlInitials = BridaliaApiUrls.BaseUrl + "/api/mobile/v1/internetvmailmobapp";

        public async Task<List<BridaliaInternetVmailAddress>> GetInternetVmailAddressesList()
        {
            List<BridaliaInternetVmailAddress> internetVmailAddresses = new List<BridaliaInternetVmailAddress>();
            try
            {
                // The list is cached under this URL, so it can be up to 15 minutes old, and a "[]"
                // reply comes back as null.
                var url = urlInitials + "/getAllInternetVmailAddresses/";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    internetVmailAddresses = await gw.GetDataFromInternetApiOrCasheAsync<List<BridaliaInternetVmailAddress>>(url).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }
            return internetVmailAddresses;
        }

        public async Task<BridaliaInternetVmailSettingEntity> InternetVmailAddressSettings(int assetIndex, int vmailSettingId)
        {
            BridaliaInternetVmailSettingEntity toReturn = new BridaliaInternetVmailSettingEntity();
            try
            {
                // Both ids go into the path, followed by a trailing slash, e.g.
                // .../internetvmailaddresssettings/12/3/.
                var url = $"{urlInitials}/internetvmailaddresssettings/{assetIndex}/{vmailSettingId}/";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    toReturn = await gw.GetDataFromInternetApiAsync<BridaliaInternetVmailSettingEntity>(url).ConfigureAwait(false);
                }

            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }

            return toReturn;
        }
    }
}
