/*
 * Wraps Shell navigation: forward routes with parameters, one step back, and sign-out, which
 * clears the shared user context before returning to the root start page.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;

public class NavigationService(IMyAppContext appContext) : INavigationService
{
    public Task Navigate2Async(string route, NavigationParameters parameters) => Shell.Current.GoToAsync(route, parameters);

    public Task GoBackAsync() => Shell.Current.GoToAsync("..");

    public Task SignOutAsync()
    {
        // The user is cleared before navigating, so the start page already sees nobody signed in.
        appContext.UserId = null;
        appContext.UserName = null;
        return Shell.Current.GoToAsync("//StartPage");
    }
}
