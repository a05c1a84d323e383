/*
 * Lets the user choose how the map's positions are filtered, either by a number of positions or by
 * a date interval, and stores that choice in Preferences. The constructor reads the stored flags
 * and presets the radio buttons and picker. On first use it writes defaults of position filtering
 * with five positions. The radio handler swaps which controls are shown and loads stored dates,
 * while the pickers update the pending count or date bounds. The search button saves the active
 * choice, asks the MapView to reload, then closes the popup.
 */
using CommunityToolkit.Maui.Views;

namespace GalvoZo.Views;

public partial class PositionsFilterPopUpView : Popup
{
    //Variables
    private MapView _mapView;
    /// <summary>
    /// Count sent to the map for position filtering; it starts at 5 and is replaced by the stored
    /// value or by the picker's parsed item.
    /// </summary>
    private int numberOfPosition = 5;
    private bool isPositionFilter;
    /// <summary>
    /// Stored flag that is 1 once a search has been confirmed from this popup; any other value,
    /// including the default 0, is treated as first use.
    /// </summary>
    private int isPopUpSetBefore;

    //Values
    private int positionFilterIndex = -1;
    /// <summary>
    /// Stored mode flag where 1 means position filtering and any other value means date filtering;
    /// it stays -1 until read.
    /// </summary>
    private int _isPosFilter = -1;

    public PositionsFilterPopUpView(MapView mapView)
	{
		InitializeComponent();
        if(mapView != null)
        {
            _mapView = mapView;

            isPopUpSetBefore = Preferences.Default.Get<int>("isPopupSetBefore", 0);
            _isPosFilter = Preferences.Default.Get<int>("isPositionFilter", 1);

            // Only a previously confirmed search restores the saved mode; before that, the
            // defaults are written so that later reads find them.
            if (isPopUpSetBefore == 1)
            {
                _isPosFilter = Preferences.Default.Get<int>("isPositionFilter", 1);
                if (_isPosFilter == 1)
                {
                    numberOfPosition = Preferences.Get("numberOfPositions", 5);
                    positionFilterIndex = Preferences.Get("positionFilterIndex", 0);
                    isPositionFilter = true;
                }
                else
                {
                    isPositionFilter = false;
                }
            }
            else
            {
                Preferences.Default.Set("isPositionFilter", 1);
                Preferences.Default.Set("positionFilterIndex", 0);
                Preferences.Default.Set("numberOfPositions", 5);

                isPositionFilter = true;
            }
        }


        // With a null mapView the flag stays 0, so this takes the first-use branch and shows
        // position filtering with the first picker item.
        if (isPopUpSetBefore == 1)
        {
            if (isPositionFilter)
            {
                // A -1 index means no saved index was loaded, so the first item is shown instead.
                numberOfPositionsPicker.SelectedIndex = positionFilterIndex != -1 ? positionFilterIndex : 0;
                btn_Pos.IsChecked = true;
                btn_Date.IsChecked = false;
            }
            else
            {
                btn_Pos.IsChecked = false;
                btn_Date.IsChecked = true;
            }

        }
        else
        {
            numberOfPositionsPicker.SelectedIndex = 0;
            btn_Pos.IsChecked = true;
        }
    }

    //EVENT HANDLERS
    //PICKER CHANGED
    void onChangedNumberOfPosition(System.Object sender, System.EventArgs e)
    {
        Picker picker = (Picker)sender;
        int selectedIndex = picker.SelectedIndex;
        // The picker items are numeric text; a failed parse leaves numberOfPosition at 0, because
        // TryParse clears its out value.
        if (selectedIndex != -1) int.TryParse(picker.Items[selectedIndex], out numberOfPosition);
        
    }

    DateTime? fromDate;
    void onChangedFromDatePicker(System.Object sender, System.EventArgs e)
    {
        fromDate = fromDateTimePicker.Date;
        // Keeps the to date at least one day after the from date, so picking today as the from
        // date makes tomorrow the earliest to date.
        toDateTimePicker.MinimumDate = fromDate.Value.AddDays(1);
    }


    void onChangedToDatePicker(System.Object sender, System.EventArgs e)
    {
        bool _isToDateSet = Preferences.Default.ContainsKey("ToDate");

        if (_isToDateSet) toDateTimePicker.Date = Preferences.Default.Get("toDate", DateTime.UtcNow);
        
    }

    //REFRESH MAP
    void searchPositionsWithFilterClicked(System.Object sender, System.EventArgs e)
    {
        // A choice counts only when exactly one radio button is checked; if neither is checked,
        // nothing is saved or reloaded, but the popup still closes.
        if (btn_Pos.IsChecked && !btn_Date.IsChecked)
        {
            Preferences.Default.Set("isPositionFilter", 1);
            Preferences.Default.Set("positionFilterIndex", numberOfPositionsPicker.SelectedIndex);
            Preferences.Default.Set("numberOfPositions", numberOfPosition);
            Preferences.Default.Set("isPopupSetBefore", 1);
            // The settings are saved before the reload, so the next popup opens on the same mode
            // and count.
            _mapView.getPositionOnSearchCriteria(numberOfPosition);

        }
        else if (!btn_Pos.IsChecked && btn_Date.IsChecked)
        {

            // An unset picker date falls back to today, both in storage and in the reload request.
            Preferences.Default.Set("toDate", toDateTimePicker.Date ?? DateTime.Today);
            Preferences.Default.Set("fromDate", fromDateTimePicker.Date ?? DateTime.Today);
            Preferences.Default.Set("isPositionFilter", 0);
            Preferences.Default.Set("isPopupSetBefore", 1);
            _mapView.loadPositionsByDateInterval(fromDateTimePicker.Date ?? DateTime.Today, toDateTimePicker.Date ?? DateTime.Today);
        }

        Close();
    }

    private void RadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Both buttons raise this event, so it acts only once the pair has settled on exactly one
        // checked button.
        if (btn_Pos.IsChecked && !btn_Date.IsChecked)
        {
            positionFilterSelected();
        }
        else if (!btn_Pos.IsChecked && btn_Date.IsChecked)
        {
            dateFilterSelected();
        }
    }

    private void positionFilterSelected()
    {
        positionPickerLabel.IsVisible = true;
        numberOfPositionsPicker.IsVisible = true;
        isPositionFilter = true;

        toDateTimePicker.IsVisible = false;
        fromDateTimePicker.IsVisible = false;
        LabelToDatePckr.IsVisible = false;
        LabelFrmDatePckr.IsVisible = false;

        btn_Pos.IsChecked = true;
        btn_Date.IsChecked = false;
        
        // Reselects the index loaded at construction, or the first item if none was loaded.
        numberOfPositionsPicker.SelectedIndex = positionFilterIndex != -1 ? positionFilterIndex : 0;
    }

    private void dateFilterSelected()
    {
        positionPickerLabel.IsVisible = false;
        numberOfPositionsPicker.IsVisible = false;

        toDateTimePicker.IsVisible = true;
        fromDateTimePicker.IsVisible = true;
        LabelToDatePckr.IsVisible = true;
        LabelFrmDatePckr.IsVisible = true;

        isPositionFilter = false;

        btn_Pos.IsChecked = false;
        btn_Date.IsChecked = true;

        toDateTimePicker.Date = Preferences.Default.Get("toDate", DateTime.UtcNow);
        fromDateTimePicker.Date = Preferences.Default.Get("fromDate", DateTime.UtcNow.AddDays(-7));
        // The to date follows the from date by a day at least, as when the from date is picked.
        toDateTimePicker.MinimumDate = fromDateTimePicker.Date?.AddDays(1);
        // To dates run up to now, and from dates run from two years back to yesterday.
        toDateTimePicker.MaximumDate = DateTime.UtcNow;
        fromDateTimePicker.MinimumDate = DateTime.UtcNow.AddYears(-2);
        fromDateTimePicker.MaximumDate = DateTime.UtcNow.AddDays(-1);
    }

    private enum PositionsFilterByType
    {
        FilterByPositions = 0,
        FilterByDateInterval = 1
    }
}
