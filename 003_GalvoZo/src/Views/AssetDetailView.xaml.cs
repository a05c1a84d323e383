/*
 * Shows an asset's details as tabs backed by three frames: asset detail, terminal detail, and a
 * tracking-not-added frame. Each button click disables its own button, enables the other, and
 * leaves one frame visible.
 */
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class AssetDetailView : ContentPage
{
    AssetDetailViewModel model;
    public AssetDetailView(AssetDetailViewModel vm)
    {
        InitializeComponent();

        BindingContext = model = vm;

        // Only the two non-asset frames are hidden here; the asset frame keeps its markup setting.
        frameTerminalDetail.IsVisible = false;
        frameTrackingNotAdded.IsVisible = false;
    }

    private void btnAssetDetail_Clicked(object sender, EventArgs e)
    {
        btnAssetDetail.IsEnabled = false;
        btnTerminalDetail.IsEnabled = true;

        frameAssetDetail.IsVisible = true;
        frameTerminalDetail.IsVisible = false;
        frameTrackingNotAdded.IsVisible = false;
    }

    private void btnTerminalDetail_Clicked(object sender, EventArgs e)
    {
        // A null terminal still switches tabs but shows the tracking-not-added frame instead.
        if (model.SelectedAssetTerminal != null)
        {
            btnTerminalDetail.IsEnabled = false;
            btnAssetDetail.IsEnabled = true;

            frameAssetDetail.IsVisible = false;
            frameTerminalDetail.IsVisible = true;
            frameTrackingNotAdded.IsVisible = false;
        }
        else
        {
            btnTerminalDetail.IsEnabled = false;
            btnAssetDetail.IsEnabled = true;

            frameAssetDetail.IsVisible = false;
            frameTerminalDetail.IsVisible = false;
            frameTrackingNotAdded.IsVisible = true;
        }
    }
}
