/*
 * Loads one asset and its terminal through AssetService as soon as the view model is built, then
 * turns their raw fields into display strings, visibility flags and status images for the detail
 * page to bind. The constructor starts the load without awaiting it, so the properties fill in
 * later, once each awaited service call returns, and IsBusy stays true in the meantime. A missing
 * asset or a thrown exception ends in a Shell alert instead. The two commands push the map page
 * and the notification settings page, and both read SelectedAsset, which holds null until the
 * asset call returns a result.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Services;
using GalvoZo.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using LanteRen.BaseStandard.Enums;
using GalvoZo.Models;
using CommunityToolkit.Mvvm.Input;

namespace GalvoZo.ViewModel
{
    public partial class AssetDetailViewModel : BaseViewModel
    {

        /// <summary>
        /// Each [ObservableProperty] field becomes a generated public property, for example Text,
        /// that raises change notifications, so the load method's assignments reach the page. Text
        /// is the caption shown next to SerialNumberOrMobileID.
        /// </summary>
        [ObservableProperty]
        string text = string.Empty;

        [ObservableProperty]
        string serialNumberOrMobileID = string.Empty;

        [ObservableProperty]
        string satelliteGatewayAccount = string.Empty;

        [ObservableProperty]
        string deactivationReason = string.Empty;

        [ObservableProperty]
        AssetDetail selectedAsset;

        [ObservableProperty]
        AssetTerminal selectedAssetTerminal;

        [ObservableProperty]
        string homePort;

        [ObservableProperty]
        string accomodation;

        [ObservableProperty]
        string classification;

        [ObservableProperty]
        string assetCategory;

        [ObservableProperty]
        string activationStatus = string.Empty;

        [ObservableProperty]
        string statusInfoColor = string.Empty;

        /// <summary>
        /// ImnVisibility is true only for terminals whose provider is not Inmarsat, and the two
        /// flags below always take the opposite value.
        /// </summary>
        [ObservableProperty]
        bool imnVisibility;

        [ObservableProperty]
        bool satelliteGatewayVisibility;

        [ObservableProperty]
        bool hardwareVersionVisibility;

        /// <summary>
        /// SsasStatusVisibility is true only when the terminal's activation code is Active.
        /// </summary>
        [ObservableProperty]
        bool ssasStatusVisibility;

        [ObservableProperty]
        string ssasStatus;

        [ObservableProperty]
        string positionIntervalDetail;

        [ObservableProperty]
        ImageSource ssasStatusImageSource;

        [ObservableProperty]
        ImageSource activationStatusImageSource;

        /// <summary>
        /// The call is not awaited, so the constructor returns before any data is set.
        /// </summary>
        public AssetDetailViewModel(AssetModel model)
        {
            GetAssetDetailAsync(model.AssetGuid);
        }

        /// <summary>
        /// Being async void, the caller cannot await this method or observe its errors, so every
        /// failure has to be handled by the catch below.
        /// </summary>
        async void GetAssetDetailAsync(Guid assetGuid)
        {
            try
            {
                IsBusy = true;
                // The service is disposed only when the block ends, after both awaited calls.
                using (IAssetGateway Service = new AssetService())
                {
                    var result = await Service.GetAssetByAssetGuidAsync(assetGuid);
                    if (result != null)
                    {
                        SelectedAsset = result;
                        // Only null gets the fallback text, so an empty string is shown unchanged.
                        Classification = SelectedAsset.Classification == null ? "Undefined" : SelectedAsset.Classification;
                        HomePort = SelectedAsset.HomePort == null ? "N.A" : SelectedAsset.HomePort;
                        Accomodation = SelectedAsset.Accomodation == null ? "N.A" : SelectedAsset.Accomodation;
                        // Any category value other than SeaAsset, including an unknown one, is
                        // shown as "Land Asset".
                        AssetCategory = SelectedAsset.AssetCategory == (int)BridaliaAssetCategories.SeaAsset ? "Sea Asset" : "Land Asset";
                        // The terminal is requested only after the asset call returns non-null,
                        // using the same guid.
                        var terminalResult = await Service.GetAssetTerminalByAssetGuidAsync(assetGuid);
                        if (terminalResult != null)
                        {
                            SelectedAssetTerminal = terminalResult;
                            // A null interval leaves PositionIntervalDetail at its earlier value,
                            // which is null on first load.
                            if (SelectedAssetTerminal.PositionReportIntervalInMinutes != null)
                            {
                                // 90 minutes shows as 1 hour and 30 minutes; a zero interval
                                // falls to "N.A" below.
                                int? hours = SelectedAssetTerminal.PositionReportIntervalInMinutes / 60;
                                int? minutes = SelectedAssetTerminal.PositionReportIntervalInMinutes % 60;
                                if (SelectedAssetTerminal.PositionReportIntervalInMinutes > 0)
                                {
                                    // Whole positions only: 90 minutes gives 16 per day, and
                                    // intervals above 24 hours give 0.
                                    var positionsPerDay = 24 * 60 / SelectedAssetTerminal.PositionReportIntervalInMinutes;
                                    // For 125 minutes this gives "(2h-05m)" because of the 00
                                    // format, and 1440 / 125 gives 11 positions per day.
                                    PositionIntervalDetail = $"Time: {SelectedAssetTerminal.PositionReportIntervalInMinutes} Min(s); ({hours}h-{minutes:00}m); {positionsPerDay} Positions per day " +
                                                             $"Distance: {SelectedAssetTerminal.AprDistance} NM " +
                                                                    $"Set by {SelectedAssetTerminal.PositionIntervalModifiedBy} " +
                                                                    $"On {SelectedAssetTerminal.PositionIntervalModifiedOnFormated}";
                                }
                                else
                                {
                                    // Reached for an interval of zero or a negative one.
                                    PositionIntervalDetail = $"N.A";
                                }
                            }
                            // Inmarsat terminals are identified by MobileID, and every other
                            // provider by its serial number.
                            if (SelectedAssetTerminal.TerminalServiceProvider == (int)SbdTrackingServiceProviders.Inmarsat)
                            {
                                Text = "Mobile ID";
                                SerialNumberOrMobileID = SelectedAssetTerminal.MobileID;
                                ImnVisibility = false;
                                SatelliteGatewayVisibility = true;
                                HardwareVersionVisibility = true;
                            }
                            else
                            {
                                Text = "Serial Number";
                                SerialNumberOrMobileID = SelectedAssetTerminal.TerminalSerialNumber;
                                ImnVisibility = true;
                                SatelliteGatewayVisibility = false;
                                HardwareVersionVisibility = false;
                            }
                            // The terminal object itself is changed, so anything bound to this
                            // field sees the placeholder when the value is null or empty.
                            SelectedAssetTerminal.PowerPackHardwareVersion = !string.IsNullOrEmpty(SelectedAssetTerminal.PowerPackHardwareVersion) ? SelectedAssetTerminal.PowerPackHardwareVersion : "unkown";
                            // The cast to the enum shows the member name, or the bare number when
                            // the index matches no member.
                            DeactivationReason = SelectedAssetTerminal.DeactivationReasonIndex == null ? "NA" : ((TerminalDeactivationReason)SelectedAssetTerminal.DeactivationReasonIndex).ToString();

                            // Any activation code other than Active is treated as deactivated.
                            if (SelectedAssetTerminal.BridaliaActivationCode == (int)BridaliaActivationStatus.Active)
                            {
                                SsasStatusVisibility = true;
                                StatusInfoColor = "Green";
                                ActivationStatus = "Activated";
                                ActivationStatusImageSource = ImageSource.FromResource("GalvoZo.Resources.Images.green.png");
                                // A null test-mode flag counts as off, and when test mode is on it
                                // wins over an in-port alert.
                                if (!SelectedAssetTerminal.IsWebSetTestModeON.GetValueOrDefault() && SelectedAssetTerminal.SsasLastAlertType == (int)SsasAlertTypes.InPort)
                                {
                                    SsasStatus = "SSAS Alert";
                                    SsasStatusImageSource = ImageSource.FromResource("GalvoZo.Resources.Images.panic.png");
                                }
                                else if (SelectedAssetTerminal.IsWebSetTestModeON.GetValueOrDefault())
                                {
                                    SsasStatus = "SSAS Test Mode";
                                    SsasStatusImageSource = ImageSource.FromResource("GalvoZo.Resources.Images.orangecircle.png");
                                    // The string converts implicitly to a file-based ImageSource
                                    // and replaces the resource image set on the line above.
                                    SsasStatusImageSource = "orangecircle.png";
                                }
                                else
                                {
                                    SsasStatus = "Normal";
                                    SsasStatusImageSource = ImageSource.FromResource("GalvoZo.Resources.Images.green.png");
                                }
                            }
                            else
                            {
                                SsasStatusVisibility = false;
                                StatusInfoColor = "Red";
                                ActivationStatus = "De-activated";
                                ActivationStatusImageSource = ImageSource.FromResource("GalvoZo.Resources.Images.delete.png");
                            }
                        }
                        else
                        {
                            // With no terminal, the other terminal-derived properties keep their
                            // initial values.
                            SelectedAssetTerminal = null;
                        }
                    }
                    else
                    {
                        // A null asset is always reported as a connection problem, and only the
                        // wording depends on whether NetworkAccess is Internet.
                        if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
                            await Shell.Current.DisplayAlert("Error", "Please check your internet connection.", "OK");
                        else
                            await Shell.Current.DisplayAlert("Error", "Please check your internet connection and try again.", "OK");
                    }
                }
                // This reset covers the normal path only, and the catch block resets IsBusy when
                // an exception is thrown.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                // The exception's message is shown to the user as it is.
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
            }

        }

        /// <summary>
        /// The toolkit generates BtnMapClickedCommand from this method for the view to bind.
        /// </summary>
        [RelayCommand]
        public async Task BtnMapClicked()
        {

            // SelectedAsset is handed over as it stands, even if the load has not finished.
            await Shell.Current.Navigation.PushAsync(new MapView(SelectedAsset));

        }

        /// <summary>
        /// This method becomes the generated NotificationSettingCommand.
        /// </summary>
        [RelayCommand]
        public async Task NotificationSetting()
        {
            // Reads SelectedAsset.AssetGuid, so the tap does nothing until the asset has loaded.
            if (SelectedAsset != null)
                await Shell.Current.Navigation.PushAsync(new BridaliaNotificationView(new BridaliaNotificationViewModel(new AssetModel { AssetGuid = SelectedAsset.AssetGuid })));
        }
    }
}
