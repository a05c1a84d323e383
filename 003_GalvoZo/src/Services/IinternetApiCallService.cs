/*
 * Contract for typed web API calls by URL: a plain fetch, an update that sends an object, and a
 * fetch that can use a cache unless refresh is forced, with a minutes argument that defaults to
 * 15.
 */
using System;
using System.Threading.Tasks;

namespace GalvoZo.Services;

public interface IinternetApiCallService : IDisposable
{
    Task<T> GetDataFromInternetApiOrCasheAsync<T>(string url, bool forceRefresh = false, int minutes = 15);
    Task<T> GetDataFromInternetApiAsync<T>(string url);
    Task<T> UpdateDataFromInternetApiAsync<T>(string url, object obj);
}
