/*
 * MAUI page that receives its view model and binds its markup to it.
 */
using CommunityToolkit.Maui.Views;

namespace GalvoZo.Views;

public partial class BillingSummaryView : ContentPage
{
	public BillingSummaryView(ViewModel.BillingSummaryViewModel vm)
	{
		InitializeComponent();
		BindingContext = vm;
	}
}
