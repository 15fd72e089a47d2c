namespace EvvaRex.Recursos.Lenguaje {
    public partial class Labels {
        
        public static string CONTABILIDAD_AjustarPosDosDecimales {
            get {
                return ResourceManager.GetString("CONTABILIDAD_AjustarPosDosDecimales", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_AnioVigencia {
            get {
                return ResourceManager.GetString("CONTABILIDAD_AnioVigencia", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_Anulado {
            get {
                return ResourceManager.GetString("CONTABILIDAD_Anulado", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_AnularLote {
            get {
                return ResourceManager.GetString("CONTABILIDAD_AnularLote", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_BaseDelImpuesto {
            get {
                return ResourceManager.GetString("CONTABILIDAD_BaseDelImpuesto", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ComprobanteContable {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ComprobanteContable", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_CuentaCompras {
            get {
                return ResourceManager.GetString("CONTABILIDAD_CuentaCompras", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_CuentaContable {
            get {
                return ResourceManager.GetString("CONTABILIDAD_CuentaContable", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_CuentaCostoInv {
            get {
                return ResourceManager.GetString("CONTABILIDAD_CuentaCostoInv", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_CuentaDiferido {
            get {
                return ResourceManager.GetString("CONTABILIDAD_CuentaDiferido", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_CuentaInv {
            get {
                return ResourceManager.GetString("CONTABILIDAD_CuentaInv", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_CuentaVentas {
            get {
                return ResourceManager.GetString("CONTABILIDAD_CuentaVentas", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DbCr {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DbCr", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_Deducciones {
            get {
                return ResourceManager.GetString("CONTABILIDAD_Deducciones", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DetalleMovimiento {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DetalleMovimiento", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DevCuentaCompras {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DevCuentaCompras", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DevCuentaVentas {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DevCuentaVentas", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_Diferidos {
            get {
                return ResourceManager.GetString("CONTABILIDAD_Diferidos", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DocReferencia {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DocReferencia", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DocumentosContabilizados {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DocumentosContabilizados", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_DocumentosSinContabilizar {
            get {
                return ResourceManager.GetString("CONTABILIDAD_DocumentosSinContabilizar", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_ExportarBaseExogena {
            get {
                return ResourceManager.GetString("CONTABILIDAD_ExportarBaseExogena", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_GenerarArchivoInterface {
            get {
                return ResourceManager.GetString("CONTABILIDAD_GenerarArchivoInterface", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_GenerarNits {
            get {
                return ResourceManager.GetString("CONTABILIDAD_GenerarNits", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_LoteAnulado {
            get {
                return ResourceManager.GetString("CONTABILIDAD_LoteAnulado", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_LoteConfirmado {
            get {
                return ResourceManager.GetString("CONTABILIDAD_LoteConfirmado", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_LoteDescripcion {
            get {
                return ResourceManager.GetString("CONTABILIDAD_LoteDescripcion", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_LotesGenerados {
            get {
                return ResourceManager.GetString("CONTABILIDAD_LotesGenerados", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_PorcentajeImpuesto {
            get {
                return ResourceManager.GetString("CONTABILIDAD_PorcentajeImpuesto", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_RevisarErrores {
            get {
                return ResourceManager.GetString("CONTABILIDAD_RevisarErrores", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_SolucionarProblemas {
            get {
                return ResourceManager.GetString("CONTABILIDAD_SolucionarProblemas", resourceCulture);
            }
        }
        
        public static string CONTABILIDAD_TituloContabilziarDocumento {
            get {
                return ResourceManager.GetString("CONTABILIDAD_TituloContabilziarDocumento", resourceCulture);
            }
        }
        
        public static string CONTABLE_SoloInvPermanente {
            get {
                return ResourceManager.GetString("CONTABLE_SoloInvPermanente", resourceCulture);
            }
        }
        
        public static string CONTRATO_EstadoActivo {
            get {
                return ResourceManager.GetString("CONTRATO_EstadoActivo", resourceCulture);
            }
        }
        
        public static string CONTRATO_EstadoInstalado {
            get {
                return ResourceManager.GetString("CONTRATO_EstadoInstalado", resourceCulture);
            }
        }
        
        public static string CONTRATO_EstadoSuspendido {
            get {
                return ResourceManager.GetString("CONTRATO_EstadoSuspendido", resourceCulture);
            }
        }
        
        public static string CONTRATO_EstadoTerminado {
            get {
                return ResourceManager.GetString("CONTRATO_EstadoTerminado", resourceCulture);
            }
        }
        
        public static string CONTRATO_FechaInstalado {
            get {
                return ResourceManager.GetString("CONTRATO_FechaInstalado", resourceCulture);
            }
        }
        
        public static string CONTRATO_FechaSuspendido {
            get {
                return ResourceManager.GetString("CONTRATO_FechaSuspendido", resourceCulture);
            }
        }
        
        public static string CONTRATO_FechaTerminado {
            get {
                return ResourceManager.GetString("CONTRATO_FechaTerminado", resourceCulture);
            }
        }
        
        public static string CONTRATO_NumeroContrato {
            get {
                return ResourceManager.GetString("CONTRATO_NumeroContrato", resourceCulture);
            }
        }
        
        public static string CONTRATO_SeleccioneTipoContrato {
            get {
                return ResourceManager.GetString("CONTRATO_SeleccioneTipoContrato", resourceCulture);
            }
        }
        
        public static string CONTRATO_SuspensionVoluntaria {
            get {
                return ResourceManager.GetString("CONTRATO_SuspensionVoluntaria", resourceCulture);
            }
        }
        
        public static string CONTRATO_TipoContratoAcopio {
            get {
                return ResourceManager.GetString("CONTRATO_TipoContratoAcopio", resourceCulture);
            }
        }
        
        public static string CONTRATO_TipoContratoNombre {
            get {
                return ResourceManager.GetString("CONTRATO_TipoContratoNombre", resourceCulture);
            }
        }
        
        public static string CONTRATO_TipoDeContrato {
            get {
                return ResourceManager.GetString("CONTRATO_TipoDeContrato", resourceCulture);
            }
        }
        
        public static string CONTROLES_InkControlSinDatosParaGuardar {
            get {
                return ResourceManager.GetString("CONTROLES_InkControlSinDatosParaGuardar", resourceCulture);
            }
        }
        
        public static string CONTROLES_SearchPlaceHoderText {
            get {
                return ResourceManager.GetString("CONTROLES_SearchPlaceHoderText", resourceCulture);
            }
        }
        
        public static string COOPERATIVA_InformeSupersolidaria {
            get {
                return ResourceManager.GetString("COOPERATIVA_InformeSupersolidaria", resourceCulture);
            }
        }
        
        public static string CUENTACORRIENTE_CuentaCorriente {
            get {
                return ResourceManager.GetString("CUENTACORRIENTE_CuentaCorriente", resourceCulture);
            }
        }
        
        public static string CUSTOMERCARE_PlantillaMailActualizacionProgramada {
            get {
                return ResourceManager.GetString("CUSTOMERCARE_PlantillaMailActualizacionProgramada", resourceCulture);
            }
        }
        
        public static string DBTools_Actualizando {
            get {
                return ResourceManager.GetString("DBTools_Actualizando", resourceCulture);
            }
        }
        
        public static string DBTools_Actualizar {
            get {
                return ResourceManager.GetString("DBTools_Actualizar", resourceCulture);
            }
        }
        
        public static string DBTools_BackUp {
            get {
                return ResourceManager.GetString("DBTools_BackUp", resourceCulture);
            }
        }
        
        public static string DBTools_Comparando {
            get {
                return ResourceManager.GetString("DBTools_Comparando", resourceCulture);
            }
        }
        
        public static string DBTools_Comparar {
            get {
                return ResourceManager.GetString("DBTools_Comparar", resourceCulture);
            }
        }
        
        public static string DBTools_ConexionDestino {
            get {
                return ResourceManager.GetString("DBTools_ConexionDestino", resourceCulture);
            }
        }
        
        public static string DBTools_Conexiones {
            get {
                return ResourceManager.GetString("DBTools_Conexiones", resourceCulture);
            }
        }
        
        public static string DBTools_ConexionOrigen {
            get {
                return ResourceManager.GetString("DBTools_ConexionOrigen", resourceCulture);
            }
        }
        
        public static string DBTools_DiffView {
            get {
                return ResourceManager.GetString("DBTools_DiffView", resourceCulture);
            }
        }
        
        public static string DBTools_Esperando {
            get {
                return ResourceManager.GetString("DBTools_Esperando", resourceCulture);
            }
        }
        
        public static string DBTools_Estado {
            get {
                return ResourceManager.GetString("DBTools_Estado", resourceCulture);
            }
        }
        
        public static string DBTools_Finalizado {
            get {
                return ResourceManager.GetString("DBTools_Finalizado", resourceCulture);
            }
        }
        
        public static string DBTools_GetMock {
            get {
                return ResourceManager.GetString("DBTools_GetMock", resourceCulture);
            }
        }
        
        public static string DBTools_MarkForUpgrade {
            get {
                return ResourceManager.GetString("DBTools_MarkForUpgrade", resourceCulture);
            }
        }
        
        public static string DBTools_ObjetoHijo {
            get {
                return ResourceManager.GetString("DBTools_ObjetoHijo", resourceCulture);
            }
        }
        
        public static string DBTools_ObjetoParent {
            get {
                return ResourceManager.GetString("DBTools_ObjetoParent", resourceCulture);
            }
        }
        
        public static string DBTools_OcultarDiff {
            get {
                return ResourceManager.GetString("DBTools_OcultarDiff", resourceCulture);
            }
        }
        
        public static string DBTools_Operacion {
            get {
                return ResourceManager.GetString("DBTools_Operacion", resourceCulture);
            }
        }
        
        public static string DBTools_Progreso {
            get {
                return ResourceManager.GetString("DBTools_Progreso", resourceCulture);
            }
        }
        
        public static string DBTools_Restore {
            get {
                return ResourceManager.GetString("DBTools_Restore", resourceCulture);
            }
        }
        
        public static string DBTools_ResumenCambios {
            get {
                return ResourceManager.GetString("DBTools_ResumenCambios", resourceCulture);
            }
        }
        
        public static string DBTools_RutaXMLCompareData {
            get {
                return ResourceManager.GetString("DBTools_RutaXMLCompareData", resourceCulture);
            }
        }
        
        public static string DBTools_RutaXMLScripts {
            get {
                return ResourceManager.GetString("DBTools_RutaXMLScripts", resourceCulture);
            }
        }
        
        public static string DBTools_SelectDataBases {
            get {
                return ResourceManager.GetString("DBTools_SelectDataBases", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_Backup {
            get {
                return ResourceManager.GetString("DBTools_StageName_Backup", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_ConfigData {
            get {
                return ResourceManager.GetString("DBTools_StageName_ConfigData", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_Functions {
            get {
                return ResourceManager.GetString("DBTools_StageName_Functions", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_RelationIndexes {
            get {
                return ResourceManager.GetString("DBTools_StageName_RelationIndexes", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_Scripts {
            get {
                return ResourceManager.GetString("DBTools_StageName_Scripts", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_ScriptsPrevios {
            get {
                return ResourceManager.GetString("DBTools_StageName_ScriptsPrevios", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_StoredProcedure {
            get {
                return ResourceManager.GetString("DBTools_StageName_StoredProcedure", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_TablesColumns {
            get {
                return ResourceManager.GetString("DBTools_StageName_TablesColumns", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_Triggers {
            get {
                return ResourceManager.GetString("DBTools_StageName_Triggers", resourceCulture);
            }
        }
        
        public static string DBTools_StageName_Views {
            get {
                return ResourceManager.GetString("DBTools_StageName_Views", resourceCulture);
            }
        }
        
        public static string DBTools_Sync {
            get {
                return ResourceManager.GetString("DBTools_Sync", resourceCulture);
            }
        }
        
        public static string DBTools_TipoObjeto {
            get {
                return ResourceManager.GetString("DBTools_TipoObjeto", resourceCulture);
            }
        }
        
        public static string DESPACHOS_Titulo {
            get {
                return ResourceManager.GetString("DESPACHOS_Titulo", resourceCulture);
            }
        }
        
        public static string DETALLEDOCUMENTO_DetalleDocumento {
            get {
                return ResourceManager.GetString("DETALLEDOCUMENTO_DetalleDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AIU {
            get {
                return ResourceManager.GetString("DOCUMENTO_AIU", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AIU_A {
            get {
                return ResourceManager.GetString("DOCUMENTO_AIU_A", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AIU_I {
            get {
                return ResourceManager.GetString("DOCUMENTO_AIU_I", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AIU_Incluido {
            get {
                return ResourceManager.GetString("DOCUMENTO_AIU_Incluido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AIU_Label {
            get {
                return ResourceManager.GetString("DOCUMENTO_AIU_Label", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AIU_U {
            get {
                return ResourceManager.GetString("DOCUMENTO_AIU_U", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AjusteAlPeso {
            get {
                return ResourceManager.GetString("DOCUMENTO_AjusteAlPeso", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AjusteInventario {
            get {
                return ResourceManager.GetString("DOCUMENTO_AjusteInventario", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AnticipoCompras {
            get {
                return ResourceManager.GetString("DOCUMENTO_AnticipoCompras", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AnticipoVentas {
            get {
                return ResourceManager.GetString("DOCUMENTO_AnticipoVentas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_AsentarRechazos {
            get {
                return ResourceManager.GetString("DOCUMENTO_AsentarRechazos", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_BuscarDocumento {
            get {
                return ResourceManager.GetString("DOCUMENTO_BuscarDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CalculoReteIvaRS {
            get {
                return ResourceManager.GetString("DOCUMENTO_CalculoReteIvaRS", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CantidadRegistrosAConsultar {
            get {
                return ResourceManager.GetString("DOCUMENTO_CantidadRegistrosAConsultar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CaracteristicaContableComprobante {
            get {
                return ResourceManager.GetString("DOCUMENTO_CaracteristicaContableComprobante", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Cliente {
            get {
                return ResourceManager.GetString("DOCUMENTO_Cliente", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Clonar {
            get {
                return ResourceManager.GetString("DOCUMENTO_Clonar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CodigoComprobante {
            get {
                return ResourceManager.GetString("DOCUMENTO_CodigoComprobante", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ConceptoTrans {
            get {
                return ResourceManager.GetString("DOCUMENTO_ConceptoTrans", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CondicionesAnular {
            get {
                return ResourceManager.GetString("DOCUMENTO_CondicionesAnular", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ConsecutivoActual {
            get {
                return ResourceManager.GetString("DOCUMENTO_ConsecutivoActual", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ConsecutivoFinal {
            get {
                return ResourceManager.GetString("DOCUMENTO_ConsecutivoFinal", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ConsecutivoInicial {
            get {
                return ResourceManager.GetString("DOCUMENTO_ConsecutivoInicial", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Creando {
            get {
                return ResourceManager.GetString("DOCUMENTO_Creando", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_CrearDesdeTercero {
            get {
                return ResourceManager.GetString("DOCUMENTO_CrearDesdeTercero", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Descuentos {
            get {
                return ResourceManager.GetString("DOCUMENTO_Descuentos", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Devolucion {
            get {
                return ResourceManager.GetString("DOCUMENTO_Devolucion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DevolucionesEnCompras {
            get {
                return ResourceManager.GetString("DOCUMENTO_DevolucionesEnCompras", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DevolucionesEnVentas {
            get {
                return ResourceManager.GetString("DOCUMENTO_DevolucionesEnVentas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DevolucionesPOS {
            get {
                return ResourceManager.GetString("DOCUMENTO_DevolucionesPOS", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Documento {
            get {
                return ResourceManager.GetString("DOCUMENTO_Documento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoNuevo {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoNuevo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoReferencia {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoReferencia", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentosSinConfirmar {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentosSinConfirmar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Dummies {
            get {
                return ResourceManager.GetString("DOCUMENTO_Dummies", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_EditarDesdeIdentificador {
            get {
                return ResourceManager.GetString("DOCUMENTO_EditarDesdeIdentificador", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ElaboradoPor {
            get {
                return ResourceManager.GetString("DOCUMENTO_ElaboradoPor", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ExclusivoParaModulo {
            get {
                return ResourceManager.GetString("DOCUMENTO_ExclusivoParaModulo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ExplicacionFormatoImprimir {
            get {
                return ResourceManager.GetString("DOCUMENTO_ExplicacionFormatoImprimir", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ExplicacionNotasFacturacionMasImpuestos {
            get {
                return ResourceManager.GetString("DOCUMENTO_ExplicacionNotasFacturacionMasImpuestos", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_FechaElaborado {
            get {
                return ResourceManager.GetString("DOCUMENTO_FechaElaborado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Fletes {
            get {
                return ResourceManager.GetString("DOCUMENTO_Fletes", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Formato {
            get {
                return ResourceManager.GetString("DOCUMENTO_Formato", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_FormatoAlternoImprimir {
            get {
                return ResourceManager.GetString("DOCUMENTO_FormatoAlternoImprimir", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_FormatoImprimir {
            get {
                return ResourceManager.GetString("DOCUMENTO_FormatoImprimir", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_GenerarInterfazContable {
            get {
                return ResourceManager.GetString("DOCUMENTO_GenerarInterfazContable", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_GestorDocumentos {
            get {
                return ResourceManager.GetString("DOCUMENTO_GestorDocumentos", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_GestorDocumentosInteractivo {
            get {
                return ResourceManager.GetString("DOCUMENTO_GestorDocumentosInteractivo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_IdDelDocumento {
            get {
                return ResourceManager.GetString("DOCUMENTO_IdDelDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Impuestos {
            get {
                return ResourceManager.GetString("DOCUMENTO_Impuestos", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_LiquidacionAcopio {
            get {
                return ResourceManager.GetString("DOCUMENTO_LiquidacionAcopio", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ModificarDocumento {
            get {
                return ResourceManager.GetString("DOCUMENTO_ModificarDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ModificarDummie {
            get {
                return ResourceManager.GetString("DOCUMENTO_ModificarDummie", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ModificoLaResolucion {
            get {
                return ResourceManager.GetString("DOCUMENTO_ModificoLaResolucion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NoHayDummies {
            get {
                return ResourceManager.GetString("DOCUMENTO_NoHayDummies", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreDescripcion {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreDescripcion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreFacturaCITAS {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreFacturaCITAS", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreFacturaEstandar {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreFacturaEstandar", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreFacturaPOS {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreFacturaPOS", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreNotaCreditoCompras {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreNotaCreditoCompras", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreNotaCreditoVentas {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreNotaCreditoVentas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreNotaDebitoCompras {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreNotaDebitoCompras", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NombreNotaDebitoVentas {
            get {
                return ResourceManager.GetString("DOCUMENTO_NombreNotaDebitoVentas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Numero {
            get {
                return ResourceManager.GetString("DOCUMENTO_Numero", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_NumeroDocumento {
            get {
                return ResourceManager.GetString("DOCUMENTO_NumeroDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Observacion {
            get {
                return ResourceManager.GetString("DOCUMENTO_Observacion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ObservacionesAnular {
            get {
                return ResourceManager.GetString("DOCUMENTO_ObservacionesAnular", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Pedido {
            get {
                return ResourceManager.GetString("DOCUMENTO_Pedido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Prefijo {
            get {
                return ResourceManager.GetString("DOCUMENTO_Prefijo", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_PuedesEliminarElTipoDeDocumento {
            get {
                return ResourceManager.GetString("DOCUMENTO_PuedesEliminarElTipoDeDocumento", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Remision {
            get {
                return ResourceManager.GetString("DOCUMENTO_Remision", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_RemisionEnCompras {
            get {
                return ResourceManager.GetString("DOCUMENTO_RemisionEnCompras", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_RemisionEnVentas {
            get {
                return ResourceManager.GetString("DOCUMENTO_RemisionEnVentas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_RequiereResolucion {
            get {
                return ResourceManager.GetString("DOCUMENTO_RequiereResolucion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionActiva {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionActiva", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionCodigoAutorizacion {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionCodigoAutorizacion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionConsecutivoFinal {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionConsecutivoFinal", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionConsecutivoInicial {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionConsecutivoInicial", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionEquivalentePOS {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionEquivalentePOS", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionesEncontradas {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionesEncontradas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionFacturacionElectronica {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionFacturacionElectronica", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionFecha {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionFecha", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionFechaVigencia {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionFechaVigencia", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionObsoleta {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionObsoleta", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionTexto {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionTexto", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_ResolucionTextoSSRS {
            get {
                return ResourceManager.GetString("DOCUMENTO_ResolucionTextoSSRS", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Retenciones {
            get {
                return ResourceManager.GetString("DOCUMENTO_Retenciones", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_SubTotal {
            get {
                return ResourceManager.GetString("DOCUMENTO_SubTotal", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TextoAyudaResolucion {
            get {
                return ResourceManager.GetString("DOCUMENTO_TextoAyudaResolucion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TextoNuevaResolucionId {
            get {
                return ResourceManager.GetString("DOCUMENTO_TextoNuevaResolucionId", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TipoDoc {
            get {
                return ResourceManager.GetString("DOCUMENTO_TipoDoc", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TipoOperacion {
            get {
                return ResourceManager.GetString("DOCUMENTO_TipoOperacion", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Total {
            get {
                return ResourceManager.GetString("DOCUMENTO_Total", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TotalCredito {
            get {
                return ResourceManager.GetString("DOCUMENTO_TotalCredito", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_TotalDebito {
            get {
                return ResourceManager.GetString("DOCUMENTO_TotalDebito", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Totales {
            get {
                return ResourceManager.GetString("DOCUMENTO_Totales", resourceCulture);
            }
        }
    }
}
