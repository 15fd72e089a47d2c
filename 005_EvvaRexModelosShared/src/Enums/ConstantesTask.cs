/*
 * Holds string constants whose values repeat their identifiers exactly, so each name can be
 * written through an identifier the compiler checks. There is no state or behavior, and callers
 * only read the values. Identifiers are unique and each value copies its identifier, so no two
 * constants share a value. As const fields, they are embedded in each assembly that reads them
 * when it is compiled, so a changed value reaches that assembly only when it is rebuilt.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Entries are kept in case-insensitive alphabetical order. For example, SALUD_GeneradorRipsFev
    /// comes before SALUDBuildPlantillaRdl because the underscore sorts before a lowercase b.
    /// Placing a new name where it sorts makes duplicates easy to see.
    /// </summary>
    public static class ConstantesTask
    {
        /// <summary>
        /// Prefix styles vary: some names separate the group with an underscore, as in
        /// ADMINISTRATIVO_Items, and others join it directly, as in SALUDHojaTrabajo or
        /// CUSTCVGTransaccion. So splitting on the first underscore does not reliably recover a
        /// group: ABH_InformeEstados splits into ABH and InformeEstados, while SALUDHojaTrabajo has
        /// no underscore at all.
        /// </summary>
        public const string ABH_InformeEstados = "ABH_InformeEstados";
        /// <summary>
        /// ADMIN_Remision uses a separate prefix from the ADMINISTRATIVO_ entries below it. It
        /// sorts first because the underscore comes before the letter i in a case-insensitive
        /// comparison.
        /// </summary>
        public const string ADMIN_Remision = "ADMIN_Remision";
        public const string ADMINISTRATIVO_AdminMediosDePago = "ADMINISTRATIVO_AdminMediosDePago";
        public const string ADMINISTRATIVO_AdminTerceros = "ADMINISTRATIVO_AdminTerceros";
        public const string ADMINISTRATIVO_AnalisiCartera = "ADMINISTRATIVO_AnalisiCartera";
        public const string ADMINISTRATIVO_AnalisisInvLote = "ADMINISTRATIVO_AnalisisInvLote";
        public const string ADMINISTRATIVO_Anular = "ADMINISTRATIVO_Anular";
        public const string ADMINISTRATIVO_CambioPrecioAutomatico = "ADMINISTRATIVO_CambioPrecioAutomatico";
        public const string ADMINISTRATIVO_CambioPrecioExcel = "ADMINISTRATIVO_CambioPrecioExcel";
        public const string ADMINISTRATIVO_Citas = "ADMINISTRATIVO_Citas";
        public const string ADMINISTRATIVO_CitasEditar = "ADMINISTRATIVO_CitasEditar";
        public const string ADMINISTRATIVO_ControlDocumental = "ADMINISTRATIVO_ControlDocumental";
        public const string ADMINISTRATIVO_DeVVentas = "ADMINISTRATIVO_DeVVentas";
        public const string ADMINISTRATIVO_DiagnosticoFace = "ADMINISTRATIVO_DiagnosticoFace";
        public const string ADMINISTRATIVO_DocumentViewer = "ADMINISTRATIVO_DocumentViewer";
        public const string ADMINISTRATIVO_EtiquetadoRapido = "ADMINISTRATIVO_EtiquetadoRapido";
        public const string ADMINISTRATIVO_Etiquetar = "ADMINISTRATIVO_Etiquetar";
        public const string ADMINISTRATIVO_Etiquetas = "ADMINISTRATIVO_Etiquetas";
        public const string ADMINISTRATIVO_EtiquetasItem = "ADMINISTRATIVO_EtiquetasItem";
        public const string ADMINISTRATIVO_EtiquetasTercero = "ADMINISTRATIVO_EtiquetasTercero";
        public const string ADMINISTRATIVO_FacturacionCiclo = "ADMINISTRATIVO_FacturacionCiclo";
        public const string ADMINISTRATIVO_HistoriaClinica = "ADMINISTRATIVO_HistoriaClinica";
        public const string ADMINISTRATIVO_Import = "ADMINISTRATIVO_Import";
        public const string ADMINISTRATIVO_ImportarCompras = "ADMINISTRATIVO_ImportarCompras";
        public const string ADMINISTRATIVO_ImportarComprasExcel = "ADMINISTRATIVO_ImportarComprasExcel";
        public const string ADMINISTRATIVO_InfoContrato = "ADMINISTRATIVO_InfoContrato";
        public const string ADMINISTRATIVO_InventarioFisico = "ADMINISTRATIVO_InventarioFisico";
        public const string ADMINISTRATIVO_Items = "ADMINISTRATIVO_Items";
        public const string ADMINISTRATIVO_Mantenimiento = "ADMINISTRATIVO_Mantenimiento";
        public const string ADMINISTRATIVO_MisReportes = "ADMINISTRATIVO_MisReportes";
        public const string ADMINISTRATIVO_NewEngineDocument = "ADMINISTRATIVO_NewEngineDocument";
        /// <summary>
        /// ADMINISTRATIVO_PagosRecaudos and ADMINISTRATIVO_PagosRecaudos2 are distinct keys with
        /// distinct values, and the trailing 2 is part of the text.
        /// </summary>
        public const string ADMINISTRATIVO_PagosRecaudos = "ADMINISTRATIVO_PagosRecaudos";
        public const string ADMINISTRATIVO_PagosRecaudos2 = "ADMINISTRATIVO_PagosRecaudos2";
        public const string ADMINISTRATIVO_ProduccionOP = "ADMINISTRATIVO_ProduccionOP";
        public const string ADMINISTRATIVO_PruebasFace = "ADMINISTRATIVO_PruebasFace";
        public const string ADMINISTRATIVO_ReclasificarItems = "ADMINISTRATIVO_ReclasificarItems";
        public const string ADMINISTRATIVO_ReproInv = "ADMINISTRATIVO_ReproInv";
        public const string ADMINISTRATIVO_Sedes = "ADMINISTRATIVO_Sedes";
        public const string ADMINISTRATIVO_SendMail = "ADMINISTRATIVO_SendMail";
        public const string ADMINISTRATIVO_SetDePruebasFace = "ADMINISTRATIVO_SetDePruebasFace";
        public const string ADMINISTRATIVO_Supervisar = "ADMINISTRATIVO_Supervisar";
        public const string ADMINISTRATIVO_Terceros = "ADMINISTRATIVO_Terceros";
        public const string ADMINISTRATIVO_TiposDocumentos = "ADMINISTRATIVO_TiposDocumentos";
        public const string ADMINISTRATIVO_WebViewer = "ADMINISTRATIVO_WebViewer";
        public const string ADMINISTRATIVO_WS_Settings = "ADMINISTRATIVO_WS_Settings";
        /// <summary>
        /// From here on, names are not grouped under ADMINISTRATIVO_, and several have no prefix at
        /// all, such as Contabilizar and CruceDeCuentas.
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
        public const string Demanda_LiquidarAlquiler = "Demanda_LiquidarAlquiler";
        public const string GENERICTask = "GENERICTask";
        public const string IMPUESTOCorregirErrorRedondeo = "IMPUESTOCorregirErrorRedondeo";
        public const string INFORMES_ANTV = "INFORMES_ANTV";
        public const string INFORMES_Supersolidaria = "INFORMES_Supersolidaria";
        public const string InternalNotifications = "InternalNotifications";
        public const string MANTENIMIENTO_AutoUpdate = "MANTENIMIENTO_AutoUpdate";
        public const string NOMINA_GestionNomina = "NOMINA_GestionNomina";
        public const string PlanillasAcopio = "PlanillasAcopio";
        public const string PRODUCCION_FichaTecnica = "PRODUCCION_FichaTecnica";
        public const string RENTAACTIVOS_Ocupacion = "RENTAACTIVOS_Ocupacion";
        public const string RENTAACTIVOS_Pedido = "RENTAACTIVOS_Pedido";
        /// <summary>
        /// REPORTSPrintDocByDocId and REPORTSPrintDocByDocId_Old are two separate values that
        /// differ only by the _Old suffix.
        /// </summary>
        public const string REPORTSPrintDocByDocId = "REPORTSPrintDocByDocId";
        public const string REPORTSPrintDocByDocId_Old = "REPORTSPrintDocByDocId_Old";
        /// <summary>
        /// SALUD_GeneradorRipsFev and SALUDGeneradorRips differ by an underscore and the Fev
        /// suffix, so the two texts never compare equal.
        /// </summary>
        public const string SALUD_GeneradorRipsFev = "SALUD_GeneradorRipsFev";
        public const string SALUDBuildPlantillaRdl = "SALUDBuildPlantillaRdl";
        public const string SALUDContratosEntidad = "SALUDContratosEntidad";
        public const string SALUDGeneradorRips = "SALUDGeneradorRips";
        public const string SALUDHojaTrabajo = "SALUDHojaTrabajo";
        public const string SALUDPptoOdonto = "SALUDPptoOdonto";
        public const string SEGU_Activar = "SEGU_Activar";
        public const string TipoAsociadoAcopio = "TipoAsociadoAcopio";
        /// <summary>
        /// The last six entries share the Worker prefix, with no underscore after it.
        /// </summary>
        public const string WorkerBorrarNotificacion = "WorkerBorrarNotificacion";
        public const string WorkerCheckFaceDocuments = "WorkerCheckFaceDocuments";
        public const string WorkerCheckSetPruebasStatus = "WorkerCheckSetPruebasStatus";
        public const string WorkerRevisarEnvioNominaElectronica = "WorkerRevisarEnvioNominaElectronica";
        public const string WorkerRevisarHabilitacionNominaElectronica = "WorkerRevisarHabilitacionNominaElectronica";
        /// <summary>
        /// This is the final entry in the alphabetical run, so a name that sorts after it goes
        /// below.
        /// </summary>
        public const string WorkerUpdateECommerceItem = "WorkerUpdateECommerceItem";
    }
}
