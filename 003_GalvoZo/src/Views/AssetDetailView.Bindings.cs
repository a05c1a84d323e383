/*
 * Gives each field on the asset detail page a static getter, an optional setter and one or more
 * path-step accessors that read or write one value on an AssetDetailViewModel. The value lives on
 * the view model itself, on its SelectedAsset, or on its SelectedAssetTerminal. Every getter walks
 * the same hops as its setter and returns a (value, found) tuple: found is true only when every
 * hop is non-null, otherwise the tuple is the type's default, such as (null, false) or (0, false).
 * Setters walk the same hops and do nothing when a hop is null. The PartN methods return the
 * object at each hop, Part0 the view model and Part1 the selected asset or terminal, so a caller
 * can tell which objects a path depends on.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Maui.Views;
using LanteRen.BaseStandard.Entity;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class AssetDetailView : ContentPage
{
    /// <summary>
    /// Read-only accessor for the map button command; with no matching setter, a binding can only
    /// fetch the command. A null view model yields (null, false) instead of throwing.
    /// </summary>
    private static (IAsyncRelayCommand?, bool) GetMapCommand(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            // The command property is read on every call, so a command replaced on the view model
            // is returned the next time this getter runs.
            return (current.BtnMapClickedCommand, true);
        }
        return default((IAsyncRelayCommand, bool));
    }

    /// <summary>
    /// The only path step for the map command is the view model itself, since the command hangs
    /// directly off it.
    /// </summary>
    private static object MapCommandPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads SelectedAsset.AssetName through two hops. Example: a view model with no SelectedAsset
    /// returns (null, false), while an asset whose name is an empty string returns ("", true), so
    /// the flag, not the string, separates missing from empty.
    /// </summary>
    private static (string?, bool) GetAssetName(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            // The object-typed local is reused for each hop; the cast back to AssetDetailViewModel
            // cannot fail here because the local was just assigned from the typed parameter.
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                // AssetName is read through AssetBase, so any AssetBase-derived asset resolves
                // here, unlike the getters below that cast to AssetDetail.
                return (((AssetBase)current).AssetName, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes AssetName on the selected asset. With a null view model or no selected asset, the
    /// value is dropped without error, so an edit made while nothing is selected is not kept
    /// anywhere.
    /// </summary>
    private static void SetAssetName(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetBase)current).AssetName = value;
                return;
            }
        }
    }

    /// <summary>
    /// Path step zero for the asset name is the view model, whose SelectedAsset decides which
    /// object the name comes from.
    /// </summary>
    private static object AssetNamePart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Path step one is the selected asset. Unlike the getter, it dereferences viewModel with no
    /// null check, so it needs a non-null view model.
    /// </summary>
    private static object AssetNamePart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// Same two-hop walk as GetAssetName, but the cast is to AssetDetail. SelectedAsset must
    /// therefore be an AssetDetail at runtime for MMSI_Number to be read; any other runtime type
    /// makes the cast throw InvalidCastException.
    /// </summary>
    private static (string?, bool) GetMmsiNumber(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                return (((AssetDetail)current).MMSI_Number, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Mirrors GetMmsiNumber, with the same hops and the same AssetDetail cast, and writes
    /// MMSI_Number only when both hops exist.
    /// </summary>
    private static void SetMmsiNumber(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetDetail)current).MMSI_Number = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the MMSI_Number path: the view model.
    /// </summary>
    private static object MmsiNumberPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the MMSI_Number path: the selected asset. It needs a non-null view model,
    /// because there is no guard.
    /// </summary>
    private static object MmsiNumberPart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// Reads CallSign from the selected asset as an AssetDetail. It returns (null, false) when
    /// either the view model or SelectedAsset is null.
    /// </summary>
    private static (string?, bool) GetCallSign(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                return (((AssetDetail)current).CallSign, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes CallSign through the same AssetDetail cast the getter uses, so both need the same
    /// runtime asset type.
    /// </summary>
    private static void SetCallSign(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetDetail)current).CallSign = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the CallSign path.
    /// </summary>
    private static object CallSignPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the CallSign path; viewModel must not be null.
    /// </summary>
    private static object CallSignPart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// IMONumber is an int?, so a resolved asset can still return (null, true): the flag reports
    /// that the path resolved, not that the number has a value.
    /// </summary>
    private static (int?, bool) GetImoNumber(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                return (((AssetDetail)current).IMONumber, true);
            }
        }
        // The default of (int?, bool) is (null, false), so a missing asset and an unset number
        // differ only in the second item.
        return default((int?, bool));
    }

    /// <summary>
    /// Because the parameter is int?, passing null clears IMONumber on the selected asset rather
    /// than being ignored.
    /// </summary>
    private static void SetImoNumber(AssetDetailViewModel viewModel, int? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetDetail)current).IMONumber = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the IMONumber path.
    /// </summary>
    private static object ImoNumberPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the IMONumber path; unguarded against a null view model.
    /// </summary>
    private static object ImoNumberPart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// AssetCategory sits on the view model itself, so this is a one-hop path: only a null view
    /// model produces (null, false).
    /// </summary>
    private static (string?, bool) GetAssetCategory(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.AssetCategory, true);
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes straight to the view model's AssetCategory. With no selected-asset hop, the write
    /// happens whenever a view model exists, even if no asset is selected.
    /// </summary>
    private static void SetAssetCategory(AssetDetailViewModel viewModel, string? value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.AssetCategory = value;
            return;
        }
    }

    /// <summary>
    /// AssetCategory has a single hop, which is why no Part1 accessor exists for it.
    /// </summary>
    private static object AssetCategoryPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads AssetTypeName from SelectedAsset cast to AssetDetail, with the same null handling and
    /// runtime-type requirement as GetMmsiNumber.
    /// </summary>
    private static (string?, bool) GetAssetTypeName(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                return (((AssetDetail)current).AssetTypeName, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes AssetTypeName on the selected AssetDetail; it does nothing while either hop is null.
    /// </summary>
    private static void SetAssetTypeName(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetDetail)current).AssetTypeName = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the AssetTypeName path.
    /// </summary>
    private static object AssetTypeNamePart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the AssetTypeName path; viewModel must not be null.
    /// </summary>
    private static object AssetTypeNamePart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// Reads FlagName from SelectedAsset cast to AssetDetail. Example: a selected asset with
    /// FlagName unset gives (null, true), while no selected asset gives (null, false).
    /// </summary>
    private static (string?, bool) GetFlagName(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                return (((AssetDetail)current).FlagName, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes FlagName on the selected AssetDetail when both hops resolve.
    /// </summary>
    private static void SetFlagName(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetDetail)current).FlagName = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the FlagName path.
    /// </summary>
    private static object FlagNamePart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the FlagName path; viewModel must not be null.
    /// </summary>
    private static object FlagNamePart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// Classification is a view-model property, not an asset property, so it keeps its value when
    /// SelectedAsset changes unless the view model itself resets it.
    /// </summary>
    private static (string?, bool) GetClassification(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.Classification, true);
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes Classification on the view model; only a null view model causes the value to be
    /// dropped.
    /// </summary>
    private static void SetClassification(AssetDetailViewModel viewModel, string? value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.Classification = value;
            return;
        }
    }

    /// <summary>
    /// Classification has a single hop, so only Part0 exists.
    /// </summary>
    private static object ClassificationPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// YearBuilt is a non-nullable int, so a missing asset yields (0, false). A consumer must check
    /// the flag to tell that apart from an asset whose YearBuilt really is 0, which yields (0,
    /// true).
    /// </summary>
    private static (int, bool) GetYearBuilt(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                return (((AssetDetail)current).YearBuilt, true);
            }
        }
        return default((int, bool));
    }

    /// <summary>
    /// The parameter is a plain int, so no value means unset; whatever int arrives, including 0, is
    /// stored on the selected asset.
    /// </summary>
    private static void SetYearBuilt(AssetDetailViewModel viewModel, int value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetDetail)current).YearBuilt = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the YearBuilt path.
    /// </summary>
    private static object YearBuiltPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the YearBuilt path; viewModel must not be null.
    /// </summary>
    private static object YearBuiltPart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// Same int handling as YearBuilt. Example: no selected asset gives (0, false), and an asset
    /// with GrossTonnage 500 gives (500, true).
    /// </summary>
    private static (int, bool) GetGrossTonnage(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                return (((AssetDetail)current).GrossTonnage, true);
            }
        }
        return default((int, bool));
    }

    /// <summary>
    /// Stores any int as GrossTonnage, including 0 or negative values, since no range check is made
    /// here.
    /// </summary>
    private static void SetGrossTonnage(AssetDetailViewModel viewModel, int value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetDetail)current).GrossTonnage = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the GrossTonnage path.
    /// </summary>
    private static object GrossTonnagePart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the GrossTonnage path; viewModel must not be null.
    /// </summary>
    private static object GrossTonnagePart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// Accomodation is read from the view model itself, a one-hop path that fails only on a null
    /// view model.
    /// </summary>
    private static (string?, bool) GetAccomodation(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.Accomodation, true);
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes Accomodation on the view model, whether or not an asset is selected.
    /// </summary>
    private static void SetAccomodation(AssetDetailViewModel viewModel, string? value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.Accomodation = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for Accomodation.
    /// </summary>
    private static object AccomodationPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// HomePort is also a view-model property, so it resolves even when no asset is selected.
    /// </summary>
    private static (string?, bool) GetHomePort(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.HomePort, true);
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes HomePort on the view model; a null view model drops the value.
    /// </summary>
    private static void SetHomePort(AssetDetailViewModel viewModel, string? value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.HomePort = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for HomePort.
    /// </summary>
    private static object HomePortPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads the same SelectedAsset.AssetName as GetAssetName, also through AssetBase, so both
    /// getters return the same tuple for the same view model.
    /// </summary>
    private static (string?, bool) GetTerminalAssetName(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                return (((AssetBase)current).AssetName, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes the same AssetName that SetAssetName writes, so an edit through either accessor shows
    /// up in the other.
    /// </summary>
    private static void SetTerminalAssetName(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAsset;
            if (current is not null)
            {
                ((AssetBase)current).AssetName = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the terminal asset name path.
    /// </summary>
    private static object TerminalAssetNamePart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the terminal asset name path is SelectedAsset, not SelectedAssetTerminal,
    /// despite the name; viewModel must not be null.
    /// </summary>
    private static object TerminalAssetNamePart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAsset;
    }

    /// <summary>
    /// Text is a direct view-model property, a one-hop read.
    /// </summary>
    private static (string?, bool) GetText(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.Text, true);
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes Text on the view model; it does nothing on a null view model.
    /// </summary>
    private static void SetText(AssetDetailViewModel viewModel, string? value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.Text = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for Text.
    /// </summary>
    private static object TextPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// SerialNumberOrMobileID is a view-model property, separate from the terminal's MobileID that
    /// GetMobileId reads, so the two values can differ.
    /// </summary>
    private static (string?, bool) GetSerialNumberOrMobileId(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.SerialNumberOrMobileID, true);
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes SerialNumberOrMobileID on the view model only; the terminal's MobileID is left
    /// unchanged.
    /// </summary>
    private static void SetSerialNumberOrMobileId(AssetDetailViewModel viewModel, string? value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.SerialNumberOrMobileID = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for SerialNumberOrMobileID.
    /// </summary>
    private static object SerialNumberOrMobileIdPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// ImnVisibility is a bool, so a null view model gives (false, false); only the flag separates
    /// that from an explicit false.
    /// </summary>
    private static (bool, bool) GetImnVisibility(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.ImnVisibility, true);
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Writes ImnVisibility on the view model.
    /// </summary>
    private static void SetImnVisibility(AssetDetailViewModel viewModel, bool value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.ImnVisibility = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for ImnVisibility.
    /// </summary>
    private static object ImnVisibilityPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads exactly the same ImnVisibility property as GetImnVisibility, so both accessors always
    /// see one shared value.
    /// </summary>
    private static (bool, bool) GetImnVisibilitySecond(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.ImnVisibility, true);
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Writing through this setter changes the same ImnVisibility that SetImnVisibility writes.
    /// </summary>
    private static void SetImnVisibilitySecond(AssetDetailViewModel viewModel, bool value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.ImnVisibility = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for the second ImnVisibility accessor; it is the same view model as
    /// ImnVisibilityPart0.
    /// </summary>
    private static object ImnVisibilitySecondPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Follows SelectedAssetTerminal rather than SelectedAsset and reads MobileID through
    /// SatelliteTerminalBase; it returns (null, false) when no terminal is selected.
    /// </summary>
    private static (string?, bool) GetMobileId(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                return (((SatelliteTerminalBase)current).MobileID, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes MobileID on the selected terminal; it does nothing while SelectedAssetTerminal is
    /// null.
    /// </summary>
    private static void SetMobileId(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                ((SatelliteTerminalBase)current).MobileID = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the MobileID path.
    /// </summary>
    private static object MobileIdPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the MobileID path is the selected terminal; viewModel must not be null.
    /// </summary>
    private static object MobileIdPart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAssetTerminal;
    }

    /// <summary>
    /// Casts the terminal to AssetTerminal rather than SatelliteTerminalBase, so this field
    /// resolves only when SelectedAssetTerminal is an AssetTerminal at runtime; any other type
    /// makes the cast throw InvalidCastException.
    /// </summary>
    private static (string?, bool) GetTerminalManufacturer(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                return (((AssetTerminal)current).TerminalManufacturer, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes TerminalManufacturer through the same AssetTerminal cast the getter uses.
    /// </summary>
    private static void SetTerminalManufacturer(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                ((AssetTerminal)current).TerminalManufacturer = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the TerminalManufacturer path.
    /// </summary>
    private static object TerminalManufacturerPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the TerminalManufacturer path; viewModel must not be null.
    /// </summary>
    private static object TerminalManufacturerPart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAssetTerminal;
    }

    /// <summary>
    /// BridaliaModelDisplayName is read through SatelliteTerminalBase, so any base terminal resolves.
    /// </summary>
    private static (string?, bool) GetModelDisplayName(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                return (((SatelliteTerminalBase)current).BridaliaModelDisplayName, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes BridaliaModelDisplayName directly on the terminal object. It does nothing when the path is
    /// null.
    /// </summary>
    private static void SetModelDisplayName(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                ((SatelliteTerminalBase)current).BridaliaModelDisplayName = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the BridaliaModelDisplayName path.
    /// </summary>
    private static object ModelDisplayNamePart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the BridaliaModelDisplayName path is the selected terminal; viewModel must not
    /// be null.
    /// </summary>
    private static object ModelDisplayNamePart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAssetTerminal;
    }

    /// <summary>
    /// Reads TransceiverMode through SatelliteTerminalBase, like MobileID, so it has the looser
    /// type requirement of the two terminal casts.
    /// </summary>
    private static (string?, bool) GetTransceiverMode(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                return (((SatelliteTerminalBase)current).TransceiverMode, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes TransceiverMode on the selected terminal; it does nothing while no terminal is
    /// selected.
    /// </summary>
    private static void SetTransceiverMode(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                ((SatelliteTerminalBase)current).TransceiverMode = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the TransceiverMode path.
    /// </summary>
    private static object TransceiverModePart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the TransceiverMode path; viewModel must not be null.
    /// </summary>
    private static object TransceiverModePart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAssetTerminal;
    }

    /// <summary>
    /// BillingPlanName needs the terminal to be an AssetTerminal at runtime, the same cast as
    /// TerminalManufacturer.
    /// </summary>
    private static (string?, bool) GetBillingPlanName(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                return (((AssetTerminal)current).BillingPlanName, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes BillingPlanName on the selected AssetTerminal when both hops resolve.
    /// </summary>
    private static void SetBillingPlanName(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                ((AssetTerminal)current).BillingPlanName = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the BillingPlanName path.
    /// </summary>
    private static object BillingPlanNamePart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the BillingPlanName path; viewModel must not be null.
    /// </summary>
    private static object BillingPlanNamePart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAssetTerminal;
    }

    /// <summary>
    /// SatelliteGatewayVisibility is a view-model bool; a null view model gives (false, false).
    /// </summary>
    private static (bool, bool) GetSatelliteGatewayVisibility(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.SatelliteGatewayVisibility, true);
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Writes SatelliteGatewayVisibility on the view model.
    /// </summary>
    private static void SetSatelliteGatewayVisibility(AssetDetailViewModel viewModel, bool value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.SatelliteGatewayVisibility = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for SatelliteGatewayVisibility.
    /// </summary>
    private static object SatelliteGatewayVisibilityPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Reads SkyWaveGateway through the AssetTerminal cast. It gives (null, false) with no terminal
    /// selected and (null, true) when the terminal's value is unset.
    /// </summary>
    private static (string?, bool) GetSkyWaveGateway(AssetDetailViewModel viewModel)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                return (((AssetTerminal)current).SkyWaveGateway, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes SkyWaveGateway on the selected AssetTerminal; the value is dropped while no terminal
    /// is selected.
    /// </summary>
    private static void SetSkyWaveGateway(AssetDetailViewModel viewModel, string? value)
    {
        object? current = viewModel;
        if (viewModel is not null)
        {
            current = ((AssetDetailViewModel)current).SelectedAssetTerminal;
            if (current is not null)
            {
                ((AssetTerminal)current).SkyWaveGateway = value;
                return;
            }
        }
    }

    /// <summary>
    /// Step zero of the SkyWaveGateway path.
    /// </summary>
    private static object SkyWaveGatewayPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// Step one of the SkyWaveGateway path; viewModel must not be null.
    /// </summary>
    private static object SkyWaveGatewayPart1(AssetDetailViewModel viewModel)
    {
        return viewModel.SelectedAssetTerminal;
    }

    /// <summary>
    /// Reads the same SatelliteGatewayVisibility property as GetSatelliteGatewayVisibility, so both
    /// return identical tuples.
    /// </summary>
    private static (bool, bool) GetSatelliteGatewayVisibilitySecond(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.SatelliteGatewayVisibility, true);
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Writing through this setter changes the same SatelliteGatewayVisibility the first setter
    /// writes.
    /// </summary>
    private static void SetSatelliteGatewayVisibilitySecond(AssetDetailViewModel viewModel, bool value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.SatelliteGatewayVisibility = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for the second SatelliteGatewayVisibility accessor.
    /// </summary>
    private static object SatelliteGatewayVisibilitySecondPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }

    /// <summary>
    /// HardwareVersionVisibility is a view-model bool with the usual one-hop handling: (false,
    /// false) on a null view model.
    /// </summary>
    private static (bool, bool) GetHardwareVersionVisibility(AssetDetailViewModel viewModel)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            return (current.HardwareVersionVisibility, true);
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Writes HardwareVersionVisibility on the view model; it does nothing when the view model is
    /// null.
    /// </summary>
    private static void SetHardwareVersionVisibility(AssetDetailViewModel viewModel, bool value)
    {
        AssetDetailViewModel? current = viewModel;
        if (viewModel is not null)
        {
            current.HardwareVersionVisibility = value;
            return;
        }
    }

    /// <summary>
    /// Sole path step for HardwareVersionVisibility.
    /// </summary>
    private static object HardwareVersionVisibilityPart0(AssetDetailViewModel viewModel)
    {
        return viewModel;
    }
}
