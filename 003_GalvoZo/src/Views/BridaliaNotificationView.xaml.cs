/*
 * Page that lists an asset's notifications through its view model, refreshes them each time it
 * appears, and pushes an add page for that asset.
 */
using GalvoZo.Data;
using GalvoZo.Views.Controls;
using GalvoZo.ViewModel;
using LanteRen.BaseStandard.Entities;

namespace GalvoZo.Views;

    public partial class BridaliaNotificationView : ContentPage
    {
        private BridaliaNotificationViewModel _vm;
        public BridaliaNotificationView(BridaliaNotificationViewModel vm)
        {
            InitializeComponent();
            BindingContext = _vm = vm;
        }

        protected override void OnAppearing()
        {
            // Runs before the base call on every appearance, so the list reloads after returning
            // from the add page.
            _vm.initialized();
            base.OnAppearing();
        }

        async private void addNewBridaliaNotification_Clicked(object sender, EventArgs e)
        {
            // The new settings model carries only the current asset's Guid, linking the
            // notification to that asset.
            await Shell.Current.Navigation.PushAsync(new AddNewBridaliaNotificationView(new AddNewBridaliaNotificationViewModel(new NotificationSettingModel() { AssetGuid = _vm._assetModel.AssetGuid })), true).ConfigureAwait(false);
        }
    }
