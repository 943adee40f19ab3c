/*
 * Receives articles for one order: it loads the header, takes a typed reference and sends the user
 * on to enter a quantity, to choose among matches, or to revise the lines already received. Where
 * a search leads depends on how many items the server returns.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using RentaRio.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common;

namespace RentaRio.ViewModels;

public partial class GetArticleViewModel : CofViewModelBase
{
    public GetArticleViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        IProxy proxy, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, proxy, logger)
    {
        Title = Properties.Resources.Receive;
    }

    /// <summary>
    /// Also runs on the way back from GetQuPage, so the header shows what remains to receive.
    /// </summary>
    public override async Task OnNavigatedTo(INavigationParameters parameters)
    {
        await base.OnNavigatedTo(parameters);
        // IdCof as a Guid and NumLivFou as a string must both be in the parameters, or the casts
        // throw.
        IdCof = (Guid)parameters["IdCof"];
        NumLivFou = (string)parameters["NumLivFou"];
        await LoadAsync();
    }

    /// <summary>
    /// One match opens it, several are listed to choose from; an empty search lists all the items.
    /// </summary>
    [RelayCommand]
    Task Search(string? search) => TryAsync(async () =>
    {
        if (string.IsNullOrWhiteSpace(search))
        {
            // The whole item list goes to the browse page, even when it holds one item or none.
            await BrowseAsync(await _proxy.GetAllCofItemsAsync(IdCof));
            return;
        }

        var items = await _proxy.SearchCofItemsAsync(IdCof, search.Trim());
        if (items.Count == 0)
        {
            Message = Properties.Resources.ArticleNotFound;
        }
        else if (items.Count == 1)
        {
            // Starts from this page's Parameters and adds IdCofItem; GetQuViewModel also reads
            // IdCof and NumLivFou from what it receives.
            await NavigationService.Navigate2Async("GetQuPage", new NavigationParameters(Parameters) { ["IdCofItem"] = items[0].Id });
        }
        else
        {
            await BrowseAsync(items);
        }
    });

    Task BrowseAsync(IList<CofItemListItem> items) =>
        NavigationService.Navigate2Async("BrowseArtVentilsPage", new NavigationParameters(Parameters) { ["Items"] = items });

    /// <summary>
    /// BlfItemsViewModel needs only IdCof, so NumLivFou is not passed.
    /// </summary>
    [RelayCommand]
    Task Revise() => TryAsync(() => NavigationService.Navigate2Async("BlfItemsPage", new NavigationParameters { { "IdCof", IdCof } }));

    [RelayCommand]
    Task Return() => TryAsync(NavigationService.GoBackAsync);
}
