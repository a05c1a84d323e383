using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Services;
using GalvoZo.Views;
using GalvoZo.Models;
using ForwardMessageActionResult = LanteRen.BaseStandard.Entities.ForwardMessageActionResult;
using System.Threading.Tasks;

namespace GalvoZo.ViewModel
{
    public partial class BridaliaNotificationViewModel : BaseViewModel
    {
        /// <summary>
        /// Define BridaliaNotification List class notification settings model property.
        /// </summary>
        [ObservableProperty]
        AssetNotificationSettingsModel notificationSettingsModel;

        /// <summary>
        /// Define BridaliaNotification List class status property.
        /// </summary>
        [ObservableProperty]
        bool isNotificationSettingsListEmpty = false;

        /// <summary>
        /// Defines an asset model variable to store asset model data
        /// </summary>
        public AssetModel _assetModel;

        /// <summary>
        /// Initializes new constructor for BridaliaNotificationViewModel class and view
        /// model of BridaliaNotificationList view.
        /// </summary>
        public BridaliaNotificationViewModel(AssetModel assetModel)
        {
            // Stored once and used by every call below: loading and deleting both key on its
            // AssetGuid.
            _assetModel = assetModel;
        }

        /// <summary>
        /// Method to encapsulate operations that should happen when initializing the Bridalia NotificationList view.
        /// </summary>
        public async void initialized()
        {
            IsBusy = true;
            try
            {

                using (IBridaliaNotificationSettingsController notificationSettingsController = new BridaliaNotifcationSettingsService())
                {
                    // A null result is read as "nothing came back", not as "no settings"; only a
                    // non-null model with an empty or null list sets the empty flag.
                    AssetNotificationSettingsModel notificationSettingsModel = await notificationSettingsController.GetNotificationSettingsByAssetGuid(_assetModel.AssetGuid);
                    if (notificationSettingsModel != null)
                    {
                        NotificationSettingsModel = notificationSettingsModel;
                        if (NotificationSettingsModel.NotificationSettings != null && NotificationSettingsModel.NotificationSettings.Any())
                            IsNotificationSettingsListEmpty = false;
                        else
                            IsNotificationSettingsListEmpty = true;
                    }
                    else {
                        // The connectivity check runs only after a null load, so the internet
                        // warning appears only when nothing was returned and the device also
                        // reports no internet access.
                        var accessType = Connectivity.Current.NetworkAccess;

                        // If there is no internet access
                        if (accessType != NetworkAccess.Internet)
                        {
                            await Shell.Current.DisplayAlert("Error", "Please check your internet connection.", "OK");                                                     
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Load errors are only written to the console; the user sees no alert and the
                // previous model and empty flag stay as they were.
                Console.WriteLine("Error Occurred: BridaliaNotificationViewModel.getNotificationSettingsByAssetGuid : " + ex.Message);
            }
            finally
            {
                // Runs on every path, including the alert and the caught exception, so the busy
                // indicator is always cleared.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Defines utility method that implements logic for deleting notification settings model.
        /// </summary>
        /// <param name="notification"> notification stting model object.</param>
        /// <returns>Task of performing delete operation for BridaliaAddNotificationForm</returns>
        [RelayCommand]
        public async Task DeleteBridaliaNotificaion(NotificationSettingModel notification)
        {
            IsBusy = true;

            try
            {
                bool result = await Shell.Current.DisplayAlert("Please confirm", "Do you want to delete notification?", "Yes", "No");

                if (result)
                {

                    using (IBridaliaNotificationSettingsController notificationSettingsController = new BridaliaNotifcationSettingsService())
                    {
                        
                        // The NotificationSettingIndex of the tapped item, not its position in the
                        // list, identifies the setting on the service side.
                        ForwardMessageActionResult operationStatus = await notificationSettingsController.DeleteTerminalNotificationById(_assetModel.AssetGuid, notification.NotificationSettingIndex);

                        // A ForwardMessageID of 1 is the only value taken as success; any other
                        // value shows the service's error message.
                        if (operationStatus.ForwardMessageID == 1)
                        {
                            // The local list changes only after the service reports success, and
                            // only if this same item is still present, so a repeated delete does
                            // not remove anything locally.
                            if (NotificationSettingsModel.NotificationSettings.Contains( notification))
                            {
                                await Shell.Current.DisplayAlert("Operation Successful", operationStatus.OperationResult ?? "", "OK", FlowDirection.LeftToRight);
                                NotificationSettingsModel.NotificationSettings.Remove(notification);
                                // A new list, so the view's ItemsSource changes and the removed
                                // recipient leaves the screen.
                                NotificationSettingsModel.NotificationSettings = NotificationSettingsModel.NotificationSettings.ToList();
                                OnPropertyChanged(nameof(NotificationSettingsModel));
                                IsNotificationSettingsListEmpty = !NotificationSettingsModel.NotificationSettings.Any();
                            }
                        }
                        else
                        {
                            await Shell.Current.DisplayAlert("Operation Failed", operationStatus.ErrorMessage ?? "", "OK", FlowDirection.LeftToRight);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike loading, delete failures are shown to the user.
                await Shell.Current.DisplayAlert("Error", ex.Message ?? "", "OK", FlowDirection.LeftToRight);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Defines method that implements logic for opening UpdateNotificationForm.
        /// </summary>
        /// <param name="notification"> notification object</param>
        /// <returns>Task of showing edit notification from</returns>
        [RelayCommand]
        public async Task EditBridaliaNotificaion(NotificationSettingModel notification)
        {
            // ConfigureAwait(false) lets anything after the push continue off the UI thread;
            // nothing follows it here.
            await Shell.Current.Navigation.PushAsync(new AddNewBridaliaNotificationView(new AddNewBridaliaNotificationViewModel(notification))).ConfigureAwait(false);
        }

        /// <summary>
        /// Defines method that implements logic for change Bridalia notificaion Status View for BridaliaNotification Form
        /// </summary>
        /// <param name="notification">notification settings object</param>
        /// <returns>Task for change Bridalia notificaion Status View for BridaliaNotification Form</returns>
        [RelayCommand]
        public async Task ChangeBridaliaNotificaionStatus(NotificationSettingModel notification)
        {
           await Shell.Current.Navigation.PushAsync(new ChangeBridaliaNotificationStatusView(new ChangeBridaliaNotificationStatusViewModel(notification))).ConfigureAwait(false);
        }
    }
}
