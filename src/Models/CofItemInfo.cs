using RentaRio.Dtos;

namespace RentaRio.Models;

/// <summary>
/// An order item as received: the server's item plus the serial and lot numbers typed in.
/// </summary>
public class CofItemInfo : CofItemInfoDto, IArtRefVentilLot
{
    public string? NumSerie { get; set; }
    public string? NumLot { get; set; }
}
