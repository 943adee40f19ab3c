/*
 * Lists the lines received against one order and narrows them by text. LoadData fetches into
 * _sourceItems, and ApplyFilter rebuilds Items from it with the current _search, so loading,
 * filtering and the reload after a delete all end in the same step.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using System.Collections.ObjectModel;
using RentaRio.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common;
using CommonResources = SOLRELIO.SOLRELIOFac.Mobile.Common.Properties.Resources;

namespace RentaRio.ViewModels;

/// <summary>
/// The lines received for the order; tapping one deletes it once confirmed.
/// </summary>
public partial class BlfItemsViewModel : ViewModelBase
{
    [ObservableProperty]
    ObservableCollection<BlfItemListItem> _items = [];

    /// <summary>
    /// The full server list; Items only ever holds a filtered copy of it.
    /// </summary>
    IList<BlfItemListItem> _sourceItems = [];
    readonly Proxy _proxy;
    string _search = string.Empty;

    public BlfItemsViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        IProxy proxy, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, logger)
    {
        Title = Properties.Resources.Revise;
        _proxy = (Proxy)proxy;
    }

    public override async Task OnNavigatedTo(INavigationParameters parameters)
    {
        await base.OnNavigatedTo(parameters);
        await TryAsync(LoadData);
    }

    async Task LoadData()
    {
        // IdCof must be in the navigation parameters as a Guid, or the cast throws.
        _sourceItems = await _proxy.GetAllArticlesInBlfsSuitesAsync((Guid)Parameters["IdCof"]);
        ApplyFilter();
    }

    [RelayCommand]
    void Filter(string? search)
    {
        // Null and blank searches become empty, which matches every line.
        _search = search?.Trim() ?? string.Empty;
        ApplyFilter();
    }

    /// <summary>
    /// Case-insensitive substring on either field: a search of "ab" keeps RefArticle "XAB1" as well
    /// as a Libelle "Cable".
    /// </summary>
    void ApplyFilter() => Items = new ObservableCollection<BlfItemListItem>(_sourceItems.Where(i =>
        i.RefArticle.Contains(_search, StringComparison.OrdinalIgnoreCase) || i.Libelle.Contains(_search, StringComparison.OrdinalIgnoreCase)));

    /// <summary>
    /// A line the server no longer has is reported in an alert; the list is reloaded either way.
    /// </summary>
    [RelayCommand]
    Task SelectItem(BlfItemListItem? item) => TryAsync(async () =>
    {
        // A null item or a No answer leaves the list as it is, with no reload.
        if (item == null || !await PageDialogService.DisplayAlertAsync(Title!,
                string.Format(Properties.Resources.ConfirmDeleteLine, item.RefArticle, item.Qu), CommonResources.Yes, CommonResources.No))
        {
            return;
        }

        if (!await _proxy.DeleteBlfItem(item.Id))
        {
            await PageDialogService.DisplayAlertAsync(Title!, Properties.Resources.ErrLineNotDeleted, CommonResources.Ok);
        }

        await LoadData();
    });
}
