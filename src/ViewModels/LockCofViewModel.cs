/*
 * Shows the selected order's header and asks for the supplier's delivery-note number before
 * receiving starts. The order comes in as SelectedCofId; Next passes it on as IdCof, with the
 * trimmed number, to GetArticlePage.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using SOLRELIO.SOLRELIOFac.Mobile.Common;

namespace RentaRio.ViewModels;

public partial class LockCofViewModel : CofViewModelBase
{
    public LockCofViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        IProxy proxy, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, proxy, logger)
    {
        Title = Properties.Resources.Cof;
    }

    public override async Task OnNavigatedTo(INavigationParameters parameters)
    {
        await base.OnNavigatedTo(parameters);
        // SelectedCofId must be a Guid in the parameters, or the cast throws.
        IdCof = (Guid)parameters["SelectedCofId"];
        await LoadAsync();
    }

    /// <summary>
    /// The supplier's delivery-note number is required before any article is received.
    /// </summary>
    [RelayCommand]
    Task Next() => TryAsync(async () =>
    {
        // Whitespace-only counts as missing; the message is shown and no navigation happens.
        if (string.IsNullOrWhiteSpace(NumLivFou))
        {
            Message = Properties.Resources.ErrNumLivFouRequired;
            return;
        }

        // Trimmed here, so " B123 " reaches the next pages as "B123".
        await NavigationService.Navigate2Async("GetArticlePage", new NavigationParameters
        {
            { "IdCof", IdCof },
            { "NumLivFou", NumLivFou.Trim() }
        });
    });
}
