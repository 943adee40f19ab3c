/*
 * View model of the settings page. It copies the saved endpoint and dossier into editable
 * properties. Its Save command checks them, writes them to the shared AppSettings and to disk,
 * then returns to the start route. A failed check sets Message and saves nothing.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;

public partial class AppSettingsViewModel : ViewModelBase
{
    [ObservableProperty]
    string _endPointUrl;

    [ObservableProperty]
    string _dossierName;

    /// <summary>
    /// The singleton settings instance, so writing to it changes what ProxyBase reads on its next
    /// call.
    /// </summary>
    readonly AppSettings _appSettings;

    public AppSettingsViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        AppSettings appSettings, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, logger)
    {
        Title = Properties.Resources.Settings;
        _appSettings = appSettings;
        _endPointUrl = appSettings.EndPointUrl;
        _dossierName = appSettings.DossierName;
    }

    /// <summary>
    /// Saves and goes back to the start, which opens the sign-in now that the settings are set.
    /// </summary>
    [RelayCommand]
    Task Save() => TryAsync(async () =>
    {
        if (string.IsNullOrWhiteSpace(EndPointUrl) || !Uri.IsWellFormedUriString(EndPointUrl.Trim(), UriKind.Absolute))
        {
            Message = Properties.Resources.ErrEndPointUrlRequired;
            return;
        }

        if (string.IsNullOrWhiteSpace(DossierName))
        {
            Message = Properties.Resources.ErrDossierNameRequired;
            return;
        }

        // Values are trimmed before storing, so the file never keeps surrounding spaces.
        _appSettings.EndPointUrl = EndPointUrl.Trim();
        _appSettings.DossierName = DossierName.Trim();
        _appSettings.Save();

        // The absolute '//' route replaces the Shell stack instead of pushing the start page on
        // top of the settings page.
        await NavigationService.Navigate2Async("//StartPage", new NavigationParameters());
    });
}
