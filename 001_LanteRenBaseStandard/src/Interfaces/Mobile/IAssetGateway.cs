/*
 * Asynchronous asset lookups: all assets, a list picked by an integer list type, and one asset by
 * Guid as a detail or terminal record.
 */
using LanteRen.BaseStandard.Entity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanteRen.BaseStandard.Interfaces.Mobile
{
    public interface IAssetGateway : IDisposable
    {
        Task<List<AssetBase>> GetAllAssetsListAsync();
        Task<List<AssetBase>> GetAssetsHavingAssociatedServiceAsync(int assetsListType);
        Task<AssetDetail> GetAssetByAssetGuidAsync(Guid ag);

        Task<AssetTerminal> GetAssetTerminalByAssetGuidAsync(Guid ag);
    }
}
