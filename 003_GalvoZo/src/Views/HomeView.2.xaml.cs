using GalvoZo.Service;
using GalvoZo.Service.IService;
using GalvoZo.View;
using GalvoZo.ViewModel;
using Microsoft.Extensions.Logging;
using System;
using CommunityToolkit;
using GalvoZo.Utils;
using System.Net.NetworkInformation;
using GalvoZo.Helper;
using static GalvoZo.Service.IService.IBridaliaPopupService;
using LanteRen.Security.BaseStandard.Cryptography;
using CommunityToolkit.Maui.Behaviors;
using Model = GalvoZo.Model;
using The49.Maui.BottomSheet;

namespace GalvoZo.Views;

public partial class HomeView : ContentPage
{
    private IBridaliaPopupService _bridaliaPopupService = default;
    private ILogger<HomeView> _logger;


    /// <summary>
    /// Home page bound to HomeViewModel; after it shows, it starts loading the app's starting data
    /// without blocking the first render.
    /// </summary>
    public HomeView(HomeViewModel homeViewModel, ILoggerFactory loggerFactory, IBridaliaPopupService bridaliaPopupService)
	{
        InitializeComponent();

        BindingContext = homeViewModel;

        _logger = loggerFactory.CreateLogger<HomeView>();
        _logger.LogTrace(nameof(HomeView) + " constructor " + "internet access is " + Connectivity.Current.NetworkAccess);

        // Queued on the dispatcher rather than awaited, so the constructor returns and the page
        // can appear first. The queued work reads _bridaliaPopupService, so that field must already
        // be set when it runs.
        Dispatcher.Dispatch(async () => await VerySlowAsyncMethod());
        _bridaliaPopupService = bridaliaPopupService;
    }

    /// <summary>
    /// OnAppearing event handler
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        _logger.LogTrace("in OnAppearing.");

    }


    /// <summary>
    /// VerySlowAsyncMethod is run after the UI is shown to the user.
    /// It can be used to do any slow async work that is needed after the page appears.
    /// </summary>
    private async Task VerySlowAsyncMethod()
    {
        // Allow the page to navigate and show.
        // If we dont wait, then UI will not appear until the method is finished.
        await Task.Delay(10);
        _logger.LogTrace("in VerySlowAsyncMethod.");
        // Uses the popup service given to the constructor so startup loading can show popups.
        await BridaliaDataInitService.InitAppData(_bridaliaPopupService);
        _logger.LogTrace("in VerySlowAsyncMethod. after call to InitAppData");
    }
}
