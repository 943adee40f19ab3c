/*
 * Loads the current user's cofs through the proxy, caches them, and exposes a filtered copy in
 * Cofs for the view. OnNavigatedTo and Refresh both call LoadData, which fetches the list and then
 * reapplies the stored search text. Filter only changes that text and re-filters the cached list
 * without fetching again. SelectCof opens LockCofPage with the chosen item's id. Each command
 * clears Message first; on an exception it shows a user message and logs the error instead of
 * rethrowing.
 */
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;
using RentaRio.Models;
using Microsoft.Extensions.Logging;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;
using CommunityToolkit.Mvvm.ComponentModel;

namespace RentaRio.ViewModels
{
    public partial class CofsListViewModel: ViewModelBase
    {
        [ObservableProperty]
        bool _canShowSearch;

        [ObservableProperty]
        ObservableCollection<CofListItem> _cofs;

        /// <summary>
        /// The last fetched, unfiltered list. Only LoadData assigns it, and ApplyFilter reads it,
        /// so a search change can be applied without another fetch.
        /// </summary>
        IList<CofListItem> _sourceCofs;

        readonly IMyAppContext _appContext;
        readonly Proxy _proxy;
        readonly ILogger<CofsListViewModel> _logger;

        /// <summary>
        /// Never null, because Filter turns a null argument into an empty string. It is kept across
        /// reloads so refreshed data stays filtered the same way.
        /// </summary>
        string _search = string.Empty;

        public CofsListViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
            IMyAppContext appContext, SOLRELIO.SOLRELIOFac.Mobile.Common.IProxy proxy,
            ILogger<CofsListViewModel> logger, ILogger<ViewModelBase> viewModelBaseLogger) : base(navigationService, pageDialogService, viewModelBaseLogger)
        {
            Title = Properties.Resources.Cofs;
            _appContext = appContext;
            // A proxy of any other IProxy type makes this cast throw InvalidCastException.
            _proxy = (Proxy)proxy;
            _logger = logger;
        }

        #region IQueriableAware
        [RelayCommand]
        void ShowSearch()
        {
            CanShowSearch = !CanShowSearch;
        }

        [RelayCommand]
        void Filter(string search)
        {
            try
            {
                Message = null;
                _search = search ?? string.Empty;

                ApplyFilter();
            }
            catch (Exception ex)
            {
                Message = UserNotification.GetExceptionMessage(ex);
                _logger.LogCritical("An unexpected error happened: {ex}", ex);
            }
        }
        #endregion
        #region IRefreshableAware
        [RelayCommand]
        async Task SelectCof(CofListItem selectedItem)
        {
            try
            {
                Message = null;
                if(selectedItem != null)
                {
                    var parameters = new NavigationParameters
                    {
                        { "SelectedCofId", selectedItem.Id }
                    };

                    await NavigationService.Navigate2Async("LockCofPage", parameters);
                }
            }
            catch (Exception ex)
            {
                Message = UserNotification.GetExceptionMessage(ex);
                _logger.LogCritical("An unexpected error happened: {ex}", ex);
            }
        }

        [RelayCommand]
        async Task Refresh()
        {
            try
            {
                Message = null;

                await LoadData();
            }
            catch (Exception ex)
            {
                Message = UserNotification.GetExceptionMessage(ex);
                _logger.LogCritical("An unexpected error happened: {ex}", ex);
            }
            finally
            {
                // Running this in finally clears the refreshing state even when LoadData fails.
                IsRefreshing = false;
            }
        }
        #endregion

        public override async Task OnNavigatedTo(INavigationParameters parameters)
        {
            await base.OnNavigatedTo(parameters);

            try
            {
                Message = null;
                // The busy indicator's scope ends when the block exits, including when LoadData
                // throws.
                using (new RunningCursor(this, 500))
                {
                    await LoadData();
                }
            }
            catch (Exception ex)
            {
                Message = UserNotification.GetExceptionMessage(ex);
                _logger.LogCritical("An unexpected error happened: {ex}", ex);
            }
        }

        public async Task LoadData()
        {
            // Guid.Parse throws FormatException for a malformed user id; every caller catches it
            // and shows it as Message.
            _sourceCofs = await _proxy.GetCofsAsync(Guid.Parse(_appContext.UserId));

            ApplyFilter();
        }

        void ApplyFilter()
        {
            if (!string.IsNullOrEmpty(_search))
            {
                // Each token adds its own Where clause, so an item must match every token, while
                // any one of the four fields can satisfy a single token. A search of only spaces
                // yields no tokens, so the full list is returned, but sorted.
                var tokens = _search.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                
                var queriable = _sourceCofs.AsQueryable();
                foreach (var t in tokens)
                {
                    // NumDoc must equal the token exactly, the alias must start with it, and the
                    // name or reference must contain it. For example, token "12" matches NumDoc 12
                    // but not 123 through the number, though 123 may still match through another
                    // field.
                    var formatedToken = t.Trim().ToLower();

                    //3rd filter line used to avoid search failure in Ref column if is null.
                    queriable = queriable.Where(d => d.NumDoc.ToString() == formatedToken || 
                        d.AliasFourn.ToLower().StartsWith(formatedToken) || d.NomFourn.ToLower().Contains(formatedToken) ||
                        ((d.NRef ?? "").ToLower()).Contains(formatedToken));
                }

                Cofs = new ObservableCollection<CofListItem>(queriable.OrderBy(d => d.DateDoc)
                    .ThenBy(d => d.CodeJou).ThenBy(d => d.NumDoc)
                    .ToList());
            }
            else
            {
                // With no search text, the fetched order is kept rather than the date, journal and
                // number order used above.
                Cofs = new ObservableCollection<CofListItem>(_sourceCofs);
            }
        }
    }
}
