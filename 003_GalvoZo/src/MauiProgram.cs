/*
 * Builds the MAUI app by enabling plugins, registering fonts and filling the dependency-injection
 * container with the services, views and view models that pages resolve at runtime. Everything is
 * added to builder.Services before Build, because the container is fixed once built. Apart from
 * the notification service, all of these are singletons, so one instance and its state are kept
 * for the whole app lifetime.
 */
using The49.Maui.BottomSheet;
using CommunityToolkit.Maui;
using GalvoZo.Data;
using GalvoZo.Views;
using GalvoZo.Views.Controls;
using GalvoZo.ViewModel;
using GalvoZo.Services;
using GalvoZo.Platforms.Android;
using CommunityToolkit.Maui.Extensions;
using Plugin.LocalNotification;
using System.Net.Http;
namespace GalvoZo;

public static class MauiProgram
{
	public static MauiApp CreateMauiApp()
	{
		var builder = MauiApp.CreateBuilder();

		builder
			.UseMauiApp<App>()
			.UseBottomSheet()
			.ConfigureMauiHandlers(handlers => handlers.AddHandler<BottomSheet, BottomSheetHandler>())
			.UseLocalNotification()
			.ConfigureFonts(fonts =>
			{
				// The second argument is the alias that XAML FontFamily values refer to, so
				// renaming an alias breaks every style that uses it.
				fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
				fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
				fonts.AddFont("Free-Solid-900.otf", "FAS"); //FontAwesomeSolid
				fonts.AddFont("Free-Regular-400.otf", "FAR"); //FontAwesomeRegular
				fonts.AddFont("Brands-Regular-400.otf", "FAB"); //FontAwesomeBrands
			});

		builder
			.UseMauiApp<App>()
			.UseMauiCommunityToolkit();

		builder.Services.AddHybridWebView();
		// This is registered as transient, so each resolution, including the per-intent lookup in
		// MainActivity.CreateNotificationFromIntent, builds a new NotificationManagerService.
		builder.Services.AddTransient<INotificationManagerService, NotificationManagerService>();
		builder.Services.AddSingleton<BridaliaForgroundService>();
		// The toolkit is also configured here with Snackbar enabled on Windows.
		builder.UseMauiCommunityToolkit(options =>
			{
				options.SetShouldEnableSnackbarOnWindows(true);
			});
		// Services are singletons, so every view model that takes one shares the same instance and
		// its cached data.
		builder.Services.AddSingleton<AppUsersService>();
		builder.Services.AddSingleton<BillingService>();
		builder.Services.AddSingleton<DatabaseContext>();
		builder.Services.AddSingleton<AssetService>();
		builder.Services.AddSingleton<InternetVmailService>();
		builder.Services.AddSingleton<PollCommandsService>();
		builder.Services.AddSingleton<UserManagerService>();
		// Views are singletons, so returning to a page reuses the same instance with its bindings
		// and state intact.
		builder.Services.AddSingleton<LoadingView>();
		builder.Services.AddSingleton<LoginView>();
		builder.Services.AddSingleton<LogoutView>();

		builder.Services.AddSingleton<AdminView>();
		builder.Services.AddSingleton<HomeView>();
		builder.Services.AddSingleton<MapView>();
		builder.Services.AddSingleton<AssetListView>();
		builder.Services.AddSingleton<AccountDetailsView>();
		builder.Services.AddSingleton<CustomersListView>();
		builder.Services.AddSingleton<AssetDetailView>();
		builder.Services.AddSingleton<VmailListView>();
		builder.Services.AddSingleton<VmailDetailView>();
		builder.Services.AddSingleton<SettingsView>();
		builder.Services.AddSingleton<NotificationsView>();
		builder.Services.AddSingleton<BridaliaNotificationView>();
		builder.Services.AddSingleton<SsasView>();
		builder.Services.AddSingleton<PollPowerStatusView>();
		builder.Services.AddSingleton<AprIntervalSettingsView>();
		builder.Services.AddSingleton<PollCurrentPositionView>();
		builder.Services.AddSingleton<PositionsFilterPopUpView>();
		builder.Services.AddSingleton<AisView>();
		builder.Services.AddSingleton<NauticalChartView>();
		builder.Services.AddSingleton<SellAirTimesView>();
		builder.Services.AddSingleton<BillingSummaryView>();
		builder.Services.AddSingleton<AddNewBridaliaNotificationView>();
		builder.Services.AddSingleton<IdpVmailView>();
		builder.Services.AddSingleton<ChangeBridaliaNotificationStatusView>();
		builder.Services.AddSingleton<FlyoutHeaderControlView>();


		// View models are singletons too, so a page's data survives navigation away and back until
		// the app exits.
		builder.Services.AddSingleton<AccountDetailsViewModel>();
		builder.Services.AddSingleton<AssetDetailViewModel>();
		builder.Services.AddSingleton<AssetListViewModel>();
		builder.Services.AddSingleton<AprIntervalSettingsViewModel>();
		builder.Services.AddSingleton<BillingSummaryViewModel>();
		builder.Services.AddSingleton<CustomersListViewModel>();
		builder.Services.AddSingleton<HomeViewModel>();
		builder.Services.AddSingleton<LoginViewModel>();
		builder.Services.AddSingleton<NotificationsViewModel>();
		builder.Services.AddSingleton<BridaliaNotificationViewModel>();
		builder.Services.AddSingleton<SettingsViewModel>();
		builder.Services.AddSingleton<VmailListViewModel>();
		builder.Services.AddSingleton<VmailDetailViewModel>();
		builder.Services.AddSingleton<SellAirTimesViewModel>();
		builder.Services.AddSingleton<AddNewBridaliaNotificationViewModel>();
		builder.Services.AddSingleton<ChangeBridaliaNotificationStatusViewModel>();

		// One bottom sheet instance is shared wherever it is resolved.
		builder.Services.AddSingleton<MapViewBottomSheet>();
		return builder.Build();
	}


}
