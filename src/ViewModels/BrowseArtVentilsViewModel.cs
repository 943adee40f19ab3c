using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using RentaRio.Models;

namespace RentaRio.ViewModels;

/// <summary>
/// The order items GetArticlePage found, to pick the one received.
/// </summary>
public partial class BrowseArtVentilsViewModel : ViewModelBase
{
    [ObservableProperty]
    IList<CofItemListItem>? _items;

    public BrowseArtVentilsViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, logger)
    {
        Title = Properties.Resources.Articles;
    }

    public override async Task OnNavigatedTo(INavigationParameters parameters)
    {
        await base.OnNavigatedTo(parameters);
        Items = (IList<CofItemListItem>)parameters["Items"];
    }

    /// <summary>
    /// GetQuPage takes this page's place, so a save goes straight back to GetArticlePage.
    /// </summary>
    [RelayCommand]
    Task SelectItem(CofItemListItem? item) => TryAsync(async () =>
    {
        if (item != null)
        {
            await NavigationService.Navigate2Async("../GetQuPage", new NavigationParameters(Parameters) { ["IdCofItem"] = item.Id });
        }
    });
}
