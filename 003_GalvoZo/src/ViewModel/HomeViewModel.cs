/*
 * Drives the home screen: it shows a greeting and initials for App.LoggedInUser, fetches counts of
 * online and deactivated terminals for two summary labels, and builds a grouped menu of controls
 * chosen from the user's roles. Initialize_HomeView runs these steps in that order and ends by
 * calling GetLoggedInUserControlList. That method fills LoggedInUserControlsList only while it is
 * empty and stores its size in Preferences, under the same key Initialize_HomeView reads to decide
 * whether to clear the list first. Each menu entry holds a page built in advance, which
 * BridaliaControlTapped opens when the user taps it.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using GalvoZo.Services;
using GalvoZo.Views;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace GalvoZo.ViewModel;

public partial class HomeViewModel : BaseViewModel
{

    /// <summary>
    /// Holds a greeting such as "Hi, Ada Lovelace" built in Initialize_HomeView. The generated
    /// property raises change notifications so bound labels update.
    /// </summary>
    [ObservableProperty]
    private string loggedInUserFirstAndLastName;

    [ObservableProperty]
    private string loggedInUserName;

    /// <summary>
    /// Filled from the single UserRole value, while the menu is chosen from the LoggedInUserRoles
    /// collection, so the shown role and the menu come from different members of the user.
    /// </summary>
    [ObservableProperty]
    private string loggedUserRole;

    /// <summary>
    /// Holds the first character of each name, for example FirstName "Ada" and LastName "Lovelace"
    /// give "AL".
    /// </summary>
    [ObservableProperty]
    private string nameInitials;

    /// <summary>
    /// Holds the grouped menu bound by the view. It starts empty, and GetLoggedInUserControlList
    /// builds groups into it only while it has no items.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<BridaliaLoggedInUserControlGroup> loggedInUserControlsList = new ObservableCollection<BridaliaLoggedInUserControlGroup>();
    
    /// <summary>
    /// Replaced with the online count once the terminal-status request returns a non-empty result.
    /// A null or empty result leaves this initial text in place.
    /// </summary>
    [ObservableProperty]
    private string activatedAssets = ".. Activated Assets";

    [ObservableProperty]
    private string deActivatedAssets = ".. Deactivated Asset";

    /// <summary>
    /// Set only by GetLoggedInUserControlList, when the built list has no groups or when building
    /// it throws.
    /// </summary>
    [ObservableProperty]
    private string userControlsListViewStatus;

    /// <summary>
    /// Does no loading; greeting, asset counts and menu are filled only when Initialize_HomeView
    /// runs.
    /// </summary>
    public HomeViewModel()
    {
    }

    /// <summary>
    /// Because this is async void, callers cannot await it. Exceptions inside the try are caught
    /// here, and the menu is still built on both the success and the failure path.
    /// </summary>
    public async void Initialize_HomeView()
    {
        try
        {
            IsBusy = true;
            // Preferences.Get returns string.Empty when the key was never stored. In that case the
            // list is cleared so the build below starts fresh. Once a count has been stored, the
            // existing list is kept as it is.
            var controlsCount = Preferences.Get("LoggedInUserControlsList", string.Empty);
            if (controlsCount == "")
                LoggedInUserControlsList.Clear();
           
            // With no logged-in user the greeting fields keep their previous values. The later
            // role checks in GetLoggedInUserControlList then throw, and that method reports the
            // error in UserControlsListViewStatus.
            if (App.LoggedInUser != null)
            {
                LoggedInUserFirstAndLastName = $"Hi, {App.LoggedInUser.FirstName} {App.LoggedInUser.LastName}";
                LoggedInUserName = App.LoggedInUser.UserName;
                LoggedUserRole = App.LoggedInUser.UserRole;
                // An empty first or last name gives no initial for it.
                NameInitials = string.Concat(App.LoggedInUser.FirstName.Take(1)) + string.Concat(App.LoggedInUser.LastName.Take(1));
            }
            // The using block disposes the service as soon as the request finishes, before the
            // menu is built.
            using (IinternetApiCallService apiGw = new InternetApiCallService())
            {
                var url = 
                    BridaliaApiUrls.BaseUrl + "/api/CommonOperation/getAllTerminalsByStatus/";
                // The response is read as a map from status name to count. A null or empty map
                // skips the label update, so both labels keep their earlier text.
                var assetsStatics = await apiGw.GetDataFromInternetApiOrCasheAsync<Dictionary<string, int>>(url, false, 15);
                if (assetsStatics != null && assetsStatics.Any())
                {
                    // TryGetValue sets the out value to 0 when a key is missing, for example
                    // {"Online": 12} gives "12 Activated Assets" and "0 Deactivated Assets".
                    int online = 0;
                    int deactivated = 0;
                    assetsStatics?.TryGetValue("Online", out online);
                    assetsStatics?.TryGetValue("Deactivated", out deactivated);
                    DeActivatedAssets = $"{deactivated.ToString()} Deactivated Assets";
                    ActivatedAssets = $"{online.ToString()} Activated Assets";
                }
            }
            // This runs after the await, so the menu appears only after the asset request returns
            // or fails. An exception thrown before this point builds the menu in the catch.
            GetLoggedInUserControlList();
        }
        catch (Exception ex)
        {
            // Only the message is written to the console. The menu is still built, so a failed
            // asset request or a bad user name still leaves a usable menu.
            Console.WriteLine(ex.Message);
            GetLoggedInUserControlList();
        }
        finally
        {
            // GetLoggedInUserControlList has already cleared IsBusy in its own finally, so this
            // repeats the reset for the path where the call is never reached.
            IsBusy = false;
        }

    }

    /// <summary>
    /// Builds up to four groups in a fixed order: Account and Billing, each chosen by role, then
    /// Fleet and Services for every user. Each if/else-if chain takes only its first matching
    /// branch, so a user holding roles from several branches gets the first branch's entries only.
    /// </summary>
    private void GetLoggedInUserControlList()
    {
        IsBusy = true;
        try
        {
            // Acts as the guard against duplicate groups. A second call on a filled list changes
            // nothing and does not rewrite the preference.
            if (!LoggedInUserControlsList.Any())
            {
                // First Account branch, for example for a user with Airtime alone. That user gets
                // My Account and Customers here and no Billing group, because Airtime appears in
                // none of the Billing branches.
                if (App.LoggedInUser.LoggedInUserRoles.Where(r => (r == BridaliaUserRole.Admin) ||
                                                           (r == BridaliaUserRole.SuperAdmin) ||
                                                           (r == BridaliaUserRole.Operator) ||
                                                           (r == BridaliaUserRole.Airtime)).Any())
                {
                    // Every page and its view model are constructed now, while the list is built,
                    // not when the user taps. A constructor that throws sends control to the
                    // catch, and any groups already added stay in the list.
                    LoggedInUserControlsList?.Add(new BridaliaLoggedInUserControlGroup
                        ("Account", new List<BridaliaLoggedInUserControl>()
                        {
                                    new BridaliaLoggedInUserControl
                                        {
                                            ControlName = "My Account",
                                            ControlIcon = "User",
                                            ViewName = "AccountDetailsView",
                                            ControlPage =  new AccountDetailsView(new AccountDetailsViewModel())
                                        },
                                         new BridaliaLoggedInUserControl
                                        {
                                            ControlName = "Customers",
                                            ControlIcon = "Users",
                                            ViewName = "CustomersListView",
                                            ControlPage =  new CustomersListView(new CustomersListViewModel(BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.CustomersOrAccountManagerTeam))
                                        },
                        }
                    ));
                }
                else if (App.LoggedInUser.LoggedInUserRoles.Where(r => (r == BridaliaUserRole.Reseller) || (r == BridaliaUserRole.ResellerOperationOfficer) ||
                                                    (r == BridaliaUserRole.Supplier)).Any())
                {
                    // Adds a Resellers entry between My Account and Customers. Both list entries
                    // open CustomersListView and differ only in the list type passed to the view
                    // model.
                    LoggedInUserControlsList?.Add(new BridaliaLoggedInUserControlGroup
                    ("Account", new List<BridaliaLoggedInUserControl>()
                    {
                                    new BridaliaLoggedInUserControl
                                        {
                                            ControlName = "My Account",
                                            ControlIcon = "User",
                                            ViewName = "AccountDetailsView",
                                            ControlPage =  new AccountDetailsView(new AccountDetailsViewModel())
                                        },
                                         new BridaliaLoggedInUserControl
                                        {
                                            ControlName = "Resellers",
                                            ControlIcon = "Users",
                                            ViewName = "CustomersListView",
                                            ControlPage =  new CustomersListView(new CustomersListViewModel(BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.ResellerOrOperatorTeam))
                                        },
                                         new BridaliaLoggedInUserControl
                                        {
                                            ControlName = "Customers",
                                            ControlIcon = "Users",
                                            ViewName = "CustomersListView",
                                            ControlPage =  new CustomersListView(new CustomersListViewModel(BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.CustomersOrAccountManagerTeam))
                                        },
                    }
                     ));
                }
                else if (App.LoggedInUser.LoggedInUserRoles.Where(r => (r == BridaliaUserRole.Customer) || (r == BridaliaUserRole.Affiliate) || (r == BridaliaUserRole.AccountManager) 
                                                    || (r == BridaliaUserRole.CustomerAccountManager) || (r == BridaliaUserRole.ResellerAccountManager)).Any())
                {
                    // Customer-side and account-manager roles get only My Account in this group.
                    LoggedInUserControlsList?.Add(new BridaliaLoggedInUserControlGroup
                    ("Account", new List<BridaliaLoggedInUserControl>()
                    {
                                    new BridaliaLoggedInUserControl
                                        {
                                            ControlName = "My Account",
                                            ControlIcon = "User",
                                            ViewName = "AccountDetailsView",
                                            ControlPage =  new AccountDetailsView(new AccountDetailsViewModel())
                                        },
                    }
                        ));
                }
                // This chain is separate from the Account chain. A SuperAdmin without Admin or
                // Operator skips this branch and gets both Sell Units and Billing Summary from the
                // next one, while Admin or Operator gets Sell Units only.
                if (App.LoggedInUser.LoggedInUserRoles.Where(r => r == BridaliaUserRole.Operator || r == BridaliaUserRole.Admin).Any())
                {
                    LoggedInUserControlsList?.Add(new BridaliaLoggedInUserControlGroup
                    ("Billing", new List<BridaliaLoggedInUserControl>()
                    {
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Sell Units",
                                        ControlIcon = "Dollar-Sign",
                                        ViewName = "CustomersListView",
                                        ControlPage = new CustomersListView(new CustomersListViewModel (BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.AssetOwnerAndPoolManager)),
                                    },
                    }
                     ));
                }
                else if (App.LoggedInUser.LoggedInUserRoles.Where(r=> (r == BridaliaUserRole.Reseller) || ( r == BridaliaUserRole.ResellerOperationOfficer) || 
                                                                    (r == BridaliaUserRole.SuperAdmin)).Any())
                {
                    // Sell Units here opens the same CustomersListView with the
                    // AssetOwnerAndPoolManager list type as in the branch above. Billing Summary
                    // is added after it.
                    LoggedInUserControlsList?.Add(new BridaliaLoggedInUserControlGroup
                    ("Billing", new List<BridaliaLoggedInUserControl>()
                    {
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Sell Units",
                                        ControlIcon = "Dollar-Sign",
                                        ViewName = "CustomersListView",
                                        ControlPage = new CustomersListView(new CustomersListViewModel (BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp.AssetOwnerAndPoolManager)),
                                    },
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Billing Summary",
                                        ControlIcon = "Receipt",
                                        ViewName = "BillingSummaryView",
                                        ControlPage = new BillingSummaryView(new BillingSummaryViewModel())
                                    }
                    }
                     ));
                }
                else if (App.LoggedInUser.LoggedInUserRoles.Where(r => (r == BridaliaUserRole.CustomerAccountManager) || 
                                        (r == BridaliaUserRole.ResellerAccountManager) || (r == BridaliaUserRole.AccountManager) || (r == BridaliaUserRole.Supplier)).Any())
                {
                    // Account-manager roles and Supplier get Billing Summary without Sell Units.
                    // Supplier reaches this branch only when it has none of the earlier Billing
                    // roles.
                    LoggedInUserControlsList?.Add(new BridaliaLoggedInUserControlGroup
                    ("Billing", new List<BridaliaLoggedInUserControl>()
                    {
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Billing Summary",
                                        ControlIcon = "Receipt",
                                        ViewName = "BillingSummaryView",
                                        ControlPage = new BillingSummaryView(new BillingSummaryViewModel())
                                    }
                    }
                     ));
                }
                    // The Fleet group is added for every user, whatever the roles.
                    LoggedInUserControlsList?.Add(new BridaliaLoggedInUserControlGroup
               ("Fleet", new List<BridaliaLoggedInUserControl>()
               {
                                    new BridaliaLoggedInUserControl
                                    {
                                        // The first six entries all open AssetListView with the
                                        // same list type. They differ only in the Title of the
                                        // Page passed to the view model. Map instead opens MapView
                                        // built with a new AssetBase.
                                        ControlName = "Assets",
                                        ControlIcon = "Ship",
                                        ViewName = "AssetListView",
                                        ControlPage = new AssetListView(new AssetListViewModel(new Page {Title ="AssetDetailView"}, BridaliaAssetsListTypeAssociatedWithServiceMobApp.AllAssetListAssociatedWithUser))
                                    },
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Notification",
                                        ControlIcon = "Envelope",
                                        ViewName = "AssetListView",
                                        ControlPage = new AssetListView(new AssetListViewModel(new Page {Title = "BridaliaNotificationView"}, BridaliaAssetsListTypeAssociatedWithServiceMobApp.AllAssetListAssociatedWithUser))
                                    },
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName =  "APR Interval",
                                        ControlIcon = "Route",
                                        ViewName = "AssetListView",
                                        ControlPage = new AssetListView(new AssetListViewModel(new Page {Title ="AprIntervalSettingsView"}, BridaliaAssetsListTypeAssociatedWithServiceMobApp.AllAssetListAssociatedWithUser))
                                    },
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "SSAS",
                                        ControlIcon = "Triangle-exclamation",
                                        ViewName = "AssetListView",
                                        ControlPage = new AssetListView(new AssetListViewModel(new Page {Title = "SsasView"}, BridaliaAssetsListTypeAssociatedWithServiceMobApp.AllAssetListAssociatedWithUser))
                                    },
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Poll Position",
                                        ControlIcon = "Map-location",
                                        ViewName = "AssetListView",
                                        ControlPage = new AssetListView(new AssetListViewModel(new Page {Title = "PollCurrentPositionView"}, BridaliaAssetsListTypeAssociatedWithServiceMobApp.AllAssetListAssociatedWithUser))
                                    },
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Poll Power",
                                        ControlIcon = "plug-circle-exclamation",
                                        ViewName = "AssetListView",
                                        ControlPage =  new AssetListView(new AssetListViewModel(new Page {Title = "PollPowerStatusView"}, BridaliaAssetsListTypeAssociatedWithServiceMobApp.AllAssetListAssociatedWithUser))
                                    },
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Map",
                                        ControlIcon = "Map",
                                        ViewName = "MapView",
                                        ControlPage = new MapView(new AssetBase())
                                    },
               }
                ));
                // The Services group is also added for every user. AIS and Nautical Chart pages
                // are built without a view model argument.
                LoggedInUserControlsList?.Add(new BridaliaLoggedInUserControlGroup
                    ("Services", new List<BridaliaLoggedInUserControl>()
                    {
                         new BridaliaLoggedInUserControl
                                    {
                                        ControlName =  "Sat V-Mail",
                                        ControlIcon = "At",
                                        ViewName = "VmailListView",
                                        ControlPage = new VmailListView(new VmailListViewModel())
                                    },
                          new BridaliaLoggedInUserControl
                                    {
                                        ControlName =  "IDP V-Mail",
                                        ControlIcon = "Envelope-open-text",
                                        ViewName = "IdpVmailView",
                                        ControlPage = new IdpVmailView(new IdpVmailViewModel())
                                    },
                                    new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "AIS",
                                        ControlIcon = "Tower-Cell",
                                        ViewName = "AisView",
                                        ControlPage = new AisView()
                                    },
                                     new BridaliaLoggedInUserControl
                                    {
                                        ControlName = "Nautical Chart",
                                        ControlIcon = "Earth-asia",
                                        ViewName = "NauticalChartView",
                                        ControlPage = new NauticalChartView()
                                    },
                    }
     ));

                if (LoggedInUserControlsList?.Count < 1)
                {
                    UserControlsListViewStatus = "Please try again or contact with BRIDALIA support you do not have any control!";
                }

                // Stores the group count as text under the key Initialize_HomeView checks. A
                // stored value, even "0", keeps a later Initialize_HomeView from clearing the
                // list.
                Preferences.Set("LoggedInUserControlsList", LoggedInUserControlsList?.Count.ToString());
            }

        }
        catch (Exception ex)
        {
            // The message goes both to the bound status text and to the console. The preference is
            // not written on this path.
            UserControlsListViewStatus = $"Error While Loading User Contrls: {ex.Message}";
            Console.WriteLine("HomeViewModel.Error: {0}", ex.Message ?? "");
        }
        finally
        {
            IsBusy = false;
        }


    }

    /// <summary>
    /// The RelayCommand attribute generates a bindable BridaliaControlTappedCommand that passes the
    /// tapped BridaliaLoggedInUserControl to this method.
    /// </summary>
    [RelayCommand]
    async Task BridaliaControlTapped(BridaliaLoggedInUserControl control)
    {
        // Marks the view busy while navigation or the sheet is in progress.
        IsBusy = true;
        // ControlPage takes precedence. A bottom sheet is shown only when no page is set, and
        // an alert is shown when neither is set.
        if (control.ControlPage != null)
        {
            // Pushes the page instance created in GetLoggedInUserControlList, so the same page and
            // view model object is reused on each tap of this entry.
            await Shell.Current.Navigation.PushAsync(control.ControlPage);
        }
        else if (control.ControlBottomSheet != null)
        {
            await control.ControlBottomSheet.ShowAsync(true);
        }
        else
        {
            await Shell.Current.DisplayAlert("Warning", "Route is not Defined.", "OK");
        }
        // Cleared once the push, sheet or alert call has completed.
        IsBusy = false;
    }
}
