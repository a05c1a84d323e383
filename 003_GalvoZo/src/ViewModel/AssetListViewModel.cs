/*
 * Loads the assets tied to one service type, keeps an unfiltered copy for text search, and opens a
 * detail page for the asset the user picks. GetFleetAsync fetches from AssetService and fills both
 * the source list and the shown AssetList, then reapplies any saved SearchText through
 * GetAssetSearchResult, which filters the source by name or mobile ID. RefreshGetAssetsAsync wraps
 * the fetch for pull-to-refresh, using ShouldShowRefreshing in place of IsBusy so only one
 * indicator shows. onSelectionChanged picks the page to push from the title of the page given at
 * construction.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using GalvoZo.Models;
using GalvoZo.Services;
using GalvoZo.Views;
using System.Collections.Generic;

namespace GalvoZo.ViewModel;

public partial class AssetListViewModel : BaseViewModel
{
    public Page _page = new Page { Title = "Fleet" };
    /// <summary>
    /// Sent to the service as its int value to choose which assets come back; the parameterless
    /// constructor keeps this tracking-service default.
    /// </summary>
    BridaliaAssetsListTypeAssociatedWithServiceMobApp _bridaliaAssetsListType = BridaliaAssetsListTypeAssociatedWithServiceMobApp.EnabledTrackingService;
    [ObservableProperty]
    List<AssetBase> assetList = new List<AssetBase>();

    /// <summary>
    /// Unfiltered result of the last fetch; searches filter from here, so narrowing and then
    /// widening the search text brings dropped assets back.
    /// </summary>
    List<AssetBase> tempAssetList { get; set; } = new List<AssetBase>();

    [ObservableProperty]
    string searchText = "";

    [ObservableProperty]
    string countLabel = string.Empty;

    [ObservableProperty]
    bool shouldShowRefreshing;

    [ObservableProperty]
    string seachbarAssetSearch = String.Empty;

    #region Constructors
    public AssetListViewModel()
    {
        _page = new Page { Title = "Fleet" };
        ShouldShowRefreshing = false;
    }

    /// <summary>
    /// The given page's Title later decides which view onSelectionChanged opens.
    /// </summary>
    public AssetListViewModel(Page page, BridaliaAssetsListTypeAssociatedWithServiceMobApp bridaliaAssetsListType)
    {
        _page = page;
        _bridaliaAssetsListType = bridaliaAssetsListType;
        ShouldShowRefreshing = false;
    }
    #endregion

    [RelayCommand]
    async Task RefreshGetAssetsAsync()
    {
        if (!IsBusy)
        {
            // Set before the fetch so GetFleetAsync leaves IsBusy off and the refresh spinner is
            // the only busy indicator; GetFleetAsync's finally also resets it.
            this.ShouldShowRefreshing = true;
            this.SeachbarAssetSearch = string.Empty;
            await GetFleetAsync();
            this.ShouldShowRefreshing = false;
        }
        else
        {
            // A refresh started while another load holds IsBusy is refused with an alert instead
            // of starting a second fetch.
            await Shell.Current.DisplayAlert("Warning", "Already Processing", "OK");
        }
    }

    [RelayCommand]
    async Task GetFleetAsync()
    {
        if (!ShouldShowRefreshing)
        {
            IsBusy = true;
        }

        try
        {
            // Emptied first, so a fetch that fails or returns nothing leaves no assets from the
            // previous load.
            AssetList?.Clear();
            tempAssetList?.Clear();

            // The service is disposed when the method leaves, after the awaited call has finished.
            using var gw = new AssetService();
            var assets = await gw.GetAssetsHavingAssociatedServiceAsync((int)_bridaliaAssetsListType);

            if (assets != null && assets.Count > 0)
            {
                // The shown list and the unfiltered source are separate lists, so clearing the
                // shown one keeps the source for a later search.
                tempAssetList = assets; AssetList = assets.ToList();

                // Reapplies the search still in the search bar after a refresh; clearing the bar
                // clears SearchText too.
                if (this.SearchText != "")
                {
                    GetAssetSearchResult(this.SearchText);
                }

                // For example, 3 assets give "3 results" and 1 asset gives "1 result".
                if (AssetList.Count > 1)
                {
                    CountLabel = (AssetList.Count).ToString() + " results";
                }
                else
                {
                    CountLabel = (AssetList.Count).ToString() + " result";
                }
            }
            else
                CountLabel = "No record found ";
        }
        catch (Exception ex)
        {
            // Any failure while fetching or filtering is shown as an alert, and the lists stay as
            // they were cleared above.
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
        finally
        {
            // Both flags are reset on every path, so a failed refresh does not leave the spinner
            // running.
            IsBusy = false;
            ShouldShowRefreshing = false;
        }
    }



    public void GetAssetSearchResult(string search)
    {
        try
        {
            IsBusy = true;

            if (!string.IsNullOrWhiteSpace(search))
            {
                // The trimmed, lower-cased text is stored back so a later fetch reapplies the same
                // filter; whitespace-only input counts as no search.
                search = search.Trim().ToLower(); this.SearchText = search;
            }
            else
                this.SearchText = string.Empty;

            // Filtering runs whenever the source holds an asset; with none the list is left as
            // is.
            if (tempAssetList.Count > 0)
            {
                // Case-insensitive substring match on name or mobile ID; an asset with neither
                // field set never matches, and an empty search keeps every asset that has at least
                // one of them.
                AssetList = tempAssetList.
           Where(a => (a.AssetName != null && a.AssetName.ToLower().Contains(search))
           ||
           (a.MobileID != null && a.MobileID.ToLower().Contains(search))
           ).ToList();
            }

            // Raised explicitly because AssetList is not reassigned when the source list is empty.
            OnPropertyChanged(nameof(AssetList));

            if (AssetList.Count > 1)
                CountLabel = AssetList.Count.ToString() + " results";
            else
                CountLabel = AssetList.Count.ToString() + " result";
        }
        catch (Exception ex)
        {
            // Not awaited because this method is synchronous; the alert is started without holding
            // up the method.
            Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
        finally
        {
            IsBusy = false;
        }

    }

    [RelayCommand]
    public async Task UnloadAssetsAsync()
    {
        try
        {
            if (!ShouldShowRefreshing)
            {
                IsBusy = true;
            }

            AssetList?.Clear();
            // Clearing the list in place raises no change notification, so one is raised by hand
            // to make the bound view redraw empty.
            OnPropertyChanged(nameof(AssetList));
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

    /// <summary>
    /// Each known page title maps to its own view built from the asset's GUID and name; any other
    /// title, such as the default "Fleet", opens AssetDetailView with the GUID only.
    /// </summary>
    public async Task onSelectionChanged(AssetBase selectedAsset)
    {
        if (selectedAsset != null)
        {
            if (_page.Title == "SsasView")
            {
                await Shell.Current.Navigation.PushAsync(new SsasView(new AssetModel
                {
                    AssetGuid = selectedAsset.AssetGuid,
                    AssetName = selectedAsset.AssetName

                })).ConfigureAwait(false);
            }

            else if (_page.Title == "PollCurrentPositionView")
            {
                await Shell.Current.Navigation.PushAsync(new PollCurrentPositionView(new AssetModel
                {
                    AssetGuid = selectedAsset.AssetGuid,
                    AssetName = selectedAsset.AssetName

                })).ConfigureAwait(false);
            }

            else if (_page.Title == "PollPowerStatusView")
            {
                await Shell.Current.Navigation.PushAsync(new PollPowerStatusView(new AssetModel
                {
                    AssetGuid = selectedAsset.AssetGuid,
                    AssetName = selectedAsset.AssetName

                })).ConfigureAwait(false);
            }


            else if (_page.Title == "BridaliaNotificationView")
            {
                await Shell.Current.Navigation.PushAsync(new BridaliaNotificationView(new BridaliaNotificationViewModel(new AssetModel
                {
                    AssetGuid = selectedAsset.AssetGuid,
                    AssetName = selectedAsset.AssetName

                }))).ConfigureAwait(false);
            }

            else if (_page.Title == "AprIntervalSettingsView")
            {
                await Shell.Current.Navigation.PushAsync(new AprIntervalSettingsView(new AprIntervalSettingsViewModel(new AssetModel
                {
                    AssetGuid = selectedAsset.AssetGuid,
                    AssetName = selectedAsset.AssetName

                }))).ConfigureAwait(false);
            }

            else
            {
                await Shell.Current.Navigation.PushAsync(new AssetDetailView(new AssetDetailViewModel(new AssetModel
                {
                    AssetGuid = selectedAsset.AssetGuid
                }))).ConfigureAwait(false);
            }
        }
        else
        {
            // Shown when no asset is passed in.
            await Shell.Current.DisplayAlert("Warning!", "Selected Page not found!", "OK");
        }
    }
}
