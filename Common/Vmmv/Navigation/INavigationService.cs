namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;

public interface INavigationService
{
    /// <summary>
    /// Shell navigation; the parameters reach the next view model's OnNavigatedTo.
    /// </summary>
    Task Navigate2Async(string route, NavigationParameters parameters);

    Task GoBackAsync();

    /// <summary>
    /// Forgets the user and goes back to the root StartPage.
    /// </summary>
    Task SignOutAsync();
}
