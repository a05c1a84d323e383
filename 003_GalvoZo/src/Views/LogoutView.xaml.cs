/*
 * A page whose constructor only builds its XAML-declared interface through InitializeComponent.
 */
using GalvoZo.Validations;
using GalvoZo.ViewModel;
using The49.Maui.BottomSheet;

namespace GalvoZo.Views;

public partial class LogoutView : ContentPage
{
	public LogoutView()
    {
        InitializeComponent();
    }
}
