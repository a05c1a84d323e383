/*
 * Loads one customer's account record and billing profile for display and opens that customer's
 * billing summary. The constructor starts two async void loads that are not awaited, so they run
 * side by side and finish in any order. Each load creates and disposes its own UserManagerService
 * and writes the observable properties the view binds to as its results arrive. Any exception
 * becomes an alert instead of escaping. The customer guid is kept so the summary command can reuse
 * it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Helper;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Services;
using GalvoZo.Views;
using System;
using System.Linq;

namespace GalvoZo.ViewModel
{
    public partial class CustomerDetailViewModel : BaseViewModel
    {


        #region fields
        
        [ObservableProperty]
        bool shouldDistributorSeeThisCustomerBillingProfile;

        /// <summary>
        /// Starts as an empty instance so bindings have an object before the fetch completes.
        /// </summary>
        [ObservableProperty]
        CustomerDetail selectedCustomer = new();

        [ObservableProperty]
        BillingProfile userProfile = new();

        [ObservableProperty]
        bool showAccountManager;

        [ObservableProperty]
        string createdByOnStr = string.Empty;

        /// <summary>
        /// Holds "Yes" or "No" as display text once a profile loads, and stays empty until then.
        /// </summary>
        [ObservableProperty]
        string isSoftwareAsServiceEnabled = string.Empty;

        [ObservableProperty]
        string shouldApiKeyTabShowToCustomer = string.Empty;


        [ObservableProperty]
        string userProfileCreatedByOnStr = string.Empty;

        [ObservableProperty]
        string userProfileModifiedByOnStr = string.Empty;

        /// <summary>
        /// Assigned after both loads start; the loads take the guid as a parameter, so they do not
        /// read this field.
        /// </summary>
        private Guid thisCustomerUserGuid;
        #endregion
        public CustomerDetailViewModel(Guid customerGuid)
        {
            GetCustomerLoginDetail(customerGuid);
            GetBillingProfileDetail(customerGuid);
            thisCustomerUserGuid = customerGuid;
        }

        private async void GetCustomerLoginDetail(Guid customerGuid)
        {
            try
            {
                using IUserController gw = new UserManagerService();
                SelectedCustomer = await gw.GetBillableUserDetail(customerGuid);
                CreatedByOnStr = "Created by: " + SelectedCustomer.CreatedBy + " On " + SelectedCustomer.CreatedOnFormatted;
                // The role is compared as the enum member's name string. Only Customer and
                // ServiceRunningOperatorWithCustomer show the account manager.
                if(SelectedCustomer.UserTypeDetail == BridaliaUserRole.Customer.ToString() || SelectedCustomer.UserTypeDetail == BridaliaUserRole.ServiceRunningOperatorWithCustomer.ToString())
                {
                    ShowAccountManager = true;
                }
                else
                {
                    ShowAccountManager = false;
                }
            }
            catch (Exception ex)
            {

                // A failed fetch leaves SelectedCustomer at its previous value, initially the
                // empty instance.
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK", Microsoft.Maui.FlowDirection.LeftToRight);
            }
            
        }

        private async void GetBillingProfileDetail(Guid customerGuid)
        {
            try
            {
                using IUserController gw = new UserManagerService();
                var bilingUserProfile = await gw.GetUserBillingProfile(customerGuid);
                if (bilingUserProfile != null)
                {
                    // The flag is false only when the account is a trial and the logged-in user
                    // holds SuperAdmin, Admin or TeamSupport. A null role list, or any other
                    // account type, gives true.
                    if (bilingUserProfile.BillingAccountTypeIndex == (int)BridaliaBillingUserAccountType.Trial
                        && App.LoggedInUser.LoggedInUserRoles != null
                            && App.LoggedInUser.LoggedInUserRoles.Where(r => r == BridaliaUserRole.SuperAdmin || r == BridaliaUserRole.Admin || r == BridaliaUserRole.TeamSupport).Any())
                    {
                        ShouldDistributorSeeThisCustomerBillingProfile = false;
                    }
                    else
                    {
                        ShouldDistributorSeeThisCustomerBillingProfile = true;
                    }
                    UserProfile = bilingUserProfile;
                    // The format gives a two-digit day, abbreviated month name, two-digit year and
                    // 24-hour time.
                    UserProfile.CreatedOnFormated = UserProfile.CreatedOn.ToString("dd-MMM-yy HH:mm");
                    UserProfile.ModifiedOnFormated = UserProfile.ModifiedOn.ToString("dd-MMM-yy HH:mm");
                    UserProfileCreatedByOnStr = "Created by: " + UserProfile.CreatedBy + " On " + UserProfile.CreatedOnFormated;
                    UserProfileModifiedByOnStr = "Modified by: " + UserProfile.ModifiedBy + " On " + UserProfile.ModifiedOn.ToString();
                    
                    if (UserProfile.CanProvideTrackingAsService)
                    {
                        IsSoftwareAsServiceEnabled = "Yes";
                    }
                    else
                    {
                        IsSoftwareAsServiceEnabled = "No";
                    }
                    
                    // A null setting leaves ShouldApiKeyTabShowToCustomer unchanged, which is the
                    // empty string on first load.
                    if(UserProfile.AllowTrackingApiKeyManagementToCustomer != null)
                    {
						

						if (UserProfile.AllowTrackingApiKeyManagementToCustomer.Value)
                        {
                            ShouldApiKeyTabShowToCustomer = "Yes";
                        }
                        else
                        {
                            ShouldApiKeyTabShowToCustomer = "No";
                        }
					}
					

				}
                else
                {
                    // A null profile leaves every profile-related property at its prior value.
                    await Shell.Current.DisplayAlert("Error", "Selected User not found!", "OK");
                }
            }
            catch (Exception ex)
            {

                await Shell.Current.DisplayAlert("Error", ex.Message, "OK", Microsoft.Maui.FlowDirection.LeftToRight);
            }
           
        }
        [RelayCommand]
        public async Task BtnSummaryClicked()
        {
            // The guid passed to the constructor selects which customer the summary shows.
            var vm = new BillingSummaryViewModel(thisCustomerUserGuid);
            await Shell.Current.Navigation.PushAsync(new BillingSummaryView(vm));                    
        }
        
    }
}
