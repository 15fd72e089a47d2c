/*
 * Holds task identifiers as public string constants, and each constant's text is identical to its
 * own name, so nameof(ConstantesTaks.X) and ConstantesTaks.X give the same string. The class has
 * no state and no methods; callers only read the values. Because they are const, each value is
 * copied into the compiled code that references it, so changing a value means rebuilding every
 * assembly that uses it.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Entries are kept in case-insensitive alphabetical order, for example ADMIN_Remision before
    /// ADMINISTRATIVO_AnalisiCartera and CruceDeCuentas before CUSTCompraVentaGanado. A new
    /// constant belongs in that order, and its value should repeat its name exactly to keep the
    /// name-equals-value pattern.
    /// </summary>
    public static class ConstantesTaks
    {
        public const string ABH_InformeEstados = "ABH_InformeEstados";
        /// <summary>
        /// ADMIN_ and ADMINISTRATIVO_ are different prefixes and give different strings, so one
        /// cannot stand in for the other in any comparison by text.
        /// </summary>
        public const string ADMIN_Remision = "ADMIN_Remision";
        public const string ADMINISTRATIVO_AnalisiCartera = "ADMINISTRATIVO_AnalisiCartera";
        public const string ADMINISTRATIVO_AnalisisInvLote = "ADMINISTRATIVO_AnalisisInvLote";
        public const string ADMINISTRATIVO_Anular = "ADMINISTRATIVO_Anular";
        public const string ADMINISTRATIVO_Citas = "ADMINISTRATIVO_Citas";
        public const string ADMINISTRATIVO_CitasEditar = "ADMINISTRATIVO_CitasEditar";
        public const string ADMINISTRATIVO_ControlDocumental = "ADMINISTRATIVO_ControlDocumental";
        public const string ADMINISTRATIVO_DeVVentas = "ADMINISTRATIVO_DeVVentas";
        public const string ADMINISTRATIVO_DiagnosticoFace = "ADMINISTRATIVO_DiagnosticoFace";
        public const string ADMINISTRATIVO_DocumentViewer = "ADMINISTRATIVO_DocumentViewer";
        public const string ADMINISTRATIVO_Etiquetar = "ADMINISTRATIVO_Etiquetar";
        public const string ADMINISTRATIVO_Etiquetas = "ADMINISTRATIVO_Etiquetas";
        public const string ADMINISTRATIVO_EtiquetasItem = "ADMINISTRATIVO_EtiquetasItem";
        public const string ADMINISTRATIVO_EtiquetasTercero = "ADMINISTRATIVO_EtiquetasTercero";
        public const string ADMINISTRATIVO_FacturacionCiclo = "ADMINISTRATIVO_FacturacionCiclo";
        public const string ADMINISTRATIVO_Import = "ADMINISTRATIVO_Import";
        public const string ADMINISTRATIVO_InfoContrato = "ADMINISTRATIVO_InfoContrato";
        public const string ADMINISTRATIVO_InventarioFisico = "ADMINISTRATIVO_InventarioFisico";
        public const string ADMINISTRATIVO_Items = "ADMINISTRATIVO_Items";
        public const string ADMINISTRATIVO_MisReportes = "ADMINISTRATIVO_MisReportes";
        public const string ADMINISTRATIVO_NewEngineDocument = "ADMINISTRATIVO_NewEngineDocument";
        public const string ADMINISTRATIVO_PagosRecaudos = "ADMINISTRATIVO_PagosRecaudos";
        /// <summary>
        /// This is a separate identifier from ADMINISTRATIVO_PagosRecaudos above, and the two
        /// differ only by the trailing 2. A StartsWith check on ADMINISTRATIVO_PagosRecaudos would
        /// therefore match both.
        /// </summary>
        public const string ADMINISTRATIVO_PagosRecaudos2 = "ADMINISTRATIVO_PagosRecaudos2";
        public const string ADMINISTRATIVO_ProduccionOP = "ADMINISTRATIVO_ProduccionOP";
        public const string ADMINISTRATIVO_PruebasFace = "ADMINISTRATIVO_PruebasFace";
        public const string ADMINISTRATIVO_ReclasificarItems = "ADMINISTRATIVO_ReclasificarItems";
        public const string ADMINISTRATIVO_ReproInv = "ADMINISTRATIVO_ReproInv";
        public const string ADMINISTRATIVO_Sedes = "ADMINISTRATIVO_Sedes";
        public const string ADMINISTRATIVO_SendMail = "ADMINISTRATIVO_SendMail";
        public const string ADMINISTRATIVO_SetDePruebasFace = "ADMINISTRATIVO_SetDePruebasFace";
        public const string ADMINISTRATIVO_Terceros = "ADMINISTRATIVO_Terceros";
        public const string ADMINISTRATIVO_TiposDocumentos = "ADMINISTRATIVO_TiposDocumentos";
        public const string ADMINISTRATIVO_WebViewer = "ADMINISTRATIVO_WebViewer";
        public const string ADMINISTRATIVO_WS_Settings = "ADMINISTRATIVO_WS_Settings";
        /// <summary>
        /// From here on, some values have no underscore at all (Contabilizar, SALUDGeneradorRips)
        /// while others do (INFORMES_ANTV, SEGU_Activar). Splitting a value at '_' does not yield a
        /// consistent group part.
        /// </summary>
        public const string AtencionOdontologicaPpto = "AtencionOdontologicaPpto";
        public const string Contabilizar = "Contabilizar";
        public const string CruceDeCuentas = "CruceDeCuentas";
        public const string CUSTCompraVentaGanado = "CUSTCompraVentaGanado";
        public const string CUSTCVGTransaccion = "CUSTCVGTransaccion";
        public const string CUSTSupersolidariaTerceros = "CUSTSupersolidariaTerceros";
        public const string DDAAdmin = "DDAAdmin";
        public const string DDAPedidos = "DDAPedidos";
        public const string DDATransporte = "DDATransporte";
        public const string GENERICTask = "GENERICTask";
        public const string IMPUESTOCorregirErrorRedondeo = "IMPUESTOCorregirErrorRedondeo";
        public const string INFORMES_ANTV = "INFORMES_ANTV";
        public const string INFORMES_Supersolidaria = "INFORMES_Supersolidaria";
        public const string MANTENIMIENTO_AutoUpdate = "MANTENIMIENTO_AutoUpdate";
        public const string PlanillasAcopio = "PlanillasAcopio";
        public const string PRODUCCION_FichaTecnica = "PRODUCCION_FichaTecnica";
        public const string REPORTSPrintDocByDocId = "REPORTSPrintDocByDocId";
        public const string SALUDBuildPlantillaRdl = "SALUDBuildPlantillaRdl";
        public const string SALUDContratosEntidad = "SALUDContratosEntidad";
        public const string SALUDGeneradorRips = "SALUDGeneradorRips";
        public const string SALUDHojaTrabajo = "SALUDHojaTrabajo";
        public const string SALUDPptoOdonto = "SALUDPptoOdonto";
        public const string SEGU_Activar = "SEGU_Activar";
        public const string TipoAsociadoAcopio = "TipoAsociadoAcopio";
        /// <summary>
        /// The last two entries follow the same rule as the rest: each value is its constant's
        /// name, character for character, with the name's casing kept.
        /// </summary>
        public const string WorkerCheckFaceDocuments = "WorkerCheckFaceDocuments";
        public const string WorkerUpdateECommerceItem = "WorkerUpdateECommerceItem";
    }
}
