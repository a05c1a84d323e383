/*
 * Lets the user poll a satellite terminal for an asset's power status and shows the result in a
 * label. The click handler asks for confirmation and turns on a spinning progress bar through
 * IsProgressBarLoading. It then loads the asset's terminal and sends the poll only when the
 * terminal is active and its service provider is 1. After that it checks the forward message's
 * status with doubling delays until the status is RECEIVED or the wait step passes 1500 seconds.
 * It turns the spinner off at the end, including when an exception is caught.
 */
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Models;
using PollForwardMessageActionResult = LanteRen.BaseStandard.Entities.PollForwardMessageActionResult;

namespace GalvoZo.Views;

public partial class PollPowerStatusView : ContentPage
{
    /// <summary>
    /// Supplied by the caller: AssetName fills the header, and AssetGuid picks the terminal, with
    /// Guid.Empty read as no asset chosen.
    /// </summary>
    AssetModel _assetModel;
    readonly Animation rotation;
    bool isProgressBarLoading;
    public PollPowerStatusView(AssetModel assetModel)
    {
        // Built before InitializeComponent, which works because the callback reads progressBar
        // only while the animation runs; each cycle turns the bar from 360 to 1000 degrees.
        rotation = new Animation(v => progressBar.Rotation = v, 360, 1000, Easing.Linear);
        _assetModel = assetModel;
        InitializeComponent();
    }
    protected override void OnAppearing()
    {
        lableAssetName.Text = "Asset Name: " + _assetModel.AssetName;
        pollPositionStatusLable.Text = "Press Button";
        base.OnAppearing();
    }
    async void onClickPollCurrentPowerStatus(object sender, EventArgs e) 
    {
        // Choosing No leaves the label and the spinner untouched.
        if (await Shell.Current.DisplayAlert("Confirm", "Do you want to Poll Power?", "Yes", "No"))
        {
            try
            {
                IsProgressBarLoading = true;
                if (_assetModel.AssetGuid != Guid.Empty)
                {
                    using (IAssetGateway assetGw = new Services.AssetService())
                    {
                        AssetTerminal terminalDetails = await assetGw.GetAssetTerminalByAssetGuidAsync(_assetModel.AssetGuid);
                        if(terminalDetails!= null)
                        {
                            if (terminalDetails.BridaliaActivationCode==(int)BridaliaActivationStatus.Active)
                            {
                                if(terminalDetails.TerminalServiceProvider==1)
                                {
                                    Services.PollCommandsService pollCommandsService = new Services.PollCommandsService();
                                    PollForwardMessageActionResult result = await pollCommandsService.PollTerminalPowerStatus(_assetModel.AssetGuid, terminalDetails.TerminalServiceProvider);
                                    // Only the exact string Successfull counts as a sent poll;
                                    // anything else goes to the failure branch below.
                                    if(result!=null && result.OperationResult== "Successfull")
                                    {
                                        int timeSpanToCheckRequest = 8;
                                        string status=string.Empty;
                                        // Waits of 8, 16, 32 and so on up to 1024 seconds are
                                        // tried; once the step reaches 2048 the loop ends without
                                        // RECEIVED, and the last waiting message stays in the
                                        // label.
                                        while (timeSpanToCheckRequest <= 1500)
                                        {
                                            // A null status waits and doubles the wait like any
                                            // status other than RECEIVED.
                                            status = await pollCommandsService.GetForwardMessageStatus(_assetModel.AssetGuid, result.ForwardMessageID);
                                            if (status != null && status == "RECEIVED")
                                            {
                                                pollPositionStatusLable.Text = "Poll Power has been sent Successfully!";
                                                break;
                                            }
                                            else
                                            {
                                                // The label reports the total time waited so far:
                                                // 8, 24, 56 … seconds.
                                                await Task.Delay(timeSpanToCheckRequest * 1000);
                                                pollPositionStatusLable.Text = "Waiting for Poll Power tracker's response. Time Elapsed :" + (2 * timeSpanToCheckRequest - 8) + "Seconds";
                                                timeSpanToCheckRequest*= 2;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A null result sets no text, so the label keeps whatever
                                        // it showed before.
                                        if (result != null)
                                        {
                                            // An empty Message falls back to a generic failure
                                            // text; any other message is shown as sent back.
                                            if (result.Message == string.Empty)
                                                pollPositionStatusLable.Text = "Operation is Failed!";
                                            else
                                                pollPositionStatusLable.Text = result.Message;
                                        }
                                    }

                                }
                                else
                                {
                                    pollPositionStatusLable.Text = "Selected satellite terminal does not support polling current power status.";
                                }
                            }
                            else
                            {
                                pollPositionStatusLable.Text = "Selected satellite terminal is not Active.";
                            }
                        }
                    }
                }
                else
                {
                    pollPositionStatusLable.Text = "Please Select an Asset!";
                }
                // Reached on every path that does not throw, including a null terminal, which
                // changes no label text.
                IsProgressBarLoading = false;
            }
            catch (Exception ex)
            {
                IsProgressBarLoading = false;
                // Concatenating ex shows its full ToString text, stack trace included, in the
                // label.
                pollPositionStatusLable.Text = "Error while poll power status: " + ex;
            }
        }
    }
    /// <summary>
    /// Every set raises PropertyChanged for this property and commits the rotation again, even when
    /// the value is unchanged.
    /// </summary>
    public bool IsProgressBarLoading
    {
        get => isProgressBarLoading;
        set
        {
            isProgressBarLoading = value;
            OnPropertyChanged();
            controlProgressBarRotation();
        }
    }
    void controlProgressBarRotation()
    {
        if (isProgressBarLoading)
        {
            progressBar.IsVisible = true;
            // Repeat returning true restarts the 2-second cycle for as long as loading stays on.
            rotation.Commit(this, "rotation", length: 2000, easing: Easing.Linear, repeat: () => true, finished: (v, c) => progressBar.Rotation = 0);
        }
        else
        {
            progressBar.IsVisible = false;
            // Commits the same named animation with repeat returning false so it does not loop
            // again; the finished callback returns the already hidden bar to 0 degrees.
            rotation.Commit(this, "rotation", length: 2000, easing: Easing.Linear, repeat: () => false, finished: (v, c) => progressBar.Rotation = 0);
        }
    }
}
