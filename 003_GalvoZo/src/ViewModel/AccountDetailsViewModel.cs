/*
 * Loads the billable company profile when the view model is built and exposes it, with a one-line
 * "Created by … On …" caption, for binding. The constructor starts the load without awaiting it,
 * so both properties keep their empty defaults until the service call returns, and any exception
 * is shown as an alert instead of being thrown.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Services;

namespace GalvoZo.ViewModel;

public partial class AccountDetailsViewModel: BaseViewModel
{
    [ObservableProperty]
    private CustomerDetail companyProfile  = new CustomerDetail();

    [ObservableProperty]
    private string createdByOnStr = string.Empty;
    public AccountDetailsViewModel()
    {
        GetCompanyProfile();
    }

    private async void GetCompanyProfile()
    {
        try
        {
            using (IUserController gw = new UserManagerService())
            {
                CustomerDetail  billingUser = await gw.GetBillableCompanyProfile();

                // A null result leaves the empty default profile and the empty caption in place.
                if (billingUser != null)
                {
                    CompanyProfile = billingUser;
                    CreatedByOnStr = "Created by " + CompanyProfile.CreatedBy + " On " + CompanyProfile.CreatedOnFormatted;
                }
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message ?? "", "OK");
        }
    }
}
