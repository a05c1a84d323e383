/*
 * Asynchronous user calls: billable users by an integer type, a user's detail and billing profile
 * by Guid, the company profile, and the logged-in user's roles.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanteRen.BaseStandard.Interfaces.Mobile
{
    public interface IUserController : IDisposable
    {
        Task<List<BridaliaBillingUserProfileBase>> GetBillableUsers(int userType);
        Task<CustomerDetail> GetBillableUserDetail(Guid userGuid);
        Task<CustomerDetail> GetBillableCompanyProfile();
        Task<List<BridaliaUserRole>> GetLoggedInUserRoles();
        Task<BillingProfile> GetUserBillingProfile(Guid customerGuid);
        /// <summary>
        /// The user name, platform and app version are passed as plain strings, with a bool result.
        /// </summary>
        Task<bool> SendLoggedInConfirmationEmail(string userName, string plateform, string bridaliaAppVersion);
    }
}
