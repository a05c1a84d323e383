/*
 * Lists assets on a page that forwards search text and taps to the view model passed to its
 * constructor, which is also the binding context. Two bindable commands let markup hook the page's
 * lifetime: the Loaded handler schedules OnLoadedCommand one second later, and the Unloaded
 * handler runs OnUnloadCommand immediately. A tapped asset is handed to the view model, then the
 * list selection is cleared.
 */
using LanteRen.BaseStandard.Entity;
using GalvoZo.ViewModel;
using Microsoft.Maui.Controls;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace GalvoZo.Views;

public partial class AssetListView : ContentPage
{
    AssetListViewModel _vm;

	public AssetListView(AssetListViewModel vm)
	{
		InitializeComponent();
        this.BindingContext = _vm = vm;

        this.Loaded += AssetListView_Loaded;
        this.Unloaded += AssetListView_Unloaded;
    }

    private void AssetListView_Unloaded(object? sender, EventArgs e)
    {
        // Runs with no delay, so if the page unloads within a second of loading, this command runs
        // before the load command.
        OnUnloadCommand?.Execute(null);
    }

    private void AssetListView_Loaded(object? sender, EventArgs e)
    {
        try
        {
            // The command runs on the UI thread after a one-second delay; the catch only sees
            // exceptions thrown while scheduling, never ones raised by the command itself.
            Task.Delay(1000).ContinueWith(task =>
            {
                OnLoadedCommand?.Execute(null);
            }, TaskScheduler.FromCurrentSynchronizationContext()).ConfigureAwait(false);
        }
        catch(Exception x)
        {
            Shell.Current.DisplayAlert("Error", x.Message, "OK");
            return; 
        }
    }

    /// <summary>
    /// Defaults to null, so with nothing bound the null-conditional calls in the Loaded and
    /// Unloaded handlers do nothing.
    /// </summary>
    public static readonly BindableProperty OnLoadedCommandProperty =
     BindableProperty.Create(nameof(OnLoadedCommand), typeof(ICommand), typeof(AssetListView), null, BindingMode.OneWay);

    public static readonly BindableProperty OnUnloadCommandProperty =
        BindableProperty.Create(nameof(OnUnloadCommand), typeof(ICommand), typeof(AssetListView), null, BindingMode.OneWay);

    public ICommand OnLoadedCommand
    {
        get => (ICommand)GetValue(OnLoadedCommandProperty);
        set => SetValue(OnLoadedCommandProperty, value);
    }

    public ICommand OnUnloadCommand
    {
        get => (ICommand)GetValue(OnUnloadCommandProperty);
        set => SetValue(OnUnloadCommandProperty, value);
    }

    private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Called on every text change with the full current text, not just the typed character.
        _vm?.GetAssetSearchResult(e.NewTextValue);
    }

    private async void OnItemTappedAssetChanged(object sender, SelectedItemChangedEventArgs e)
    {
        // A null or non-AssetBase selection becomes a new AssetBase, so the check below always has
        // an object to test.
        var asset = e.SelectedItem as AssetBase ?? new AssetBase();

        if (asset != null && asset.AssetGuid != Guid.Empty)
        {
            // Awaited before clearing, so the item stays selected until the view model finishes.
            await _vm.onSelectionChanged(asset);

            // UNSELECT THE ASSET FROM THE LIST SO ANOTHER ASSET
            // CAN BE SELECTED
            listView_Assets.SelectedItem = null;
        }
    }
}
