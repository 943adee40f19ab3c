/*
 * A found order item; its Id is passed to GetQuPage as IdCofItem.
 */
namespace RentaRio.Models;

public class CofItemListItem
{
    public Guid Id { get; set; }
    public string RefArticle { get; set; } = string.Empty;
    public string Libelle { get; set; } = string.Empty;
    public string? ArtVentilText { get; set; }
    public decimal QuSolde { get; set; }
}
