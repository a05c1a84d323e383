/*
 * Data holders for grouped controls. Each BridaliaLoggedInUserControl carries an optional name,
 * icon, Page, view name and BottomSheet, all settable. BridaliaLoggedInUserControlGroup is a List
 * of these controls with a Name fixed at construction.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using The49.Maui.BottomSheet;
namespace GalvoZo.ViewModel;
public class BridaliaLoggedInUserControlGroup : List<BridaliaLoggedInUserControl>
{
    public string Name { get; private set; }
    /// <summary>
    /// The base List constructor copies the items of ControlsList, so later changes to that list do
    /// not reach the group.
    /// </summary>
    public BridaliaLoggedInUserControlGroup(string name, List<BridaliaLoggedInUserControl> ControlsList) : base(ControlsList)
    {
        this.Name = name;
    }
}
public sealed class BridaliaLoggedInUserControl
{
    public BridaliaLoggedInUserControl()
    {
    }

    public string? ControlName { get; set; }
    public string? ControlIcon { get; set; }
    public Page? ControlPage { get; set; }
    public string? ViewName { get; set; }
    public BottomSheet? ControlBottomSheet { get; set; }
}
