/*
 * Loads a user's closing-month billing balance and exposes it for binding, together with a warning
 * colour and a usage label chosen from the account type. Both constructors store the GUID and
 * start the same load without awaiting it; the parameterless one passes Guid.Empty. The load uses
 * a disposable billing service, shows an alert when the result or its profile is null, and shows
 * any exception message as an alert. Bound properties keep their defaults until the load
 * completes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Services;

namespace GalvoZo.ViewModel
{
    public partial class BillingSummaryViewModel : BaseViewModel
    {
        public List<KeyValuePair<string,decimal>> purchases = new List<KeyValuePair<string, decimal>>();
        Guid ug;
        [ObservableProperty]
        ClosingMonthBalanceDetail billingDetail = new ClosingMonthBalanceDetail();
        [ObservableProperty]
        bool isFleetAccount = true;
        [ObservableProperty]
        string title = $"Billing Summary {billingMonth}";
        /// <summary>
        /// Static, so the "(MMM yyyy)" suffix of abbreviated month name and year is computed once
        /// from UTC time when the type initialises, then shared by every instance's Title.
        /// </summary>
        public static string billingMonth = $"({DateTime.UtcNow.ToString("MMM")} {DateTime.UtcNow.Year})";
        [ObservableProperty]
        string unitsSoldOrUsageLableTitle;
        [ObservableProperty]
        string textColorPerWarning;

        public BillingSummaryViewModel()
        {
            ug = Guid.Empty;
            // The call is not awaited, so construction returns while the service request is still
            // running.
            getBillingDetail(ug);


        }
        public BillingSummaryViewModel(Guid uGuid)
        {

            ug = uGuid;
            getBillingDetail(ug);

        }
        private async void getBillingDetail(Guid ug)
        {
            try
            {
                using (IBillingController bc = new BillingService())
                {
                    ClosingMonthBalanceDetail cBalance = new ClosingMonthBalanceDetail();

                    cBalance = await bc.GetClosingMonthBalanceDetails(ug);
                    if (cBalance != null && cBalance.BillingUserProfile != null)
                    {
                        BillingDetail = cBalance;
                        TextColorPerWarning = "green";
                        purchases = cBalance.ThisMonthPurchaseOrCreditEarned; 

                          // Red when the balance is under the profile's critical limit or is zero
                          // or negative; for example, limit 50 and balance 20 gives red, and limit
                          // 0 and balance 0 gives red through the second test.
                          if ((cBalance.CurrentBalance < cBalance.BillingUserProfile.CriticalLimit) || (cBalance.CurrentBalance <= 0.0M))
                            {
                                TextColorPerWarning = "red";
                            }
                            else
                            {
                                TextColorPerWarning = "green";
                            }
                         

                        // The stored account-type index is compared against the FleetAccount enum
                        // value; any other index counts as a sales account.
                        if (cBalance.BillingUserProfile.BridaliaBillingAccountTypeIndex == (int)BridaliaBillingUserAccountType.FleetAccount)
                        {
                            IsFleetAccount = true;
                            UnitsSoldOrUsageLableTitle = "Usage till Date";
                        }
                        else
                        {
                            IsFleetAccount = false;
                            UnitsSoldOrUsageLableTitle = "Units Sold till Date";
                        }
                        // Returning here skips the error alert that follows for a null balance or
                        // missing profile.
                        return;
                    }
                    await Shell.Current.DisplayAlert("Error", "Could not get Billing Summary! Contact System Admin.", "OK");
                   

                }
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", $"{ex.Message }", "OK");
            }



        }
    }
}
