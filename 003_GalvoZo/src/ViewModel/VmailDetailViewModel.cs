/*
 * Loads the settings of one internet V-Mail account, chosen by an asset index and a V-Mail index,
 * into a bindable property for a detail page. The constructor starts the load without awaiting it,
 * so the property fills in after construction while IsBusy is true. A missing account shows a
 * warning, and errors show an alert.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using GalvoZo.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using LanteRen.BaseStandard.Entity;

namespace GalvoZo.ViewModel
{
    public partial class VmailDetailViewModel : BaseViewModel
    {
        [ObservableProperty]
        BridaliaInternetVmailSettingEntity assetInternetVmailAddressSettings;

        [ObservableProperty]
        bool isSelectedAssetHaveVmail = false;

        [ObservableProperty]
        string assetName = "";

        public VmailDetailViewModel(int? assetIndex, int vMailIndex)
        {
            getVmailSettingsAsync(assetIndex, vMailIndex);
        }

        private async void getVmailSettingsAsync(int? assetIndex, int vMailIndex)
        {
            try
            {
                IsBusy = true;

                // A null, zero or negative asset index skips the request without any alert, so the
                // cast below is reached only when a value is present.
                if (assetIndex > 0)
                {
                    BridaliaInternetVmailSettingEntity? assetInternetVmailAddresses = await (new InternetVmailService()).InternetVmailAddressSettings((int)assetIndex, vMailIndex);
                    if (assetInternetVmailAddresses != null)
                    {
                        AssetInternetVmailAddressSettings = assetInternetVmailAddresses;
                    }
                    else
                    {
                        await Shell.Current.DisplayAlert("Warning", "Selected internet V-Mail account not found!", "OK");
                    }
                }
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message ?? "", "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }


    }
}
