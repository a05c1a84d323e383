/*
 * Lets the user switch a notification setting between Active and Freeze with a comment, and sends
 * the change through the notification settings service. The constructor seeds the status text from
 * the given model. The command maps that text back to a boolean, requires a comment longer than
 * five characters, and returns to the previous page on success. IsBusy stays true for the whole
 * command and is cleared in the finally block.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Services;
using System;
using System.Threading.Tasks;

namespace GalvoZo.ViewModel
{
    public partial class ChangeBridaliaNotificationStatusViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only when the constructor receives a non-null model; its asset GUID and setting
        /// index identify which notification the request changes.
        /// </summary>
        private NotificationSettingModel _notification;
        [ObservableProperty]
        public bool isActiveNotification = false;
        [ObservableProperty]
        public string activeNotificationStatus = $"Freeze";
        [ObservableProperty]
        public string changeNotificationStatusComment = "";

        public ChangeBridaliaNotificationStatusViewModel(NotificationSettingModel notification)
        {
            if (notification != null)
            {
                _notification = notification;
                ActiveNotificationStatus = $"Freeze";
                if (notification.IsActive)
                {
                    ActiveNotificationStatus = $"Active";
                }
            }
        }
        [RelayCommand]
        public async Task ChangeNotificationButtonPresed()
        {
            IsBusy = true;
            try
            {
                IsActiveNotification = false;
                // Only the exact text "Active" maps to true; "Freeze" or any other value sends
                // false.
                if(ActiveNotificationStatus == "Active")
                {
                    IsActiveNotification = true;
                }
                // The comment needs at least six characters, so "hello" is rejected with the
                // prompt below.
                if(ChangeNotificationStatusComment.Length > 5)
                {
                    using (IBridaliaNotificationSettingsController fnot = new BridaliaNotifcationSettingsService())
                    {
                        var status = await fnot.ChangeBridaliaNotificationStatus(new ChangeNotificationStatusEntity()
                        {
                            AssetGuid = _notification.AssetGuid,
                            NotificationIndex = _notification.NotificationSettingIndex,
                            IsActive = IsActiveNotification,
                            Comment = ChangeNotificationStatusComment
                        });

                        // A positive ForwardMessageID counts as success; zero or negative shows
                        // the service's error message.
                        if (status.ForwardMessageID > 0)
                        {
                            await Shell.Current.DisplayAlert("Operation Successful", status.OperationResult ?? "", "OK");
                            // The page is popped only after the user dismisses the success alert.
                            await Shell.Current.Navigation.PopAsync();
                        }
                        else
                        {
                            await Shell.Current.DisplayAlert("Error", status.ErrorMessage ?? "", "OK");
                        }
                    }
                }
                else
                {
                    await Shell.Current.DisplayAlert("Error", "Please enter comment to change the notification status.", "OK");
                }
                
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", $"{ex.Message ?? ""}", "OK");
            }
            finally
            {
                // Runs on success, on the validation branch and after an exception, so the busy
                // indicator is always cleared.
                IsBusy = false;
            }
        }
    }
}
