/*
 * Disposable contract that checks whether a billing user belongs to an account manager, giving
 * that manager's Guid through an out parameter, and switches profile activation.
 */
using System;

namespace LanteRen.BaseStandard.Interfaces
{
    public interface IBillingProfileGateway : IDisposable
	{
		bool IsBillingUserBelongsToAccountManager(Guid billingUserID, out Guid accountManagerGuid);
		bool ChangeBillingProfileActivation(Guid billingUserID, bool isActive);
	}
}
