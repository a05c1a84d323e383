/*
 * Wraps the user endpoints under the mobile v2 path of the API base URL. Each method builds a URL,
 * fetches and deserializes it through a new InternetApiCallService, and disposes that service
 * afterwards. Every method except GetBillableUsers catches any failure, shows its message in a
 * Shell alert, and returns its starting value: an empty object or list, or false. GetBillableUsers
 * uses a different fetch call and has no catch, so its exceptions reach the caller.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Platforms.Android;

namespace GalvoZo.Services;

public class UserManagerService : IUserController, IDisposable
{
    string urlInitials = BridaliaApiUrls.BaseUrl + "/api/mobile/v2/usermobappv2";

    /// <summary>
    /// This method will return all users of given user type.
    /// </summary>
    /// <param name="userType"></param>
    /// <returns></returns>
    public async Task<List<BridaliaBillingUserProfileBase>> GetBillableUsers(int userType)
    {
        List<BridaliaBillingUserProfileBase> listToReturn = new List<BridaliaBillingUserProfileBase>();
        // A fresh service per call, disposed when the block ends, so this class holds no
        // connection between calls.
        using (IinternetApiCallService gw = new InternetApiCallService())
        {
            string url = $"{urlInitials}/getbillableusers/{userType}/";

            // ConfigureAwait(false) lets the rest of the method continue off the captured context,
            // e.g. off the UI thread.
            listToReturn = await gw.GetDataFromInternetApiOrCasheAsync<List<BridaliaBillingUserProfileBase>>(url, false, 15).ConfigureAwait(false);
        }
        return listToReturn;
    }
    /// <summary>
    /// Get user information based on given user Guid id
    /// </summary>
    /// <param name="userGuid"></param>
    /// <returns></returns>
    public async Task<CustomerDetail> GetBillableUserDetail(Guid userGuid)
    {
        // Kept as an empty CustomerDetail when the fetch throws; otherwise replaced by whatever
        // the fetch returns, null included.
        CustomerDetail customer = new CustomerDetail();
        try
        {
            using (IinternetApiCallService gw = new InternetApiCallService())
            {
                // The Guid is written in its default form of 32 hex digits in 8-4-4-4-12 groups
                // separated by hyphens.
                string url = $"{urlInitials}/getbillableuserdetail/{userGuid}";
                customer = await gw.GetDataFromInternetApiAsync<CustomerDetail>(url);
            }
        }
        catch (Exception ex)
        {
            // The alert is awaited, so the method returns only after the user dismisses it.
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }

        return customer;
    }
    /// <summary>
    /// This method will return the account owner company account information.
    ///API Path: your.domain/api/mobile/v2/usermobappv2/getbillablecompanyprofile
    /// </summary>
    public async Task<CustomerDetail> GetBillableCompanyProfile()
    {
        CustomerDetail customer = new CustomerDetail();
        try
        {
            using (IinternetApiCallService gw = new InternetApiCallService())
            {
                string url = urlInitials + "/getbillablecompanyprofile/";
                customer = await gw.GetDataFromInternetApiAsync<CustomerDetail>(url);
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
        return customer;
    }

    /// <summary>
    /// This method will return the logged in user role.
    /// </summary>
    /// <returns></returns>
    public async Task<List<BridaliaUserRole>> GetLoggedInUserRoles()
    {
        // On failure callers get an empty list instead of null, unless the fetch itself returned
        // null.
        List<BridaliaUserRole> UserInRoles = new List<BridaliaUserRole>();
        try
        {
            using (IinternetApiCallService gw = new InternetApiCallService())
            {
                string url = urlInitials + "/getloggedinuserroles/";
                UserInRoles = await gw.GetDataFromInternetApiAsync<List<BridaliaUserRole>>(url);
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
        return UserInRoles;
    }

    /// <summary>
    /// Get the billing profile of later logedin user
    /// </summary>
    /// <param name="userGuid"></param>
    /// <returns></returns>
    public async Task<BillingProfile> GetUserBillingProfile(Guid userGuid)
    {
        BillingProfile profile = new BillingProfile();
        try
        {
            using (IinternetApiCallService gw = new InternetApiCallService())
            {
                string url = $"{urlInitials}/getuserbillingprofile/{userGuid}";
                profile = await gw.GetDataFromInternetApiAsync<BillingProfile>(url);
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
        return profile;
    }
    /// <summary>
    /// Send email to logged in user
    /// </summary>
    /// <param name="userName"></param>
    /// <param name="plateform"></param>
    /// <param name="bridaliaAppVersion"></param>
    /// <returns></returns>
    public async Task<bool> SendLoggedInConfirmationEmail(string userName, string plateform, string bridaliaAppVersion)
    {
        bool toReturn = false;
        try
        {
            using (IinternetApiCallService gw = new InternetApiCallService())
            {
                // The three values become path segments exactly as given, with no encoding applied
                // here.
                string url = $"{urlInitials}/sendloggedinconfirmationemail/{userName}/{plateform}/{bridaliaAppVersion}/";
                // A false result can mean either a failed call or a false reply from the server;
                // callers cannot tell the two apart.
                toReturn = await gw.GetDataFromInternetApiAsync<bool>(url);
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
        return toReturn;
    }
    #region IDisposable Support
    private bool disposedValue;
    /// <summary>
    /// Only marks the instance disposed; there is nothing to release, and a repeated call does
    /// nothing.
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
