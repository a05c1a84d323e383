/*
 * Page bound to an injected view model; each time it appears, it asks that view model to load
 * login details for its selected user.
 */
using GalvoZo.ViewModel;
using Microsoft.Extensions.DependencyInjection;

namespace GalvoZo.Views
{
    public partial class SellAirTimesView : ContentPage
    {
        private readonly SellAirTimesViewModel _vm;
        public SellAirTimesView(SellAirTimesViewModel vm)
        {
            InitializeComponent();
            // Storing the same instance in _vm lets OnAppearing work on the object the XAML
            // bindings read.
            BindingContext = _vm = vm;
        }

        protected override void OnAppearing()
        {
            _vm.GetCustomerLoginDetailsAsync(_vm._selectedUserGuid);

            base.OnAppearing();
        }

    }
}
