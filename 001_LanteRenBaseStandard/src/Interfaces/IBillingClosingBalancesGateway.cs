/*
 * Disposable contract that reads a billing user's closing balance or last month's closing balance
 * as of a given date.
 */
using System;

namespace LanteRen.BaseStandard.Interfaces
{
    public interface IBillingClosingBalancesGateway : IDisposable
	{
		decimal GetLastMonthClosingBalance(Guid billingUserGuid, DateTime fromDateTime);
		decimal GetClosingBalance(Guid billingUserGuid, DateTime fromDateTime);

	}
}
