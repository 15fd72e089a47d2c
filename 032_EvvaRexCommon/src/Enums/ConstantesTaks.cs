/*
 * Collects task names as public const strings whose values repeat their identifiers, so callers
 * can refer to a name through a checked symbol rather than a literal. The class holds no state and
 * has no methods; each constant stands alone and can be used in any order. As consts, the values
 * are compiled into each consuming assembly, so changing one means rebuilding those assemblies.
 */
namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Nombres utilizados por las tareas en las aplicaiones convencionales de EvvaRex 5.
    /// </summary>
    public static class ConstantesTaks
    {
        #region Task EvvaRex5 Convencionales

        /// <summary>
        /// This name uses the prefix ADMIN_ while the following ones use ADMINISTRATIVO_; the text
        /// must match exactly, so the two prefixes are not interchangeable.
        /// </summary>
        public const string ADMIN_Remision = "ADMIN_Remision";
        public const string ADMINISTRATIVO_AnalisiCartera = "ADMINISTRATIVO_AnalisiCartera";
        public const string ADMINISTRATIVO_AnalisisInvLote = "ADMINISTRATIVO_AnalisisInvLote";
        public const string ADMINISTRATIVO_Anular = "ADMINISTRATIVO_Anular";
        public const string ADMINISTRATIVO_Citas = "ADMINISTRATIVO_Citas";
        public const string ADMINISTRATIVO_CitasEditar = "ADMINISTRATIVO_CitasEditar";
        public const string ADMINISTRATIVO_ControlDocumental = "ADMINISTRATIVO_ControlDocumental";
        /// <summary>
        /// Mixed casing such as DeVVentas is part of the value, so a case-sensitive comparison
        /// matches only this exact form.
        /// </summary>
        public const string ADMINISTRATIVO_DeVVentas = "ADMINISTRATIVO_DeVVentas";
        public const string ADMINISTRATIVO_DiagnosticoFace = "ADMINISTRATIVO_DiagnosticoFace";
        public const string ADMINISTRATIVO_DocumentViewer = "ADMINISTRATIVO_DocumentViewer";
        public const string ADMINISTRATIVO_Etiquetar = "ADMINISTRATIVO_Etiquetar";
        /// <summary>
        /// Etiquetas, EtiquetasItem and EtiquetasTercero are three separate names; a prefix test on
        /// the first would also match the other two.
        /// </summary>
        public const string ADMINISTRATIVO_Etiquetas = "ADMINISTRATIVO_Etiquetas";
        public const string ADMINISTRATIVO_EtiquetasItem = "ADMINISTRATIVO_EtiquetasItem";
        public const string ADMINISTRATIVO_EtiquetasTercero = "ADMINISTRATIVO_EtiquetasTercero";
        public const string ADMINISTRATIVO_FacturacionCiclo = "ADMINISTRATIVO_FacturacionCiclo";
        public const string ADMINISTRATIVO_Import = "ADMINISTRATIVO_Import";
        public const string ADMINISTRATIVO_InfoContrato = "ADMINISTRATIVO_InfoContrato";
        public const string ADMINISTRATIVO_Items = "ADMINISTRATIVO_Items";
        public const string ADMINISTRATIVO_NewEngineDocument = "ADMINISTRATIVO_NewEngineDocument";
        public const string ADMINISTRATIVO_PagosRecaudos = "ADMINISTRATIVO_PagosRecaudos";
        public const string ADMINISTRATIVO_ProduccionOP = "ADMINISTRATIVO_ProduccionOP";
        public const string ADMINISTRATIVO_PruebasFace = "ADMINISTRATIVO_PruebasFace";
        public const string ADMINISTRATIVO_ReclasificarItems = "ADMINISTRATIVO_ReclasificarItems";
        public const string ADMINISTRATIVO_ReproInv = "ADMINISTRATIVO_ReproInv";
        public const string ADMINISTRATIVO_Sedes = "ADMINISTRATIVO_Sedes";
        public const string ADMINISTRATIVO_SendMail = "ADMINISTRATIVO_SendMail";
        public const string ADMINISTRATIVO_SetDePruebasFace = "ADMINISTRATIVO_SetDePruebasFace";
        public const string ADMINISTRATIVO_Terceros = "ADMINISTRATIVO_Terceros";
        public const string ADMINISTRATIVO_TiposDocumentos = "ADMINISTRATIVO_TiposDocumentos";
        public const string ADMINISTRATIVO_WS_Settings = "ADMINISTRATIVO_WS_Settings";
        public const string AtencionOdontologicaPpto = "AtencionOdontologicaPpto";
        public const string Contabilizar = "Contabilizar";
        public const string CruceDeCuentas = "CruceDeCuentas";
        /// <summary>
        /// Names with the CUST, SALUD or REPORTS prefix have no underscore after it, unlike the
        /// ADMINISTRATIVO_ names, so splitting on an underscore does not isolate a prefix for every
        /// value.
        /// </summary>
        public const string CUSTCompraVentaGanado = "CUSTCompraVentaGanado";
        public const string CUSTCVGTransaccion = "CUSTCVGTransaccion";
        public const string CUSTSupersolidariaTerceros = "CUSTSupersolidariaTerceros";

        /// <summary>
        /// DDA -> Documentos en Dos Ambientes.
        /// </summary>
        public const string DDAAdmin = "DDAAdmin";

        /// <summary>
        /// DDA -> Documentos en Dos Ambientes.
        /// </summary>
        public const string DDAPedidos = "DDAPedidos";

        /// <summary>
        /// DDA -> Documentos en Dos Ambientes.
        /// </summary>
        public const string DDATransporte = "DDATransporte";
        /// <summary>
        /// A plain task name like the rest; nothing in this class gives it a special role among the
        /// constants.
        /// </summary>
        public const string GENERICTask = "GENERICTask";
        public const string IMPUESTOCorregirErrorRedondeo = "IMPUESTOCorregirErrorRedondeo";

        /// <summary>
        /// Reportes en version 4.
        /// </summary>
        public const string INFORMES_ANTV = "INFORMES_ANTV";

        /// <summary>
        /// Reportes Rips para contratos.
        /// </summary>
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
        /// The last constant. A new task name is added as one more const whose value matches its
        /// identifier; a repeated identifier would not compile, while a repeated value under
        /// another identifier would.
        /// </summary>
        public const string JALSALIA_InformeEstados = "JALSALIA_InformeEstados";
        #endregion
    }
}
