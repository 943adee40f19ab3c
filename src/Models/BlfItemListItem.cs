/*
 * A received line as BlfItemsViewModel lists it: filtered on RefArticle and Libelle, shown with
 * RefArticle and Qu in the delete prompt, and deleted by Id.
 */
namespace RentaRio.Models;

/// <summary>
/// A line received on a supplier delivery note.
/// </summary>
public class BlfItemListItem
{
    public Guid Id { get; set; }
    public string RefArticle { get; set; } = string.Empty;
    public string? ArtVentilText { get; set; }
    public decimal Qu { get; set; }
    public string Libelle { get; set; } = string.Empty;
    public string RefDoc { get; set; } = string.Empty;
    public DateTime DateDoc { get; set; }
    public string? NumLotText { get; set; }
    public string? SerialText { get; set; }
    public string? StockCasier { get; set; }
}
