namespace EvvaRex.Modelos.Transaccional
{
    using System.Collections.Generic;

    using EvvaRex.Modelos.Shared.Base;

    /// <summary>
    /// Accounting entry contract sharing field names with line details so both can feed posting.
    /// </summary>
    public interface IMovimientoContable
    {
        decimal NumIdLote { get; set; }

        string StrCuenta { get; set; }

        string StrIdDocumento { get; set; }

        int IntIdComprobante { get; set; }

        string StrTipoDetalleTotal { get; set; }

        string StrIdDocumentoCruce { get; set; }

        int IntIdEmpresa { get; set; }

        decimal NumIdContrato { get; set; }

        string StrNit { get; set; }

        /// <summary>
        /// StrIdCrDb and StrIdCr_Db are two distinct members; both exist and neither stands in for
        /// the other.
        /// </summary>
        string StrIdCrDb { get; set; }

        /// <summary>
        /// NumValorContable is the posted amount and NumValorBase the base it was computed from.
        /// </summary>
        decimal NumValorContable { get; set; }

        decimal NumValorBase { get; set; }

        int IntPlazo { get; set; }

        string StrIdDocContable { get; set; }

        string StrIdDocContableCruce { get; set; }

        string StrDetalle { get; set; }

        int IntIdModulo { get; set; }

        int? IntIdCentroDeCostos { get; set; }

        decimal? NumPorcentajeImpuesto { get; set; }

        int IntTipoRegistro { get; set; }

        decimal NumCostoTotal { get; set; }

        decimal NumValor { get; set; }

        decimal NumValorFacturacion { get; set; }

        decimal NumCantidad { get; set; }

        string StrIdCr_Db { get; set; }

        int? IdCostoGasto { get; set; }

        string StrObservacionConcepto { get; set; }

        /// <summary>
        /// Collects accounting inconsistencies found for this entry.
        /// </summary>
        EstadoProceso InconsistenciasContables { get; set; }

        /// <summary>
        /// Reference transaction and document id link this entry back to its source line.
        /// </summary>
        decimal? NumIdtransaccionreferencia { get; set; }

        string StrIdDocumentoreferencia { get; set; }

        decimal NumValorMonedaTrans { get; set; }

        Merlin_cajas Merlin_cajas { get; set; }

        ICollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { get; set; }

        Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }

        Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get; set; }

        Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_EncDocCruce { get; set; }

        /// <summary>
        /// Instancia al maestro para acceder desde un registro Merlin_MovimientoContable a las propiedades de su Maestro (Tipos de Movimientos de Inventarios)
        /// </summary>
        Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento { get; set; }

        /// <summary>
        /// Instancia a la bodega de la cual se trata
        /// </summary>
        Merlin_INV_Bodegas Merlin_INV_Bodegas { get; set; }

        /// <summary>
        /// Instancia a la bodega opcional que se trata en el caso de que se trate de movimientos manuales o de traslados, en la cual
        /// se registra la bodega opcional.
        /// </summary>
        Merlin_INV_Bodegas Merlin_INV_Bodegas_Para { get; set; }

        /// <summary>
        /// Contract instance used to reach third party data from the entry.
        /// </summary>
        Merlin_Contratos Merlin_Tercero_Detalle { get; set; }

        /// <summary>
        /// Este es realmente un puente a la propiedad que existe en el encabezado y que declara si el movimiento
        /// está o no aprobado para producción.
        /// Fashion
        /// </summary>
        Merlin_Movimientos_Produccion DatosProduccion { get; }
    }
}
