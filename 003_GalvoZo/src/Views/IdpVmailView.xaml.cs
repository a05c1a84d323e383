/*
 * Page that takes its view model through the constructor and binds to it.
 */
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class IdpVmailView : ContentPage
{
	public IdpVmailView(IdpVmailViewModel vm)
	{
		InitializeComponent();
		// Bindings declared in the XAML resolve against this view model.
		BindingContext = vm;
	}
}
