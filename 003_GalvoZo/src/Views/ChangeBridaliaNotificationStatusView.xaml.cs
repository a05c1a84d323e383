/*
 * A page that receives its view model through the constructor and binds its controls to it.
 */
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class ChangeBridaliaNotificationStatusView : ContentPage
{
	public ChangeBridaliaNotificationStatusView(ChangeBridaliaNotificationStatusViewModel vm)
	{
		InitializeComponent();
        BindingContext = vm;
	}
}
