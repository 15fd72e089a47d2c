/*
 * Portfolio entry types, numbered implicitly from CxCCuentaPorCobrar (0) to Indefinido (9), then
 * NotaDbCr fixed at 10. Every other name after Indefinido is an alias of an earlier member and
 * takes no number of its own.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoCartera
    {
        CxCCuentaPorCobrar,
        CxCAnticipo,
        CxCNota,
        CxCOtrosIngresos,
        CxPCuentaPorPagar,
        CxPAnticipo,
        CxPNotaPorAplicar,
        CxPOtrosEgresos,
        CxCNotaPorAplicar,
        Indefinido,
        /// <summary>
        /// Parsing any of these alias names gives the base member's value, for example
        /// CuentasXPagar gives 4.
        /// </summary>
        CuentasPorCobrar = CxCCuentaPorCobrar,
        CuentasXCobrar = CxCCuentaPorCobrar,
        Cobrar = CxCCuentaPorCobrar,
        CuentasPorPagar = CxPCuentaPorPagar,
        CuentasXPagar = CxPCuentaPorPagar,
        Pagar = CxPCuentaPorPagar,
        AnticipoDeClientes = CxCAnticipo,
        AnticiposVentas = CxCAnticipo,
        AnticipoAProveedores = CxPAnticipo,
        AnticiposCompras = CxPAnticipo,
        /// <summary>
        /// Without the explicit 10, this member would take the previous member's value plus one:
        /// AnticiposCompras (5) + 1 = 6, the same value as CxPNotaPorAplicar.
        /// </summary>
        NotaDbCr = 10,
        AnticiposPorCobrar = CxCAnticipo,
        AnticiposPorPagar = CxPAnticipo,
        CarteraPorCobrar = CxCCuentaPorCobrar,
        CarteraPorPagar = CxPCuentaPorPagar,
        Cuentasporpagar = CxPCuentaPorPagar,
    }
}
