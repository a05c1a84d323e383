/*
 * Lets the user reset SSAS on one asset after a confirmation prompt, showing progress and outcome
 * in labels on the page. The click handler looks up the asset's terminal, checks that it is active
 * and sends the reset through the poll-commands service. For two providers it then polls the
 * forward-message status with doubling waits. The IsProgressBarLoading setter starts or stops a
 * repeating rotation on the progress bar around the whole operation, so callers only toggle that
 * property.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Enums;
using GalvoZo.Models;
using GalvoZo.Services;
namespace GalvoZo.Views;

public partial class SsasView : ContentPage
{
    AssetModel _assetModel;
    /// <summary>
    /// Built once and re-committed each time loading starts, turning the bar from 360 to 1000
    /// degrees.
    /// </summary>
    readonly Animation rotation;

    bool isProgressBarLoading = false;
    public SsasView(AssetModel assetModel)
    {
        // The lambda reads progressBar only when the animation runs, so creating it before
        // InitializeComponent is fine.
        rotation = new Animation(v => progressBar.Rotation = v, 360, 1000, Easing.Linear);
        _assetModel = assetModel;
        InitializeComponent();
    }
    protected override void OnAppearing()
    {
        // Filled on each appearance, so a returning page also resets the result label to its
        // prompt.
        lableAssetName.Text = "Asset Name: " + _assetModel.AssetName;
        showResultOfResetRequest.Text = "Press Button";
        base.OnAppearing();
    }
    async void onclickedResetSsas(object sender, EventArgs e)
    {
        bool answer = await Shell.Current.DisplayAlert("Confirm", $"Do you want to Reset SSAS?", "Yes", "No");
        if (answer == true)
        {
            try
            {
                // Set before the lookup and cleared after the whole chain. An empty asset Guid or
                // a missing terminal skips every branch and leaves the result label unchanged.
                IsProgressBarLoading = true;
                if (_assetModel.AssetGuid != Guid.Empty)
                {
                    using (LanteRen.BaseStandard.Interfaces.Mobile.IAssetGateway assetGw = new AssetService())
                    {
                        var terminalDetails = await assetGw.GetAssetTerminalByAssetGuidAsync(_assetModel.AssetGuid);
                        if (terminalDetails != null)
                        {
                            // Only terminals whose activation code equals the Active value may be
                            // reset.
                            if (terminalDetails.BridaliaActivationCode == (int)BridaliaActivationStatus.Active)
                            {
                                var pollCommandsService = new PollCommandsService();
                                var result = await pollCommandsService.ResetTerminalSsas(_assetModel.AssetGuid, terminalDetails.TerminalServiceProvider);
                                // Success is the exact text "Successfull". Any other value or a
                                // null result goes to the failure branch.
                                if (result != null && result.OperationResult == "Successfull")
                                {
                                    if (terminalDetails.TerminalServiceProvider == (int)SbdTrackingServiceProviders.Inmarsat || terminalDetails.TerminalServiceProvider == (int)SbdTrackingServiceProviders.Thuraya)
                                    {
                                        var TimeSpanToCheckRequest = 8;
                                        var apiResult = string.Empty;
                                        // The wait starts at 8 seconds and doubles after each
                                        // miss: 8, 16, …, 1024, so at most eight waits, about 2040
                                        // seconds in all, before 2048 ends the loop. If RECEIVED
                                        // never comes, the last waiting message stays on screen.
                                        while (TimeSpanToCheckRequest <= 1500)
                                        {
                                            // A null status counts as not yet received, so it waits too.
                                            apiResult = await pollCommandsService.GetForwardMessageStatus(_assetModel.AssetGuid, result.ForwardMessageID) ?? string.Empty;
                                            if (apiResult != null)
                                            {
                                                if (apiResult.ToString() == "RECEIVED")
                                                {
                                                    showResultOfResetRequest.Text = "Security alert reset Completed!";
                                                    break;
                                                }
                                                else
                                                {
                                                    showResultOfResetRequest.Text = "Waiting for Reset SSAS tracker's response. Time Elapsed :" + TimeSpanToCheckRequest + "Seconds";
                                                    await Task.Delay(TimeSpanToCheckRequest * 1000);
                                                    TimeSpanToCheckRequest = TimeSpanToCheckRequest * 2;
                                                }

                                            }
                                        }

                                    }
                                    else
                                    {
                                        showResultOfResetRequest.Text = "Selected satellite terminal does not support Reset SSAS Command.";
                                    }
                                }
                                else
                                {
                                    // The generic failure text is used when there is no result or
                                    // its ErrorMessage is empty. Otherwise the result's Message is
                                    // shown.
                                    if (result == null || result.ErrorMessage == string.Empty)
                                        showResultOfResetRequest.Text = "Operation is Failed!";
                                    else
                                        showResultOfResetRequest.Text = result.Message;

                                }
                            }
                            else
                            {
                                showResultOfResetRequest.Text = "Selected Asset is not Active.";

                            }
                        }
                    }
                }
                IsProgressBarLoading = false;
            }
            catch (Exception ex)
            {
                IsProgressBarLoading = false;

                // The full exception text, stack trace included, goes into the label.
                showResultOfResetRequest.Text = "Error while Reset SSAS: " + ex.ToString();

            }
        }
    }
    public bool IsProgressBarLoading
    {
        get => isProgressBarLoading;
        set
        {
            isProgressBarLoading = value;
            // Raises the change under the property's own name, then updates the bar, so the view
            // and the animation stay in step.
            this.OnPropertyChanged("IsProgressBarLoading");
            controlProgressBarRotation();
        }
    }
    void controlProgressBarRotation()
    {
        if (isProgressBarLoading)
        {
            progressBar.IsVisible = true;
            // The repeat callback returns true, so the rotation loops in 2000 ms cycles at 16 ms
            // per frame. The finished callback puts the bar back at 0 degrees.
            rotation.Commit(this, "rotation", 16, 2000, Easing.Linear, (v, c) => progressBar.Rotation = 0, () => true);
        }
        else
        {
            progressBar.IsVisible = false;
            // The same animation is committed under the same name with a repeat callback returning
            // false, so it stops looping once the bar is hidden.
            rotation.Commit(this, "rotation", 16, 2000, Easing.Linear, (v, c) => progressBar.Rotation = 0, () => false);
        }
    }
}
