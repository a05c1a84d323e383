/*
 * Disposable contract to add, update and disable an asset's AIS service, each call reporting its
 * outcome as a bool.
 */
using LanteRen.BaseStandard.Entities;
using System;

namespace LanteRen.BaseStandard.Interfaces
{
    public interface IAisServiceDBGateway : IDisposable
	{
		bool AddAisServiceToAsset(AisServiceDetailEntity assetService);

		bool UpdateAssetAisService(AisServiceDetailEntity assetService);

		bool DisableAssetAisService(int assetServiceIndex);

	}
}
