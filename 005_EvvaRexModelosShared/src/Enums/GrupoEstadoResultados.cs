/*
 * Result groups fixed at 1–12, each with a Spanish description, plus aliases that reuse nine of
 * those values. Groups 4, 6 and 12 have no alias.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum GrupoEstadoResultados
    {
        [Enum(Description = "Ventas")]
        Ventas=1,
        [Enum(Description = "Notas Débito")]
        NotasDebito=2,
        [Enum(Description = "Notas Crédito y Devoluciones")]
        NotasCreditoyDevoluciones=3,
        [Enum(Description = "Otros Ingresos")]
        OtrosIngresos=4,
        [Enum(Description = "Egresos")]
        Egresos=5,
        [Enum(Description = "Otros Egresos")]
        OtrosEgresos=6,
        [Enum(Description = "Causación de Compras")]
        CausaciondeCompras=7,
        [Enum(Description = "Notas Débito y devoluciones Cxp")]
        NotasDebitoydevolucionesCxP=8,
        [Enum(Description = "Notas Crédito Cxp")]
        NotasCreditoCxP=9,
        [Enum(Description = "Recaudos")]
        Recaudos=10,
        [Enum(Description = "Pagos")]
        Pagos=11,
        [Enum(Description = "Cruce de Cuentas")]
        CrucedeCuentas=12,
        /// <summary>
        /// The aliases have no description of their own. For a shared value such as 1, .NET does
        /// not fix whether ToString or Enum.GetName reports Ventas or VentasContado, so code that
        /// reads descriptions by name can land on the undescribed one.
        /// </summary>
        VentasContado = Ventas,
        VentasNotaDebito = NotasDebito,
        VentasNotaCreditoyDev = NotasCreditoyDevoluciones,
        EgresosTotales = Egresos,
        ComprasTotales = CausaciondeCompras,
        ComprasNotaDebito = NotasDebitoydevolucionesCxP,
        ComprasNotaCreditoyDev = NotasCreditoCxP,
        RecaudosTotalesCaja = Recaudos,
        GastosTotalesCaja = Pagos
    }
}
