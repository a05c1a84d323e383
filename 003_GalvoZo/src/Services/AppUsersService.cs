/*
 * Signs a user in by posting password-grant form credentials to the remote authenticate endpoint,
 * and signs them out again. AuthenticateUser first wipes Preferences and the Barrel cache, then
 * turns a 200 reply into a JwtTokenModel and any other reply into an exception.
 * LogOutCurrentSession asks for confirmation, then stops the Android background service if it is
 * running, disposes App.LoggedInUser, wipes the same two stores and routes to the login view. The
 * Dispose members only set a flag; the class holds no resources of its own.
 */
using GalvoZo.Interfaces;
using GalvoZo.Models;
using GalvoZo.Platforms.Android;
using GalvoZo.Exceptions;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Authentication;
using Microsoft.Maui.Platform;
using MonkeyCache.FileStore;


namespace GalvoZo.Services
{
    /// <summary>
    /// App Users Service
    /// </summary>
    public class AppUsersService : IAppUsersService, IDisposable
    {
        /// <summary>
        /// Returns the deserialized token on HTTP 200, or null when the body string is null. Every
        /// other status code throws, and connection failures or the 30 second timeout come out of
        /// PostAsync as exceptions.
        /// </summary>
        public async Task<JwtTokenModel> AuthenticateUser(string userName, string userPassword)
        {
            // The stored preferences and every cached entry are wiped before the request is sent,
            // so a failed login also leaves no earlier session data behind.
            Preferences.Clear();           
            Barrel.Current.EmptyAll();

            using var client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(30);
            string uriString = BridaliaApiUrls.BaseUrl + BridaliaApiUrls.AuthenticateUser;
            var content = new FormUrlEncodedContent(new[]
                {
                                new KeyValuePair<string, string>("grant_type", "password"),
                                new KeyValuePair<string, string>("username", userName),
                                new KeyValuePair<string, string>("password", userPassword)

                        }); 

            // The post is awaited, so the calling thread is not held for up to the 30 second timeout
            // set above.
            HttpResponseMessage httpResponseMessage = await client.PostAsync(uriString, content);

            if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
            {
                string? response = await httpResponseMessage.Content.ReadAsStringAsync();

                if (response != null)
                {
                    // Json.NET can also return null here, for example when the body is the literal
                    // "null", so callers must handle a null token as well.
                    var jwtToken = JsonConvert.DeserializeObject<JwtTokenModel>(response);

                    return jwtToken;
                }
                else
                    return null;
            }
            else
            {
                // On a non-200 reply the server's reason, if any, comes in the X-BRIDALIA-Owin-Error
                // header; its first value becomes the AuthenticationException message.
                KeyValuePair<string, IEnumerable<string>>? owinErrorKeyPair =
                                httpResponseMessage.Headers?.Where(w => w.Key == "X-BRIDALIA-Owin-Error")
                                .FirstOrDefault();

                // When no header matches, FirstOrDefault on a sequence of pairs gives a default
                // pair whose Key is null. The Key test is therefore what tells a missing header
                // apart from a present one.
                if (owinErrorKeyPair != null && owinErrorKeyPair?.Key != null)
                {
                    bool haveValue = owinErrorKeyPair != null && owinErrorKeyPair?.Value != null && owinErrorKeyPair?.Value.Count() > 0;

                    if (haveValue)
                    {
                        // The fallback message is used only when the header's first value is
                        // itself null.
                        throw new AuthenticationException(owinErrorKeyPair?.Value.FirstOrDefault() ?? "In Valid Login ID or Password");
                    }

                    // The header is present but carries no values.
                    throw new AuthenticationException("Unknown Authentication Error occured");
                }

                // Without the error header, the message gives the status as number and name, for
                // example "401 Unauthorized".
                throw new BridaliaException($"AuthenticateUser Api request failed with httpCodeStatus: {(int)httpResponseMessage.StatusCode} {httpResponseMessage.StatusCode}");
            }
        }


        /// <summary>
        /// Because this is async void, callers cannot await it. It returns to them as soon as the
        /// confirmation dialog is shown.
        /// </summary>
        public async void LogOutCurrentSession()
        {
            bool answer = await Shell.Current.DisplayAlert("Confirm Logout", "Do you want to logout?", "Yes", "No");

            if (answer)
            {
                // The background service is stopped before the user object is disposed and the
                // stores are cleared.
                if (AndroidServiceManager.IsRunning)
                {
                    AndroidServiceManager.StopMyService();
                }
             
                GalvoZo.App.LoggedInUser.Dispose();

                Preferences.Clear();
                Barrel.Current.EmptyAll(); 

                // The "//" prefix makes this an absolute Shell route, which replaces the current
                // navigation stack with the login page.
                await Shell.Current.GoToAsync($"//LoginView");
            }
        }

       
        #region Dispose

        private bool disposedValue;

        /// <summary>
        /// Standard dispose pattern with nothing to release. It only records that disposal
        /// happened, so repeated calls have no effect.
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
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
