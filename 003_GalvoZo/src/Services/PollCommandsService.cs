using Newtonsoft.Json;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Enums;
using System.Net.Http.Headers;
using System.Net;
using System.Reflection;
using GalvoZo.Models;
using ForwardMessageActionResult = LanteRen.BaseStandard.Entities.ForwardMessageActionResult;
using PollForwardMessageActionResult = LanteRen.BaseStandard.Entities.PollForwardMessageActionResult;

namespace GalvoZo.Services;
/// <summary>
/// Provide methods which pools terminal
/// </summary>
public class PollCommandsService
{
    /// <summary>
    /// All tracking commands share this prefix; each method appends its own action and the asset
    /// Guid.
    /// </summary>
    private string urlInitials = BridaliaApiUrls.BaseUrl + "/api/tracking";
    /// <summary>
    /// Poll terminal current position
    ///The response: On Status Code 200 OK, Path: your.domain/api/tracking/pollcurrentpositionrequesttobackendservice/CONTROLLER_GUID
    ///This is only for Cobham satellites
    ///Check if operation is pending then call GetForwardMessageStatus(Guid assetGuid, int forwardMessageID) later
    /// </summary>
    /// <param name="assetGuid"></param>
    /// <param name="serviceProviders"></param>
    /// <returns></returns>
    public async Task<PollForwardMessageActionResult> PollTerminalCurrentPostion(Guid assetGuid, short serviceProviders)
    {
        PollForwardMessageActionResult result = new PollForwardMessageActionResult();
        try
        {
            // A new HttpClient is created per call and disposed with its response at the end.
            using HttpClient client = new HttpClient();
            // If no token is stored the header is sent with an empty Bearer value and the server
            // decides the outcome.
            string? token = App.LoggedInUser.JwtToken?.AccessToken;
            string url = $"{urlInitials}/pollcurrentpositionrequesttobackendservice/{assetGuid}";
            client.BaseAddress = new Uri(url);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            using HttpResponseMessage apiResponse = await client.GetAsync(url);
            // A 400 reply still carries a result body, so it is parsed the same way as 200 to show
            // the server's message.
            if (apiResponse.StatusCode == HttpStatusCode.OK || apiResponse.StatusCode == HttpStatusCode.BadRequest)
            {
                string? response = await apiResponse.Content.ReadAsStringAsync();
                if (response != null)
                {
                    // Deserializing can give null for a body like "null", which replaces the
                    // default result.
                    result = JsonConvert.DeserializeObject<PollForwardMessageActionResult>(response);
                }
            }
            else
            {
                await Shell.Current.DisplayAlert("Poll Terminal Position", "Result not found!", "OK", FlowDirection.LeftToRight);
            }
        }
        catch (Exception ex)
        {
            // The original exception is wrapped with the method name appended, and its stack trace
            // is only kept as inner detail when the caller reads it.
            throw new Exception($"{ex.Message} :{MethodBase.GetCurrentMethod()}");
        }
        return result;
    }
    /// <summary>
    /// Poll terminal current power status
    ///The response: On Status Code 200 OK, Path: your.domain/api/tracking/pollcurrentpowertestrequesttobackendservice/CONTROLLER_GUID
    ///This is only for Cobham satellites
    ///Check if operation is pending then call GetForwardMessageStatus(Guid assetGuid, int forwardMessageID) later
    /// </summary>
    /// <param name="assetGuid"></param>
    /// <param name="serviceProviders"></param>
    /// <returns></returns>
    public async Task<PollForwardMessageActionResult> PollTerminalPowerStatus(Guid assetGuid, short serviceProviders)
    {
        PollForwardMessageActionResult result = new PollForwardMessageActionResult();
        try
        {
            // Power polling is only sent for provider 1; other providers get a message without any
            // network call.
            if (serviceProviders == 1) //cobham only
            {
                using HttpClient client = new HttpClient();
                string? token = App.LoggedInUser.JwtToken?.AccessToken;
                string url = $"{urlInitials}/Pollcurrentpowertestrequesttobackendservice/{assetGuid}";
                client.BaseAddress = new Uri(url);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                using HttpResponseMessage apiResponse = await client.GetAsync(url);
                if (apiResponse.StatusCode == HttpStatusCode.OK || apiResponse.StatusCode == HttpStatusCode.BadRequest)
                {
                    string? response = await apiResponse.Content.ReadAsStringAsync();
                    if (response != null)
                    {
                        result = JsonConvert.DeserializeObject<PollForwardMessageActionResult>(response);
                    }
                }
                else
                {
                    await Shell.Current.DisplayAlert("Poll Power Status", "Result not found!", "OK", FlowDirection.LeftToRight);
                }
            }
            else
            {
                // No HTTP request is made here, so no forward message ID is set and nothing can be
                // polled later.
                result.Message = "Selected satellite terminal does not support polling current power status.";
            }
        }
        catch (Exception ex)
        {
            throw new Exception($"{ex.Message} :{MethodBase.GetCurrentMethod()}");
        }
        return result;
    }
    /// <summary>
    /// This method is used to reset asset's security alerts (SEN)
    /// The response: On StatusCode 200 OK, CobhamBase64Path: your.domain/api/tracking/resetSecurityAlert/CONTROLLER_GUID
    /// </summary>
    /// <param name="assetGuid"></param>
    /// <param name="serviceProviders"></param>
    /// <returns></returns>
    public async Task<ForwardMessageActionResult> ResetTerminalSsas(Guid assetGuid, short serviceProviders)
    {
        ForwardMessageActionResult result = new ForwardMessageActionResult();
        try
        {
            using HttpClient client = new HttpClient();
            string? token = App.LoggedInUser.JwtToken?.AccessToken;
            string url = $"{urlInitials}/resetSecurityAlert/{assetGuid}";
            client.BaseAddress = new Uri(url);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            using HttpResponseMessage apiResponse = await client.GetAsync(url);
            if (apiResponse.StatusCode == HttpStatusCode.OK || apiResponse.StatusCode == HttpStatusCode.BadRequest)
            {
                string? response = await apiResponse.Content.ReadAsStringAsync();
                if (response != null)
                {
                    if (apiResponse.StatusCode == HttpStatusCode.OK)
                    {
                        // Providers 2 and 6 (Inmarsat, Thuraya) reply with a full result object; all
                        // others reply with a bare JSON string that only fills OperationResult.
                        if (serviceProviders == (short)SbdTrackingServiceProviders.Inmarsat || serviceProviders == (short)SbdTrackingServiceProviders.Thuraya)
                        {
                            result = JsonConvert.DeserializeObject<ForwardMessageActionResult>(response);
                        }
                        else //others
                        {
                            result.OperationResult = JsonConvert.DeserializeObject<string>(response);
                        }
                    }
                    else //bad request
                    {
                        // A 400 reply is always parsed as a full result object, whatever the
                        // provider.
                        result = JsonConvert.DeserializeObject<ForwardMessageActionResult>(response);
                    }
                }
            }
            else
            {
                await Shell.Current.DisplayAlert("Reset SSAS", "Result not found!", "OK", FlowDirection.LeftToRight);
            }
        }
        catch (Exception ex)
        {
            throw new Exception($"{ex.Message} :{MethodBase.GetCurrentMethod()}");
        }
        return result;
    }
    /// <summary>
    /// This method is used to get the status for a specific request.
    /// The response: On StatusCode 200 OK, Path: your.domain/api/tracking/getForwardMessageStatus/CONTROLLER_GUID/CONTROLLER_ForwardMessageID
    /// </summary>
    /// <param name="assetGuid"></param>
    /// <param name="forwardMessageID"></param>
    /// <returns></returns>
    public async Task<string> GetForwardMessageStatus(Guid assetGuid, int forwardMessageID)
    {
        string toReturn = string.Empty;
        try
        {
            // An empty Guid or an ID of zero or less returns a text message without calling the
            // server.
            if (assetGuid != Guid.Empty && forwardMessageID > 0)
            {
                using HttpClient client = new HttpClient();
                string? token = App.LoggedInUser.JwtToken?.AccessToken;
                string url = $"{urlInitials}/getForwardMessageStatus/{assetGuid}/{forwardMessageID}";
                client.BaseAddress = new Uri(url);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                using HttpResponseMessage apiResponse = await client.GetAsync(url);
                // Unlike the command calls, only 200 is accepted here; a 400 shows the not-found
                // dialog.
                if (apiResponse.StatusCode == HttpStatusCode.OK)
                {
                    string? response = await apiResponse.Content.ReadAsStringAsync();
                    if (response != null)
                    {
                        toReturn = JsonConvert.DeserializeObject<string>(response);
                    }
                }
                else
                {
                    await Shell.Current.DisplayAlert("SkyWave Status", "Result not found!", "OK", FlowDirection.LeftToRight);
                }
            }
            else
            {
                toReturn = "Check selected Asset Forward Message ID: " + forwardMessageID.ToString();
            }
        }
        catch (Exception ex)
        {
            throw new Exception($"{ex.Message} :{MethodBase.GetCurrentMethod()}");
        }
        return toReturn;
    }
}
