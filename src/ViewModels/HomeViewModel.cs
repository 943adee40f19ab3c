/*
 * Home page: shows the dossier name from AppSettings, read on each arrival and on refresh, and
 * starts the flow at the orders list.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;

namespace RentaRio.ViewModels;

public partial class HomeViewModel : ViewModelBase
{
    [ObservableProperty]
    string? _dossierName;

    readonly AppSettings _appSettings;

    public HomeViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        AppSettings appSettings, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, logger)
    {
        Title = Properties.Resources.Home;
        _appSettings = appSettings;
    }

    public override async Task OnNavigatedTo(INavigationParameters parameters)
    {
        await base.OnNavigatedTo(parameters);
        DossierName = _appSettings.DossierName;
    }

    [RelayCommand]
    void Refresh()
    {
        // Rereads the setting synchronously, so a name changed elsewhere shows up, then ends the
        // refresh indicator.
        DossierName = _appSettings.DossierName;
        IsRefreshing = false;
    }

    /// <summary>
    /// The orders list gets empty parameters; nothing from this page is passed on.
    /// </summary>
    [RelayCommand]
    Task Start() => TryAsync(() => NavigationService.Navigate2Async("CofsListPage", new NavigationParameters()));
}
