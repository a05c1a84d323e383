/*
 * Shows tracked assets on a map drawn by script inside a hybrid web view. It has two modes held in
 * reportType: 1 shows the latest position of every asset, and 2 shows the recent or date-bounded
 * history of the one asset in _asset. Each load fills PositionsList, the same collection handed to
 * the bottom sheet's view model, and then asks the page's script to draw the map through
 * invokeJsMethodAsync. When a marker is clicked, the script calls back through MyJSInvokeTarget,
 * and the page fetches that marker's details and sends them back to the script. The search bar
 * filters a cached asset list, and choosing an entry switches the mode and reloads the map.
 * OnAppearing must build and show the bottom sheet before any load starts.
 */
using GalvoZo.Models;
using System.Collections.ObjectModel;
using LanteRen.BaseStandard.Enums;
using GalvoZo.ViewModel;
using CommunityToolkit.Maui.Views;
using LanteRen.BaseStandard.Entity;
using GalvoZo.Services;
using LanteRen.BaseStandard.Interfaces.Mobile;
using CommunityToolkit.Maui.Core.Platform;
using System.Threading;
using Microsoft.IdentityModel.Tokens;

namespace GalvoZo.Views;

public partial class MapView : ContentPage
{
    /// <summary>
    /// Filled by getAllAssets, with a name-only "All" entry at index 0, and filtered by
    /// getSearchResult. getAllAssetsPosition declares a local of the same name, which does not
    /// touch this field.
    /// </summary>
    private List<AssetBase> assetList;
    /// <summary>
    /// A new sheet is built on every OnAppearing. The back and navigating-from handlers dismiss it.
    /// </summary>
    private MapViewBottomSheet bottomSheet;

    /// <summary>
    /// The selected asset. A null value or Guid.Empty means no asset is selected, and the per-asset
    /// loads then do nothing. It is set by the constructor and by search selection, and the
    /// hardware back button clears it.
    /// </summary>
    public AssetBase _asset;
    private bool isPollEnabledInBottomSheet = true;

    /// <summary>
    /// OnAppearing passes this same instance to the bottom sheet's view model, so both work on one
    /// collection. Clearing or refilling it here is what the sheet receives.
    /// </summary>
    ObservableCollection<AssetPositionMessageModel> PositionsList { get; set; } = new ObservableCollection<AssetPositionMessageModel>();

    /// <summary>
    /// The number of recent positions to load in mode 2. The picker updates it, and a value of 0
    /// stops both the picker and refresh paths from loading.
    /// </summary>
    int numberOfPosition = 5;
    /// <summary>
    /// 1 means all assets' latest positions and 2 means one asset's history. btnRefreshClicked uses
    /// it to choose which load to repeat.
    /// </summary>
    int reportType = 2;
    /// <summary>
    /// This object is set as the web view's JS invoke target, so the page's script can call
    /// GetMarkerDetails. As a nested class it can reach the page's private getMarkerDetails.
    /// </summary>
    class MyJSInvokeTarget
    {
        MapView _mapView;

        public MyJSInvokeTarget(MapView mapView)
        {
            _mapView = mapView;
        }

        public void GetMarkerDetails(int returnMessageIndex, bool shouldShowRouteStatistics)
        {
            _mapView.getMarkerDetails(returnMessageIndex, shouldShowRouteStatistics);
        }
    }

    /// <summary>
    /// The asset may be null. The script target is wired here, before the page appears, so
    /// callbacks always reach this instance.
    /// </summary>
    public MapView(AssetBase asset)
    {
        InitializeComponent();
        _asset = asset;
        hybridWebView.JSInvokeTarget = new MyJSInvokeTarget(this);
    }

    protected override async void OnAppearing()
    {
        bottomSheet = new MapViewBottomSheet(new MapViewBottomSheetViewModel(PositionsList, isPollEnabledInBottomSheet));
        // The sheet stays up until OnBackButtonPressed or OnNavigatingFrom dismisses it.
        bottomSheet.IsCancelable = false;
        // The handler is told which button was pressed through the text of the sender's ToString.
        bottomSheet.OnClickBottomSheetControls += OnClickBottomSheetControls_Method;

        if (_asset != null && _asset.AssetGuid != Guid.Empty)
        {
            assetSearchBar.Text = _asset.AssetName;
            // IsNullOrEmpty here is the string extension from Microsoft.IdentityModel.Tokens. An
            // asset with no name hides the selected-asset chip even though its Guid is set.
            if (_asset.AssetName.IsNullOrEmpty())
                selectedAssetFilterStack.IsVisible = false;
            else
                selectedAssetFilterStack.IsVisible = true;
        }
        else
        {
            assetSearchBar.Text = "";
            selectedAssetFilterStack.IsVisible = false;
            IsBusy = false;
            // Without an asset the map starts on the last position of every asset.
            reportType = 1;
        }

        // The results list starts hidden. Focusing or typing in the search bar opens it.
        assetSearchResults_Frame.IsVisible = false;

        await bottomSheet.ShowAsync();
        getAllAssets();
        // The loads set Page.IsBusy, which MAUI 10 accepts only once the page is on its window,
        // so they start after the sheet has shown.
        if (_asset != null && _asset.AssetGuid != Guid.Empty)
            loadPositions(numberOfPosition);
        else
            getAllAssetsPosition();

        base.OnAppearing();
    }

    /// <summary>
    /// Fetches the asset again by Guid to check that its Tracking service is enabled. A null
    /// IsServiceEnabled counts as off. If it is enabled, the sender's ToString is matched against
    /// the view type names. For example, "PollPowerStatusView" pushes that page for the fetched
    /// asset. A null sender does nothing, and any other text raises an error alert.
    /// </summary>
    private async void OnClickBottomSheetControls_Method(object? sender, EventArgs e)
    {
        try
        {
            if (this._asset != null && _asset.AssetGuid != Guid.Empty)
            {
                using (IAssetGateway gw = new AssetService())
                {
                    var selectedAsset = await gw.GetAssetByAssetGuidAsync(_asset.AssetGuid);
                    if (selectedAsset.AssetsAssociatedServices.Any(s => s.BridaliaServiceIndex == (int)BridaliaAssetAssociatedService.Tracking && s.IsServiceEnabled.GetValueOrDefault()))
                    {
                        if (sender != null)
                        {
                            if (sender.ToString() == nameof(SsasView))
                            {
                                await Shell.Current.Navigation.PushAsync(new SsasView(new AssetModel() { AssetGuid = selectedAsset.AssetGuid, AssetName = selectedAsset.AssetName }));
                            }
                            else if (sender.ToString() == nameof(PollCurrentPositionView))
                            {
                                await Shell.Current.Navigation.PushAsync(new PollCurrentPositionView(new AssetModel() { AssetGuid = selectedAsset.AssetGuid, AssetName = selectedAsset.AssetName }));
                            }
                            else if (sender.ToString() == nameof(PollPowerStatusView))
                            {
                                await Shell.Current.Navigation.PushAsync(new PollPowerStatusView(new AssetModel() { AssetGuid = selectedAsset.AssetGuid, AssetName = selectedAsset.AssetName }));
                            }
                            else
                            {
                                await Shell.Current.DisplayAlert("Error", $"View not found {sender}.", "OK");
                            }
                        }
                    }
                    else
                    {
                        await Shell.Current.DisplayAlert("Warning", "IDP or Sat-C Tracking is not enabled on [" + _asset.AssetName + "].", "OK");
                    }
                }
            }
            else
            {
                await Shell.Current.DisplayAlert("Warning", "Please select an asset to perform this action.", "OK");
            }
        }
        catch (Exception ex)
        {
            // Failures from the gateway or from navigation become an alert, because an async void
            // handler has no caller that could catch them.
            await Shell.Current.DisplayAlert("Error", $"{ex.Message}", "OK");
        }
    }

    /// <summary>
    /// Resets the page so it starts fresh when it appears again. With _asset null, the next
    /// OnAppearing takes the no-asset branch, sets reportType to 1 and loads every asset's latest
    /// position.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        PositionsList.Clear();
        assetSearchBar.Text = "";
        assetSearchResults.SelectedItem = null;
        _asset = null;

        if (bottomSheet.IsEnabled)
        {
            bottomSheet.DismissAsync();
        }

        return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Covers leaving the page by any route, including pushes from the sheet's buttons. Coming back
    /// runs OnAppearing, which builds a new sheet.
    /// </summary>
    protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
    {
        if (bottomSheet.IsEnabled)
        {
            bottomSheet.DismissAsync();
        }
        base.OnNavigatingFrom(args);
    }

    /// <summary>
    /// Loads the newest positionToShow positions of _asset into PositionsList and draws them in
    /// mode 2. As async void it returns to its caller at the first await, and it resets IsBusy
    /// itself once it finishes or fails.
    /// </summary>
    private async void loadPositions(int positionToShow)
    {
        IsBusy = true;
        try
        {
            PositionsList.Clear();
            if (_asset != null && _asset.AssetGuid != Guid.Empty)
            {
                // The fetch and every PositionsList.Add run through the page's dispatcher, so the
                // collection shared with the sheet changes on the UI thread.
                await Dispatcher.DispatchAsync(async () =>
                {
                    using (IAssetTrackingController gw = new AssetTrackingService())
                    {
                        var postions = await gw.GetAssetPositions(_asset.AssetGuid, positionToShow);
                        if (postions != null && postions.Any())
                        {
                            foreach (var message in postions)
                            {
                                // Copies each service message into the view model, adding only the
                                // display string for the time.
                                AssetPositionMessageModel position = new AssetPositionMessageModel();
                                position.MessageUTC = message.MessageUTC;
                                // The "HH" specifier is 24-hour, so 14:30 and 02:30 read apart.
                                position.StrMessageUTC = message.MessageUTC.ToString("dd-MMM-yy HH:mm");
                                position.AssetName = message.AssetName;
                                position.Latitude = message.Latitude;
                                position.Longitude = message.Longitude;
                                position.CourseOverGround = message.CourseOverGround;
                                position.PositionMessageType = message.PositionMessageType;
                                position.PositionMessageTypeName = message.PositionMessageTypeName;
                                position.NetworkType = message.NetworkType;
                                position.NetworkTypeDisplayName = message.NetworkTypeDisplayName;
                                position.ReturnMessageIndex = message.ReturnMessageIndex;

                                PositionsList.Add(position);
                            }
                        }
                        else
                        {
                            // An empty result raises the connectivity alert only when offline.
                            // Online, it falls through to the "not found" branch below, which
                            // alerts and clears the map.
                            var accessType = Connectivity.NetworkAccess;
                            if (accessType != NetworkAccess.Internet)
                            {
                                await Shell.Current.DisplayAlert("Error", "Please check your internet connection.", "OK");
                            }
                        }
                    }
                });

                if (PositionsList != null && PositionsList.Count > 0)
                {
                    // The 2 tells the script it is drawing one asset's track, matching reportType
                    // 2.
                    invokeJsMethodAsync("initailizeMap", PositionsList, 2);
                    new MapViewBottomSheetViewModel(PositionsList, isPollEnabledInBottomSheet);
                    assetSearchBar.Unfocus();
                }
                else
                {
                    await DisplayAlert("Info", "Recoard not found!", "OK");
                    invokeJsMethodAsync("clearMap");
                }
            }
            // This is also reached when no asset is selected, so the busy flag never stays set.
            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            await DisplayAlert("Error", $"{ex.Message}", "OK");
        }
    }

    /// <summary>
    /// Public so that code holding this page can request a date range. Both dates are sent as text
    /// with the day, the abbreviated month name in the current culture and a four-digit year, so
    /// the time of day is dropped. Unlike loadPositions, an empty result only alerts and leaves the
    /// map as it was.
    /// </summary>
    public async void loadPositionsByDateInterval(DateTime startDate, DateTime endDate)
    {
        IsBusy = true;
        try
        {
            PositionsList.Clear();
            if (_asset != null && _asset.AssetGuid != Guid.Empty)
            {
                await Dispatcher.DispatchAsync(async () =>
                {
                    using (IAssetTrackingController gw = new AssetTrackingService())
                    {
                        var postions = await gw.GetAssetPositionByDateInterval(_asset.AssetGuid, startDate.ToString("dd-MMM-yyyy"), endDate.ToString("dd-MMM-yyyy"));
                        if (postions != null && postions.Any())
                        {
                            foreach (var message in postions)
                            {
                                AssetPositionMessageModel position = new AssetPositionMessageModel();
                                position.MessageUTC = message.MessageUTC;
                                position.StrMessageUTC = message.MessageUTC.ToString("dd-MMM-yy HH:mm");
                                position.AssetName = message.AssetName;
                                position.Latitude = message.Latitude;
                                position.Longitude = message.Longitude;
                                position.CourseOverGround = message.CourseOverGround;
                                position.PositionMessageType = message.PositionMessageType;
                                position.PositionMessageTypeName = message.PositionMessageTypeName;
                                position.NetworkType = message.NetworkType;
                                position.NetworkTypeDisplayName = message.NetworkTypeDisplayName;
                                position.ReturnMessageIndex = message.ReturnMessageIndex;

                                PositionsList.Add(position);
                            }
                        }
                        else
                        {
                            var accessType = Connectivity.NetworkAccess;
                            if (accessType != NetworkAccess.Internet)
                            {
                                await Shell.Current.DisplayAlert("Error", "Please Check Your Internet Connection.", "OK");
                            }
                            else
                            {
                                // Online with zero positions, this "no record" alert is shown from
                                // inside the dispatched work.
                                await Shell.Current.DisplayAlert("Info", "No Record Found.", "OK");
                            }
                        }
                    }
                });

                if (PositionsList != null && PositionsList.Count > 0)
                {
                    invokeJsMethodAsync("initailizeMap", PositionsList, 2);
                    new MapViewBottomSheetViewModel(PositionsList, isPollEnabledInBottomSheet);
                    assetSearchBar.Unfocus();
                }
            }
            IsBusy = false;
        }
        catch (Exception ex)
        {
            IsBusy = false;
            await DisplayAlert("Error", $"{ex.Message}", "OK");
        }
    }

    /// <summary>
    /// Fetches the latest position of every asset and sends the raw service list to the script in
    /// mode 1. PositionsList gets only the name, network, message type and time of each position,
    /// with no coordinates. It adds to the list without clearing it, so callers clear first.
    /// </summary>
    private async void getAllAssetsPosition()
    {
        try
        {
            IsBusy = true;
            using (IAssetTrackingController gw = new AssetTrackingService())
            {
                var assetList = await gw.GetAllAssetPosition();
                if (assetList != null && assetList.Any())
                {
                    // The map is drawn from the service objects before the sheet's list is filled.
                    invokeJsMethodAsync("initailizeMap", assetList, 1);

                    foreach (var asset in assetList)
                    {
                        AssetPositionMessageModel position = new AssetPositionMessageModel();
                        position.AssetName = asset.AssetName;
                        position.NetworkTypeDisplayName = asset.NetworkTypeDisplayName;
                        position.PositionMessageTypeName = asset.PositionMessageTypeName;
                        position.StrMessageUTC = asset.MessageUTC.ToString("dd-MMM-yy HH:mm");

                        PositionsList.Add(position);
                    }

                    new MapViewBottomSheetViewModel(PositionsList, isPollEnabledInBottomSheet);
                }
                else
                {
                    var accessType = Connectivity.NetworkAccess;
                    if (accessType != NetworkAccess.Internet)
                    {
                        await Shell.Current.DisplayAlert("Error", "Please check your internet connection.", "OK");
                    }
                    else
                    {
                        await Shell.Current.DisplayAlert("Error", "Recoard not found.", "OK");
                    }
                }
                IsBusy = false;
            }
        }
        catch (Exception e)
        {
            IsBusy = false;
            await Shell.Current.DisplayAlert("Error", $"{e.Message}", "OK");
        }
    }

    /// <summary>
    /// Public entry for reloading mode 2 with a new count. A count of 0 is ignored.
    /// </summary>
    public void getPositionOnSearchCriteria(int numberOfpositions)
    {
        IsBusy = true;
        if (numberOfpositions != 0)
        {
            PositionsList.Clear();
            loadPositions(numberOfpositions);
        }
        IsBusy = false;
    }

    /// <summary>
    /// Parses the chosen picker item as the new count. For example, an item "10" sets
    /// numberOfPosition to 10 and reloads. Text that does not parse makes TryParse set 0, so
    /// nothing loads, and refresh also stays blocked until a numeric item is chosen.
    /// </summary>
    private void onChangedNumberOfPosition(object sender, EventArgs e)
    {
        IsBusy = true;
        var picker = (Picker)sender;
        int selectedIndex = picker.SelectedIndex;
        if (selectedIndex != -1)
        {
            int.TryParse(picker.Items[selectedIndex], out numberOfPosition);
            if (numberOfPosition != 0)
            {
                PositionsList.Clear();
                loadPositions(numberOfPosition);
            }
        }
    }

    /// <summary>
    /// Reached from the page's script through MyJSInvokeTarget. It fetches the marker's details by
    /// its return message index and sends them back to the script's markerDetails function.
    /// Failures are only written to the console, so the user sees nothing.
    /// </summary>
    private async void getMarkerDetails(int returnMessageIndex, bool shouldShowRouteStatistics)
    {
        try
        {
            await Dispatcher.DispatchAsync(async () =>
            {
                using (IAssetTrackingController gw = new AssetTrackingService())
                {
                    var markerDetails = await gw.GetMarkerWeatherDetailsByReturnMessageIndex(returnMessageIndex, shouldShowRouteStatistics);
                    if (markerDetails != null)
                    {
                        invokeJsMethodAsync("markerDetails", markerDetails);
                    }
                }
            });
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Exception: {ex}");
        }
    }

    /// <summary>
    /// Loads the asset list used by search, with assetsListType 2, and puts the name-only "All"
    /// entry first. It runs on every appearance and every search bar focus, so the cached list is
    /// refreshed each time.
    /// </summary>
    private async void getAllAssets()
    {
        try
        {
            var accessType = Connectivity.NetworkAccess;
            if (accessType == NetworkAccess.Internet)
            {
                using (IAssetGateway gw = new AssetService())
                {
                    var assetAssociatedServices = new List<BridaliaAssetAssociatedService>
                    {
                        BridaliaAssetAssociatedService.Tracking,
                        BridaliaAssetAssociatedService.Tracking
                    };
                    assetList = await gw.GetAssetsHavingAssociatedServiceAsync(assetsListType: 2);

                    if (assetList != null && assetList.Count > 0)
                    {
                        var assetssAssociatedService = assetList.Where(a => a.AssetsAssociatedServices == assetAssociatedServices).ToList();

                        // assetSearchResults_SelectedItem recognises this entry only by its name
                        // "All".
                        assetList.Insert(0, new AssetBase { AssetName = "All" });
                        assetSearchResults.ItemsSource = assetList;
                    }
                    else
                        await Shell.Current.DisplayAlert("Warning", "You have not any activated asset.", "OK");
                }
            }
            else
            {
                await Shell.Current.DisplayAlert("Error", "Please check your internet connection and try again!", "OK");
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", $"{ex.Message}", "OK");
        }
    }

    /// <summary>
    /// Any non-empty text opens the results frame and filters it. Clearing the text closes it.
    /// </summary>
    private void onChangeTextInSearchBar(object sender, TextChangedEventArgs e)
    {
        assetSearchResults_Frame.IsVisible = true;
        var searchBar = (SearchBar)sender;
        if (searchBar.Text == string.Empty)
        {
            assetSearchResults_Frame.IsVisible = false;
        }
        else
        {
            getSearchResult(searchBar.Text.Trim());
        }
    }

    /// <summary>
    /// Picking "All" switches to mode 1. Any other entry switches to mode 2, clears the map and
    /// loads numberOfPosition positions for it.
    /// </summary>
    private void assetSearchResults_SelectedItem(object sender, SelectedItemChangedEventArgs e)
    {
        IsBusy = true;

        // Setting SelectedItem to null below raises this event again with no selection, and this
        // check lets that pass through.
        if (assetSearchResults.SelectedItem != null)
        {
            _asset = (AssetBase)e.SelectedItem;

            PositionsList.Clear();

            if (_asset.AssetName == "All")
            {
                reportType = 1;
                assetSearchResults_Frame.IsVisible = false;
                selectedAssetFilterStack.IsVisible = false;
                getAllAssetsPosition();
            }
            else
            {
                reportType = 2;
                assetSearchResults_Frame.IsVisible = true;
                selectedAssetFilterStack.IsVisible = true;
                invokeJsMethodAsync("clearMap");
                loadPositions(numberOfPosition);
            }
            assetSearchResults.SelectedItem = null;
        }

        if (assetSearchBar.IsSoftKeyboardShowing())
        {
            assetSearchBar.HideKeyboardAsync(CancellationToken.None);
        }

        // With no selection, _asset may be null, and the bar is then given null text.
        assetSearchBar.Text = _asset?.AssetName;

        // Setting the text above can run onChangeTextInSearchBar, which opens the frame for
        // non-empty text, so the frame is hidden after it.
        assetSearchResults_Frame.IsVisible = false;
        IsBusy = false;
    }

    /// <summary>
    /// Matches assets whose lowercased name or MobileID contains the lowercased, trimmed query. For
    /// example, "cab" matches "Cab 1". Assets with no name are skipped even when their MobileID
    /// matches, and the "All" entry also matches queries such as "al". With no match the list shows
    /// one placeholder entry. If assetList is null, an empty list is shown.
    /// </summary>
    private void getSearchResult(string searchText)
    {
        if (searchText != string.Empty)
        {
            try
            {
                var searchedAssets = new List<AssetBase>();
                assetSearchResults.ItemsSource = null;
                if (!string.IsNullOrWhiteSpace(searchText))
                {
                    string query = searchText.Trim().ToLower();
                    if (query.Length > 0)
                    {
                        if (assetList != null)
                        {
                            searchedAssets.Clear();
                            foreach (var itemInfo in assetList)
                            {
                                string NameQuery = "";
                                string MobileIDQuery = "";
                                if (itemInfo.AssetName != null)
                                    NameQuery = itemInfo.AssetName.ToLower();
                                if (itemInfo.MobileID != null)
                                    MobileIDQuery = itemInfo.MobileID.ToLower();

                                if (!(string.IsNullOrEmpty(NameQuery)))
                                {
                                    if (NameQuery.Contains(query) || MobileIDQuery.Contains(query))
                                    {
                                        searchedAssets.Add(itemInfo);
                                    }
                                }
                            }

                            if (searchedAssets.Count == 0)
                            {
                                searchedAssets.Add(new AssetBase { AssetName = "No record found " });
                            }
                        }
                    }
                }
                assetSearchResults.ItemsSource = searchedAssets;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error:this:", e.Message, "OK", FlowDirection.LeftToRight);
            }
        }
    }

    /// <summary>
    /// Repeats the last load for the current mode. It refuses while a load has IsBusy set, and mode
    /// 2 needs a selected asset and a count other than 0.
    /// </summary>
    private void btnRefreshClicked(object sender, EventArgs e)
    {
        if (IsBusy)
        {
            DisplayAlert("Warning", "Already Processing...", "OK");
        }
        else if (reportType == 1)
        {
            PositionsList.Clear();
            getAllAssetsPosition();
        }
        else if (reportType == 2)
        {
            if (_asset != null && _asset.AssetGuid != Guid.Empty)
            {
                if (numberOfPosition != 0)
                {
                    PositionsList.Clear();
                    loadPositions(numberOfPosition);
                }
            }
            else
            {
                DisplayAlert("Warning", "Please select an asset!", "OK");
            }
        }
    }

    public PositionsFilterPopUpView lastFilterPopUp = null;

    /// <summary>
    /// The popup is given this page instance so it can act on it.
    /// </summary>
    private void btnFilterClicked(object sender, EventArgs e)
    {
        this.ShowPopup(new PositionsFilterPopUpView(this));
    }

    /// <summary>
    /// Every call to the page's script goes through here and runs on the main thread. The method
    /// name must match a function in the page's script, and the args are passed on as given.
    /// Callers do not wait for the script call to finish.
    /// </summary>
    private async void invokeJsMethodAsync(string methodName, params object[] args)
    {
        await Dispatcher.DispatchAsync(async () =>
        {
            await MainThread.InvokeOnMainThreadAsync(async () => await hybridWebView.InvokeJsMethodAsync(methodName, args));
        });
    }

    /// <summary>
    /// Each focus reloads the asset list from the service before the results are shown.
    /// </summary>
    private void assetSearchBar_Focused(object sender, FocusEventArgs e)
    {
        getAllAssets();
        assetSearchResults_Frame.IsVisible = true;
    }

    /// <summary>
    /// Compares the tap position relative to the window with the same tap relative to the results
    /// frame. The two are equal only when the frame sits at the window's origin, so otherwise any
    /// tap while the list is open hides it and drops focus from the search bar.
    /// </summary>
    private void MapViewBody_Tapped(object sender, TappedEventArgs e)
    {
        if (assetSearchResults_Frame.IsVisible)
        {
            var mapViewBodyPoint = e.GetPosition(null);
            var searchResultPoint = e.GetPosition(assetSearchResults_Frame);
            if (mapViewBodyPoint != null && searchResultPoint != null)
            {
                if (mapViewBodyPoint.Value != searchResultPoint.Value)
                {
                    assetSearchResults_Frame.IsVisible = false;
                    assetSearchBar.Unfocus();
                }
            }
        }
    }

    /// <summary>
    /// Pops the page, which runs OnNavigatingFrom. Unlike the hardware back path, it does not clear
    /// _asset, the search text or PositionsList.
    /// </summary>
    private async void btnFlyOutBack_Pressed(object sender, TappedEventArgs e)
    {
        await Shell.Current.Navigation.PopAsync();
    }
}
