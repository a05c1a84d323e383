/*
 * Backs a page that adds or edits one asset's notification setting: who gets reports, the sending
 * method (Email, SMS or WhatsApp), the format and which report types. The constructor keeps the
 * asset's Guid. For a non-null model it starts an unawaited load, which either shows the passed
 * record for editing or asks the settings service for a new template for that asset. The chosen
 * sending method sets four visibility flags that switch between the email and phone inputs. The
 * save command checks the model, stamps it with the stored asset Guid and sends it to the same
 * service, then closes the page on success.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Services;

namespace GalvoZo.ViewModel;

public partial class AddNewBridaliaNotificationViewModel : BaseViewModel
{
    /// <summary>
    /// The asset this setting belongs to. It is taken once from the constructor argument and
    /// written back onto the model at save time, so it is kept even when the service's template
    /// replaces the model.
    /// </summary>
    Guid _assetGuid;

    [ObservableProperty]
    private NotificationSettingModel notificationSettingsModel = new NotificationSettingModel();

    [ObservableProperty]
    private bool isVisibleSmsPicter = false;

    [ObservableProperty]
    private string modifiedByAndON = "";

    [ObservableProperty]
    private string notificationViewTitle = "Notification Settings";

    [ObservableProperty]
    private bool isVisibleWhatsAppPicter = false;

    [ObservableProperty]
    private bool isVisibleSmsOrWhatsAppLable = false;

    [ObservableProperty]
    private bool isVisibleEmailPicterAndLable = false;

    public AddNewBridaliaNotificationViewModel(NotificationSettingModel notification)
    {
        // A null argument gives Guid.Empty and skips loading, which leaves the default model and
        // title.
        _assetGuid = notification?.AssetGuid ?? Guid.Empty;
        if (notification != null)
        {
            initializationAddNewAndEditBridaliaNotificationViewModel(notification);
        }
    }

    private async void initializationAddNewAndEditBridaliaNotificationViewModel(NotificationSettingModel notification)
    {
        IsBusy = true;
        try
        {

            // A positive index means the record already exists, so it is shown as it is for
            // editing. Zero or less means a new record, whose defaults come from the service.
            if (notification.NotificationSettingIndex > 0)
            {
                NotificationSettingsModel = notification;
                NotificationViewTitle = "Edit Notification";
                ModifiedByAndON = "Modified By " + NotificationSettingsModel.ModifiedBy + " on " + NotificationSettingsModel.ModifiedOn.ToString("dd-MMM-yyyy");
                // Restores the visibility flags and the method index from the stored method name;
                // without this they would stay at their all-hidden defaults.
                setupViewAccordingToSendingReportType(notification.NotificationSendingMethod);
            }
            else
            {
                using (IBridaliaNotificationSettingsController gw = new BridaliaNotifcationSettingsService())
                {
                    // Without an asset there is nothing to fetch a template for, so the user gets
                    // an alert and the model stays at its default.
                    if (notification.AssetGuid != Guid.Empty)
                    {
                        NotificationSettingModel setNotification = await gw.AddNewNotificationSettingsGetByAssetGuid(notification.AssetGuid);
                        // A null template leaves the default model and the "Notification Settings"
                        // title.
                        if (setNotification != null)
                        {
                            NotificationSettingsModel = setNotification;
                            NotificationViewTitle = "Add New Notification";
                        }
                    }
                    else
                    {
                        await Shell.Current.DisplayAlert("Operation Failed", "Selected Asset not found!", "OK", FlowDirection.LeftToRight);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message ?? "", "OK", FlowDirection.LeftToRight);
        }
        finally
        {
            IsBusy = false;
        }
    }

    [RelayCommand]
    private async Task NotificationUpdateButtonClickedAsync()
    {
        IsBusy = true;
        try
        {
            // Every check below also requires this flag. Only the first failing rule shows an
            // alert, the later rules are skipped, and the server is called only if every rule
            // passed.
            bool shouldSendCommand = true;
            if (NotificationSettingsModel.ToUserName == null)
            {
                await Shell.Current.DisplayAlert("Error", "Please enter to User Name!", "OK", FlowDirection.LeftToRight);
                shouldSendCommand = false;
            }

            // A negative index means no method was picked. When the flag is already false the else
            // branch runs, but its inner tests also require the flag, so nothing more happens.
            if (NotificationSettingsModel.NotificationSendingMethodIndex < 0 && shouldSendCommand)
            {
                await Shell.Current.DisplayAlert("Error", "Please select sending method!", "OK", FlowDirection.LeftToRight);
                shouldSendCommand = false;
            }
            else
            {
                if (NotificationSettingsModel.NotificationSendingMethodIndex == (short)NotificationSendingMethods.EMAIL && shouldSendCommand)
                {
                    // This is computed before the null test; IsValidEmail returns false for null
                    // and does not throw.
                    bool isValidEmailAddress = IsValidEmail(NotificationSettingsModel.EmailAddress);

                    if (NotificationSettingsModel.EmailAddress == null || !isValidEmailAddress)
                    {
                        await Shell.Current.DisplayAlert("Error", "Please enter valid email address!", "OK", FlowDirection.LeftToRight);
                        shouldSendCommand = false;
                    }
                }
                else if ((NotificationSettingsModel.NotificationSendingMethodIndex == (short)NotificationSendingMethods.SMS && shouldSendCommand)
                    || (NotificationSettingsModel.NotificationSendingMethodIndex == (short)NotificationSendingMethods.WhatsApp && shouldSendCommand))
                {
                    // SMS and WhatsApp share this rule: both a country code and a number must be
                    // present. Their format is not checked here.
                    if (NotificationSettingsModel.CountryCode == null || NotificationSettingsModel.MobileNumber == null)
                    {
                        await Shell.Current.DisplayAlert("Error", "Please enter valid country code or number!", "OK", FlowDirection.LeftToRight);
                        shouldSendCommand = false;
                    }
                }
            }

            if (NotificationSettingsModel.Designation == null && shouldSendCommand)
            {
                await Shell.Current.DisplayAlert("Error", "Please select designation!", "OK", FlowDirection.LeftToRight);
                shouldSendCommand = false;
            }

            if (NotificationSettingsModel.ReportFormatDisplayName == null && shouldSendCommand)
            {
                await Shell.Current.DisplayAlert("Error", "Please select report format!", "OK", FlowDirection.LeftToRight);
                shouldSendCommand = false;
            }

            // At least one entry in ListOfReportTypes must have IsEnabled set.
            if (!NotificationSettingsModel.ListOfReportTypes.Any(a => a.IsEnabled) && shouldSendCommand)
            {
                await Shell.Current.DisplayAlert("Error", "Please select any report type which you want!", "OK", FlowDirection.LeftToRight);
                shouldSendCommand = false;
            }

            if (shouldSendCommand)
            {
                using (IBridaliaNotificationSettingsController gw = new BridaliaNotifcationSettingsService())
                {
                    // Replaces whatever AssetGuid the model carries with the one captured in the
                    // constructor.
                    NotificationSettingsModel.AssetGuid = _assetGuid;
                    ForwardMessageActionResult status = await gw.AddAndUpdateTerminalNotificationSetting(NotificationSettingsModel);
                    // A ForwardMessageID of 1 counts as success. Any other value keeps the page
                    // open and shows the service's ErrorMessage.
                    if (status.ForwardMessageID == 1)
                    {
                        await Shell.Current.DisplayAlert("Operation Successful", status.OperationResult ?? "", "OK", FlowDirection.LeftToRight);
                        await Shell.Current.Navigation.PopAsync();
                    }
                    else
                    {
                        await Shell.Current.DisplayAlert("Operation Failed", status.ErrorMessage ?? "", "OK", FlowDirection.LeftToRight);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK", FlowDirection.LeftToRight);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Stores the chosen format. A null name is saved as an empty string, so
    /// ReportFormatDisplayName is not null afterwards and passes the format check at save time.
    /// </summary>
    public void setupViewAccordingToSendingReportFormate(string reportFormate, short reportFormatIndex)
    {
        NotificationSettingsModel.ReportFormatIndex = reportFormatIndex;
        NotificationSettingsModel.ReportFormatDisplayName = reportFormate ?? "";
    }

    /// <summary>
    /// Maps the exact, case-sensitive names "Email", "SMS" and "WhatsApp" to the visibility flags
    /// and the matching method index. For example, "SMS" shows the SMS picker and the shared phone
    /// label and hides the email and WhatsApp inputs. Any other string changes nothing.
    /// </summary>
    public async void setupViewAccordingToSendingReportType(string sendingReportType)
    {
        IsBusy = true;
        try
        {
            switch (sendingReportType)
            {
                case "Email":

                    IsVisibleSmsPicter = false;
                    IsVisibleSmsOrWhatsAppLable = false;
                    IsVisibleWhatsAppPicter = false;
                    IsVisibleEmailPicterAndLable = true;
                    NotificationSettingsModel.NotificationSendingMethodIndex = (short)NotificationSendingMethods.EMAIL;

                    break;
                case "SMS":
                    IsVisibleSmsPicter = true;
                    IsVisibleSmsOrWhatsAppLable = true;
                    IsVisibleWhatsAppPicter = false;
                    IsVisibleEmailPicterAndLable = false;
                    NotificationSettingsModel.NotificationSendingMethodIndex = (short)NotificationSendingMethods.SMS;
                    break;
                case "WhatsApp":
                    IsVisibleSmsPicter = false;
                    IsVisibleSmsOrWhatsAppLable = true;
                    IsVisibleWhatsAppPicter = true;
                    IsVisibleEmailPicterAndLable = false;
                    NotificationSettingsModel.NotificationSendingMethodIndex = (short)NotificationSendingMethods.WhatsApp;
                    break;
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message ?? "", "OK", FlowDirection.LeftToRight);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Uses System.Net.Mail.MailAddress parsing as the test. A null or empty argument raises
    /// ArgumentException (ArgumentNullException derives from it), and a malformed address raises
    /// FormatException; both map to false.
    /// </summary>
    public bool IsValidEmail(string emailaddress)
    {
        try
        {
            new System.Net.Mail.MailAddress(emailaddress);

            return true;
        }
        catch (FormatException)
        {
            return false;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

}
