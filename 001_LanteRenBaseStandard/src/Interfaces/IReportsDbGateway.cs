/*
 * Disposable contract that lists online IDP and SATC assets that are not reporting, plus AIS asset
 * reporting details, scoped by billing user and role.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Entity.OrbcomAIS;
using LanteRen.BaseStandard.Enums;
using System;
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Interfaces
{
    public interface IReportsDbGateway : IDisposable
    {
        List<AssetNotReporting> GetOnlineAssetsNotReportingIdpAndSatcTerminals(Guid? billingUserGuid, List<BridaliaUserRole> loggedinUserRole, string loggedOnUserName);

        /// <summary>
        /// Gives the same kind of list as the role-scoped method but takes a windows service object
        /// instead; the two names differ only in the casing of OnLine.
        /// </summary>
        List<AssetNotReporting> GetOnLineAssetsNotReportingIdpAndSatcTerminals(IBridaliaWindowsStandardService iwindowsService);

        List<AisAssetReportingDetail> GetAisAssetsReportingDetails(Guid? billingUserGuid, List<BridaliaUserRole> loggedinUserRole, string loggedOnUserName);
    }
}
