/*
 * Holds the order header for subclasses: they set IdCof, then call LoadAsync, which fetches the
 * CofInfo into Cof. Every header property below is read from Cof and is null or false until it
 * arrives.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using RentaRio.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;

namespace RentaRio.ViewModels;

/// <summary>
/// The order's header, shown by LockCofPage and GetArticlePage.
/// </summary>
public abstract partial class CofViewModelBase : ViewModelBase
{
    [ObservableProperty]
    CofInfo? _cof;

    [ObservableProperty]
    string? _numLivFou;

    protected readonly Proxy _proxy;

    protected CofViewModelBase(INavigationService navigationService, IPageDialogService pageDialogService,
        IProxy proxy, ILogger<ViewModelBase> logger) : base(navigationService, pageDialogService, logger)
    {
        _proxy = (Proxy)proxy;
    }

    /// <summary>
    /// Guid.Empty until a subclass sets it; LoadAsync sends whatever value it holds.
    /// </summary>
    protected Guid IdCof { get; set; }

    public DateTime? DateDoc => Cof?.DateDoc;

    public string? AliasNomFourn => Cof?.AliasNomFourn;

    public string? NRef => Cof?.NRef;

    public string? VRef => Cof?.VRef;

    public string? ArticleSummary => Cof == null ? null : $"{Cof.NbrArtSolde} / {Cof.NbrArtTot}";

    /// <summary>
    /// Up to five decimals, trailing zeros dropped: QuSolde 2.50 and QuCofTot 10 give "2.5 / 10".
    /// </summary>
    public string? PiecesSummary => Cof == null ? null : $"{Cof.QuSolde:0.#####} / {Cof.QuCofTot:0.#####}";

    public string? StatutText => Cof?.StatutText;

    public bool IsOpen => Cof?.IsOpen == true;

    /// <summary>
    /// An empty property name tells bindings that all properties changed, which is how the derived
    /// getters above get refreshed when Cof is replaced.
    /// </summary>
    partial void OnCofChanged(CofInfo? value) => OnPropertyChanged(string.Empty);

    protected Task LoadAsync() => TryAsync(async () =>
    {
        using (new RunningCursor(this, 500))
        {
            Cof = await _proxy.GetCofAsync(IdCof);
        }
    });

    [RelayCommand]
    async Task Refresh()
    {
        await LoadAsync();
        IsRefreshing = false;
    }
}
