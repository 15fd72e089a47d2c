namespace EvvaRex.Modelos.Shared.Contabilidad
{
    public enum ConceptosExogena
    {
        IngresosBrutos,
        AbonosEnCuenta,
        Compras
    }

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
        DocumentoHuerfano
    }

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

    public enum MovimientosContablesEspeciales
    {
        NoAplica,
        AjusteAlpeso,
        AjusteEnCambio
    }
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
        AjusteAlPeso
    }

    public static class TipoRegistroContable
    {
        public const string Detalle = "D";
        public const string Total = "T";
        public const string Impuesto = "I";
    }
}
