/*
 * A supplier order as a row in the orders list; every property is plainly settable except
 * StatutIconSource, which is derived.
 */
namespace RentaRio.Models;

/// <summary>
/// A supplier order in the orders list, with its totals.
/// </summary>
public class CofListItem
{
    public Guid Id { get; set; }
    public string CodeJou { get; set; } = string.Empty;
    public int NumDoc { get; set; }
    public string RefDoc { get; set; } = string.Empty;
    public DateTime DateDoc { get; set; }
    public string AliasFourn { get; set; } = string.Empty;
    public string NomFourn { get; set; } = string.Empty;
    public string AliasNomFourn { get; set; } = string.Empty;
    public string? VRef { get; set; }
    public string? NRef { get; set; }
    public int NbrArtTot { get; set; }
    public decimal QuCofTot { get; set; }
    public bool IsOpen { get; set; }

    /// <summary>
    /// Recomputed from IsOpen on every read: open gives cof_open.png, anything else cof_closed.png.
    /// </summary>
    public string StatutIconSource => IsOpen ? "cof_open.png" : "cof_closed.png";
}
