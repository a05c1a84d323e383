/*
 * Page whose XAML bindings read from the view model passed to its constructor.
 */
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class AccountDetailsView : ContentPage
{
	public AccountDetailsView(AccountDetailsViewModel vm)
	{
		InitializeComponent();
		BindingContext = vm;
	}
}
