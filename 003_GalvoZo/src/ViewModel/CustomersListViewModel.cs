/*
 * Backs a searchable list page of billing users whose kind is fixed by the list type passed to the
 * constructor, which also sets the page title and search prompt. GetBillableUsersAsync fetches the
 * list from UserManagerService, keeps the full result in tempBillingUsers and shows a copy in
 * BillingUsers, reapplying any saved search text. CustomerSearchChanged filters the full copy by
 * user name or company name and updates CountLabel. UnloadUsersAsync empties only the shown list.
 * Selecting an entry opens a detail or airtime-selling page, and IsBusy and ShouldShowRefreshing
 * together track whether a load is running.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Models;
using GalvoZo.Services;
using GalvoZo.Views;
using System.Runtime.CompilerServices;

namespace GalvoZo.ViewModel
{
    public partial class CustomersListViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor. It picks the page title, the list kind requested from the
        /// service (sent as its integer value) and, in onSelectionChanged, the page that a selected
        /// entry opens.
        /// </summary>
        private readonly BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp _userListType;
        [ObservableProperty]
        string pageTitle;
        [ObservableProperty]
        string searchbarPlaceholder;

        [ObservableProperty]
        List<BridaliaBillingUserProfileBase> billingUsers=new List<BridaliaBillingUserProfileBase>();
        /// <summary>
        /// Full, unfiltered result of the last load. It is not observable, so the page only sees
        /// its contents through BillingUsers.
        /// </summary>
        List<BridaliaBillingUserProfileBase> tempBillingUsers { get; set; } = new List<BridaliaBillingUserProfileBase>();

        [ObservableProperty]
        bool shouldShowRefreshing;
        [ObservableProperty]
        BridaliaBillingUserProfileBase selectedBillingUser;
        [ObservableProperty]
        string countLabel = string.Empty;
        [ObservableProperty]
        string searchText = "";

        public CustomersListViewModel(BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp userListType)
        {

            _userListType = userListType;
            // Only these two list types get a title and placeholder; any other type leaves both
            // unset.
            if (_userListType == BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.VasManagerToReseller)
            {
                PageTitle = "Resellers";
                SearchbarPlaceholder = "Search Reseller";
            }
            else if (_userListType == BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.VasResellerToCustomerMobApp)
            {
                PageTitle = "Customers";
                SearchbarPlaceholder = "Search Customer";
            }
            if (App.LoggedInUser != null)
            {
                // If the signed-in user holds any of the three listed roles, the refresh indicator
                // starts off.
                if (App.LoggedInUser.LoggedInUserRoles.Where(r => r == BridaliaUserRole.VasReseller || r == BridaliaUserRole.VasManager || r == BridaliaUserRole.VasUser).Any())
                {
                    ShouldShowRefreshing = false;
                }
            }
        }
        [RelayCommand]
        void RefreshGetBillableUsers()
        {
            // A tap while a load is running only shows a warning and starts no second load.
            if (IsBusy)
            {
                Shell.Current.DisplayAlert("Warning", "Already Processing...", "OK");
            }
            else
            {
                // Set before the load so that GetBillableUsersAsync skips raising IsBusy and the
                // refresh indicator alone shows progress.
                ShouldShowRefreshing = true;
                // The returned task is not awaited, so the command returns at once; errors are
                // handled inside GetBillableUsersAsync's own catch.
                GetBillableUsersAsync().ConfigureAwait(false);
                
            }
        }
        [RelayCommand]
        public async Task GetBillableUsersAsync()
        {
            try
            {
                // IsBusy is raised only for loads not started by the refresh command.
                if (ShouldShowRefreshing == false)
                {
                    IsBusy = true;
                }
                using (IUserController _ws = new UserManagerService())
                {
                    // Both lists are emptied before the call, so a failed or empty fetch leaves
                    // nothing shown.
                    tempBillingUsers?.Clear();
                    BillingUsers?.Clear();
                    var result = await _ws.GetBillableUsers((int)_userListType);
                    // A null or empty result sets the "No record found" label and leaves both
                    // lists empty.
                    if (result != null && result.Count > 0)
                    {
                        // The unfiltered copy and the displayed list are separate lists, so
                        // clearing the shown one keeps the copy for a later search.
                        tempBillingUsers = result; BillingUsers = result.ToList();
                        if (SearchText != "")
                        {
                            // A saved search is reapplied to the fresh data, so BillingUsers holds
                            // only matches before counting. For example, 10 fetched users with 2
                            // matching "smith" give "2 results".
                            CustomerSearchChanged(SearchText);
                        }
                        if (BillingUsers != null)
                        {
                            // The plural form is used only above one: 1 user gives "1 result", 5
                            // give "5 results".
                            if (BillingUsers.Count > 1)
                            {
                                CountLabel = BillingUsers.Count + " results";
                            }
                            else
                                CountLabel = BillingUsers.Count + " result";
                        }
                    }
                    else
                        CountLabel = "No record found ";
                }
                
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
            }
            finally
            {
                // Runs after success or error, clearing both flags so the refresh command can
                // start again.
                IsBusy = false;
                ShouldShowRefreshing = false;
            }
        }
        [RelayCommand]
        public async Task UnloadUsersAsync()
        {
            try
            {
                if (ShouldShowRefreshing == false)
                {
                    IsBusy = true;
                }
                // The displayed list is only cleared; the unfiltered copy is kept.
                BillingUsers?.Clear();
                // Clear changes the list in place and the generated setter never runs, so change
                // notice is raised by hand so that the page redraws.
                OnPropertyChanged(nameof(BillingUsers));
                

            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight).ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
                ShouldShowRefreshing = false;
            }
        }
        [RelayCommand]
        void CustomerSearchChanged(string search)
        {
            try
            {
                IsBusy = true;
                // A blank search is neither trimmed nor saved, so SearchText keeps its last
                // non-blank value.
                if (!string.IsNullOrWhiteSpace(search))
                {
                    search = search.Trim().ToLower();
                    SearchText = search;
                }
                // Filtering runs whenever the unfiltered copy holds an entry; with none the
                // displayed list is left as it is.
                if (tempBillingUsers.Count > 0)
                {
                    // Matching is a case-insensitive substring test on user name or company name,
                    // with null fields skipped. An empty search matches every entry that has
                    // either field.
                    BillingUsers = tempBillingUsers
                        .Where(a => (a.UserName != null && a.UserName.ToLower().Contains(search)) || (a.CompanyName != null && a.CompanyName.ToLower().Contains(search)))
                        .ToList();
                }
                // Raised again so the page redraws even when the filter was skipped and the list
                // was not replaced.
                OnPropertyChanged(nameof(BillingUsers));
                if (BillingUsers.Count > 1)
                    CountLabel = (BillingUsers.Count).ToString() + " results";
                else
                    CountLabel = (BillingUsers.Count).ToString() + " result";

            }
            catch (Exception ex)
            {
                Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight).ConfigureAwait(false);
            }
            finally
            {
                // When called from GetBillableUsersAsync, this clears IsBusy before that method's
                // own finally runs.
                IsBusy = false;
            }
        }
        [RelayCommand]
        async Task onSelectionChange()
        {
            // Opens the detail page for the bound selection, whatever the list type.
            if (SelectedBillingUser != null)
            {
                await Shell.Current.Navigation.PushAsync(new CustomerDetailView(new CustomerDetailViewModel(SelectedBillingUser.UserGuid)));
            }

        }
        /// <summary>
        /// Takes the profile explicitly and lets the list type decide the target: customer and
        /// reseller lists open the detail page, the VAS user list opens the airtime-selling page,
        /// and any other type shows a warning. A null profile does nothing.
        /// </summary>
        public async Task onSelectionChanged(BridaliaBillingUserProfileBase selectedUserProfile)
        {
            if (selectedUserProfile != null)
            {
                if (_userListType == BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.VasResellerToCustomerMobApp)
                {
                    await Shell.Current.Navigation.PushAsync(new CustomerDetailView(new CustomerDetailViewModel(selectedUserProfile.UserGuid)));
                }
                else if (_userListType == BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.VasManagerToReseller)
                {
                    await Shell.Current.Navigation.PushAsync(new CustomerDetailView(new CustomerDetailViewModel(selectedUserProfile.UserGuid)));
                }
                else if (_userListType == BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.VasManagerToVasUser)
                {
                    await Shell.Current.Navigation.PushAsync(new SellAirTimesView(new SellAirTimesViewModel(selectedUserProfile.UserGuid)) );
                }

                else
                {
                    await Shell.Current.DisplayAlert("Warning!", "Selected Page not found!", "OK");
                }
            }
        }
    }
}
