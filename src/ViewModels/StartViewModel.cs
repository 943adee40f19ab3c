/*
 * Picks the first page from AppSettings each time the root page is shown; the title is a fixed
 * string rather than a resource.
 */
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;

namespace RentaRio.ViewModels;

/// <summary>
/// The root page: it opens the settings while no server or dossier is set, else the sign-in.
/// </summary>
public class StartViewModel : ViewModelBase
{
    readonly AppSettings _appSettings;

    public StartViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        AppSettings appSettings, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, logger)
    {
        Title = "RentaRio";
        _appSettings = appSettings;
    }

    public override async Task OnNavigatedTo(INavigationParameters parameters)
    {
        await base.OnNavigatedTo(parameters);

        // Both settings must be non-empty: a URL with an empty DossierName still goes to
        // AppSettingsPage.
        await TryAsync(() => NavigationService.Navigate2Async(
            string.IsNullOrEmpty(_appSettings.EndPointUrl) || string.IsNullOrEmpty(_appSettings.DossierName) ? "AppSettingsPage" : "LoginPage",
            new NavigationParameters()));
    }
}
