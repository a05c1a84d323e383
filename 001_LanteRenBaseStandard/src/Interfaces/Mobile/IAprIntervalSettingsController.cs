/*
 * Asynchronously fetches an asset's report-frequency and power-alert settings by its Guid;
 * implementations are disposable.
 */
using LanteRen.BaseStandard.Entity;
using System;
using System.Threading.Tasks;

namespace LanteRen.BaseStandard.Interfaces.Mobile
{
    public interface IAprIntervalSettingsController : IDisposable
    {
        Task<PositionReportFrequencyAndPowerAlerts> GetPositionReportFrequencyDetails(Guid assetGuid);
    }
}
