/*
 * Shows a page where the user confirms a poll of one asset's terminal for its current position,
 * and reports each outcome in a status label. The click handler looks up the asset's terminal and
 * requires it to be active. It then sends the poll command and, for Thuraya or Inmarsat terminals,
 * checks the forwarded message's status with doubling waits. Setting IsProgressBarLoading shows or
 * hides progressBar and starts or stops the shared rotation animation.
 */
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Models;
using GalvoZo.Services;


namespace GalvoZo.Views;

public partial class PollCurrentPositionView : ContentPage
{
    private readonly AssetModel _assetModel;
    /// <summary>
    /// Built once and committed again each time loading starts or stops; it turns progressBar from
    /// 360 to 1000 degrees linearly.
    /// </summary>
    private readonly Animation rotation;
    private bool isProgressBarLoading;

    public PollCurrentPositionView(AssetModel assetModel)
	{
        // The lambda reads progressBar only when the animation runs, so creating it before
        // InitializeComponent works as long as it is committed afterwards.
        rotation = new Animation(v => progressBar.Rotation = v, 360, 1000, Easing.Linear, null);
        _assetModel = assetModel;
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        // Set on every appearance, so the label text is reset each time the page is shown again.
        this.lableAssetName.Text = "Asset Name: " + _assetModel.AssetName;
        this.pollPositionStatusLable.Text = "Press Button";
        base.OnAppearing();
    }

    private async void onClickPollPosition(System.Object sender, System.EventArgs e)
    {
        bool answer = await Shell.Current.DisplayAlert("Confirm", "Do you want to Poll Position?", "Yes", "No");

        if (answer)
        {
            try
            {
                IsProgressBarLoading = true;
                // A missing or empty Guid skips the service calls and only asks the user to select
                // an asset.
                if (_assetModel.AssetGuid != null && _assetModel.AssetGuid != Guid.Empty)
                {

                    using (IAssetGateway assetGw = new AssetService())
                    {
                        var terminalDetails = await assetGw.GetAssetTerminalByAssetGuidAsync(_assetModel.AssetGuid);
                        // When no terminal is found, no status text is written and the spinner is
                        // simply turned off below.
                        if (terminalDetails != null)
                        {
                            if (terminalDetails.BridaliaActivationCode == (int)BridaliaActivationStatus.Active)
                            {
                                PollCommandsService pollCommandsService = new PollCommandsService();
                                var result = await pollCommandsService.PollTerminalCurrentPostion(_assetModel.AssetGuid, terminalDetails.TerminalServiceProvider);
                                if (result != null && result.OperationResult == "Successfull")
                                {
                                    if (terminalDetails.TerminalServiceProvider == (int)SbdTrackingServiceProviders.Thuraya || terminalDetails.TerminalServiceProvider == (int)SbdTrackingServiceProviders.Inmarsat)
                                    {
                                        // Wait seconds run 8, 16, 32, up to 1024; after the
                                        // 1024-second wait the value becomes 2048 and the loop
                                        // ends, so at most eight checks span about 2040 seconds.
                                        int timeSpanToCheckRequest = 8;
                                        string ret = string.Empty;
                                        while (timeSpanToCheckRequest <= 1500)
                                        {
                                            // The first check happens at once, before any delay; a
                                            // null status skips the label update but still waits.
                                            ret = await pollCommandsService.GetForwardMessageStatus(_assetModel.AssetGuid, result.ForwardMessageID);
                                            if (ret != null)
                                            {
                                                if (ret == "RECEIVED")
                                                {
                                                    this.pollPositionStatusLable.Text = "Poll Command has been sent Successfully.";
                                                    break;
                                                }

                                                // The number shown is the length of the wait about
                                                // to start, not the sum of the waits so far.
                                                this.pollPositionStatusLable.Text = "Waiting for Poll Current Position tracker's response. Time Elapsed :" + timeSpanToCheckRequest + "Seconds";
                                            }
                                            await Task.Delay(timeSpanToCheckRequest * 1000);
                                            timeSpanToCheckRequest *= 2;
                                        }
                                    }
                                    else
                                    {
                                        this.pollPositionStatusLable.Text = "Poll Position Command has been sent Successfully.";
                                    }
                                }
                                else
                                {
                                    // A null result or an empty message falls back to a generic
                                    // failure text; otherwise the server's message is shown.
                                    if(result == null || result.Message == string.Empty)
                                       this.pollPositionStatusLable.Text = "Operation is Failed!";
                                    else
                                       this.pollPositionStatusLable.Text = result.Message;
                                }
                            }
                            else
                            {
                                this.pollPositionStatusLable.Text = "Selected Asset is not Active.";
                            }
                        }
                    }
                }
                else
                {
                    this.pollPositionStatusLable.Text = "Please Select an Asset!";
                }

                // Reached on every non-throwing path, including an unfound terminal, so the
                // spinner is always stopped.
                IsProgressBarLoading = false;

            }
            catch (Exception ex)
            {
                IsProgressBarLoading = false;
                // The whole exception text, including its stack trace, goes into the label.
                this.pollPositionStatusLable.Text = "Error occurred while poll current postion: " + ex;
            } 
        }
    }

    public bool IsProgressBarLoading
    {
        get { return isProgressBarLoading; }
        set
        {
            isProgressBarLoading = value;
            // Raises the change so bindings on this page can follow the loading state, then
            // updates the spinner directly.
            OnPropertyChanged("IsProgressBarLoading");
            controlProgressBarRotation();
        }
    }

    private void controlProgressBarRotation()
    {
        if (isProgressBarLoading)
        {
            progressBar.IsVisible = true;
            // Runs in 2000 ms passes at a 16 ms rate; the repeat callback returning true keeps
            // restarting it, and each finished pass resets the rotation to 0.
            rotation.Commit(this, "rotation", 16, 2000, Easing.Linear, (v, c) => progressBar.Rotation = 0, () => true);
        }
        else
        {
            progressBar.IsVisible = false;
            // Commits again under the same name with a repeat callback returning false, so the
            // rotation stops repeating while the bar is hidden.
            rotation.Commit(this, "rotation", 16, 2000, Easing.Linear, (v, c) => progressBar.Rotation = 0, () => false);
        }
    }
}
