/*
 * Shows one order item and saves the quantity, serial and lot numbers typed for it. LoadAsync
 * fetches the item by IdCofItem and maps it to a CofItemInfo kept in _item; the read-only
 * properties all read _item, and Confirm writes the typed numbers into it before sending it with
 * the order's IdCof and NumLivFou.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using MapsterMapper;
using RentaRio.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;

namespace RentaRio.ViewModels;

/// <summary>
/// One order item: the quantity received, with its serial and lot numbers.
/// </summary>
public partial class GetQuViewModel : ViewModelBase
{
    [ObservableProperty]
    string? _numSerie;

    [ObservableProperty]
    string? _numLot;

    [ObservableProperty]
    decimal? _quAcceptee;

    readonly Proxy _proxy;
    readonly IMapper _mapper;
    /// <summary>
    /// Null until the first load ends; the getters then give null, and DecimalesQu gives 0.
    /// </summary>
    CofItemInfo? _item;

    public GetQuViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
        IProxy proxy, IMapper mapper, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, logger)
    {
        Title = Properties.Resources.Receive;
        _proxy = (Proxy)proxy;
        _mapper = mapper;
    }

    public string? ImageUrl => _item?.ImageUrl;

    public string? Libelle => _item?.Libelle;

    public string? RefArticle => _item?.RefArticle;

    public string? RefArtFou => _item?.RefArtFou;

    public string? RefArtFab => _item?.RefArtFab;

    public string? ArtVentilText => _item?.ArtVentilText;

    public string? Unite => _item?.Unite;

    public decimal? QuCde => _item?.QuCde;

    public decimal? QuSolde => _item?.QuSolde;

    public string? Remarque => _item?.Remarque;

    public int DecimalesQu => _item?.DecimalesQu ?? 0;

    public string QuAccepteeLabel => Properties.Resources.QuAcceptee;

    public override async Task OnNavigatedTo(INavigationParameters parameters)
    {
        await base.OnNavigatedTo(parameters);
        await LoadAsync();
    }

    Task LoadAsync() => TryAsync(async () =>
    {
        using (new RunningCursor(this, 500))
        {
            _item = _mapper.Map<CofItemInfo>(await _proxy.GetCofItemAsync((Guid)Parameters["IdCofItem"]));
        }

        // _item is a plain field with no notification, so an empty property name is raised to
        // refresh every getter that reads it.
        OnPropertyChanged(string.Empty);
    });

    [RelayCommand]
    async Task Refresh()
    {
        await LoadAsync();
        IsRefreshing = false;
    }

    /// <summary>
    /// Proxy refuses an empty or zero quantity before anything is sent.
    /// </summary>
    [RelayCommand]
    Task Confirm() => TryAsync(async () =>
    {
        // Needs a loaded item; with _item still null this line throws before anything is sent.
        _item!.NumSerie = NumSerie;
        _item.NumLot = NumLot;
        // An empty quantity is sent as 0; an exception from the save skips GoBackAsync, so the
        // page stays open.
        await _proxy.SuiteCofArticleAsync((Guid)Parameters["IdCof"], (string)Parameters["NumLivFou"], _item, QuAcceptee ?? 0m);
        await NavigationService.GoBackAsync();
    });
}
