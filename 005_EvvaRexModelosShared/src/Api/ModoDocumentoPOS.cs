/*
 * Point-of-sale document modes valued zero to eight, with None as the zero default; the last four
 * members are aliases of Electronica, Pos, TrasladoPosCxC and TrasladoPosElectronicoCxC.
 */
namespace EvvaRex.Modelos.Shared.Api
{
    public enum ModoDocumentoPOS
    {
        None = 0,

        Pos = 1,

        Electronica = 2,

        TrasladoPosCxC = 3,

        TrasladoPosElectronicoCxC = 4,

        Remision = 5,
        VentaComanda = 6,
        ElectronicaComanda = 7,
        EnviarPlazaComanda = 8,
        FacturaVentaElectronica = Electronica,
        FacturaVentaClasica = Pos,
        Traslado_Restaurante_CxC = TrasladoPosCxC,
        Traslado_Restaurante_CxC_Electronico = TrasladoPosElectronicoCxC,
    }
}
