/*
 * Sends the app's authenticated HTTP requests to the web API and turns the JSON replies into typed
 * objects. Each instance owns one HttpClient, and each call sets the request URL and a Bearer
 * header from the logged-in user's token before sending a GET or a JSON PUT. The cached GET stores
 * successful results in the MonkeyCache file store, keyed by URL, and serves them until they
 * expire, even when offline. The plain GET and the PUT do not use the cache. Errors inside the
 * request path are logged and become default rather than being thrown.
 */
using CommunityToolkit.Maui.Alerts;
using MonkeyCache.FileStore;
using System.Net;
using System.Net.Http.Json;
using System.Net.Http.Headers;
using Microsoft.Maui;
using Microsoft.Maui.Networking;

namespace GalvoZo.Services
{
    public class InternetApiCallService : IinternetApiCallService, IDisposable
    {
        /// <summary>
        /// Released in Dispose. Its BaseAddress and Authorization header are rewritten on every
        /// call, so calls on one instance should not overlap.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();

        /// <summary>
        /// forceRefresh skips an unexpired cache entry when online. minutes sets how long a result
        /// stays valid, e.g. with the default 15, a result stored at 10:00 is served from cache
        /// until 10:15.
        /// </summary>
        public async Task<T?> GetDataFromInternetApiOrCasheAsync<T>(string url, bool forceRefresh = false, int minutes = 15)
        {
            // Without a token nothing is read, not even the cache, and default is returned.
            if (App.LoggedInUser.JwtToken != null)
            {
                var accessType = Connectivity.Current.NetworkAccess;
                // When offline with an unexpired entry, the cached value is returned with a toast,
                // regardless of forceRefresh.
                if (accessType != NetworkAccess.Internet && !Barrel.Current.IsExpired(url))
                {
                    Toast.Make("Please check your internet...").Show();
                    return Barrel.Current.Get<T>(url);
                }

                // When online with an unexpired entry and no forced refresh, the cache answers and
                // no request is sent. The else branch is reached when the entry has expired or a
                // refresh was forced.
                if (!forceRefresh && !Barrel.Current.IsExpired(url))
                    return Barrel.Current.Get<T>(url);
                else
                {
                    if (accessType == NetworkAccess.Internet)
                    {
                        try
                        {
                            _client.BaseAddress = new Uri(url);
                            var token = App.LoggedInUser.JwtToken?.AccessToken;
                            // The header is rebuilt from the token current at call time before
                            // each request.
                            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                            var apiResponse = await _client.GetAsync(url);
                            if (apiResponse.StatusCode == HttpStatusCode.OK)
                            {
                                if (apiResponse != null)
                                {
                                    var response = await apiResponse.Content.ReadAsStringAsync();
                                    // A body of exactly "[]" counts as no data: nothing is cached,
                                    // default is returned, and the next call asks the server
                                    // again.
                                    if (response != null && response != "[]")
                                    {
                                        var deSerializedObject = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(response);
                                        if (deSerializedObject != null)
                                        {
                                            // Only non-null results are cached, and each one stays
                                            // valid for the given number of minutes from now.
                                            Barrel.Current.Add(url, deSerializedObject, TimeSpan.FromMinutes(minutes));
                                        }
                                        return deSerializedObject;
                                    }
                                }

                                // This line is reached for a "[]" body. A non-OK status skips this
                                // block and ends at the final return default.
                                Console.WriteLine($"API Response OK but Error While DeserializeObject of :{ReturnType.Default}");
                                return default;
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine($"Error: {ex.Message}");
                        }

                    }
                    else
                    {
                        // When offline with an expired entry, the method only logs and then
                        // returns default.
                        Console.WriteLine($"Please check your internet Connection or try again!");
                    }
                }
            }

            return default;
        }

        /// <summary>
        /// Uncached GET: the result comes straight from the server and is never stored, so an
        /// offline call gets only a toast and default.
        /// </summary>
        public async Task<T?> GetDataFromInternetApiAsync<T>(string url)
        {
            if (App.LoggedInUser.JwtToken != null)
            {
                var accessType = Connectivity.Current.NetworkAccess;
                if (accessType == NetworkAccess.Internet)
                {
                    try
                    {
                        _client.BaseAddress = new Uri(url);

                        var token = App.LoggedInUser.JwtToken?.AccessToken;
                        _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                        var apiResponse = await _client.GetAsync(url);

                        // A 400 reply is parsed like a 200, so its body is returned as T whenever
                        // it deserializes to a non-null value.
                        if (apiResponse.StatusCode == HttpStatusCode.OK || apiResponse.StatusCode == HttpStatusCode.BadRequest)
                        {
                            if (apiResponse != null)
                            {
                                var response = await apiResponse.Content.ReadAsStringAsync();
                                if (response != null && response != "[]")
                                {
                                   
                                    var deSerializedObject = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(response);
                                    if (deSerializedObject != null)
                                    {
                                        return deSerializedObject;
                                    }
                                    else
                                    {
                                        // This throw, like the status throws below, is caught by
                                        // this method's own catch, logged, and turned into
                                        // default.
                                        throw new Exception("Result not found, Please check your internet Connection or try again!");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Statuses other than 200, 400, 404 and 500 fall through without a log
                            // line and return default.
                            if (apiResponse.StatusCode == HttpStatusCode.NotFound)
                            {
                                throw new Exception("Error 400, Please check your internet Connection or try again!");
                            }
                            else if (apiResponse.StatusCode == HttpStatusCode.InternalServerError)
                            {
                                throw new Exception("Error 500, Internal Server Error!");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"Unable to get information from server due to Error: {ex}");
                    }
                }
                else
                {
                    Toast.Make("Please check your internet...").Show();
                }
            }

            return default;
        }

        public async Task<T?> UpdateDataFromInternetApiAsync<T>(string url, object obj)
        {
            try
            {
                var accessType = Connectivity.Current.NetworkAccess;
                // Connectivity is checked before the token, so an offline user gets a toast even
                // when not logged in, while a missing token when online returns default without
                // any message.
                if (accessType == NetworkAccess.Internet)
                {
                    if (App.LoggedInUser.JwtToken != null)
                    {
                        _client.BaseAddress = new Uri(url);
                        var token = App.LoggedInUser.JwtToken?.AccessToken;
                        _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                        // PutAsJsonAsync writes the body with System.Text.Json, but the reply is
                        // read with Newtonsoft.Json, so serialization attributes for one library
                        // do not affect the other.
                        var apiResponse = await _client.PutAsJsonAsync(url, obj);
                        if (apiResponse.StatusCode == HttpStatusCode.OK)
                        {
                            if (apiResponse != null)
                            {
                                var response = await apiResponse.Content.ReadAsStringAsync();
                                if (response != null && response != "[]")
                                {
                                    // A deserialization error here is outside the inner try. It
                                    // lands in the outer catch, which logs it and returns default.
                                    var deSerializedObject = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(response);
                                    try
                                    {
                                        if (deSerializedObject != null)
                                        {
                                            return deSerializedObject;
                                        }
                                        else
                                        {
                                            // A null reply only shows a toast and then falls
                                            // through to return default.
                                            Toast.Make($"Result not found, Please check your internet Connection or try again!").Show();
                                        }
                                    }catch(Exception)
                                    {
                                        throw new Exception($"API Response OK but Error While DeserializeObject of :{ReturnType.Default}");
                                    }
                                }
                            }
                        }
                        else if (apiResponse.StatusCode == HttpStatusCode.NotFound)
                        {
                            Console.WriteLine($"Error 400, Please check your internet Connection or try again!");
                        }
                        else if (apiResponse.StatusCode == HttpStatusCode.InternalServerError)
                        {
                            Console.WriteLine($"Error 500, Internal Server Error!");
                        }
                        else
                        {
                            Console.WriteLine($"{apiResponse.StatusCode}, Internal Server Error!");
                        }
                    }
                }
                else
                {
                    Toast.Make($"Please check your internet...").Show();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"{ex.Message} :{ReturnType.Default}");
            }
            return default;
        }

        #region IDisposable Support
        private bool disposedValue;

        /// <summary>
        /// Disposes the HttpClient once; later calls find the flag set and do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _client.Dispose();
                }
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        void IDisposable.Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
