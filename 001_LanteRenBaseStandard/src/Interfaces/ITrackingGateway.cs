/*
 * Declares the data-access contract for satellite terminals and their assets: lookups by mobile
 * ID, terminal index or asset Guid, filtered lists scoped by status, role or billing user,
 * inserts, sales and registration, status and setting updates, monthly billing lists, position
 * messages and deactivation reasons. Implementations are disposable, so callers should dispose
 * them after their last call. Many list queries take a role list with a user name or Guid, so the
 * caller supplies the identity that scopes the result. Synchronous and Task-returning members sit
 * side by side, and the async ones must be awaited before their result is read.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using System;
using System.Collections.Generic;


namespace LanteRen.BaseStandard.Interfaces
{
	public interface ITrackingGateway: IDisposable
	{

         
        SatelliteTerminalBase GetSatelliteTerminalForGivenMobileID(string mobileID);
        
        List<SatelliteTerminalBase> GetSatelliteTerminalsForGivenMobileIDs(List<string> mobileIDs);
        
        SatelliteTerminalBase GetSatelliteTerminalForGivenTerminalID(int terminalindex);

        
        /// <summary>
        /// The default of true applies only when the call is made through this interface type; a
        /// call through an implementing class uses that class's own declaration of the parameter
        /// instead.
        /// </summary>
        SatelliteTerminalBase GetSatelliteTerminalForGivenAssetGuid(Guid assetguid,bool checkCacheFirst = true);
       
        List<AssetTerminal> GetAllSatelliteSSASHavingWebTestModeON();
        
        List<AssetTerminal> GetAllSsasHavingPanicStateON_OneWayCommunication(int minutesGo);


        /// <summary>
        /// parentBillingUserGuid is nullable, so implementations must accept a call that passes no
        /// billing user along with the role list.
        /// </summary>
        List<AssetTerminal> GetAllActiveSSAS_Terminals(Guid? parentBillingUserGuid, List <BridaliaUserRole> loggedInUserRoles);
        
        List<AssetTerminal> GetAllActiveSSAS_NotSsasTestSinceLastMonth();
        
        List<AssetTerminal> GetAllAssetsOfGivenByStatues(Guid billingUserId, List<BridaliaUserRole> billingUserRoles, List<short> statusCodes);
        
        IEnumerable<AssetTerminal> GetAllAssetsHavingTrackingService (List<BridaliaUserRole> billingUserRoles, string loggedInUserName);
       
        IEnumerable<AssetTerminal> GetAllAssetsTrackingOfBillingUser(Guid billingUserId, List<BridaliaUserRole> billingUserRoles, string loggedInUserName);
        /// <summary>
        /// Overloaded with the int version below: a string argument binds here and an int binds to
        /// the terminal-index one, and both default to checking the cache first.
        /// </summary>
        AssetTerminal GetSatelliteTerminal(string mobileID, bool checkCacheFirst = true);
       
        AssetTerminal GetSatelliteTerminal(int terminalIndex, bool checkCacheFirst = true);
      
        /// <summary>
        /// Async counterpart of the Guid lookup, returning an AssetTerminal rather than a
        /// SatelliteTerminalBase.
        /// </summary>
        System.Threading.Tasks.Task<AssetTerminal> GetAssetTerminalForGivenAssetGuidAsync(Guid assetguid, bool checkCacheFirst = true);
       
        List<ServiceProvider> GetAllServiceProvidersDetails();
        
        ServiceProvider GetServiceProviderByServiceProviderEnumIndex(int enumIndex);
        
        bool UpdateVesselShowToBillingUser(Guid assetguid, bool vesselShowBillingUser);
        
        List<SatelliteTerminalBase> GetTerminalsNotSoldYet(Guid billingUserId, List<BridaliaUserRole> billingUserRoles);
        
        List<SatelliteTerminalBase> GetTerminalsSoldToUserByStatus(BridaliaUserRole soldTouserRole, Guid soldToUserGuid, List<short> listOfStatuses);     
        
        List<TerminalEntity> GetAllActiveTerminalsHavingAllowanceBillingPlan(SbdTrackingServiceProviders serviceProvider);

        List<TerminalEntity> GetAllSuspendedTerminals();        

        System.Threading.Tasks.Task<TerminalEntity> GetDboTerminalForGivenMobileIDAsync(string mobileID);

        /// <summary>
        /// The Obsolete attribute has no error flag, so existing calls still compile but raise a
        /// warning; the overload below takes the terminal's fields one by one instead of a whole
        /// entity.
        /// </summary>
        [Obsolete("use parameterized InsertNewSatelliteTerminal method instead of this")]
        System.Threading.Tasks.Task<int> InsertNewSatelliteTerminalAsync(TerminalEntity terminal);

        /// <summary>
        /// Two of the indexes are nullable shorts and may be left unset; the logged-on user name
        /// and IP travel with the terminal data.
        /// </summary>
        System.Threading.Tasks.Task<int> InsertNewSatelliteTerminalAsync(
            string mobileIdOrSerialNumber, string manufacturer, string manufacturerModel, 
            int tentativeBillingPlan, short bridaliaModelIndex, Int16? orbcommAccessGatewayAccountIndex, Int16? bridaliaCustomerPackageInstalledIndex, 
            string powerPackHardwareVersion, string transceiverSerialNumber, string loggedOnUserName, string loggedInUserIp);

        int InsertNewIridiumTerminal(TerminalEntity terminal);
        
        /// <summary>
        /// One call takes a list of mobile IDs and a single buyer, so every terminal in the list
        /// goes to the same account type and Guid.
        /// </summary>
        int SellTerminalsToDistributorOrReseller(List<string> listMobileIDs, BridaliaBillingUserAccountType soldToUserAccountType, Guid soldToUserGuid);
        
        bool UpdatePositionReportFrequencyOfOrbcomTerminals(int terminalID, int reportFrequencyInMinutes, int? aprDistance, bool enablePowerAlerts, bool repeatPowerFailureAlerts, int repeatPowerFailureAlertInMinutes, string loggedInUserName);
        
        /// <summary>
        /// serviceExpiresOn may be null, while the expiry type is always passed as a separate
        /// argument.
        /// </summary>
        int RegisterSatelliteTerminal(BridaliaUserRole operationPerformedByUserRole, Guid assetGuid, string mobileID, BridaliaAssetsAssociatedServiceExpiryType serviceExpiryType, DateTime? serviceExpiresOn,
            int PositionReportIntervalInMinutes,
            string loggedInUserName);

        bool SetSsasStatusToReset(string mobileID, string loggedOnUserName);

        /// <summary>
        /// A single method sets the mode both ways: ON_or_OFF true switches it on, false switches
        /// it off.
        /// </summary>
        bool SetSatelliteSsasWebBasedTestMode(string mobileID, string loggedOnUserName, bool ON_or_OFF);

        /// <summary>
        /// Three overloads share this name: no argument, a master user Guid, or a set of asset
        /// indexes; a List&lt;int&gt; or int array binds to the IEnumerable&lt;int&gt; version.
        /// </summary>
        List<AssetBillingBaseEntity> GetTerminalsForCurrentMonthBilling();
        
        List<AssetBillingBaseEntity> GetTerminalsForCurrentMonthBilling(Guid masterUserGuid);
       
        List<AssetBillingBaseEntity> GetTerminalsForCurrentMonthBilling(IEnumerable<int> assetIndexes);
        
        System.Threading.Tasks.Task<List<AssetTerminal>> GetTerminalsByBridaliaActicationStatusAsync(Guid? parentBillingUserGuid, List<BridaliaUserRole> loggedInUserRoles, TerminalStatusCodes activartionCode);
        
        Dictionary<string, int> GetAllTerminalsByStatus(Guid? billingUserGuid, List<BridaliaUserRole> loggedInUserRoles, string loggedInUserName);
        
        bool ChangeActivationStatusCodeOfAsset(int assetIndex, TerminalStatusCodes statusCode, string loggedOnUserName);
       
        bool UpdateBillingPlanOfTerminal(string mobileID, int billingPlanID);
        
        /// <summary>
        /// numberOfRows, fromDateTime and toDateTime are nullable, so a caller may pass null for
        /// any of them.
        /// </summary>
        AssetPositionEmailMessage GetAssetPositionDetail(AssetDetail assetDetail, AssetTerminal at,int terminalID,int? numberOfRows, DateTime? fromDateTime,DateTime? toDateTime);
        CustomeSignatureEntity GetCustomSignature(Guid userID);
        
        List<AssetPositionMessageWithProximity> GetAllAssetsLastPositionGivenByTerminalIndeces(List<int> listAssetsIndeces, string loggedInUserName);
        
        List<AssetPositionMessage> GetAssetPositionMessages(int terminalID, int numberOfPositions);
        
        List<AssetPositionMessage> GetAssetPositionMessages(IMapControllerMarker marker, int assetIndex, DateTime fromDateTime, DateTime toDateTime);
        
        System.Threading.Tasks.Task<List<AssetPositionMessage>> GetAssetPositionMessagesByAssetIndexAsync(IMapControllerMarker marker, int assetIndex, int numberOfPositions);
        AssetPositionMessageWithWeatherDetail GetAssetPositionMessage(IMapControllerMarker marker, int returnMessageIndex);

        
        /// <summary>
        /// As an out parameter, errorMessage must be assigned by every implementation before it
        /// returns, so the caller can read it whether the bool result is true or false.
        /// </summary>
        bool DeletePositionMessageByReturnMessageIndex(int returnMessageIndex, out string errorMessage);
        bool UpdateTransceiverModel(Guid assetGuid, string transceiverModel, string bridaliaInternalSatCSSASMessageParsingCode);
        bool UpdateHardwareVersion(Guid assetGuid, string hardwareVersion);
        /// <summary>
        /// Both a day count and an unsuspend date-time are passed, and the suspended flag comes
        /// from the caller; UnSuspendSsasService below takes the same flag.
        /// </summary>
        bool SuspendSsasServiceForDays(string mobileID, short dayForSuspendService, bool isSsasServiceSuspended, DateTime SsasServiceUnsuspendDataTime);
        bool UnSuspendSsasService(string mobileID, bool isSsasServiceSuspended);
        
        bool UpdateBridaliaTerminalModel(Guid assetGuid, short bridaliaTerminalModel);
        
        bool UpdateTerminalMobileID(Guid assetGuid, string mobileId);
        
        /// <summary>
        /// alertType is a nullable short, so null is an accepted argument.
        /// </summary>
        bool UpdateSsasAlertType(int terminalIndex, short? alertType);

        string GetAssociatedTerminalDeactivationReasonByMobileID(string mobileID);
        System.Threading.Tasks.Task<bool> RemoveAssociatedTerminalDeactivationReason(Guid assetGuid, string mobileID);
        /// <summary>
        /// deactivationReasonIndex is nullable, and the last flag is passed alongside it in the
        /// same call.
        /// </summary>
        System.Threading.Tasks.Task<bool> AssociateTerminalDeactivationReason(Guid assetGuid, string mobileID, short? deactivationReasonIndex, bool ShouldUpdateNotShowToBillingUser);

        System.Threading.Tasks.Task<List<TerminalDeactivationReasonEntity>> GetAllTerminalDeativationReasons();
        System.Threading.Tasks.Task<List<TerminalDeactivationReasonEntity>> GetEnabledTerminalDeativationReasonsList();
        System.Threading.Tasks.Task<bool> AddNewTerminalDeactivationReason(string deactivationReason, bool shouldShowToUser, bool IsForBridaliaSupportUsersOnly, string loggedInUserName);
        System.Threading.Tasks.Task<TerminalDeactivationReasonEntity> GetTerminalDeativationReasonById(int terminalDeactivationIndex);
        System.Threading.Tasks.Task<bool> UpdateTerminalDeativationReason(int terminalDeactivationIndex, string deactivationReason, bool isForBridaliaSupportUsersOnly, bool shouldShowToUser, string loggedInUserName);
        System.Threading.Tasks.Task<bool> DeleteAndUndoTerminalDeativationReason(int terminalDeactivationIndex, string loggedInUserName);
    }
}
