using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;

/// <summary>
/// Shell hands the navigation parameters over through IQueryAttributable; they are kept and given
/// to OnNavigatedTo each time the page is navigated to, also when it is shown again on the way back.
/// </summary>
public partial class ViewModelBase : ObservableObject, IQueryAttributable
{
    [ObservableProperty]
    string? _title;

    [ObservableProperty]
    string? _message;

    [ObservableProperty]
    bool _isRunning;

    [ObservableProperty]
    bool _isLongRunning;

    [ObservableProperty]
    bool _isRefreshing;

    public ViewModelBase(INavigationService navigationService, IPageDialogService pageDialogService, ILogger<ViewModelBase> logger)
    {
        NavigationService = navigationService;
        PageDialogService = pageDialogService;
        Logger = logger;
    }

    public INavigationService NavigationService { get; }

    public IPageDialogService PageDialogService { get; }

    protected ILogger<ViewModelBase> Logger { get; }

    public INavigationParameters Parameters { get; private set; } = new NavigationParameters();

    [RelayCommand]
    Task SignOut() => NavigationService.SignOutAsync();

    public virtual Task OnNavigatedTo(INavigationParameters parameters) => Task.CompletedTask;

    public virtual Task OnAppearing() => Task.CompletedTask;

    /// <summary>
    /// Runs the work with Message cleared; an exception ends up in Message, not thrown.
    /// </summary>
    protected async Task TryAsync(Func<Task> work)
    {
        try
        {
            Message = null;
            await work();
        }
        catch (Exception ex)
        {
            Message = UserNotification.GetExceptionMessage(ex);
            Logger.LogCritical("An unexpected error happened: {ex}", ex);
        }
    }

    void IQueryAttributable.ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Going back applies an empty query: the parameters of the forward navigation stay.
        if (query.Count > 0)
        {
            Parameters = new NavigationParameters(query);
        }
    }
}
