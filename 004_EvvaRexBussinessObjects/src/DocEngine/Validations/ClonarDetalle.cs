/*
 * Maps an order detail line (Merlin_Movimientos_Pedidos) onto a movement line (Merlin_Movimientos)
 * by plain property-to-property assignment. A single static method takes both objects, reads each
 * listed property from the source and writes it to the target in one pass, with no lookups,
 * conversions or recalculation. The caller owns both objects and sees the result only through the
 * changed target, since nothing is returned. The copy runs in three groups: internal behavior
 * properties, the order fields themselves, and the related entity objects.
 */
namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    using EvvaRex.Modelos.Shared.Transaccional;

    /// <summary>
    /// Holds no fields, so calls share no state between them; its one method is the whole mapping.
    /// </summary>
    public static class ClonarDetalle
    {
        /// <summary>
        /// Copia las propiedades de un detalle de pedido Merlin_Movimientos_Pedidos a un detalle de movimiento Merlin_Movimientos.
        /// </summary>
        public static void ClonarPedido_Factura(Merlin_Movimientos_Pedidos source, Merlin_Movimientos target)
        {
            // Propiedades internas particulares del detalle
            target.TableType = source.TableType;
            // Neither argument is checked: a null source or target raises NullReferenceException
            // on the first assignment, before any target property has changed.
            target.LastFieldAfectedByBehavior = source.LastFieldAfectedByBehavior;
            target.Auxiliar = source.Auxiliar;
            target.SaldoCartera = source.SaldoCartera;
            target.ModoDescuento = source.ModoDescuento;
            target.NumIdServicio = source.NumIdServicio;
            target.NumCuotas = source.NumCuotas;
            target.StrListaCiclos = source.StrListaCiclos;
            target.PermitirValorCero = source.PermitirValorCero;

            // Campos de Detalle_Pedidos, para traducir a Merlin_Movimientos (PEDIDO)
            target.IntIdDocumento = source.IntIdDocumento;
            target.NumDocumentonumero = source.NumDocumentonumero;
            target.IntIdEmpresa = source.IntIdEmpresa;
            target.NumIdEmpaque = source.NumIdEmpaque;
            // Amounts arrive unchanged; for example a source with NumCantidad 5 and NumValor 1000
            // gives a target with 5 and 1000, and NumValorBruto, SubTotal and ValorTotalImpuestos
            // are copied as stored rather than derived again from those values.
            target.NumValorBruto = source.NumValorBruto;
            target.SubTotal = source.SubTotal;
            target.ValorTotalImpuestos = source.ValorTotalImpuestos;
            target.InvNegativo = source.InvNegativo;
            target.IntIdBodegaPara = source.IntIdBodegaPara;
            // Related objects and collections such as this one are assigned, not rebuilt: the
            // target receives whatever value the source property returns.
            target.Merlin_Movimientos_Produccion = source.Merlin_Movimientos_Produccion;
            target.UPCCode = source.UPCCode;
            target.Merlin_INV_Bodegas = source.Merlin_INV_Bodegas;
            // The target gets this tax collection and, further down,
            // Merlin_Movimientos_Pedidos_Impuestos, each taken from the source on its own;
            // Impuestos is a third, separate assignment.
            target.Merlin_Movimientos_Impuestos = source.Merlin_Movimientos_Impuestos;
            target.Merlin_Movimientos_Novedades_Impuestos = source.Merlin_Movimientos_Novedades_Impuestos;
            target.Merlin_Movimientos_Seriales = source.Merlin_Movimientos_Seriales;
            target.Merlin_Movimientos_Info_Alquiler = source.Merlin_Movimientos_Info_Alquiler;
            target.Impuestos = source.Impuestos;
            target.Merlin_Tercero_Detalle = source.Merlin_Tercero_Detalle;
            target.EvvaRex_inv_MovimientoLote = source.EvvaRex_inv_MovimientoLote;
            target.CapturarInfoLotes = source.CapturarInfoLotes;
            target.EstadoDetallesAdcionales = source.EstadoDetallesAdcionales;
            target.ForzarValidacion = source.ForzarValidacion;
            target.CodigoConceptoEmpaque = source.CodigoConceptoEmpaque;
            target.CustCode = source.CustCode;
            target.StrIdDocumento = source.StrIdDocumento;
            target.NumIdConcepto = source.NumIdConcepto;
            target.NumIdTercero = source.NumIdTercero;
            target.IntIdLista = source.IntIdLista;
            target.NumIdConceptoEmpaque = source.NumIdConceptoEmpaque;
            target.NumCantidadEmpaques = source.NumCantidadEmpaques;
            target.NumIdprecio = source.NumIdprecio;
            target.NumValorFacturacion = source.NumValorFacturacion;
            target.NumCantidadPorEmpaque = source.NumCantidadPorEmpaque;
            target.NumCantidad = source.NumCantidad;
            target.IntIdUM = source.IntIdUM;
            // The transaction ids are copied too, so source and target end up with the same
            // NumIdTransaccion and NumIdtransaccionParent values.
            target.NumIdTransaccion = source.NumIdTransaccion;
            target.StrObservacionConcepto = source.StrObservacionConcepto;
            target.NumValor = source.NumValor;
            target.IntIdEstadoItem = source.IntIdEstadoItem;
            target.IntObsequio = source.IntObsequio;
            target.NumPorcentajeDescuento = source.NumPorcentajeDescuento;
            target.IntStatus = source.IntStatus;
            target.NumCostoUnitaro = source.NumCostoUnitaro;
            target.NumCostoTotal = source.NumCostoTotal;
            target.NumIdDiagnostico = source.NumIdDiagnostico;
            target.NumValorDescuentoComercial = source.NumValorDescuentoComercial;
            target.NumValorMonedaTrans = source.NumValorMonedaTrans;
            target.NumCantidadPeriodosAlquiler = source.NumCantidadPeriodosAlquiler;
            target.StrIdDocumentoCausacion = source.StrIdDocumentoCausacion;
            target.NumCantidadDespachada = source.NumCantidadDespachada;
            target.NumCantidadPerdidasRupturas = source.NumCantidadPerdidasRupturas;
            target.BitGenerarOPAlvender = source.BitGenerarOPAlvender;
            target.NumIdtransaccionParent = source.NumIdtransaccionParent;
            target.IntIdBodega = source.IntIdBodega;
            target.IntIdTiempo = source.IntIdTiempo;
            // The typed billing value is copied alongside NumValorFacturacion, and neither is
            // checked against the other here.
            target.NumValorFacturacionDigitado = source.NumValorFacturacionDigitado;
            target.GramaMovimientoId = source.GramaMovimientoId;
            target.IntIdMovimientoInv = source.IntIdMovimientoInv;
            target.NumIdTerceroVendedor = source.NumIdTerceroVendedor;
            target.GrupoEmpaque = source.GrupoEmpaque;
            target.DetalleAdicional = source.DetalleAdicional;
            target.PO = source.PO;
            target.SP = source.SP;
            target.OrdenCliente = source.OrdenCliente;
            target.NumIdProyectoCliente = source.NumIdProyectoCliente;
            target.IntIdUM_Opc = source.IntIdUM_Opc;
            target.NumCantidad_Opc = source.NumCantidad_Opc;
            target.IntIdConceptoTransaccional = source.IntIdConceptoTransaccional;
            // Generating user and date come from the source line; nothing in this method stamps
            // new values.
            target.StrUsuarioGenera = source.StrUsuarioGenera;
            target.DatFechaGenera = source.DatFechaGenera;
            target.StrIdCr_Db = source.StrIdCr_Db;
            target.StrIdDocumentoCruce = source.StrIdDocumentoCruce;
            target.StrIdDocumentoCruceOriginal = source.StrIdDocumentoCruceOriginal;
            target.IntTipoRegistro = source.IntTipoRegistro;
            target.IntIdModulo = source.IntIdModulo;
            target.IdProduccion = source.IdProduccion;
            target.FirstCustBoxId = source.FirstCustBoxId;
            // Typed, rejected and dispatched quantities are copied separately from NumCantidad,
            // with no check that they agree.
            target.NumCantidadDigitada = source.NumCantidadDigitada;
            target.NumCantidadRechazada = source.NumCantidadRechazada;
            target.DocumentoReferencia = source.DocumentoReferencia;
            target.RegistroConfirmado = source.RegistroConfirmado;
            target.IntIdCentroDeCostos = source.IntIdCentroDeCostos;
            // Version is carried over as it is, like IdDoc and the document and cross-reference
            // ids around it.
            target.Version = source.Version;
            target.StrIdDocumentoPresupuesto = source.StrIdDocumentoPresupuesto;
            target.NumIdContrato = source.NumIdContrato;
            target.IdDoc = source.IdDoc;
            target.Aiu_A = source.Aiu_A;
            target.Aiu_I = source.Aiu_I;
            target.Aiu_U = source.Aiu_U;
            target.NumCantidadObsequio = source.NumCantidadObsequio;
            target.StrIdDocumentoreferencia = source.StrIdDocumentoreferencia;
            target.ValorImpuestoDescontado = source.ValorImpuestoDescontado;
            target.CantidadEnPromo = source.CantidadEnPromo;
            target.InfoPromo = source.InfoPromo;
            target.Importado = source.Importado;
            target.NumCostoEstandar = source.NumCostoEstandar;
            target.NumBaseDescuentoComercial = source.NumBaseDescuentoComercial;
            target.NumIdtransaccionreferencia = source.NumIdtransaccionreferencia;

            // Biblioteca de objetos relacionales
            target.Merlin_ConceptosFacturacion = source.Merlin_ConceptosFacturacion;
            // These related entity objects are assigned last; as with the earlier collections,
            // each is the source's value and nothing is reloaded.
            target.Merlin_ConceptosFacturacionEmpaque = source.Merlin_ConceptosFacturacionEmpaque;
            target.Merlin_Movimientos_Pedidos_DetalleReserva = source.Merlin_Movimientos_Pedidos_DetalleReserva;
            target.Merlin_UnidadesDeMedida = source.Merlin_UnidadesDeMedida;
            target.Merlin_INV_TipoMovimiento = source.Merlin_INV_TipoMovimiento;
            target.Merlin_ParametrosEmpresa_CentrosDeCosto = source.Merlin_ParametrosEmpresa_CentrosDeCosto;
            target.Merlin_Movimientos_Pedidos_Impuestos = source.Merlin_Movimientos_Pedidos_Impuestos;
            // Any Merlin_Movimientos property not assigned in this method keeps the value target
            // already had, so a reused target can still hold earlier data.
            target.Merlin_ListaPreciosdetalle = source.Merlin_ListaPreciosdetalle;
        }
    }
}
