/*
 * Entities that can carry labels, numbered implicitly from NoDefinido (0) to
 * Merlin_Citas_Encabezado (16).
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoEntidadEtiquetable
    {
        NoDefinido,
        Merlin_ConceptosFacturacion,
        Merlin_Contratos,
        Merlin_ParametrosEmpresa,
        Merlin_Monedas,
        Merlin_Geo_Ubicaciones,
        Merlin_MediosPago,
        Merlin_UnidadesDeMedida,
        Merlin_BR_Mesas,
        Merlin_Terceros_Tipos_De_Identificacion,
        Merlin_MovimientoDocumentosFacturacion_Enc,
        Merlin_parametrosempresa_Fechas,
        Merlin_ConceptosFacturacion_Grupos,
        EvvaRex_NM_Contratos,
        EvvaRex_FACE_EventosPorDocumento,
        Merlin_AF_ActivosFijos,
        Merlin_Citas_Encabezado,
        /// <summary>
        /// MediosPago and MedioDePago both equal Merlin_MediosPago (6), and NoSeleccionado equals
        /// NoDefinido (0); parsing any of these names gives that same value.
        /// </summary>
        MediosPago = Merlin_MediosPago,
        NoSeleccionado = NoDefinido,
        MedioDePago = Merlin_MediosPago,
    }
}
