namespace EvvaRex.BussinessObjects.DataRepository;

/// <summary>
/// Row of the balance summary views (EvvaRex_vw_SaldosCarteraVencimiento_ResumenXTercero, _ResumenXNit,
/// _ResumenGeneral): one balance of a party and heading in an aging range; a null range is not yet due.
/// </summary>
public class SaldoCartera
{
    public decimal NumIdTercero { get; set; }
    public string StrNitUsuario { get; set; }
    public string StrNombreUsuario { get; set; }
    public int RubroCartera { get; set; }
    public short? RangoCartera { get; set; }
    public decimal? SaldoActual { get; set; }
}
