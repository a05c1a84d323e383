using GalvoZo.ViewModel;
using CommunityToolkit.Mvvm.Messaging;
using LanteRen;

namespace GalvoZo.Views;

public partial class HomeView : ContentPage
{
	public HomeView()
	{
		InitializeComponent();

		// Uses the view model held by App; the cast fails unless Current is App.
		this.BindingContext = ((App)App.Current).AppHomeViewModel;
		
	}
}
