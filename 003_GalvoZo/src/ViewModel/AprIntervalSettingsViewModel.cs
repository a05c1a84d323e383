/*
 * Loads the position-report frequency and power-alert settings for one asset and flags whether the
 * signed-in user holds an Admin, Authorized or SuperAdmin role. The constructor only stores the
 * asset model, and the load runs when initializeAprSettintsView is called. The settings are
 * fetched only when the device reports full internet access. An alert is shown when there is no
 * connection, when no record comes back, and for any exception.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using GalvoZo.Services;

namespace GalvoZo.ViewModel;

public partial class AprIntervalSettingsViewModel: BaseViewModel
{
    [ObservableProperty]
    private PositionReportFrequencyAndPowerAlerts positionReportFrequency = new PositionReportFrequencyAndPowerAlerts();

    [ObservableProperty]
    private bool isLoggedInSupportUser = false;

    GalvoZo.Models.AssetModel _assetModel;
    public AprIntervalSettingsViewModel(GalvoZo.Models.AssetModel assetModel)
    {
        _assetModel = assetModel;
    }

    public async void initializeAprSettintsView()
    {
        try
        {
            // The flag is only set to true here. A null role list or a list with no matching role
            // leaves it at its current value.
            if(App.LoggedInUser.LoggedInUserRoles != null && App.LoggedInUser.LoggedInUserRoles.Where(r =>
                r == BridaliaUserRole.Admin || r == BridaliaUserRole.Authorized || r == BridaliaUserRole.SuperAdmin).Any())
            {
                IsLoggedInSupportUser = true;
            }

            using (AprIntervalSettingsService gw = new AprIntervalSettingsService())
            {
                NetworkAccess accessType = Connectivity.Current.NetworkAccess;
                // Only NetworkAccess.Internet counts; ConstrainedInternet, Local and None all show
                // the connection alert.
                if (accessType == NetworkAccess.Internet)
                {
                    PositionReportFrequencyAndPowerAlerts postionIntervalSettings = await gw.GetPositionReportFrequencyDetailsAsync(_assetModel.AssetGuid);
                    if (postionIntervalSettings != null)
                    {
                        PositionReportFrequency = postionIntervalSettings;
                    }
                    else
                    {
                        await Shell.Current.DisplayAlert("Error", "APR Interval Settings not found against selected vessel.", "OK");
                    }
                }
                else
                {
                    await Shell.Current.DisplayAlert("Error", "Please check your internet connection.", "OK");
                }
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
    }
}
