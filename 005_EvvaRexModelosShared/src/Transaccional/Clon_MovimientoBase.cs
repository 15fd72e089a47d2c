/*
 * Builds a copy of a MovimientoBase by creating a new instance and assigning each listed property
 * from the source, one assignment per property, with TableType taken from the caller rather than
 * from the source. The object initializer runs the parameterless constructor first and then the
 * assignments in the order written, so TableType is set last. Each assignment copies values of
 * value types and references of reference types, so any object-typed property ends up shared
 * between the source and the clone rather than duplicated. Any property of MovimientoBase not
 * named in the initializer keeps whatever the constructor gives it.
 */
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Static class so that GetClone can be an extension method, called as entity.GetClone(type) on
    /// any MovimientoBase.
    /// </summary>
    public static class Clon_MovimientoBase
    {
        /// <summary>
        /// Returns a new object and leaves myEntity unchanged. The source's own TableType is never
        /// read, so passing the same type it already has gives a plain copy. A null myEntity throws
        /// NullReferenceException at the first property read, because calling an extension method
        /// on null still passes null in. tableType is stored as given, null included, with no
        /// check.
        /// </summary>
        public static MovimientoBase GetClone(this MovimientoBase myEntity, Type tableType)
        {
            // When a property is added to MovimientoBase it also has to be added to this list, or
            // clones carry its default instead of the source's value; for example a new decimal
            // property left out here comes back as 0 in every clone.
            return new MovimientoBase()
            {
				Aiu_A = myEntity.Aiu_A,
				Aiu_I = myEntity.Aiu_I,
				Aiu_U = myEntity.Aiu_U,
				BitGenerarOPAlvender = myEntity.BitGenerarOPAlvender,
				CantidadEnPromo = myEntity.CantidadEnPromo,
				DatFechaDesde = myEntity.DatFechaDesde,
				DatFechaGenera = myEntity.DatFechaGenera,
				DatFechaHasta = myEntity.DatFechaHasta,
				DetalleAdicional = myEntity.DetalleAdicional,
				DocumentoReferencia = myEntity.DocumentoReferencia,
				ESP_CicloPagado = myEntity.ESP_CicloPagado,
				FirstCustBoxId = myEntity.FirstCustBoxId,
				GramaMovimientoId = myEntity.GramaMovimientoId,
				GrupoEmpaque = myEntity.GrupoEmpaque,
				IdCostoGasto = myEntity.IdCostoGasto,
				IdDoc = myEntity.IdDoc,
				IdProduccion = myEntity.IdProduccion,
				IdProduccionComanda = myEntity.IdProduccionComanda,
				Importado = myEntity.Importado,
				InfoPromo = myEntity.InfoPromo,
				IntCantidadEmbalaje = myEntity.IntCantidadEmbalaje,
				IntDiasEnServicio = myEntity.IntDiasEnServicio,
				IntIdBodega = myEntity.IntIdBodega,
				IntIdBodegaPara = myEntity.IntIdBodegaPara,
				IntIdCentroDeCostos = myEntity.IntIdCentroDeCostos,
				IntIdCentroDeCostosPara = myEntity.IntIdCentroDeCostosPara,
				IntIdConceptoTransaccional = myEntity.IntIdConceptoTransaccional,
				IntIdDocumento = myEntity.IntIdDocumento,
				IntIdEmpresa = myEntity.IntIdEmpresa,
				IntIdEstadoItem = myEntity.IntIdEstadoItem,
				IntIdLista = myEntity.IntIdLista,
				IntIdmedioPago = myEntity.IntIdmedioPago,
				IntIdModulo = myEntity.IntIdModulo,
				IntIdMovimientoInv = myEntity.IntIdMovimientoInv,
				IntIdTiempo = myEntity.IntIdTiempo,
				IntIdUM = myEntity.IntIdUM,
				IntIdUM_Opc = myEntity.IntIdUM_Opc,
				IntIdVehiculo = myEntity.IntIdVehiculo,
				IntObsequio = myEntity.IntObsequio,
				IntStatus = myEntity.IntStatus,
				IntTipoRegistro = myEntity.IntTipoRegistro,
				IntVencimientos = myEntity.IntVencimientos,
				NumBaseDescuentoComercial = myEntity.NumBaseDescuentoComercial,
				NumCantidad = myEntity.NumCantidad,
				NumCantidad_Opc = myEntity.NumCantidad_Opc,
				NumCantidadDespachada = myEntity.NumCantidadDespachada,
				NumCantidadDigitada = myEntity.NumCantidadDigitada,
				NumCantidadEmpaques = myEntity.NumCantidadEmpaques,
				NumCantidadObsequio = myEntity.NumCantidadObsequio,
				NumCantidadPerdidasRupturas = myEntity.NumCantidadPerdidasRupturas,
				NumCantidadPeriodosAlquiler = myEntity.NumCantidadPeriodosAlquiler,
				NumCantidadPorEmpaque = myEntity.NumCantidadPorEmpaque,
				NumCantidadProgramadaOP = myEntity.NumCantidadProgramadaOP,
				NumCantidadRechazada = myEntity.NumCantidadRechazada,
				NumCostoEstandar = myEntity.NumCostoEstandar,
				NumCostoTotal = myEntity.NumCostoTotal,
				NumCostoUltimo = myEntity.NumCostoUltimo,
				NumCostoUnitaro = myEntity.NumCostoUnitaro,
				NumCuotas = myEntity.NumCuotas,
				NumDocumentonumero = myEntity.NumDocumentonumero,
				NumIdConcepto = myEntity.NumIdConcepto,
				NumIdConceptoEmpaque = myEntity.NumIdConceptoEmpaque,
				NumIdContrato = myEntity.NumIdContrato,
				NumIdDiagnostico = myEntity.NumIdDiagnostico,
				NumIdEmpaque = myEntity.NumIdEmpaque,
				NumIdprecio = myEntity.NumIdprecio,
				NumIdProyectoCliente = myEntity.NumIdProyectoCliente,
				NumIdServicio = myEntity.NumIdServicio,
				NumIdTercero = myEntity.NumIdTercero,
				NumIdTerceroVendedor = myEntity.NumIdTerceroVendedor,
				NumIdtransaccionParent = myEntity.NumIdtransaccionParent,
				NumIdtransaccionreferencia = myEntity.NumIdtransaccionreferencia,
				NumIdTransaccionTransitorio = myEntity.NumIdTransaccionTransitorio,
				NumPorcentajeDescuento = myEntity.NumPorcentajeDescuento,
				NumValor = myEntity.NumValor,
				NumValorDescuentoComercial = myEntity.NumValorDescuentoComercial,
				NumValorDescuentosDeducciones = myEntity.NumValorDescuentosDeducciones,
				NumValorFacturacion = myEntity.NumValorFacturacion,
				NumValorFacturacion_2 = myEntity.NumValorFacturacion_2,
				NumValorFacturacionDigitado = myEntity.NumValorFacturacionDigitado,
				NumValorFacturacionEsperado = myEntity.NumValorFacturacionEsperado,
				NumValorMonedaTrans = myEntity.NumValorMonedaTrans,
				NumValReteProporcional = myEntity.NumValReteProporcional,
				OrdenCliente = myEntity.OrdenCliente,
				PO = myEntity.PO,
				RegistroConfirmado = myEntity.RegistroConfirmado,
				SP = myEntity.SP,
				StrIdArchivo_PlantillaXml = myEntity.StrIdArchivo_PlantillaXml,
				StrIdCr_Db = myEntity.StrIdCr_Db,
				StrIdDocumento = myEntity.StrIdDocumento,
				StrIdDocumentoCausacion = myEntity.StrIdDocumentoCausacion,
				StrIdDocumentoCruce = myEntity.StrIdDocumentoCruce,
				StrIdDocumentoCruceOriginal = myEntity.StrIdDocumentoCruceOriginal,
				StrIdDocumentoPresupuesto = myEntity.StrIdDocumentoPresupuesto,
				StrIdDocumentoreferencia = myEntity.StrIdDocumentoreferencia,
				StrListaCiclos = myEntity.StrListaCiclos,
				StrLote = myEntity.StrLote,
				StrObservacionConcepto = myEntity.StrObservacionConcepto,
				StrOrdenProduccion = myEntity.StrOrdenProduccion,
				StrUsuarioGenera = myEntity.StrUsuarioGenera,
				ValorImpuestoDescontado = myEntity.ValorImpuestoDescontado,
				Version = myEntity.Version,
				TableType = tableType
            };
        }
    } 
}
