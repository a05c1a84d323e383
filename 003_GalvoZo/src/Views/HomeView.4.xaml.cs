using LanteRen.BaseStandard;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;
using GalvoZo.ViewModel;
using static System.Net.Mime.MediaTypeNames;
using static Microsoft.Maui.ApplicationModel.Permissions;
using System.Numerics;
using System.Reflection.Metadata;

namespace GalvoZo.Views;
public partial class HomeView : ContentPage
{
	public HomeView(HomeViewModel data)
	{
		// Set before InitializeComponent so the bindings it creates resolve against this view
		// model immediately.
		this.BindingContext = data;
		InitializeComponent();
	}
}
