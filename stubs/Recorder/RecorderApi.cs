// Stand-in for the recorder web API that the app's Proxy calls: an in-memory store seeded from
// seed.json, answering each path under {dossier}/recorder/ with the real work done here.
using System.Text.Json;

namespace Recorder;

public static class RecorderApi
{
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var store = JsonSerializer.Deserialize<Store>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")),
            new JsonSerializerOptions(JsonSerializerDefaults.Web))!;

        var api = app.MapGroup("/{dossier}/recorder").AddEndpointFilter(async (context, next) =>
            store.Dossiers.Contains((string)context.HttpContext.GetRouteValue("dossier")!)
                ? await next(context)
                : Results.Text($"Unknown dossier '{context.HttpContext.GetRouteValue("dossier")}'.", statusCode: 404));

        api.MapPost("/signin", (SignIn signIn) =>
            store.Users.FirstOrDefault(u => string.Equals(u.UserName, signIn.UserName, StringComparison.OrdinalIgnoreCase) && u.Password == signIn.Password)
                is { } user
                ? Results.Ok(new { user.Id, user.Name })
                : Results.Text("Wrong user name or password.", statusCode: 401));

        api.MapGet("/cofs/userid={userId:guid}", (Guid userId) =>
            store.Locked(() => store.Cofs.Where(c => c.UserId == userId).Select(c => new
            {
                c.Id, c.CodeJou, c.NumDoc, RefDoc = c.RefDoc, c.DateDoc, c.AliasFourn, c.NomFourn, AliasNomFourn = c.AliasNomFourn,
                c.VRef, c.NRef, NbrArtTot = c.Items.Count, QuCofTot = c.Items.Sum(i => i.QuCde), c.IsOpen
            }).ToList()));

        api.MapGet("/cofs/{id:guid}", (Guid id) => store.Locked(() => store.Cofs.FirstOrDefault(c => c.Id == id) is { } cof
            ? Results.Ok(new
            {
                cof.Id, cof.DateDoc, cof.AliasNomFourn, cof.VRef, cof.NRef, NbrArtTot = cof.Items.Count,
                NbrArtSolde = cof.Items.Count(i => store.Remaining(i) > 0), QuCofTot = cof.Items.Sum(i => i.QuCde),
                QuSolde = cof.Items.Sum(i => Math.Max(store.Remaining(i), 0)), cof.IsOpen, StatutText = cof.IsOpen ? "Open" : "Closed"
            })
            : NotFound("order")));

        api.MapGet("/cofs/{id:guid}/articles", (Guid id) => store.Locked(() => store.ItemList(id, _ => true)));

        api.MapGet("/cofs/{id:guid}/articles/search={search}", (Guid id, string search) => store.Locked(() => store.ItemList(id, i =>
            new[] { i.RefArticle, i.RefArtFou, i.RefArtFab }.Any(r => string.Equals(r, search.Trim(), StringComparison.OrdinalIgnoreCase)))));

        api.MapGet("/cofs/items/{id:guid}", (Guid id) => store.Locked(() => store.Cofs.SelectMany(c => c.Items).FirstOrDefault(i => i.Id == id) is { } item
            ? Results.Ok(new
            {
                item.Id, item.RefArticle, item.RefArtFou, item.RefArtFab, item.Libelle, item.Unite, item.CodeVentil1, item.CodeVentil2,
                item.CodeVentil3, item.ArtVentilText, item.QuCde, QuSolde = store.Remaining(item), item.DecimalesQu, item.Remarque
            })
            : NotFound("article")));

        api.MapPatch("/cofs/{id:guid}/blf-suite", (Guid id, Suite suite) => store.Locked(() =>
        {
            if (store.Cofs.FirstOrDefault(c => c.Id == id) is not { } cof)
            {
                return NotFound("order");
            }

            if (!cof.IsOpen)
            {
                return Results.Text($"The order {cof.RefDoc} is closed.", statusCode: 400);
            }

            var item = cof.Items.FirstOrDefault(i => i.RefArticle == suite.RefArticle && Same(i.CodeVentil1, suite.CodeVentil1)
                && Same(i.CodeVentil2, suite.CodeVentil2) && Same(i.CodeVentil3, suite.CodeVentil3));
            if (item == null)
            {
                return Results.Text($"The article {suite.RefArticle} {suite.CodeVentil1} is not in the order {cof.RefDoc}.", statusCode: 400);
            }

            var line = new Line(Guid.NewGuid(), item, suite.NumLivFou, DateTime.Today, suite.NumSerie, suite.NumLot, suite.Qu);
            store.Lines.Add(line);
            return Results.Ok(line.Id.ToString());
        }));

        api.MapGet("/cofs/{id:guid}/blfs-suites/articles", (Guid id) => store.Locked(() =>
            store.Lines.Join(store.Cofs.First(c => c.Id == id).Items, l => l.Item, i => i, (l, _) => l).Select(l => new
            {
                l.Id, l.Item.RefArticle, l.Item.ArtVentilText, l.Qu, l.Item.Libelle, RefDoc = l.NumLivFou, l.DateDoc,
                NumLotText = string.IsNullOrEmpty(l.NumLot) ? null : $"Lot {l.NumLot}",
                SerialText = string.IsNullOrEmpty(l.NumSerie) ? null : $"S/N {l.NumSerie}", l.Item.StockCasier
            }).ToList()));

        api.MapDelete("/blfs/items/{id:guid}", (Guid id) => store.Locked(() => store.Lines.RemoveAll(l => l.Id == id) > 0));

        return app;
    }

    static IResult NotFound(string what) => Results.Text($"No such {what}.", statusCode: 404);

    static bool Same(string? a, string? b) => (a ?? string.Empty) == (b ?? string.Empty);

    record SignIn(string UserName, string Password);

    record Suite(string NumLivFou, string RefArticle, string CodeVentil1, string CodeVentil2, string CodeVentil3, string NumSerie, string NumLot, decimal Qu);

    record Line(Guid Id, Item Item, string NumLivFou, DateTime DateDoc, string NumSerie, string NumLot, decimal Qu);

    record User(Guid Id, string Name, string UserName, string Password);

    record Item(Guid Id, string RefArticle, string? RefArtFou, string? RefArtFab, string Libelle, string? Unite, string? CodeVentil1,
        string? CodeVentil2, string? CodeVentil3, decimal QuCde, int DecimalesQu, string? Remarque, string? StockCasier)
    {
        public string ArtVentilText => string.Join(" / ", new[] { CodeVentil1, CodeVentil2, CodeVentil3 }.Where(c => !string.IsNullOrEmpty(c)));
    }

    record Cof(Guid Id, Guid UserId, string CodeJou, int NumDoc, DateTime DateDoc, string AliasFourn, string NomFourn, string? VRef,
        string? NRef, bool IsOpen, List<Item> Items)
    {
        public string RefDoc => $"{CodeJou}-{NumDoc}";

        public string AliasNomFourn => $"{AliasFourn} - {NomFourn}";
    }

    record Store(List<string> Dossiers, List<User> Users, List<Cof> Cofs)
    {
        public List<Line> Lines { get; } = [];

        public T Locked<T>(Func<T> read)
        {
            lock (Lines)
            {
                return read();
            }
        }

        public decimal Remaining(Item item) => item.QuCde - Lines.Where(l => l.Item == item).Sum(l => l.Qu);

        public object ItemList(Guid cofId, Func<Item, bool> match) => Cofs.First(c => c.Id == cofId).Items.Where(match)
            .Select(i => new { i.Id, i.RefArticle, i.Libelle, i.ArtVentilText, QuSolde = Remaining(i) }).ToList();
    }
}
