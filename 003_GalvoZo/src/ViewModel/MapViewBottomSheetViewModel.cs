/*
 * Holds asset positions and a terminal-active flag passed in by the caller, for a map bottom sheet
 * to bind to.
 */
using GalvoZo.Interfaces;
using GalvoZo.Models;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using GalvoZo.Data;
namespace GalvoZo.ViewModel;
public class MapViewBottomSheetViewModel : BaseViewModel
{
    public ObservableCollection<AssetPositionMessageModel> BottomViewPositonList { get; set; } = new ObservableCollection<AssetPositionMessageModel>();
    public bool IsTerminalActive { get; set; }

    public MapViewBottomSheetViewModel(ObservableCollection<AssetPositionMessageModel> positions, bool isTerminalActive)
    {
        try
        {
            // The caller's collection object itself is assigned, replacing the default empty one,
            // so later changes the caller makes to it show up here.
            BottomViewPositonList = positions;
            IsTerminalActive = isTerminalActive;
        }
        catch (Exception ex)
        {

            // Any exception from these assignments is shown as an alert, which is not awaited.
            Shell.Current.DisplayAlert("Error", ex.Message ?? "", "OK");
        }
    }
}
