using GalvoZo.ViewModel;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using GalvoZo.Models;
using GalvoZo.Views.Controls;
using Microsoft.Maui.Graphics.Text;
using GalvoZo.Platforms.Android;
using Plugin.LocalNotification;
using Microsoft.Maui.Controls.Shapes;
using SQLite;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui.Storage;
using MonkeyCache.FileStore;
using Newtonsoft.Json;
using static Microsoft.Maui.ApplicationModel.Permissions;
using Microsoft.Maui.Controls.Compatibility;
using LanteRen.BaseStandard.Helpers;

namespace GalvoZo.Views;

public partial class HomeView : ContentPage
{
	/// <summary>
	/// The constructor takes no view model, sets no BindingContext and builds no content.
	/// </summary>
	public HomeView()
	{
	}
}
