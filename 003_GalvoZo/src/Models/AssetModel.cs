/*
 * Observable asset record: the CommunityToolkit source generator turns each [ObservableProperty]
 * field into a public property, such as AssetID, that raises PropertyChanged when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LanteRen.BaseStandard.Entity;

namespace GalvoZo.Models;
public partial class AssetModel : ObservableObject
{

    [ObservableProperty]
    int assetID;

    [ObservableProperty]
    Guid assetGuid;

    [ObservableProperty]
    string assetName;

    [ObservableProperty]
    Guid masterUserID;

    [ObservableProperty]
    string mobileID;

    [ObservableProperty]
    Guid accountManagerID;

    [ObservableProperty]
    string assetNameAndMobileID;

    [ObservableProperty]
    IEnumerable<AssetsAssociatedService> assetsAssociatedServices;
}
