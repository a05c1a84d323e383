using System.ComponentModel.DataAnnotations;
using LanteRen.BaseStandard.Util;
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

/// <summary>
/// View untuk detail customer.
/// </summary>
public partial class CustomerDetailView : ContentPage
{
    public CustomerDetailView()
    {
        InitializeComponent();
        // Each page instance builds its own view model, passing this page's runtime type.
        BindingContext = new CustomerDetailViewModel(this.GetType());
    }
}
