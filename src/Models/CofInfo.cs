namespace RentaRio.Models;

/// <summary>
/// An order's header; the "Solde" totals are what remains to receive.
/// </summary>
public class CofInfo
{
    public Guid Id { get; set; }
    public DateTime DateDoc { get; set; }
    public string AliasNomFourn { get; set; } = string.Empty;
    public string? VRef { get; set; }
    public string? NRef { get; set; }
    public int NbrArtTot { get; set; }
    public int NbrArtSolde { get; set; }
    public decimal QuCofTot { get; set; }
    public decimal QuSolde { get; set; }
    public bool IsOpen { get; set; }
    public string StatutText { get; set; } = string.Empty;
}
