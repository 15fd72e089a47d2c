/*
 * Declares accounting enumerations and one contract. IContabilizable exposes a ContabilizarDocInfo
 * plus one method per kind of accounting line, each taking an IMovimientoContable. The enums name
 * exogena concepts, diagnosis codes, special movements and accounting rubros, and
 * TipoRegistroContable holds one-letter row-type codes.
 */
namespace EvvaRex.Modelos.Shared.Contabilidad
{
    /// <summary>
    /// Only three values exist, 0 to 2; the longer names are aliases for them.
    /// </summary>
    public enum ConceptosExogena
    {
        IngresosBrutos,
        AbonosEnCuenta,
        Compras,
        ComprasBienesYServicios = Compras,
        IngresosBrutosRecibidos = IngresosBrutos,
        TotalAbonosRecibidosEnCuenta = AbonosEnCuenta,
    }

    /// <summary>
    /// SinDiagnostico through DocumentoHuerfano run from 0 to 12, so ABONES_DIFERIDOS = 13
    /// continues with no gap. The upper-case names after PROBLEMA_CON_IMPUESTOS are aliases;
    /// NINGUNO and SinDiagnostico, for example, are both 0.
    /// </summary>
    public enum Diagnostico
    {
        SinDiagnostico,
        DescuadreCentesimas,
        ImpuestoNoAplicadoEnPagoRecaudo,
        VentaContadoSinRecaudo,
        LegalizarAnticipoProvMayVlrAplicadoAnticipo,
        ModuloNoSeContabiliza,
        PosMayorValorCaja,
        PosMenorValorCaja,
        PosSinRecaudar,
        DosTarifasImpuestoEgresoLibre,
        RecaudoMayorQueValorAplicado,
        DocumentoNoExiste,
        DocumentoHuerfano,
        ABONES_DIFERIDOS = 13,
        DOCUMENTO_EN_OTRA_DB = 14,
        MULTIPLES_IMPUESTOS_PARA_UN_TOTAL = 15,
        PROBLEMA_CON_IMPUESTOS = 16,
        DESCUADRE_POR_CENTECIMAS = DescuadreCentesimas,
        DOCUMENTO_HUERFANO = DocumentoHuerfano,
        FACTURACIONPOS_SIN_RECAUDAR = PosSinRecaudar,
        MAYOR_VALOR_AL_RECAUDAR = PosMayorValorCaja,
        MENOR_VALOR_AL_RECAUDAR = PosMenorValorCaja,
        MODULO_NO_CONTABILIZA = ModuloNoSeContabiliza,
        NINGUNO = SinDiagnostico,
        VENTA_DE_CONTADO_SIN_RECAUDO = VentaContadoSinRecaudo,
        APLICADO_ANTICIPO_MAYOR_EN_LEGALIZAR = LegalizarAnticipoProvMayVlrAplicadoAnticipo,
    }

    /// <summary>
    /// The ten Contabilizar methods share one shape: each takes one IMovimientoContable and returns
    /// nothing, so any outcome is a side effect.
    /// </summary>
    public interface IContabilizable
    {
        ContabilizarDocInfo Info { get; set; }
        void ContabilizarDeduccionComoAnticipo(Transaccional.IMovimientoContable item);
        void ContabilizarAnticipo(Transaccional.IMovimientoContable item);
        void ContabilizarProductoServicio(Transaccional.IMovimientoContable item);
        void ContabilizarDeduccion(Transaccional.IMovimientoContable item);
        void ContabilizarRetencion(Transaccional.IMovimientoContable item);
        void ContabilizarImpuesto(Transaccional.IMovimientoContable item);
        void ContabilizarCajaBanco(Transaccional.IMovimientoContable item);
        void ContabilizarDiferido(Transaccional.IMovimientoContable item);
        void ContabilizarCartera(Transaccional.IMovimientoContable item);
        void ContabilizarMaterial(Transaccional.IMovimientoContable item);
    }

    /// <summary>
    /// NoAplica is 0, AjusteAlpeso 1 and AjusteEnCambio 2, so SaldoAFavor = 3 writes out the next
    /// value explicitly.
    /// </summary>
    public enum MovimientosContablesEspeciales
    {
        NoAplica,
        AjusteAlpeso,
        AjusteEnCambio,
        SaldoAFavor = 3,
    }
    /// <summary>
    /// AnticiposComoDescuentos through AjusteAlPeso run from 0 to 11, so the explicit members
    /// continue from 12 to 23 with no gap.
    /// </summary>
    public enum RubrosContables
    {
        AnticiposComoDescuentos,
        Anticipos,
        Items,
        Deducciones,
        Retenciones,
        Impuestos,
        CajaBancos,
        Diferidos,
        Cartera,
        Anulado,
        Materiales,
        AjusteAlPeso,
        BASE_ACUMULADA_VALORES_CUADRE = 12,
        BASE_CONTABILIZADO = 13,
        BASE_IMPUESTO = 14,
        BASE_IMPUESTO_ANTICIPO = 15,
        BASE_RETEICA = 16,
        BASE_RETEICA_ANTICIPO = 17,
        BASE_RETEIVA = 18,
        BASE_RETEIVA_ANTICIPO = 19,
        BASE_RETENCION_A_LA_FUENTE = 20,
        BASE_RETENCION_A_LA_FUENTE_ANTICIPO = 21,
        CONTABILIZADO_IMPUESTO = 22,
        VALOR_CONTABILIZADO = 23,
    }

    /// <summary>
    /// The codes are one-character strings, so compare them as strings, not as char values.
    /// </summary>
    public static class TipoRegistroContable
    {
        public const string Detalle = "D";
        public const string Total = "T";
        public const string Impuesto = "I";
    }
}
