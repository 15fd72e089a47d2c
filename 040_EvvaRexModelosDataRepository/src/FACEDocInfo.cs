/*
 * Bundles into one object the data a document of this kind draws on: shared catalog lists, site,
 * company, header, line movements, taxes, resolution type, tag-based tax classification,
 * geolocations, transactional concept, cash movements, tax types and a referenced document. It
 * only holds data, and callers fill and read its properties.
 */
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.Modelos.DataRepository
{
    public class FACEDocInfo
    {
        /// <summary>
        /// Infomación referente a los ITEMS, UDM, resolución, impuestos, retenciones
        /// </summary>
        public FACEDocInfoComun InfoComun { get; set; }
        public EvvaRex_Sedes InfoSede { get; set; }
        public FACE_InfoEmpresa Empresa { get; set; }
        public Merlin_MovimientoDocumentosFacturacion_Enc EncabezadoDoc { get; set; }
        /// <summary>
        /// Parties are held as contract records of type Merlin_Contratos, not as a separate party
        /// type.
        /// </summary>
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
        EvvaRex_FACE_SendQueue SendInfo { get; set; }
    }
}
