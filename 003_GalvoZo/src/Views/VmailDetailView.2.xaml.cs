using GalvoZo.Extensions;
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class VmailDetailView : ContentPage
{
	/// <summary>
	/// No BindingContext is set here; bindings stay empty until one is assigned.
	/// </summary>
	public VmailDetailView()
	{
		InitializeComponent();
	}
}
