using CommunityToolkit.Maui.Extensions;
using GalvoZo.Data;
using GalvoZo.Interfaces;
using GalvoZo.Models;
using GalvoZo.Services;
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class NotificationsView : ContentPage
{
    private NotificationsViewModel _vm;
    public NotificationsView(NotificationsViewModel vm)
    {
        InitializeComponent();
        BindingContext = _vm = vm;
        notificationsCollectionView.SelectionMode = SelectionMode.Single;
        Loaded += NotificationsView_Loaded;

    }

    /// <summary>
    /// Loads the list first, then marks unread entries as read on the server, so rows fetched here
    /// still show their unread state until the next load.
    /// </summary>
    private async void NotificationsView_Loaded(object sender, EventArgs e)
    {
        await _vm.GetLatestNotifications();
        using (INotificationsGateway? gw = new NotificationsGateway())
        {

            List<NotificationsModel>? unreadNotifications = await gw.GetUnReadNotification();

            // A null or empty unread list skips the mark-all call, so opening the page with
            // nothing unread makes no extra request.
            if (unreadNotifications != null && unreadNotifications.Any())
            {
                await gw.MarkAsReadAllNotifications();
            }
        }

    }

    /// <summary>
    /// Reloading on leaving picks up the read flags set when the page loaded, so the list is
    /// current on return.
    /// </summary>
    protected override async void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        await _vm.GetLatestNotifications();
        base.OnNavigatedFrom(args);
    }

    private async void selectionChangedEventHandler(object sender, SelectionChangedEventArgs e)
    {
        // In single mode a tap opens the asset's details; entries without an AssetGuid do nothing.
        if (notificationsCollectionView.SelectionMode == SelectionMode.Single)
        {
            NotificationsModel? curItem = notificationsCollectionView.SelectedItem as NotificationsModel;
            if (curItem != null)
            {
                if (curItem != null && curItem.AssetGuid != null)
                {
                    await Shell.Current.Navigation.PushAsync(new AssetDetailView(new AssetDetailViewModel(new AssetModel() { AssetGuid = curItem.AssetGuid.Value })));
                }
            }
        }
        else
        {
            // Deselecting the last item in multiple mode returns to single mode, so the next tap
            // opens details again.
            if (notificationsCollectionView.SelectionMode == SelectionMode.Multiple && !notificationsCollectionView.SelectedItems.Any())
            {
                notificationsCollectionView.SelectionMode = SelectionMode.Single;
            }
        }
    }
    private void select_Clicked(object sender, EventArgs e)
    {
        notificationsCollectionView.SelectionMode = SelectionMode.Multiple;
    }
    private void cancel_Clicked(object sender, EventArgs e)
    {
        if (notificationsCollectionView.SelectedItems.Any())
            notificationsCollectionView.SelectedItems.Clear();

        notificationsCollectionView.SelectionMode = SelectionMode.Single;
    }
    private async void delete_Clicked(object sender, EventArgs e)
    {
        _vm.IsBusy = true;
        if (notificationsCollectionView.SelectedItems.Any())
        {
            foreach (var n in notificationsCollectionView.SelectedItems)
            {
                NotificationsModel? notification = n as NotificationsModel;
                if (notification != null)
                {
                    using (INotificationsGateway? gw = new NotificationsGateway())
                    {
                        // Items no longer in the list are skipped; a row is removed only when the
                        // server delete returns true, so failed deletes stay visible.
                        if (_vm.NotificationList.Contains(notification))
                        {
                            var result = await gw.DeleteNotification(notification);
                            if (result) { _vm.NotificationList.Remove(notification); }
                        }
                    }
                }
            }
            notificationsCollectionView.SelectedItems.Clear();
        }
        notificationsCollectionView.SelectionMode = SelectionMode.Single;
        _vm.IsBusy = false;

    }



    private void selectAll_Clicked(object sender, EventArgs e)
    {
        notificationsCollectionView.SelectionMode = SelectionMode.Multiple;
        // Setting multiple mode first keeps these additions from being handled as single-selection
        // taps.
        if (_vm.NotificationList.Any())
        {
            foreach (var item in _vm.NotificationList)
            {
                notificationsCollectionView.SelectedItems.Add(item);
            }
        }

    }
}
