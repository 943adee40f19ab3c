/*
 * Calls the app's own Proxy directly against the recorder, each test signing in first. The first
 * test reads orders and items, receives a quantity, then deletes that line and checks the balance
 * returns to its start. The second checks which bad inputs throw before any request and which come
 * back from the server as HttpRequestException carrying its message.
 */
using System.Net.Http;
using RentaRio;
using RentaRio.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;

namespace Tests;

/// <summary>
/// The app's own Proxy, from its services, against the recorder stand-in.
/// </summary>
[Collection("app")]
public class ProxyTests(AppFixture app)
{
    /// <summary>
    /// Order 12 is open; order 18 is closed, as the refusal below shows.
    /// </summary>
    static readonly Guid Order12 = Guid.Parse("a0000000-0000-4000-8000-000000000012");
    static readonly Guid Order18 = Guid.Parse("a0000000-0000-4000-8000-000000000018");

    Proxy Proxy => app.Proxy;

    static CofItemInfo Item(string refArticle, string? codeVentil1 = null) => new() { RefArticle = refArticle, CodeVentil1 = codeVentil1 };

    [Fact]
    public async Task EachCallReadsAndChangesTheRecorder()
    {
        app.SignIn();
        var orders = await Proxy.GetCofsAsync(Guid.Parse(app.Host.Services.GetRequiredService<IMyAppContext>().UserId!));
        Assert.Equal(["CF-12", "CF-15", "CF-18"], orders.Select(o => o.RefDoc));
        Assert.Equal(4, (await Proxy.GetAllCofItemsAsync(Order12)).Count);
        // The search ignores case: "d-f06" finds exactly one item.
        var drill = Assert.Single(await Proxy.SearchCofItemsAsync(Order12, "d-f06"));
        Assert.Equal("6MM", (await Proxy.GetCofItemAsync(drill.Id)).CodeVentil1);
        var before = (await Proxy.GetCofAsync(Order12)).QuSolde;

        // Lower-case input comes back upper-cased, with a "Lot " prefix on the lot number.
        await Proxy.SuiteCofArticleAsync(Order12, "bl-9", new CofItemInfo { RefArticle = "foret", CodeVentil1 = "6mm", NumLot = "l1" }, 3);
        Assert.Equal(before - 3, (await Proxy.GetCofAsync(Order12)).QuSolde);
        var line = (await Proxy.GetAllArticlesInBlfsSuitesAsync(Order12)).Single(l => l.RefDoc == "bl-9");
        Assert.Equal(("6MM", "Lot L1"), (line.ArtVentilText, line.NumLotText));

        Assert.True(await Proxy.DeleteBlfItem(line.Id));
        // A second delete of the same line returns false instead of throwing.
        Assert.False(await Proxy.DeleteBlfItem(line.Id));
        Assert.Equal(before, (await Proxy.GetCofAsync(Order12)).QuSolde);
    }

    [Fact]
    public async Task SuiteIsCheckedBeforeSendingAndRefusedByTheServer()
    {
        app.SignIn();
        // Assert.Throws rather than ThrowsAsync: the check must throw during the call itself,
        // before any Task is returned.
        Assert.Throws<ApplicationException>(() => { _ = Proxy.SuiteCofArticleAsync(Order12, "", Item("PERC18"), 1); });
        Assert.Throws<ApplicationException>(() => { _ = Proxy.SuiteCofArticleAsync(Order12, "BL", Item(""), 1); });
        Assert.Throws<ApplicationException>(() => { _ = Proxy.SuiteCofArticleAsync(Order12, "BL", Item("PERC18"), 0); });

        var closed = await Assert.ThrowsAsync<HttpRequestException>(() => Proxy.SuiteCofArticleAsync(Order18, "BL", Item("MARTEAU"), 1));
        Assert.Equal("The order CF-18 is closed.", closed.Message);
        var unknown = await Assert.ThrowsAsync<HttpRequestException>(() => Proxy.SuiteCofArticleAsync(Order12, "BL", Item("FORET", "9MM"), 1));
        Assert.Contains("not in the order", unknown.Message);

        var settings = app.Host.Services.GetRequiredService<AppSettings>();
        // Changing the shared settings sends the next call with a dossier the server does not
        // know; finally restores "DEMO" for the tests that follow.
        settings.DossierName = "NOPE";
        try
        {
            Assert.Equal("Unknown dossier 'NOPE'.", (await Assert.ThrowsAsync<HttpRequestException>(() => Proxy.GetCofAsync(Order12))).Message);
        }
        finally
        {
            settings.DossierName = "DEMO";
        }
    }
}
