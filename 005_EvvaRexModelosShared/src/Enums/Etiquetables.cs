/*
 * Most members are prefixed Merlin_ or EvvaRex_ and are numbered by position from NoDefinido = 0
 * to Merlin_Citas_Encabezado = 16. A new member belongs at the end so the existing numbers stay
 * the same.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum Etiquetables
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
        Merlin_Citas_Encabezado
    }
}
