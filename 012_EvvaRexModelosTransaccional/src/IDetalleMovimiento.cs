namespace EvvaRex.Modelos.Transaccional
{
    using System;
    using System.Collections.Generic;

    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Enums;

    /// <summary>
    /// Contract for one document line shared by order, novelty and movement details; most members
    /// are persisted fields, the rest drive calculation and binding.
    /// </summary>
    public interface IDetalleMovimiento : IControlable
    {
        /// <summary>
        /// Holds the name of the last field a behavior changed, so recalculation can tell which
        /// input moved.
        /// </summary>
        string LastFieldAfectedByBehavior { get; set; }

        bool IsReadOnly { get; set; }

        DetalleMovimientoAuxiliar Auxiliar { get; set; }

        bool BitGenerarOPAlvender { get; set; }

        /// <summary>
        /// Nullable link to a grama movement; null means the line has no grama.
        /// </summary>
        decimal? GramaMovimientoId { get; set; }

        short? IntIdEstadoItem { get; set; }

        short IntStatus { get; set; }

        decimal NumIdContrato { get; set; }

        IDetalleMovimientoDetallesAdicionalStatus EstadoDetallesAdcionales { get; set; }

        decimal? NumIdConceptoEmpaque { get; set; }

        /// <summary>
        /// Packaging fields together describe quantity in packs, for example 3 packs of 12 units
        /// each.
        /// </summary>
        decimal NumCantidadEmpaques { get; set; }

        decimal NumCantidadPorEmpaque { get; set; }

        /// <summary>
        /// NumCantidad is the effective quantity; NumCantidadDigitada keeps what was typed and
        /// stays null when nothing was entered.
        /// </summary>
        decimal NumCantidad { get; set; }

        decimal? NumCantidadDigitada { get; set; }

        decimal? NumCantidadRechazada { get; set; }

        decimal NumCantidadPerdidasRupturas { get; set; }

        decimal? NumIdDiagnostico { get; set; }

        int? GrupoEmpaque { get; set; }

        decimal? NumIdEmpaque { get; set; }

        decimal? NumIdTercero { get; set; }

        string CodigoConceptoEmpaque { get; set; }

        string CustCode { get; set; }

        string IdProduccion { get; set; }

        /// <summary>
        /// AIU components are carried per line as separate decimal values.
        /// </summary>
        decimal Aiu_A { get; set; }

        decimal Aiu_I { get; set; }

        decimal Aiu_U { get; set; }

        decimal NumIdTransaccion { get; set; }

        decimal? IdDoc { get; set; }

        decimal? NumIdtransaccionreferencia { get; set; }

        decimal NumValorBruto { get; set; }

        decimal? NumIdtransaccionParent { get; set; }

        string StrIdDocumentoCausacion { get; set; }

        short NumCuotas { get; set; }

        string StrListaCiclos { get; set; }

        decimal? NumIdServicio { get; set; }

        decimal NumIdConcepto { get; set; }

        string UPCCode { get; set; }

        int? IntIdTiempo { get; set; }

        int IntIdEmpresa { get; set; }

        int IntIdDocumento { get; set; }

        decimal NumDocumentonumero { get; set; }

        string StrIdDocumento { get; set; }

        string StrIdDocumentoCruce { get; set; }

        string StrIdDocumentoCruceOriginal { get; set; }

        string StrIdDocumentoPresupuesto { get; set; }

        string StrIdDocumentoreferencia { get; set; }

        decimal NumIdprecio { get; set; }

        decimal NumCantidadDespachada { get; set; }

        decimal NumValorFacturacion { get; set; }

        int IntIdModulo { get; set; }

        decimal? NumIdProyectoCliente { get; set; }

        Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }

        /// <summary>
        /// Underlying backing property for Merlin_ConceptosFacturacionEmpaque.
        /// By default, this instance must be created by the DocMgr_Loader Loader!
        /// </summary>
        Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionEmpaque { get; set; }

        int? IntIdUM { get; set; }

        int? IntIdUM_Opc { get; set; }

        decimal? NumCantidad_Opc { get; set; }

        decimal NumValorMonedaTrans { get; set; }

        decimal NumCostoUnitaro { get; set; }

        decimal NumCostoTotal { get; set; }

        int IntIdLista { get; set; }

        decimal NumValor { get; set; }

        /// <summary>
        /// Credit or debit marker kept as a string.
        /// </summary>
        string StrIdCr_Db { get; set; }

        int? IntIdBodega { get; set; }

        int? IntIdBodegaPara { get; set; }

        int? IntIdMovimientoInv { get; set; }

        string StrObservacionConcepto { get; set; }

        decimal NumValorDescuentoComercial { get; set; }

        decimal? NumPorcentajeDescuento { get; set; }

        /// <summary>
        /// Tells how NumPorcentajeDescuento and NumValorDescuentoComercial are to be read.
        /// </summary>
        ModoDescuento ModoDescuento { get; set; }

        decimal? NumIdTerceroVendedor { get; set; }

        int? IntIdConceptoTransaccional { get; set; }

        decimal NumCantidadObsequio { get; set; }

        //Alquileres.
        decimal? NumCantidadPeriodosAlquiler { get; set; }

        /// <summary>
        /// Para forzar el valor de la facturaciòn en lugar de leerlo de la lista de precios o realizarlo mediante un cálculo automático.
        /// </summary>
        decimal? NumValorFacturacionDigitado { get; set; }

        int IntTipoRegistro { get; set; }

        /// <summary>
        /// Gets or sets the observaciones del detalle especificado en el momento de crear la linea.
        /// </summary>
        /// <value>Observaciones</value>
        string DetalleAdicional { get; set; }

        /// <summary>
        /// Context-specific for Fashion ERP.
        /// </summary>
        string PO { get; set; }

        /// <summary>
        /// Context-specific for Fashion ERP.
        /// </summary>
        string SP { get; set; }

        /// <summary>
        /// Context-specific for Fashion ERP.
        /// </summary>
        string OrdenCliente { get; set; }

        string StrUsuarioGenera { get; set; }

        DateTime DatFechaGenera { get; set; }

        /// <summary>
        /// The underlaying list of impuestos instance of this detail.
        /// This property must be handled exclusively by the child Merlin_Movimientos_Pedidos_Detalle and Merlin_Movimientos_Detalle classes!
        /// </summary>
        ICollection<Merlin_Movimientos_Novedades_Impuestos> Merlin_Movimientos_Novedades_Impuestos { get; set; }

        /// <summary>
        /// The underlaying list of impuestos instance of this detail.
        /// This property must be handled exclusively by the child Merlin_Movimientos_Pedidos_Detalle and Merlin_Movimientos_Detalle classes!
        /// </summary>
        ICollection<Merlin_Movimientos_Pedidos_Impuestos> Merlin_Movimientos_Pedidos_Impuestos { get; set; }

        /// <summary>
        /// The underlaying list of impuestos instance of this detail.
        /// This property must be handled exclusively by the child Merlin_Movimientos_Pedidos_Detalle and Merlin_Movimientos_Detalle classes!
        /// </summary>
        ICollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { get; set; }

        ICollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote { get; set; }

        /// <summary>
        /// Se utiliza para evitar que la propiedad dispare los eventos de cálculo con los impuestos.
        /// </summary>
        bool DontHandleOnPropertyChanged { get; set; }

        /// <summary>
        /// Origen del movimiento en el cual es creado el detalle.
        /// </summary>
        OrigenDelMovimiento OrigenMov { get; }

        /// <summary>
        /// Instancia al maestro de la unidad de medida.
        /// </summary>
        /// <remarks>
        /// En el constructor de la clase Merlin_Movimientos_Detalle y en otros, debe crearse el detalle de esta propiedad
        /// </remarks>
        Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida { get; set; }

        /// <summary>
        /// Instancia de la entidad Merlin_Contratos en detalle para poder acceder a propiedades del tercero.
        /// </summary>
        Merlin_Contratos Merlin_Tercero_Detalle { get; set; }

        Merlin_ListaPreciosdetalle Merlin_ListaPreciosdetalle { get; set; }

        string DocumentoReferencia { get; set; }

        /// <summary>
        /// Indica si el registro fue guardado en la BD. Este valor es inignorado al guardar.
        /// </summary>
        /// <value></value>
        bool RegistroConfirmado { get; set; }

        /// <summary>
        /// Versión del registro para control de cambios.
        /// </summary>
        int Version { get; set; }

        /// <summary>
        /// FirstCustBoxId with contains the first CustomerId value of the first DocumentoDetalle record
        /// that matches the OrdenCompraId with the quotation document id, it's used to populate
        /// the CustomerId fields in the results list WHEN REPORTING a Packing List.
        /// </summary>
        int? FirstCustBoxId { get; set; }

        int? IntIdCentroDeCostos { get; set; }

        Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto { get; set; }

        /// <summary>
        /// Indicates that this record must set 0 to the value property even when the AllowZeroAmount setting in the Movement Definition
        /// is disabled.
        /// </summary>
        bool PermitirValorCero { get; set; }

        /// <summary>
        /// Forza la validación de propiedad.
        /// </summary>
        bool ForzarValidacion { get; set; }

        /// <summary>
        /// SubTotal, ValorTotalImpuestos and SaldoCartera are computed totals exposed for binding.
        /// </summary>
        decimal SubTotal { get; set; }

        decimal ValorTotalImpuestos { get; set; }

        decimal SaldoCartera { get; set; }

        bool InvNegativo { get; set; }

        bool CapturarInfoLotes { get; set; }

        /// <summary>
        /// Tax list seen through IImpuestos; NewImpuesto and RemoveImpuesto are the means to change
        /// it.
        /// </summary>
        ICollection<IImpuestos> Impuestos { get; set; }

        Merlin_INV_Bodegas Merlin_INV_Bodegas { get; set; }

        decimal? ValorImpuestoDescontado { get; set; }

        /// <summary>
        /// Creates a tax entry of the implementer's concrete type.
        /// </summary>
        IImpuestos NewImpuesto();

        void RemoveImpuesto(IImpuestos impuesto);

        /// <summary>
        /// LockINPC_Propagation and UnLockINPC_Propagation are meant to be called in pairs around
        /// bulk edits so change notifications do not cascade while fields are set.
        /// </summary>
        void LockINPC_Propagation();

        void UnLockINPC_Propagation();

        /// <summary>
        /// Originally, this method must be called from the ViewModel upon lost focus from the text box bound to NumValorFacturacion and after
        /// a Validation was carried out with success.
        /// </summary>
        /// <param name="field">Name of the field updated.</param>
        void OnPropertyChanged(string field);
    }
}
