/*
 * Asynchronous position queries: recent positions by asset Guid and row count, weather details for
 * one message, every asset's position, and a date range.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanteRen.BaseStandard.Entity;

namespace LanteRen.BaseStandard.Interfaces.Mobile
{
    public interface IAssetTrackingController : IDisposable
    {
        Task<List<AssetPositionMessage>> GetAssetPositions(Guid assetGuid, int numberofRows);

        Task<MarkerWeatherDetails> GetMarkerWeatherDetailsByReturnMessageIndex(int returnMessageIndex, bool shouldShowRouteStatistics);
       
        Task<List<AssetPositionMessageWithProximity>> GetAllAssetPosition();
        
        /// <summary>
        /// The range bounds arrive as strings, so the implementation parses them.
        /// </summary>
        Task<List<AssetPositionMessage>> GetAssetPositionByDateInterval(Guid assetGuid, string fromDate,string toDate);
    }

}
