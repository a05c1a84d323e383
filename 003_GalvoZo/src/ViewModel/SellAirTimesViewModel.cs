/*
 * Lets a user sell air-time units to one customer, fixed when the view model is built.
 * GetCustomerLoginDetailsAsync loads a customer's billing profile and unit balance for display.
 * AddBridaliaUnitsAsync validates the typed count, sends it to the billing service for the
 * constructor's guid, and closes the page when the service reports success. The validation rules
 * are attached in the constructor, so validation works from the first call.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entity;
using LanteRen.Security;
using GalvoZo.Data;
using GalvoZo.Validations;
using System;
using System.Threading.Tasks;
using LanteRen.BaseStandard.Entities;
using GalvoZo.Services;
using LanteRen.BaseStandard.Interfaces.Mobile;

namespace GalvoZo.ViewModel
{
    public partial class SellAirTimesViewModel : BaseViewModel
    {
        /// <summary>
        /// This is set at construction. Every sale uses this guid, not the one passed to
        /// GetCustomerLoginDetailsAsync.
        /// </summary>
        public readonly Guid _selectedUserGuid;

        [ObservableProperty]
        BillingProfile selectedCustomer = new BillingProfile();

        [ObservableProperty]
        string _currentBridaliaBlanceOfSelectedUser;

        [ObservableProperty]
        ValidatableObject<string> _numberOfBridaliaUnitsToAdd = new ValidatableObject<string>();


        public SellAirTimesViewModel(Guid selectedUserGuid)
        {
            _selectedUserGuid = selectedUserGuid;
            addValidations();
        }

        /// <summary>
        /// This is async void, so callers cannot await it; errors are shown as an alert rather than
        /// thrown.
        /// </summary>
        public async void GetCustomerLoginDetailsAsync(Guid customerGuid)
        {
            try
            {
                using (IUserController gw = new UserManagerService())
                {
                    SelectedCustomer = await gw.GetUserBillingProfile(customerGuid);
                }

                using (IBillingController gwa = new BillingService())
                {
                    decimal currentBalance = await gwa.GetBillalbeUserCurrentBridaliaUnitsBalance(customerGuid);
                    // The cast drops any fraction, so a balance of 12.75 shows as "12 Units".
                    CurrentBridaliaBlanceOfSelectedUser = $"{(int)currentBalance} Units";
                }
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK", Microsoft.Maui.FlowDirection.LeftToRight);
            }
        }

        private void addValidations()
        {
            // The only rule rejects an empty value; a non-numeric entry passes here and fails
            // later at Int32.Parse.
            _numberOfBridaliaUnitsToAdd.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Please enter valid units."
            });
        }


        [RelayCommand]
        async Task AddBridaliaUnitsAsync()
        {
            try
            {
                IsBusy = true;
                // Validation has to run first because it sets isNumberOfUnitsValid, which the next
                // check reads.
                ValidateNumberOFUnits();

                if (!isNumberOfUnitsValid)
                {
                    IsBusy = false;
                    return;
                }

                var numberOfUnits = NumberOfBridaliaUnitsToAdd.Value;

                if (numberOfUnits != null)
                {
                    // Int32.Parse throws on text such as "abc" or on a value beyond int range, and
                    // the catch block shows that message as an alert.
                    var units = Int32.Parse(numberOfUnits);

                    using (IBillingController gwa = new BillingService())
                    {
                        ForwardMessageActionResult status = await gwa.SellBridaliaAirTimeUnits(_selectedUserGuid, units);

                        // A ForwardMessageID of 1 means success. Any other value shows the
                        // service's error text and keeps the page open.
                        if (status.ForwardMessageID == 1)
                        {
                            await Shell.Current.DisplayAlert("Operation Successful", status.OperationResult ?? "", "OK", Microsoft.Maui.FlowDirection.LeftToRight);

                            await Shell.Current.Navigation.PopAsync();
                        }
                        else
                        {
                            await Shell.Current.DisplayAlert("Operation Failed", status.ErrorMessage ?? "", "OK", Microsoft.Maui.FlowDirection.LeftToRight);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK", Microsoft.Maui.FlowDirection.LeftToRight);
            }
            finally
            {
                IsBusy = false;
            }
        }

        bool isNumberOfUnitsValid { get; set; }

        /// <summary>
        /// This is also a command, so the view can validate on demand; it refreshes the entry's own
        /// validation state as well as the stored result.
        /// </summary>
        [RelayCommand]
        private void ValidateNumberOFUnits()
        {
            isNumberOfUnitsValid = NumberOfBridaliaUnitsToAdd.Validate();
        }
    }
}
