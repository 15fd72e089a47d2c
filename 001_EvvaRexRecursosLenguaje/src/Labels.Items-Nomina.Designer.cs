namespace EvvaRex.Recursos.Lenguaje {
    public partial class Labels {
        
        public static string ITEMS_Linea {
            get {
                return ResourceManager.GetString("ITEMS_Linea", resourceCulture);
            }
        }
        
        public static string ITEMS_LineasAsociadasALaClase {
            get {
                return ResourceManager.GetString("ITEMS_LineasAsociadasALaClase", resourceCulture);
            }
        }
        
        public static string ITEMS_Lista {
            get {
                return ResourceManager.GetString("ITEMS_Lista", resourceCulture);
            }
        }
        
        public static string ITEMS_MensajesCen {
            get {
                return ResourceManager.GetString("ITEMS_MensajesCen", resourceCulture);
            }
        }
        
        public static string ITEMS_MostrarSiempreCondicionesParaServir {
            get {
                return ResourceManager.GetString("ITEMS_MostrarSiempreCondicionesParaServir", resourceCulture);
            }
        }

        public static string ITEMS_NoExclusivoParaLaBodega {
            get {
                return ResourceManager.GetString("ITEMS_NoExclusivoParaLaBodega", resourceCulture);
            }
        }
        
        public static string ITEMS_Nombre {
            get {
                return ResourceManager.GetString("ITEMS_Nombre", resourceCulture);
            }
        }

        public static string ITEMS_NombreComun {
            get {
                return ResourceManager.GetString("ITEMS_NombreComun", resourceCulture);
            }
        }

        public static string ITEMS_NombreEstandarizado {
            get {
                return ResourceManager.GetString("ITEMS_NombreEstandarizado", resourceCulture);
            }
        }
        
        public static string ITEMS_NombreEstandarizadoResumido {
            get {
                return ResourceManager.GetString("ITEMS_NombreEstandarizadoResumido", resourceCulture);
            }
        }
        
        public static string ITEMS_NombreProducto {
            get {
                return ResourceManager.GetString("ITEMS_NombreProducto", resourceCulture);
            }
        }
        
        public static string ITEMS_NombreServicio {
            get {
                return ResourceManager.GetString("ITEMS_NombreServicio", resourceCulture);
            }
        }
        
        public static string ITEMS_NumeroDeCajasEquivalentesAFull {
            get {
                return ResourceManager.GetString("ITEMS_NumeroDeCajasEquivalentesAFull", resourceCulture);
            }
        }
        
        public static string ITEMS_OtrasUnidadesDeMedida {
            get {
                return ResourceManager.GetString("ITEMS_OtrasUnidadesDeMedida", resourceCulture);
            }
        }
        
        public static string ITEMS_OtrosCodigosDeBarras {
            get {
                return ResourceManager.GetString("ITEMS_OtrosCodigosDeBarras", resourceCulture);
            }
        }
        
        public static string ITEMS_OtrosEgresos {
            get {
                return ResourceManager.GetString("ITEMS_OtrosEgresos", resourceCulture);
            }
        }
        
        public static string ITEMS_OtrosIngresos {
            get {
                return ResourceManager.GetString("ITEMS_OtrosIngresos", resourceCulture);
            }
        }
        
        public static string ITEMS_ParamatrosABH {
            get {
                return ResourceManager.GetString("ITEMS_ParamatrosABH", resourceCulture);
            }
        }
        
        public static string ITEMS_ParametrosAlimentosyBebidas {
            get {
                return ResourceManager.GetString("ITEMS_ParametrosAlimentosyBebidas", resourceCulture);
            }
        }
        
        public static string ITEMS_ParametrosHospedaje {
            get {
                return ResourceManager.GetString("ITEMS_ParametrosHospedaje", resourceCulture);
            }
        }
        
        public static string ITEMS_PermitirPrecioCero {
            get {
                return ResourceManager.GetString("ITEMS_PermitirPrecioCero", resourceCulture);
            }
        }
        
        public static string ITEMS_Precio {
            get {
                return ResourceManager.GetString("ITEMS_Precio", resourceCulture);
            }
        }
        
        public static string ITEMS_PrecioEnPorcentaje {
            get {
                return ResourceManager.GetString("ITEMS_PrecioEnPorcentaje", resourceCulture);
            }
        }
        
        public static string ITEMS_PrecioPorCambiar {
            get {
                return ResourceManager.GetString("ITEMS_PrecioPorCambiar", resourceCulture);
            }
        }
        
        public static string ITEMS_PreciosActivos {
            get {
                return ResourceManager.GetString("ITEMS_PreciosActivos", resourceCulture);
            }
        }
        
        public static string ITEMS_PreciosFechaActivacion {
            get {
                return ResourceManager.GetString("ITEMS_PreciosFechaActivacion", resourceCulture);
            }
        }
        
        public static string ITEMS_PreciosYContable {
            get {
                return ResourceManager.GetString("ITEMS_PreciosYContable", resourceCulture);
            }
        }
        
        public static string ITEMS_Predeterminados {
            get {
                return ResourceManager.GetString("ITEMS_Predeterminados", resourceCulture);
            }
        }
        
        public static string ITEMS_PrefijoSerial {
            get {
                return ResourceManager.GetString("ITEMS_PrefijoSerial", resourceCulture);
            }
        }
        
        public static string ITEMS_PresentacionCantidadVariable {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionCantidadVariable", resourceCulture);
            }
        }
        
        public static string ITEMS_Presentaciones {
            get {
                return ResourceManager.GetString("ITEMS_Presentaciones", resourceCulture);
            }
        }
        
        public static string ITEMS_PresentacionesOperacion {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionesOperacion", resourceCulture);
            }
        }
        
        public static string ITEMS_PresentacionesOperacionDescorche {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionesOperacionDescorche", resourceCulture);
            }
        }
        
        public static string ITEMS_PresentacionesOperacionEmbalaje {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionesOperacionEmbalaje", resourceCulture);
            }
        }
        
        public static string ITEMS_PresentacionesOperacionEmpaque {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionesOperacionEmpaque", resourceCulture);
            }
        }
        
        public static string ITEMS_Prorratear {
            get {
                return ResourceManager.GetString("ITEMS_Prorratear", resourceCulture);
            }
        }
        
        public static string ITEMS_Referencia {
            get {
                return ResourceManager.GetString("ITEMS_Referencia", resourceCulture);
            }
        }
        
        public static string ITEMS_ReferenciaAbreviatura {
            get {
                return ResourceManager.GetString("ITEMS_ReferenciaAbreviatura", resourceCulture);
            }
        }
        
        public static string ITEMS_RegistroHuespedObligatorio {
            get {
                return ResourceManager.GetString("ITEMS_RegistroHuespedObligatorio", resourceCulture);
            }
        }
        
        public static string ITEMS_RequiereLote {
            get {
                return ResourceManager.GetString("ITEMS_RequiereLote", resourceCulture);
            }
        }
        
        public static string ITEMS_RetencionesAplicablesAlItem {
            get {
                return ResourceManager.GetString("ITEMS_RetencionesAplicablesAlItem", resourceCulture);
            }
        }
        
        public static string ITEMS_SeProgramoLaActualizacionEnECommerce {
            get {
                return ResourceManager.GetString("ITEMS_SeProgramoLaActualizacionEnECommerce", resourceCulture);
            }
        }
        
        public static string ITEMS_SinBodegaPreferida {
            get {
                return ResourceManager.GetString("ITEMS_SinBodegaPreferida", resourceCulture);
            }
        }
        
        public static string ITEMS_SincronizarItemsECommerce {
            get {
                return ResourceManager.GetString("ITEMS_SincronizarItemsECommerce", resourceCulture);
            }
        }
        
        public static string ITEMS_TarifaHospedaje {
            get {
                return ResourceManager.GetString("ITEMS_TarifaHospedaje", resourceCulture);
            }
        }
        
        public static string ITEMS_TasaImpuesto {
            get {
                return ResourceManager.GetString("ITEMS_TasaImpuesto", resourceCulture);
            }
        }
        
        public static string ITEMS_TasaRetencion {
            get {
                return ResourceManager.GetString("ITEMS_TasaRetencion", resourceCulture);
            }
        }
        
        public static string ITEMS_TasaRetencionDeclarantes {
            get {
                return ResourceManager.GetString("ITEMS_TasaRetencionDeclarantes", resourceCulture);
            }
        }
        
        public static string ITEMS_TiempoHospedajeMinutos {
            get {
                return ResourceManager.GetString("ITEMS_TiempoHospedajeMinutos", resourceCulture);
            }
        }
        
        public static string ITEMS_TiempoMaximoExportarBeneficioCI {
            get {
                return ResourceManager.GetString("ITEMS_TiempoMaximoExportarBeneficioCI", resourceCulture);
            }
        }
        
        public static string ITEMS_TiempoMinimoProgramarTarifaCompleta {
            get {
                return ResourceManager.GetString("ITEMS_TiempoMinimoProgramarTarifaCompleta", resourceCulture);
            }
        }
        
        public static string ITEMS_TiempoPredeterminado {
            get {
                return ResourceManager.GetString("ITEMS_TiempoPredeterminado", resourceCulture);
            }
        }
        
        public static string ITEMS_TipoListaPrecios {
            get {
                return ResourceManager.GetString("ITEMS_TipoListaPrecios", resourceCulture);
            }
        }
        
        public static string ITEMS_Title {
            get {
                return ResourceManager.GetString("ITEMS_Title", resourceCulture);
            }
        }
        
        public static string ITEMS_TodasLasEtiquetas {
            get {
                return ResourceManager.GetString("ITEMS_TodasLasEtiquetas", resourceCulture);
            }
        }
        
        public static string ITEMS_Ubicacion {
            get {
                return ResourceManager.GetString("ITEMS_Ubicacion", resourceCulture);
            }
        }
        
        public static string ITEMS_UnidadDeInventarioOpcional {
            get {
                return ResourceManager.GetString("ITEMS_UnidadDeInventarioOpcional", resourceCulture);
            }
        }
        
        public static string ITEMS_UnidadDemedida {
            get {
                return ResourceManager.GetString("ITEMS_UnidadDemedida", resourceCulture);
            }
        }
        
        public static string ITEMS_UnidadDeMedidaCantidadInterna {
            get {
                return ResourceManager.GetString("ITEMS_UnidadDeMedidaCantidadInterna", resourceCulture);
            }
        }
        
        public static string ITEMS_UnidadDeMedidaConsumo {
            get {
                return ResourceManager.GetString("ITEMS_UnidadDeMedidaConsumo", resourceCulture);
            }
        }
        
        public static string ITEMS_UnidadDeMedidaPrincipal {
            get {
                return ResourceManager.GetString("ITEMS_UnidadDeMedidaPrincipal", resourceCulture);
            }
        }
        
        public static string ITEMS_UsarCostoEstandarSiNoHayUltimo {
            get {
                return ResourceManager.GetString("ITEMS_UsarCostoEstandarSiNoHayUltimo", resourceCulture);
            }
        }
        
        public static string ITEMS_ValorFijoImpuesto {
            get {
                return ResourceManager.GetString("ITEMS_ValorFijoImpuesto", resourceCulture);
            }
        }
        
        public static string ITEMS_ValorTotal {
            get {
                return ResourceManager.GetString("ITEMS_ValorTotal", resourceCulture);
            }
        }
        
        public static string ITEMS_Zuncho {
            get {
                return ResourceManager.GetString("ITEMS_Zuncho", resourceCulture);
            }
        }
        
        public static string LABELS_SMO_Operacion {
            get {
                return ResourceManager.GetString("LABELS_SMO_Operacion", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_BaseDeDatosLocal {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_BaseDeDatosLocal", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_BaseDeDatosLocalArchivos {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_BaseDeDatosLocalArchivos", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_BaseDeDatosRemota {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_BaseDeDatosRemota", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_BaseDeDatosRemotaArchivos {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_BaseDeDatosRemotaArchivos", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_BasesDeDatosAdicionales {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_BasesDeDatosAdicionales", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_CantidadEstaciones {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_CantidadEstaciones", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_ClavePrivadaActivacion {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_ClavePrivadaActivacion", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_CodigoDeActivacionPuesto {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_CodigoDeActivacionPuesto", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_CodigoDeAutorizacion {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_CodigoDeAutorizacion", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_ConfigurarModoLocal {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_ConfigurarModoLocal", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_ConfirmaTuRegistroDeLicencia {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_ConfirmaTuRegistroDeLicencia", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_DireccionRemotaServidorSql {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_DireccionRemotaServidorSql", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_EmpresaActiva {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_EmpresaActiva", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_FechaVencePoliza {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_FechaVencePoliza", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_HoraPreferidaActualizar {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_HoraPreferidaActualizar", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_IdentificacionEmpresa {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_IdentificacionEmpresa", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_Licencia {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_Licencia", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_LicenciaActualizada {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_LicenciaActualizada", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_LocalModeAllowed {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_LocalModeAllowed", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_LocalServicesFolder {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_LocalServicesFolder", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_NombreEmpresa {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_NombreEmpresa", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_NombreEstacionDeTrabajo {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_NombreEstacionDeTrabajo", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_NombrePuestoDeTrabajo {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_NombrePuestoDeTrabajo", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_Origen {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_Origen", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_ServidorLocal {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_ServidorLocal", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_ServidorLocalSQL {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_ServidorLocalSQL", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_TokenEmpresa {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_TokenEmpresa", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_UrlDeMiServicioCloud {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_UrlDeMiServicioCloud", resourceCulture);
            }
        }
        
        public static string LICENCIAMIENTO_UrlDeMiServicioLocal {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_UrlDeMiServicioLocal", resourceCulture);
            }
        }

        public static string LICENCIAMIENTO_UrlServicioLocal {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_UrlServicioLocal", resourceCulture);
            }
        }

        public static string LICENCIAMIENTO_UrlLocalHost {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_UrlLocalHost", resourceCulture);
            }
        }

        public static string LICENCIAMIENTO_UrlServiciosEvvaRex
        {
            get
            {
                return ResourceManager.GetString("LICENCIAMIENTO_UrlServiciosEvvaRex", resourceCulture);
            }
        }

        public static string LOGGING_Habilitar {
            get {
                return ResourceManager.GetString("LOGGING_Habilitar", resourceCulture);
            }
        }
        
        public static string LOGGING_Level {
            get {
                return ResourceManager.GetString("LOGGING_Level", resourceCulture);
            }
        }
        
        public static string LOGGING_Opciones {
            get {
                return ResourceManager.GetString("LOGGING_Opciones", resourceCulture);
            }
        }
        
        public static string LOGGING_Path {
            get {
                return ResourceManager.GetString("LOGGING_Path", resourceCulture);
            }
        }
        
        public static string LOGISITCA_GuiaDeTransporte {
            get {
                return ResourceManager.GetString("LOGISITCA_GuiaDeTransporte", resourceCulture);
            }
        }
        
        public static string LOGISITCA_GuiaDeTransporteButton {
            get {
                return ResourceManager.GetString("LOGISITCA_GuiaDeTransporteButton", resourceCulture);
            }
        }

        public static string LOGISITCA_PuertoEntrada {
            get {
                return ResourceManager.GetString("LOGISITCA_PuertoEntrada", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Aerolinea {
            get {
                return ResourceManager.GetString("LOGISTICA_Aerolinea", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Agente {
            get {
                return ResourceManager.GetString("LOGISTICA_Agente", resourceCulture);
            }
        }
        
        public static string LOGISTICA_AplicarCambiosTodasRemisiones {
            get {
                return ResourceManager.GetString("LOGISTICA_AplicarCambiosTodasRemisiones", resourceCulture);
            }
        }
        
        public static string LOGISTICA_CapturarCustBoxId {
            get {
                return ResourceManager.GetString("LOGISTICA_CapturarCustBoxId", resourceCulture);
            }
        }
        
        public static string LOGISTICA_CartaResponsabilidad {
            get {
                return ResourceManager.GetString("LOGISTICA_CartaResponsabilidad", resourceCulture);
            }
        }
        
        public static string LOGISTICA_CartaResponsabilidadAerolinea {
            get {
                return ResourceManager.GetString("LOGISTICA_CartaResponsabilidadAerolinea", resourceCulture);
            }
        }
        
        public static string LOGISTICA_CartaTemperatura {
            get {
                return ResourceManager.GetString("LOGISTICA_CartaTemperatura", resourceCulture);
            }
        }
        
        public static string LOGISTICA_CertificadoFitoSanitario {
            get {
                return ResourceManager.GetString("LOGISTICA_CertificadoFitoSanitario", resourceCulture);
            }
        }
        
        public static string LOGISTICA_CodigoVuelo {
            get {
                return ResourceManager.GetString("LOGISTICA_CodigoVuelo", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Consignacion {
            get {
                return ResourceManager.GetString("LOGISTICA_Consignacion", resourceCulture);
            }
        }
        
        public static string LOGISTICA_ConvertirEnOrdenFija {
            get {
                return ResourceManager.GetString("LOGISTICA_ConvertirEnOrdenFija", resourceCulture);
            }
        }
        
        public static string LOGISTICA_CustBoxId {
            get {
                return ResourceManager.GetString("LOGISTICA_CustBoxId", resourceCulture);
            }
        }
        
        public static string LOGISTICA_CustomUPC {
            get {
                return ResourceManager.GetString("LOGISTICA_CustomUPC", resourceCulture);
            }
        }
        
        public static string LOGISTICA_DespachadoPor {
            get {
                return ResourceManager.GetString("LOGISTICA_DespachadoPor", resourceCulture);
            }
        }
        
        public static string LOGISTICA_DetalleEmpaque {
            get {
                return ResourceManager.GetString("LOGISTICA_DetalleEmpaque", resourceCulture);
            }
        }
        
        public static string LOGISTICA_DiaDeLaSemanaDespacho {
            get {
                return ResourceManager.GetString("LOGISTICA_DiaDeLaSemanaDespacho", resourceCulture);
            }
        }
        
        public static string LOGISTICA_EmpaquesSueltos {
            get {
                return ResourceManager.GetString("LOGISTICA_EmpaquesSueltos", resourceCulture);
            }
        }

        public static string LOGISTICA_EncabezadoPedido {
            get {
                return ResourceManager.GetString("LOGISTICA_EncabezadoPedido", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Etiquetas {
            get {
                return ResourceManager.GetString("LOGISTICA_Etiquetas", resourceCulture);
            }
        }
        
        public static string LOGISTICA_EtiquetasIdEtiqueta {
            get {
                return ResourceManager.GetString("LOGISTICA_EtiquetasIdEtiqueta", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Facturar {
            get {
                return ResourceManager.GetString("LOGISTICA_Facturar", resourceCulture);
            }
        }
        
        public static string LOGISTICA_FechaEntrega {
            get {
                return ResourceManager.GetString("LOGISTICA_FechaEntrega", resourceCulture);
            }
        }
        
        public static string LOGISTICA_FechaPedido {
            get {
                return ResourceManager.GetString("LOGISTICA_FechaPedido", resourceCulture);
            }
        }
        
        public static string LOGISTICA_FechaRecogida {
            get {
                return ResourceManager.GetString("LOGISTICA_FechaRecogida", resourceCulture);
            }
        }
        
        public static string LOGISTICA_FrecuenciaOrdenFija {
            get {
                return ResourceManager.GetString("LOGISTICA_FrecuenciaOrdenFija", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Fulls {
            get {
                return ResourceManager.GetString("LOGISTICA_Fulls", resourceCulture);
            }
        }
        
        public static string LOGISTICA_GrupoEmpaque {
            get {
                return ResourceManager.GetString("LOGISTICA_GrupoEmpaque", resourceCulture);
            }
        }
        
        public static string LOGISTICA_GuiaHIja {
            get {
                return ResourceManager.GetString("LOGISTICA_GuiaHIja", resourceCulture);
            }
        }
        
        public static string LOGISTICA_GuiaMaestra {
            get {
                return ResourceManager.GetString("LOGISTICA_GuiaMaestra", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Lios {
            get {
                return ResourceManager.GetString("LOGISTICA_Lios", resourceCulture);
            }
        }
        
        public static string LOGISTICA_OrdenesFijas {
            get {
                return ResourceManager.GetString("LOGISTICA_OrdenesFijas", resourceCulture);
            }
        }
        
        public static string LOGISTICA_OrdenFijaDesdeFecha {
            get {
                return ResourceManager.GetString("LOGISTICA_OrdenFijaDesdeFecha", resourceCulture);
            }
        }
        
        public static string LOGISTICA_OtrosDatosGuia {
            get {
                return ResourceManager.GetString("LOGISTICA_OtrosDatosGuia", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Piezas {
            get {
                return ResourceManager.GetString("LOGISTICA_Piezas", resourceCulture);
            }
        }
        
        public static string LOGISTICA_PiezasReal {
            get {
                return ResourceManager.GetString("LOGISTICA_PiezasReal", resourceCulture);
            }
        }
        
        public static string LOGISTICA_PO {
            get {
                return ResourceManager.GetString("LOGISTICA_PO", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Precinto {
            get {
                return ResourceManager.GetString("LOGISTICA_Precinto", resourceCulture);
            }
        }
        
        public static string LOGISTICA_PredistributedPurchaseOrder {
            get {
                return ResourceManager.GetString("LOGISTICA_PredistributedPurchaseOrder", resourceCulture);
            }
        }
        
        public static string LOGISTICA_ProcesarDespacho {
            get {
                return ResourceManager.GetString("LOGISTICA_ProcesarDespacho", resourceCulture);
            }
        }
        
        public static string LOGISTICA_PurchaseOrder {
            get {
                return ResourceManager.GetString("LOGISTICA_PurchaseOrder", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Remisionar {
            get {
                return ResourceManager.GetString("LOGISTICA_Remisionar", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Remisiones {
            get {
                return ResourceManager.GetString("LOGISTICA_Remisiones", resourceCulture);
            }
        }
        
        public static string LOGISTICA_RequisisionMateriales {
            get {
                return ResourceManager.GetString("LOGISTICA_RequisisionMateriales", resourceCulture);
            }
        }
        
        public static string LOGISTICA_ResumenEmbalaje {
            get {
                return ResourceManager.GetString("LOGISTICA_ResumenEmbalaje", resourceCulture);
            }
        }
        
        public static string LOGISTICA_Ruta {
            get {
                return ResourceManager.GetString("LOGISTICA_Ruta", resourceCulture);
            }
        }
        
        public static string LOGISTICA_ShipTo {
            get {
                return ResourceManager.GetString("LOGISTICA_ShipTo", resourceCulture);
            }
        }
        
        public static string LOGISTICA_SP {
            get {
                return ResourceManager.GetString("LOGISTICA_SP", resourceCulture);
            }
        }
        
        public static string LOGISTICA_TipoNegociacion {
            get {
                return ResourceManager.GetString("LOGISTICA_TipoNegociacion", resourceCulture);
            }
        }
        
        public static string LOGISTICA_VentaDirecta {
            get {
                return ResourceManager.GetString("LOGISTICA_VentaDirecta", resourceCulture);
            }
        }
        
        public static string MAIL_Enviar {
            get {
                return ResourceManager.GetString("MAIL_Enviar", resourceCulture);
            }
        }
        
        public static string MANTENIMIENTO_CambiarItemsCuadroBaseDeCobro {
            get {
                return ResourceManager.GetString("MANTENIMIENTO_CambiarItemsCuadroBaseDeCobro", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_CapturaDetalle {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_CapturaDetalle", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_Cheque {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_Cheque", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_Consignacion {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_Consignacion", resourceCulture);
            }
        }

        public static string MEDIOSPAGO_Efectivo {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_Efectivo", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_NuevoMedio {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_NuevoMedio", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_OrdenPOS {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_OrdenPOS", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_PredeterminadoTraslados {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_PredeterminadoTraslados", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_Tipo {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_Tipo", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_TipoCredito {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_TipoCredito", resourceCulture);
            }
        }
        
        public static string MEDIOSPAGO_TipoDebito {
            get {
                return ResourceManager.GetString("MEDIOSPAGO_TipoDebito", resourceCulture);
            }
        }
        
        public static string MODULOS_BuscarFormatoAntesDeImprimir {
            get {
                return ResourceManager.GetString("MODULOS_BuscarFormatoAntesDeImprimir", resourceCulture);
            }
        }

        public static string MODULOS_CapturaCentroDeCostos {
            get {
                return ResourceManager.GetString("MODULOS_CapturaCentroDeCostos", resourceCulture);
            }
        }
        
        public static string MODULOS_CruceDeCuentas {
            get {
                return ResourceManager.GetString("MODULOS_CruceDeCuentas", resourceCulture);
            }
        }
        
        public static string MODULOS_Egresos {
            get {
                return ResourceManager.GetString("MODULOS_Egresos", resourceCulture);
            }
        }
        
        public static string MODULOS_IncluirDescontinuados {
            get {
                return ResourceManager.GetString("MODULOS_IncluirDescontinuados", resourceCulture);
            }
        }
        
        public static string MODULOS_LegalizarAnticiposCxC {
            get {
                return ResourceManager.GetString("MODULOS_LegalizarAnticiposCxC", resourceCulture);
            }
        }
        
        public static string MODULOS_LegalizarAnticiposCxP {
            get {
                return ResourceManager.GetString("MODULOS_LegalizarAnticiposCxP", resourceCulture);
            }
        }
        
        public static string MODULOS_Modulo {
            get {
                return ResourceManager.GetString("MODULOS_Modulo", resourceCulture);
            }
        }
        
        public static string MODULOS_Modulos {
            get {
                return ResourceManager.GetString("MODULOS_Modulos", resourceCulture);
            }
        }
        
        public static string MODULOS_MovimientoInvPordefecto {
            get {
                return ResourceManager.GetString("MODULOS_MovimientoInvPordefecto", resourceCulture);
            }
        }
        
        public static string MODULOS_NombreCopias {
            get {
                return ResourceManager.GetString("MODULOS_NombreCopias", resourceCulture);
            }
        }
        
        public static string MODULOS_NumeroDeCopias {
            get {
                return ResourceManager.GetString("MODULOS_NumeroDeCopias", resourceCulture);
            }
        }
        
        public static string MODULOS_ReciboDeCaja {
            get {
                return ResourceManager.GetString("MODULOS_ReciboDeCaja", resourceCulture);
            }
        }
        
        public static string NOMINA_AbrirCiclo {
            get {
                return ResourceManager.GetString("NOMINA_AbrirCiclo", resourceCulture);
            }
        }
        
        public static string NOMINA_AcumularYPagar {
            get {
                return ResourceManager.GetString("NOMINA_AcumularYPagar", resourceCulture);
            }
        }
    }
}
