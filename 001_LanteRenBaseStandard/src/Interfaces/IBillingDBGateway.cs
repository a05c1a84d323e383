/*
 * Disposable contract for billing data: it creates and updates billing profiles, lists billable
 * users filtered by the caller's roles, moves units between accounts, records unit transactions,
 * and reads unit history and balances. The out values of GetUnitsToBeChargedForTransactionType
 * match DoTransaction's inputs: the allowance flag feeds hasInclusionInAllowance and the short
 * transaction type index feeds creditItemTypeIndex. Most write methods also take the logged-on
 * user's name, and some take the IP too.
 */
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using System;
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Interfaces
{
    public interface IBillingDBGateway : IDisposable
	{
		int InsertBillingProfile(BillingProfile profile);
		/// <summary>
		/// canUpdateBillingCurrency controls whether the currency may change in this update;
		/// loggedOnUserName identifies who made the change.
		/// </summary>
		int UpdateBillingProfile(BillingProfile profile, bool canUpdateBillingCurrency, string loggedOnUserName);
		List<BridaliaBillingUserProfileBase> GetAllBillableUsers(IBridaliaWindowsStandardService iInterfacePowerUser);
		/// <summary>
		/// billingUserGuid may be null; the result maps user Guids to strings and also depends on
		/// the caller's roles.
		/// </summary>
		Dictionary<Guid, string> GetAllCustomerWithID(Guid? billingUserGuid, List<BridaliaUserRole> loggedInUserRoles);
		List<BridaliaBillingUserProfile> GetBillableUsers(Guid? billingUserGuid, List<BridaliaUserRole> loggedInUserRoles);
		List<BridaliaBillingUserProfile> GetBillableUsersOfGivenUserGuid(Guid billingUserGuid, List<BridaliaUserRole> loggedInUserRoles);
		/// <summary>
		/// Returns billable users whose account type is any of the given types.
		/// </summary>
		List<BridaliaBillingUserProfile> GetAllBillableUsersHavingRole(List<BridaliaBillingUserAccountType> billingUserAccountTypes);
		BridaliaBillingUserProfile GetBillingProfile(Guid userId);
		List<BridaliaBillingUserProfile> GetBillingProfiles(List<Guid> userGuids);
		BridaliaBillingUserAccountType GetAccountTypeOfABillingUser(Guid billingUserID);
		/// <summary>
		/// Moves numberOfUnits from an account manager to another user; the two short indexes name
		/// the credit transaction types recorded on the selling and buying sides.
		/// </summary>
		bool SellUnitsFromAccountManager(Guid fromAccountManagerGuid, BridaliaBillingUserAccountType fromUserAccountType,
						Guid toUserGuid, BridaliaBillingUserAccountType toUserAccountType, decimal numberOfUnits, 
						short indexOfCreditSell, short indexOfCreditBought, string loggedOnUserName, string loggedOnUserIP);

		/// <summary>
		/// Returns a nullable unit cost for a transaction type under a billing plan whose ID may
		/// itself be null; the out flag and index are then passed to DoTransaction.
		/// </summary>
		decimal? GetUnitsToBeChargedForTransactionType(int? billingPlanID, UnitsTransactionType transactionType, out bool hasInclusionInAllowance, out short creditTransactionTypeIndex);
		decimal GetCurrentUnitsBalanceForDistributor(Guid userGuid);
		List<BridaliaUnitTransaction> GetUnitsHistoryDetailed(BridaliaBillingUserAccountType accountType, Guid userID, DateTime fromDateTime, DateTime toDateTime);
		List<BridaliaUnitTransactionBase> GetUnitsHistorySummary(BridaliaBillingUserAccountType accountType, Guid userID, DateTime fromDateTime, DateTime toDateTime);
        /// <summary>
        /// transactionType is a raw short here, not the enum used elsewhere in this contract;
        /// terminalID may be null.
        /// </summary>
        List<BridaliaUnitTransaction> GetTranactionsDetails(Guid userID, int? terminalID, DateTime fromDateTime, DateTime toDateTime, short transactionType);

		bool UpdateUnitsLimitOfBillingUser(Guid billingUser, int credits);

		bool UpdateMaunalCriticalLimitOfBillingUser(Guid billingUserId, int creditLimit, int perVesselCreditLimit, string loggedInUserName);

		bool UpdateCanProvideTrackingAsService(Guid billingUserId, bool canProvide);

		bool UpdateAllowTrackingApiKeyManagementToCustomer(Guid billingUserId, bool allow);

		/// <summary>
		/// Records one unit transaction for a billing user; terminal, asset, time, message service
		/// ID and message type are all optional.
		/// </summary>
		bool DoTransaction(BridaliaBillingUserAccountType accountType, Guid billingUserId, int? terminalID, int? assetIndex,
			decimal numberOfUnits, short creditItemTypeIndex, bool hasInclusionInAllowance, DateTime? transactionDateTime, long? messageServiceID,
			short? messageType, string loggedOnUserName, string loggedOnUserIP);

		bool UpdateCalculatedBillingDaysOfATerminal(int terminalID, int daysToUpdate);

		CustomerCreditsTransactionType GetCustomerCreditsTransactionType(UnitsTransactionType creditTypeName);
		Dictionary<string, string> GetUnitsTransactionTypesGroupByNames();
		List<CustomerCreditsTransactionType> GetUnitsTransactionTypesForBillingPlan(int billingPlanID);
		/// <summary>
		/// Takes the message service ID first and the terminal index second, and returns a nullable
		/// unit amount.
		/// </summary>
		decimal? GetCreditsUsedForMessage(Int64 messageServiceId, Int32 terminalIndex);

        bool DeleteBillingProfile(Guid userGuid, string loggedInUserName, string loggedInUserIPAddress);

		bool UpdateUserNameFromBillingProfile(Guid userGuid, string updatedUserName, string loggedInUserName, out string message);

		int GetPerAssetCriticalLimitOfBillingUser(Guid billingUserId);

		/// <summary>
		/// Extends an asset's fixed billing subscription expiry by a whole number of months.
		/// </summary>
		bool RenewFixedBillingSubscriptionExpire(int assetIndex, int numberOfMonths);

		bool UpdateExpireOnChangeFixedMonthlyBillingPlan(int assetIndex, int numberOfDays, int numberOfMonths);
	}
}
