/*
 * Flat data for one order item; AddMappersLocal registers a Mapster mapping from it to
 * CofItemInfo, which derives from it and adds the serial and lot numbers.
 */
namespace RentaRio.Dtos;

public class CofItemInfoDto
{
    public Guid Id { get; set; }
    public string RefArticle { get; set; } = string.Empty;
    public string? RefArtFou { get; set; }
    public string? RefArtFab { get; set; }
    public string Libelle { get; set; } = string.Empty;
    public string? Unite { get; set; }
    public string? CodeVentil1 { get; set; }
    public string? CodeVentil2 { get; set; }
    public string? CodeVentil3 { get; set; }
    public string? ArtVentilText { get; set; }
    public decimal QuCde { get; set; }
    public decimal QuSolde { get; set; }
    public int DecimalesQu { get; set; }
    public string? Remarque { get; set; }
    public string? ImageUrl { get; set; }
}
