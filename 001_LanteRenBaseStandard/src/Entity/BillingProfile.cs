using System;

namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// A billing account's profile, including its address, account type, limits and audit fields.
    /// </summary>
    public class BillingProfile
    {
        /// <summary>
        /// gets or sets the profile index
        /// </summary>
        public int ProfileIndex { get; set; }

        /// <summary>
        /// gets or sets the userid
        /// </summary>
        public Guid UserID { get; set; }

        /// <summary>
        /// gets or sets the login
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// gets or sets the account status
        /// </summary>
        public string AccountStatus { get; set; }

        /// <summary>
        /// gets or sets the Company Name
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// gets or sets the Address Line 1
        /// </summary>
        public string AddressLine1 { get; set; }

        /// <summary>
        /// gets or sets the Address Line 2
        /// </summary>
        public string AddressLine2 { get; set; }

        /// <summary>
        /// gets or sets the City
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// gets or sets the State
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// gets or sets the Country
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// gets or sets the Postal Code
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// gets or sets the Company Website
        /// </summary>
        public string CompanyWebsite { get; set; }

        /// <summary>
        /// gets or sets the Currency
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// gets or sets the Billing Account TypeIndex
        /// </summary>
        public int? BillingAccountTypeIndex { get; set; }

        /// <summary>
        /// gets or sets the Billing Account TypeDisplayName
        /// </summary>
        public string BillingAccountTypeDisplayName { get; set; }

        /// <summary>
        /// Plain text, and separate from the indexed BillingAccountTypeIndex and
        /// BridaliaBillingAccountTypeIndex.
        /// </summary>
        public string CustomerAccountType { get; set; }

        /// <summary>
        /// gets or sets CriticalLimit
        /// </summary>
        public int CriticalLimit { get; set; }

        /// <summary>
        /// gets or sets User Name
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// gets or sets the BRIDALIA Billing Account Type Index
        /// </summary>
        public Int16 BridaliaBillingAccountTypeIndex { get; set; }

        /// <summary>
        /// gets or sets the Account Manager ID
        /// </summary>
        public Guid? AccountManagerID { get; set; }

        /// <summary>
        /// gets or sets the Account Manager Login ID
        /// </summary>
        public string AccountManagerLoginID { get; set; }

        /// <summary>
        /// gets or sets AccountManagerCompanyName
        /// </summary>
        public string AccountManagerCompanyName { get; set; }

        /// <summary>
        /// gets or sets if user can provide tracking as service
        /// </summary>
        public bool CanProvideTrackingAsService { get; set; }

        /// <summary>
        /// gets or sets add on pool balance
        /// </summary>
        public decimal? AddOnPoolBalance { get; set; }

        /// <summary>
        /// gets or sets if customer is allowed to update or delete Tracking API Key
        /// </summary>
        public bool? AllowTrackingApiKeyManagementToCustomer { get; set; }

        /// <summary>
        /// gets or sets if the profile is deleted
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// gets or sets the account IsActive
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// gets or sets the created on
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// gets or sets the created on formated
        /// </summary>
        public string CreatedOnFormated { get; set; }

        /// <summary>
        /// gets or sets the created by
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// gets or sets the CreatedByIP address
        /// </summary>
        public string CreatedByIP { get; set; }

        /// <summary>
        /// gets or sets the Modified On
        /// </summary>
        public DateTime ModifiedOn { get; set; }

        /// <summary>
        /// gets or sets the modified on formated
        /// </summary>
        public string ModifiedOnFormated { get; set; }

        /// <summary>
        /// gets or sets the modified by
        /// </summary>
        public string ModifiedBy { get; set; }

        /// <summary>
        /// gets or sets the ModifiedBy IP Address
        /// </summary>
        public string ModifiedByIP { get; set; }

        /// <summary>
        /// gets or sets DoHaveCustomSignature
        /// </summary>
        public bool? DoHaveCustomSignature { get; set; }

        /// <summary>
        /// gets or sets IsActiveCustomSignature
        /// </summary>
        public bool? IsActiveCustomSignature { get; set; }

        /// <summary>
        /// gets or sets PerAssetCriticalLimit
        /// </summary>
        public int? PerAssetCriticalLimit { get; set; }

        /// <summary>
        /// gets or sets PerAssetCriticalLimitUpdateBy
        /// </summary>
        public string PerAssetCriticalLimitUpdateBy { get; set; }

        /// <summary>
        /// gets or sets PerAssetCriticalLimitUpdateOn
        /// </summary>
        public DateTime? PerAssetCriticalLimitUpdateOn { get; set; }
    }
}
