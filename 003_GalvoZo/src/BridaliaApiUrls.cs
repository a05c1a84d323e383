/*
 * Supplies the API base address, read from the BRIDALIA_API_URL environment variable or a fixed
 * fallback, along with the token endpoint path.
 */
namespace GalvoZo;
internal static class BridaliaApiUrls
{
    public static string BaseUrl
    {
        get
        {
            var _baseUrl = Environment.GetEnvironmentVariable("BRIDALIA_API_URL") ?? "https://tracking.example/";
            // Only one trailing slash is removed, so joining BaseUrl with a path that starts with
            // "/" gives a single slash.
            if (_baseUrl.EndsWith("/"))
            {
                _baseUrl = _baseUrl.Remove(_baseUrl.LastIndexOf("/"), 1);
            }

            return _baseUrl;
        }
    }
    public static string AuthenticateUser = "/api/oAuth/Token";
}
