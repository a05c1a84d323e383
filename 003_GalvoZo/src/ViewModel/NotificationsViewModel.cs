/*
 * Keeps a bindable list of notifications from the notifications gateway and lets the user reload
 * it or delete single items through commands. Reloads run on a refresh command and whenever the
 * shared local notification center reports a new notification. Tapping a notification opens a
 * fresh notifications page unless that page is already showing. IsBusy is shared by reload and
 * delete, so only one of them runs at a time. A static field makes sure only one instance reacts
 * to notification events.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GalvoZo.Data;
using GalvoZo.Interfaces;
using GalvoZo.Models;
using GalvoZo.Services;
using GalvoZo.Views;
using LanteRen.BaseStandard.Entity;
using Plugin.LocalNotification;
using Plugin.LocalNotification.EventArgs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace GalvoZo.ViewModel
{
    public partial class NotificationsViewModel : BaseViewModel
    {

        /// <summary>
        /// The same collection is emptied and refilled in place, so bound views follow changes
        /// through collection notifications rather than through a new list.
        /// </summary>
        public ObservableCollection<NotificationsModel> NotificationList { get; set; } = new ObservableCollection<NotificationsModel>();

        /// <summary>
        /// The view model that listens to the shared notification center.
        /// </summary>
        static NotificationsViewModel? listening;

        public NotificationsViewModel()
        {
            // The newest view model takes over the shared notification center from the last one,
            // so earlier ones are released and do not reload or open pages.
            if (listening != null)
            {
                LocalNotificationCenter.Current.NotificationReceived -= listening.onReceivedNewNotification;
                LocalNotificationCenter.Current.NotificationActionTapped -= listening.Current_NotificationActionTapped;
            }
            listening = this;
            LocalNotificationCenter.Current.NotificationReceived += onReceivedNewNotification;
            LocalNotificationCenter.Current.NotificationActionTapped += Current_NotificationActionTapped;
            // This runs after the handlers are attached, so every new instance clears the
            // notifications already in the center, including the instance pushed when a
            // notification is tapped.
            LocalNotificationCenter.Current.ClearAll();
        }

        [RelayCommand]
        public async Task GetLatestNotifications()
        {
            // A reload or delete already in progress makes this call return at once, so a
            // notification arriving during a load does not start a second load.
            if (IsBusy)
                return;
            try
            {
                // The list is cleared before the fetch, so it stays empty while the gateway works
                // and also stays empty if the gateway throws.
                NotificationList.Clear();
                IsBusy = true;

                using (INotificationsGateway gw = new NotificationsGateway())
                {
                    List<NotificationsModel> getlatestNotificationsList = await gw.GetAllNotifications();

                    // A null or empty result leaves the list cleared.
                    if (getlatestNotificationsList != null && getlatestNotificationsList.Any())
                    {
                        foreach (var notification in getlatestNotificationsList)
                            NotificationList.Add(notification);
                    }
                }

            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Notification Error!", ex.Message, "OK");
            }
            finally
            {
                // Both flags are reset on success and on failure, so Refresh reloads again only
                // once IsRefresh is set back to true.
                IsBusy = false;
                IsRefresh = false;
            }
        }

        [RelayCommand]
        public async Task DeleteNotificaion(NotificationsModel notification)
        {
            try
            {
                if (IsBusy)
                    return;

                IsBusy = true;
                using (INotificationsGateway gw = new NotificationsGateway())
                {
                    // Only an item still in the list is sent to the gateway. It leaves the list
                    // only when the gateway returns true; a false result keeps it shown.
                    if (NotificationList.Contains(notification))
                    {
                        bool result = await gw.DeleteNotification(notification);
                        if (result)
                        {
                            NotificationList.Remove(notification);
                        }
                    }
                }
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // There is no finally block, so each path that set IsBusy resets it itself. The
                // early return above leaves the flag alone because another operation owns it.
                IsBusy = false;
                Console.WriteLine($"NotificatioVIewMOdel.Error: {ex}");
            }
        }

        [RelayCommand]
        public async Task Refresh()
        {
            if (IsRefresh)
            {
                await GetLatestNotifications();
            }
        }

        /// <summary>
        /// This is async void because it is an event handler; errors inside GetLatestNotifications
        /// are already caught there.
        /// </summary>
        private async void onReceivedNewNotification(NotificationEventArgs e)
        {
            await GetLatestNotifications();
        }

        private async void Current_NotificationActionTapped(NotificationActionEventArgs e)
        {
            // The open page is recognised by its Title, so a page titled exactly "Notifications"
            // counts as already open and nothing is pushed; taps with IsTapped false are ignored.
            string currentPage = Shell.Current.CurrentPage.Title;
            if (e.IsTapped)
            {
                if (currentPage != "Notifications")
                {
                    // Pushes a fresh page with its own view model, which takes over the
                    // notification events.
                    await Shell.Current.Navigation.PushAsync(new NotificationsView(new NotificationsViewModel()));
                }
                else
                {
                    return;
                }
            }
        }
    }
}
