namespace RentaRio.Models;

/// <summary>
/// An article with its variant codes, and the serial and lot numbers of what is received.
/// </summary>
public interface IArtRefVentilLot
{
    string RefArticle { get; }
    string? CodeVentil1 { get; }
    string? CodeVentil2 { get; }
    string? CodeVentil3 { get; }
    string? NumSerie { get; }
    string? NumLot { get; }
}
