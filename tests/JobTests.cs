/*
 * Drives the app through the shared fixture's host with text commands ("tap", "type N", "pick N",
 * "back", "refresh"), then checks the page type, the rendered screen or the recorder's data. All
 * tests share one app and one recorder through the "app" collection, so each starts with SignIn or
 * OpenOrder, which return to the start from wherever the last test left off. Tests touching order
 * 12's remaining quantity read it first and assert a difference, since earlier tests may already
 * have received lines. Alerts are answered by queueing replies before the command that raises
 * them.
 */
using RentaRio.Views;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Views;

namespace Tests;

/// <summary>
/// Each job as a user does it, through the example's host.
/// </summary>
[Collection("app")]
public class JobTests(AppFixture app)
{
    /// <summary>
    /// The order in row 1 of the list: the quantity checks below compare it with what OpenOrder(1)
    /// shows.
    /// </summary>
    static readonly Guid Order12 = Guid.Parse("a0000000-0000-4000-8000-000000000012");

    [Fact]
    public void EveryRouteOpensWithItsViewModel()
    {
        // ErrorPage is exempt; for every other route the view model's type name is the route with
        // "Page" swapped for "ViewModel", e.g. "CofsListPage" gives "CofsListViewModel".
        foreach (var route in new[] { "ErrorPage", "LoginPage", "AppSettingsPage", "HomePage", "CofsListPage", "BrowseArtVentilsPage",
                     "LockCofPage", "GetArticlePage", "GetQuPage", "BlfItemsPage" })
        {
            var page = (Page)Routing.GetOrCreateContent(route, app.Host.Services);
            Assert.True(page is ErrorPage || page.BindingContext.GetType().Name == route.Replace("Page", "ViewModel"), route);
        }
    }

    [Fact]
    public void SettingsRefuseAnEmptyAddressAndAreSaved()
    {
        // Signing in first gives a known page to sign out from; with the shared settings' address
        // cleared, the assertion expects sign-out to land on the settings page.
        app.SignIn();
        var settings = app.Host.Services.GetRequiredService<AppSettings>();
        settings.EndPointUrl = string.Empty;
        app.Do("tap Sign out");
        Assert.IsType<AppSettingsPage>(app.Host.Page);

        // "type 1 " enters empty text in the address field, which Save must refuse.
        app.Do("type 1 ", "type 2 DEMO", "tap Save");
        Assert.Contains("A valid server address is required.", app.Screen);

        app.Do($"type 1 {app.Url}", "tap Save");
        Assert.IsType<LoginPage>(app.Host.Page);
        // Loading anew, rather than reading the instance from services, checks that Save wrote the
        // address out.
        Assert.Equal(app.Url, AppSettings.Load().EndPointUrl);
    }

    [Fact]
    public void SignInRefusesAWrongPasswordThenOpensHome()
    {
        app.SignIn("wrong");
        Assert.Contains("Wrong user name or password.", app.Screen);

        // Only the password is retyped; field 1 still holds the user name that SignIn typed.
        app.Do("type 2 marie-2026", "tap Sign in");
        Assert.IsType<HomePage>(app.Host.Page);
        Assert.Contains("Marie Leroy - DEMO", app.Screen);
    }

    [Fact]
    public void StartOpensTheOrdersAndSignOutGoesBackToSignIn()
    {
        app.SignIn();
        app.Do("refresh", "tap Start");
        Assert.IsType<CofsListPage>(app.Host.Page);

        app.Do("tap Sign out");
        Assert.IsType<LoginPage>(app.Host.Page);
        // Sign-out must also clear the user held in the app context.
        Assert.Null(app.Host.Services.GetRequiredService<IMyAppContext>().UserId);
    }

    [Fact]
    public void TheOrdersListShowsTheUsersOrdersAndEveryWordFilters()
    {
        app.SignIn();
        app.Do("tap Start");
        Assert.Contains("CF-18", app.Screen);
        // CF-21 is not among the signed-in user's orders, which ProxyTests lists as CF-12, CF-15
        // and CF-18.
        Assert.DoesNotContain("CF-21", app.Screen);

        // Every word must match: "dur" fits both orders, and "12" drops CF-18.
        app.Do("tap search.png", "type 1 dur 12");
        Assert.Contains("CF-12", app.Screen);
        Assert.DoesNotContain("CF-18", app.Screen);

        app.Do("type 1 dur zzz");
        Assert.DoesNotContain("CF-", app.Screen);
    }

    [Fact]
    public void NextNeedsTheDeliveryNoteNumber()
    {
        app.SignIn();
        app.Do("tap Start", "pick 1");
        Assert.Contains("DURAND - Durand Outillage", app.Screen);

        app.Do("tap Next");
        Assert.Contains("The supplier's delivery note number is required.", app.Screen);

        app.Do("type 1 BL-1", "tap Next");
        Assert.IsType<GetArticlePage>(app.Host.Page);
    }

    [Fact]
    public async Task ReceivingAnArticleLowersWhatRemainsToReceive()
    {
        var before = (await app.Proxy.GetCofAsync(Order12)).QuSolde;
        app.OpenOrder(1);
        app.Do("type 1 perc18", "tap Find");
        Assert.IsType<GetQuPage>(app.Host.Page);

        app.Do("type 3 0", "tap Save");
        Assert.Contains("The quantity must be greater than zero.", app.Screen);

        // Field 1 takes the serial; it comes back upper-cased with an "S/N " prefix, and 2 is
        // taken off the remaining quantity out of 89.5.
        app.Do("type 1 sn-7", "type 3 2", "tap Save");
        Assert.IsType<GetArticlePage>(app.Host.Page);
        Assert.Contains($"{before - 2} / 89.5", app.Screen);
        Assert.Contains(await app.Proxy.GetAllArticlesInBlfsSuitesAsync(Order12), l => l.SerialText == "S/N SN-7");
    }

    [Fact]
    public void SeveralVariantsAreListedAndAnUnknownReferenceIsSaid()
    {
        app.OpenOrder(1);
        app.Do("type 1 FORET", "tap Find");
        Assert.IsType<BrowseArtVentilsPage>(app.Host.Page);
        Assert.Contains("8MM", app.Screen);

        app.Do("pick 2");
        Assert.Contains("D-F08", app.Screen);

        // "back" returns from the variants list to the article search.
        app.Do("back", "type 1 nope", "tap Find");
        Assert.Contains("No article of this order matches this reference.", app.Screen);
    }

    [Fact]
    public void AClosedOrderHidesTheSearchAndReturnGoesBack()
    {
        // Row 3 is a closed order, so the article page offers no Find button.
        app.OpenOrder(3);
        Assert.DoesNotContain("<Find>", app.Screen);

        app.Do("tap Return");
        Assert.IsType<LockCofPage>(app.Host.Page);
    }

    [Fact]
    public async Task ALineIsDeletedOnlyOnceConfirmed()
    {
        var before = (await app.Proxy.GetCofAsync(Order12)).QuSolde;
        app.OpenOrder(1);
        // Receives 1.5 of CABLE and 1 of PERC18, then opens the list of received lines.
        app.Do("type 1 cable", "tap Find", "type 3 1.5", "tap Save", "type 1 perc18", "tap Find", "type 3 1", "tap Save", "tap Revise");
        Assert.Contains("CABLE", app.Screen);
        Assert.Contains("PERC18", app.Screen);

        // "câble" with an accent still matches CABLE, and it alone.
        app.Do("type 1 câble");
        Assert.Equal(1, app.Rows);

        app.Alerts.Enqueue("No");
        app.Do("pick 1");
        Assert.Contains("CABLE", app.Screen);

        app.Alerts.Enqueue("Yes");
        app.Do("pick 1");
        Assert.Equal(0, app.Rows);
        // Deleting CABLE gives its 1.5 back, so only PERC18's 1 stays off the balance.
        Assert.Equal(before - 1, (await app.Proxy.GetCofAsync(Order12)).QuSolde);
    }

    [Fact]
    public async Task ALineAlreadyGoneIsReportedNotThrown()
    {
        app.OpenOrder(1);
        app.Do("type 1 foret", "tap Find", "pick 1", "type 3 1", "tap Save", "tap Revise", "type 1 foret");
        // The line is deleted behind the app's back, so its list still shows a line that is
        // already gone.
        var line = (await app.Proxy.GetAllArticlesInBlfsSuitesAsync(Order12)).First(l => l.RefArticle == "FORET");
        Assert.True(await app.Proxy.DeleteBlfItem(line.Id));

        app.Alerts.Enqueue("Yes");
        // "Yes" confirms the deletion and "OK" dismisses the alert that reports the failure, whose
        // text lands in Output.
        app.Alerts.Enqueue("OK");
        app.Do("pick 1");
        Assert.Contains("This line could not be deleted: it no longer exists.", app.Output.ToString());
        Assert.Equal(0, app.Rows);
    }
}
