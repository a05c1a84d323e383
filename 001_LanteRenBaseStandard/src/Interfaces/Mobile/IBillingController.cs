/*
 * Asynchronous billing calls keyed by a user Guid: read the units balance, sell a number of units,
 * and fetch closing-month details.
 */
using LanteRen.BaseStandard.Entities;
using System;
using System.Threading.Tasks;

namespace LanteRen.BaseStandard.Interfaces.Mobile
{
    public interface IBillingController : IDisposable
    {
        Task<decimal> GetBillalbeUserCurrentBridaliaUnitsBalance(Guid ug);
        Task<ForwardMessageActionResult> SellBridaliaAirTimeUnits(Guid ug,int numberOfUnits);
        Task<ClosingMonthBalanceDetail> GetClosingMonthBalanceDetails(Guid ug);
    }
}
