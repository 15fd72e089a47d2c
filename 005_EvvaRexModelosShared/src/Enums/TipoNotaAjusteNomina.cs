/*
 * Payroll adjustment note kinds 0 to 2, 99 and 100 to 102, with several spellings for 0, 1 and 99.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoNotaAjusteNomina
    {
        NoAplica = 0,
        Reemplazar = 1,
        Eliminar = 2,
        Reenviar=99,
        AjusteNomina = 100,
        MODIFICA = 101,
        Sustituir = 102,
        REEMPLAZA = Reemplazar,
        NINGUNA = NoAplica,
        Ninguna = NoAplica,
        None = NoAplica,
        Reenvio = Reenviar,
    }
}
