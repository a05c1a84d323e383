/*
 * Page whose XAML bindings read from the view model passed to its constructor.
 */
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class VmailDetailView : ContentPage
{
	private VmailDetailViewModel _vm;
	public VmailDetailView(VmailDetailViewModel vm)
	{
		// Setting this before InitializeComponent gives the XAML bindings this context when they
		// are created.
		BindingContext = _vm = vm;

		InitializeComponent();
    }
}
