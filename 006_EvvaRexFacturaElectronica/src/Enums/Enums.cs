/*
 * Three enumerations; the zero member of each is the default value of an unassigned field.
 */
namespace EvvaRex.FacturaElectronica.Enums
{
    public enum ModoEnvio
    {
        Individual = 0,
        Set = 1,
    }

    public enum TipoSetPruebas
    {
        None = 0,
        FacturacionElectronica = 1,
        DocumentoSoportePOS = 2,
        NotaCredito = 3,
        NotaDebito = 4,
    }

    public enum Status
    {
        UnkNown = 0,
        /// <summary>
        /// Numbered implicitly after UnkNown, so Yes is 1 and No is 2.
        /// </summary>
        Yes,
        No
    }
}
