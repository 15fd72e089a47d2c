/*
 * Invoicing resolution kinds numbered 0 to 9 without gaps; Indeterminada (0) is the default value.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoResolucionFacturacion
    {
        Indeterminada=0,
        FacturacionElectronica=1,
        Contingencia=2,
        FacturacionPorComputador=3,
        FacturacionPapel=4,
        FacturacionElectronicaRangoDePruebas=5,
        FacturacionPos=6,
        DocumentoSoporte=7,
        DocumentoEquivalenteElectronico=8,
        FacturacionNoElectronica = 9,
    }
}
