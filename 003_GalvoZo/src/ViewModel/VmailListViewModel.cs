/*
 * Fetches the user's internet V-Mail addresses from InternetVmailService, keeps the full result in
 * a cache list, and exposes it as groups keyed by AssetName for a grouped view. The refresh
 * command clears the search text and reloads. Search filters the cache by a case-insensitive
 * substring once the input is longer than two characters, and otherwise rebuilds the full
 * grouping. Tapping an address pushes a detail view for its asset. IsBusy and ShouldShowRefreshing
 * keep a refresh from starting while work is running.
 */
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entities;
using GalvoZo.Services;
using GalvoZo.Validations;
using GalvoZo.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace GalvoZo.ViewModel
{
    public partial class VmailListViewModel : BaseViewModel
    {

        /// <summary>
        /// Holds the last non-empty server result, so searching can filter without another request.
        /// It is replaced only when a fetch returns at least one address, so an empty or failed
        /// fetch leaves the previous cache in place.
        /// </summary>
        private List<BridaliaInternetVmailAddress> tempinternetVmailAddressesList { get; set; } = new List<BridaliaInternetVmailAddress>();


        #region Observable Properties

        [ObservableProperty]
        bool shouldShowRefreshing;

        [ObservableProperty]
        ObservableCollection<BridaliaInternetEmailAddressesGroup> assetInternetVmailAddressesList = new ObservableCollection<BridaliaInternetEmailAddressesGroup>();

        [ObservableProperty]
        string searchText = "";

        [ObservableProperty]
        int resultCount = 0;

        #endregion

        public VmailListViewModel()
        {

        }

        #region Relay Commands 

        [RelayCommand]
        private async Task RefreshGetVmailAsync()
        {
            if (!IsBusy)
            {
                // This flag is set before loading so that the load leaves IsBusy alone. The
                // pull-to-refresh indicator is shown instead of the busy state.
                ShouldShowRefreshing = true;
                // Because the search text is cleared here, the re-filter step inside the load is
                // skipped on this path.
                SearchText = string.Empty;
                await Initialized_VmailAddressesList();
                ShouldShowRefreshing = false;
            }
            else
                await Shell.Current.DisplayAlert("Warning", "Already Processing", "OK");
        }

        public async Task Initialized_VmailAddressesList()
        {
            if (!ShouldShowRefreshing)
                IsBusy = true;

            try
            {
                List<BridaliaInternetVmailAddress> assetInternetVmailAddresses = await new InternetVmailService().GetInternetVmailAddressesList();

                // On a null or empty result, the alert is shown and the displayed groups and the
                // count keep their previous contents.
                if (assetInternetVmailAddresses != null && assetInternetVmailAddresses.Any())
                {
                    tempinternetVmailAddressesList = assetInternetVmailAddresses;

                    ResultCount = assetInternetVmailAddresses.Count();

                    // GroupBy keeps the order in which keys first appear and the order of items
                    // within each group. Sorting first therefore orders both the groups and their
                    // members. Example: a@x (asset B), b@x (asset A), c@x (asset B) gives group B
                    // [a@x, c@x] followed by group A [b@x].
                    var vmailGroups = assetInternetVmailAddresses.OrderBy(v => v.InternetEmailAddress)
                        .GroupBy(v => v.AssetName);

                    AssetInternetVmailAddressesList.Clear();

                    foreach (var g in vmailGroups)
                    {
                        List<BridaliaInternetEmailAddresses> bridaliaInternetEmailAddressesAssociatedWithAsset = new List<BridaliaInternetEmailAddresses>();

                        foreach (var a in g)
                        {
                            // Each item is copied into the bindable row type, carrying the asset
                            // index, asset name, address and address index.
                            BridaliaInternetEmailAddresses ad = new BridaliaInternetEmailAddresses();
                            ad.AssetIndex = a.AssetIndex;
                            ad.AssetName = a.AssetName;
                            ad.InternetEmailAddess = a.InternetEmailAddress;
                            ad.VesselInternetEmailAddessIndex = a.VesselInternetEMailAddressIndex;

                            bridaliaInternetEmailAddressesAssociatedWithAsset.Add(ad);
                        }

                        AssetInternetVmailAddressesList.Add(new BridaliaInternetEmailAddressesGroup(g.Key, bridaliaInternetEmailAddressesAssociatedWithAsset));
                    }

                    // If During Search , User Refresh 
                    if (SearchText != "")
                    {
                        // Reapplies the current filter to the freshly cached list. This call is
                        // not awaited, because the method is async void.
                        GetVmailAddressesSearchResult(SearchText);
                    }

                }
                else
                {
                    await Shell.Current.DisplayAlert("Error", "You have not any V-Mail Account!", "OK");
                }
            }
            catch (Exception ex)
            {
                // Any failure in fetching or grouping is shown as an alert. The finally block then
                // resets both flags, so the refresh command accepts input again.
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
                ShouldShowRefreshing = false;
            }
        }

        public async void GetVmailAddressesSearchResult(string search)
        {
            try
            {
                IsBusy = true;

                // The length is checked before trimming. "  ab" has length 4 and passes, then
                // filters by "ab", while "ab" alone falls through and shows the full list.
                if (!string.IsNullOrWhiteSpace(search) && search.Length > 2)
                {
                    search = search.Trim().ToLower();
                    // The search text is stored back in its trimmed, lower-cased form.
                    SearchText = search;

                    // Filtering runs whenever an address is cached.
                    if (tempinternetVmailAddressesList.Count > 0)
                    {
                        // The display is cleared even when nothing matches, which leaves an empty
                        // list and a count of 0.
                        AssetInternetVmailAddressesList.Clear();

                        List<BridaliaInternetVmailAddress> assetInternetVmailAddresses =
                            tempinternetVmailAddressesList.Where(a => a.InternetEmailAddress != null && a.InternetEmailAddress.ToLower().Contains(search)).ToList();

                        ResultCount = assetInternetVmailAddresses.Count();

                        var vmailGroups = assetInternetVmailAddresses.OrderBy(v => v.InternetEmailAddress)
                            .GroupBy(v => v.AssetName);

                        foreach (var g in vmailGroups)
                        {
                            List<BridaliaInternetEmailAddresses> bridaliaInternetEmailAddressesAssociatedWithAsset = new List<BridaliaInternetEmailAddresses>();

                            foreach (var a in g)
                            {
                                BridaliaInternetEmailAddresses ad = new BridaliaInternetEmailAddresses();
                                ad.AssetIndex = a.AssetIndex;
                                ad.AssetName = a.AssetName;
                                ad.InternetEmailAddess = a.InternetEmailAddress;
                                ad.VesselInternetEmailAddessIndex = a.VesselInternetEMailAddressIndex;

                                bridaliaInternetEmailAddressesAssociatedWithAsset.Add(ad);
                            }

                            AssetInternetVmailAddressesList.Add(new BridaliaInternetEmailAddressesGroup(g.Key, bridaliaInternetEmailAddressesAssociatedWithAsset));
                        }
                    }
                }
                else
                {
                    // During Initial Load. Search Box has no input.
                    if (AssetInternetVmailAddressesList.Count() > 0 ||
                        tempinternetVmailAddressesList.Count() != AssetInternetVmailAddressesList.Count())
                    {
                        if (tempinternetVmailAddressesList.Count() > 0)
                        {
                            AssetInternetVmailAddressesList.Clear();
                            ResultCount = tempinternetVmailAddressesList.Count();

                            var vmailGroups = tempinternetVmailAddressesList.OrderBy(v => v.InternetEmailAddress)
                                .GroupBy(v => v.AssetName);

                            if (vmailGroups != null)
                            {
                                foreach (var g in vmailGroups)
                                {
                                    List<BridaliaInternetEmailAddresses> bridaliaInternetEmailAddressesAssociatedWithAsset = new List<BridaliaInternetEmailAddresses>();

                                    foreach (var a in g)
                                    {
                                        BridaliaInternetEmailAddresses ad = new BridaliaInternetEmailAddresses();
                                        ad.AssetIndex = a.AssetIndex;
                                        ad.AssetName = a.AssetName;
                                        ad.InternetEmailAddess = a.InternetEmailAddress;
                                        ad.VesselInternetEmailAddessIndex = a.VesselInternetEMailAddressIndex;

                                        bridaliaInternetEmailAddressesAssociatedWithAsset.Add(ad);
                                    }

                                    AssetInternetVmailAddressesList.Add(new BridaliaInternetEmailAddressesGroup(g.Key, bridaliaInternetEmailAddressesAssociatedWithAsset));
                                }
                            }
                        }
                    }
                }

                // The collection instance itself is unchanged, so a change notification for the
                // property is raised explicitly after its contents are rebuilt.
                OnPropertyChanged(nameof(AssetInternetVmailAddressesList));

            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        [RelayCommand]
        async private Task VmailCollectionViewItemTapped(BridaliaInternetEmailAddresses vmail)
        {
            IsBusy = true;

            // Navigation needs the asset index. Rows without one get an alert instead of a detail
            // page.
            if (vmail.AssetIndex.HasValue)
                await Shell.Current.Navigation.PushAsync(new VmailDetailView(new VmailDetailViewModel(vmail.AssetIndex, vmail.VesselInternetEmailAddessIndex)));
            else
                await Shell.Current.DisplayAlert("V-Mail Error", "V-Mail Asset not found.", "OK");

            IsBusy = false;
        }

        #endregion

    }

    // Used for Grouping
    public class BridaliaInternetEmailAddressesGroup : List<BridaliaInternetEmailAddresses>
    {
        /// <summary>
        /// The group header text is the GroupBy key, which is the AssetName shared by every item in
        /// the group.
        /// </summary>
        public string AssetName { get; private set; }

        /// <summary>
        /// The items are passed to the base List, so the group can be enumerated as its own rows.
        /// </summary>
        public BridaliaInternetEmailAddressesGroup(string assetName, List<BridaliaInternetEmailAddresses> AddressesList) : base(AddressesList)
        {
            AssetName = assetName;
        }
    }

    // == To Bind Data To Views  
    public sealed class BridaliaInternetEmailAddresses
    {
        #region Constructor

        public BridaliaInternetEmailAddresses()
        {

        }

        #endregion

        /// <summary>
        /// This value is nullable, and a tapped row without it cannot open the detail view.
        /// </summary>
        public int? AssetIndex { get; set; }

        public string? AssetName { get; set; }

        public string? InternetEmailAddess { get; set; }

        /// <summary>
        /// Passed to the detail view model together with AssetIndex to identify the tapped address.
        /// </summary>
        public int VesselInternetEmailAddessIndex { get; set; }
    }

}
