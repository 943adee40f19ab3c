/*
 * Signs the user in through IProxy and opens the home page, or opens the app settings. Only the
 * interface is needed here, so the proxy is not cast to Proxy as in the other view models.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using SOLRELIO.SOLRELIOFac.Mobile.Common;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;
using CommonResources = SOLRELIO.SOLRELIOFac.Mobile.Common.Properties.Resources;

namespace RentaRio.ViewModels;

public partial class LoginViewModel : ViewModelBase
{
    [ObservableProperty]
    string? _userName;

    [ObservableProperty]
    string? _password;

    readonly IProxy _proxy;

    public LoginViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        IProxy proxy, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, logger)
    {
        Title = CommonResources.SignIn;
        _proxy = proxy;
    }

    /// <summary>
    /// A refusal shows the server's message and stays here.
    /// </summary>
    [RelayCommand]
    Task SignIn() => TryAsync(async () =>
    {
        // RunningCursor wraps only the server call, not the navigation after it.
        using (new RunningCursor(this, 500))
        {
            // A missing user name or password is sent as an empty string rather than null.
            await _proxy.SignInAsync(UserName ?? string.Empty, Password ?? string.Empty);
        }

        // Reached only if SignInAsync completes without throwing.
        await NavigationService.Navigate2Async("HomePage", new NavigationParameters());
    });

    [RelayCommand]
    Task Settings() => TryAsync(() => NavigationService.Navigate2Async("AppSettingsPage", new NavigationParameters()));
}
