/*
 * Gathers all the data for one electronic billing document: the header, lines, taxes, parties,
 * company, branch, resolution type, cash movements and referenced document. Lookups shared across
 * documents come from InfoComun. The computed properties read those lookups and return null when
 * InfoComun is null. Resolucion and TipoDocumento select the entry whose id matches the header's.
 */
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public class FACEDocInfo 
    {
        public FACEDocInfoComun InfoComun { get; set; }
        public EvvaRex_Sedes InfoSede { get; set; }
        public FACE_InfoEmpresa Empresa { get; set; }
        public Merlin_MovimientoDocumentosFacturacion_Enc EncabezadoDoc { get; set; }
        public List<Merlin_Contratos> Terceros { get; set; }
        public List<Merlin_Movimientos> Detalle { get; set; }
        public List<Merlin_Movimientos_Impuestos> Impuestos { get; set; }
        public Merlin_TiposDocumentos_TiposDeResoluciones TipoResolucion { get; set; }
        public List<EvvaRex_Tags_EntidadesEtiquetadas> ClasificacionImpuestos { get; set; }
        public List<EvvaRex.Modelos.Shared.Merlin_GeoUbicacion> GeoUbicaciones { get; set; }
        public Merlin_ConceptosTransaccionales ConceptoTrans { get; set; }
        public List<Merlin_Movimientos_Caja> MovCaja { get; set; }
        public List<Merlin_ConceptosFacturacionTipoImpuesto> TiposDeImpuestos { get; set; }
        public FACE_DocumentoReferencia DocumentoReferencia { get; set; }
        private EvvaRex_FACE_SendQueue SendInfo { get; set; }
        /// <summary>The shared lookups the document's builders read by these names (006).</summary>
        public List<Merlin_ConceptosFacturacion> Items => InfoComun?.Items;
        public List<Merlin_Monedas> Monedas => InfoComun?.Monedas;
        /// <summary>
        /// Returns the same whole currency list as Monedas, not only the transaction's currency.
        /// </summary>
        public List<Merlin_Monedas> MonedaTransaccion => InfoComun?.Monedas;
        /// <summary>The header's numbering resolution and document type, from the shared lookups.</summary>
        public Merlin_TiposDocumentos_Resoluciones Resolucion => InfoComun?.Resoluciones?.FirstOrDefault(x => x.IntIdResolucion == EncabezadoDoc?.IntIdResolucion);
        public Merlin_TiposDocumentos TipoDocumento => InfoComun?.TiposDocumentos?.FirstOrDefault(x => x.IntIdDocumento == EncabezadoDoc?.IntIdDocumento);
    }
}
