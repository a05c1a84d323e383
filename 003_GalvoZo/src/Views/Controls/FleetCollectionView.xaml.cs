/*
 * Loads the asset list once from an asset gateway when the control is built, shows it in the
 * results list, and then filters that cached list as the search text changes. The load runs as a
 * fire-and-forget async call, so searches made before it finishes get an empty result. Load errors
 * are shown in an alert.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Exceptions;
using LanteRen.BaseStandard.Helper;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Models;
using GalvoZo.Services;
using System;
using System.Collections.Generic;
using System.Linq;


namespace GalvoZo.Views.Controls;

public partial class FleetCollectionView : VerticalStackLayout
{
    /// <summary>
    /// Cached full list that every search filters. It stays null until the load finishes, or for
    /// good if the load fails.
    /// </summary>
    List<AssetBase> assetList;
    public FleetCollectionView()
    {
        InitializeComponent();
        onInitilizeFleetCollectionView();
    }
    /// <summary>
    /// Being async void, it must catch its own exceptions. Any failure is caught here and shown as
    /// an alert.
    /// </summary>
    async void onInitilizeFleetCollectionView()
    {
        try
        {
            using (IAssetGateway gw = new AssetService())
            {
                assetList = await gw.GetAllAssetsListAsync();

                fleetSearchResults.ItemsSource = assetList;
            }           
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }
    void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        SearchBar search = (SearchBar)sender;

        // Only an exactly empty string restores the full list. Whitespace-only text goes through
        // the search and ends up with an empty result.
        if (search.Text == string.Empty)
        {
            fleetSearchResults.ItemsSource = assetList;
            return;
        }

        getSearchResult(search.Text);


    }
    void getSearchResult(string searchQuerry)
    {
        if (searchQuerry != string.Empty)
        {
            try
            {


                var resultCandidate = new List<AssetBase>();

                // Detaches the list before rebuilding. If an exception is thrown after this, the
                // results list stays empty.
                fleetSearchResults.ItemsSource = null;

                if (!string.IsNullOrWhiteSpace(searchQuerry))
                {
                    // For example, "  Truck " becomes "truck" and matches an asset named "Red
                    // TRUCK".
                    var searchQuery = searchQuerry.Trim().ToLower();
                    if (searchQuery.Length > 0)
                    {



                        if (assetList != null)
                        {
                            resultCandidate.Clear();
                            foreach (var offlineData in assetList)
                            {
                                var offlineName = offlineData.AssetName?.ToLower();
                                string mobileID = string.Empty;

                                if (!string.IsNullOrEmpty(offlineData.MobileID))
                                {
                                    mobileID = offlineData.MobileID.ToLower();
                                }




                                // Assets without a name are skipped even when their mobile ID
                                // would match.
                                if (string.IsNullOrEmpty(offlineName))
                                {
                                    continue;
                                }
                                if (offlineName.Contains(searchQuery) || mobileID.Contains(searchQuery))
                                {
                                    resultCandidate.Add(offlineData);
                                }
                            }


                        }
                    }

                }


                // Whitespace-only text reaches here with nothing added, so an empty list is shown.
                fleetSearchResults.ItemsSource = resultCandidate;



            }
            catch (Exception ex)
            {

                Console.WriteLine("Error:this:", ex.Message, "OK", FlowDirection.LeftToRight);
            }
        }
       
    }
    void onSelectAsset(object sender, SelectedItemChangedEventArgs e)
    {

    }



}
