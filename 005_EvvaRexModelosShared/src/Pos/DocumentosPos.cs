/*
 * POS document kinds 0 to 4, all declared on one line.
 */
namespace EvvaRex.Modelos.Shared.Pos
{
    public enum DocumentosPos
    {
        FacturaPos = 0,FacturaElectronica=1,Remision=2,ReciboDeCaja=3,VentasDevolucion=4
    }
}
