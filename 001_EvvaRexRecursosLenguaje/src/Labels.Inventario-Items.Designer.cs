namespace EvvaRex.Recursos.Lenguaje {
    public partial class Labels {
        
        public static string INVENTARIO_HistoricoInventario {
            get {
                return ResourceManager.GetString("INVENTARIO_HistoricoInventario", resourceCulture);
            }
        }
        
        public static string INVENTARIO_ImprimirPlanilla {
            get {
                return ResourceManager.GetString("INVENTARIO_ImprimirPlanilla", resourceCulture);
            }
        }
        
        public static string INVENTARIO_IncluirSaldosCero {
            get {
                return ResourceManager.GetString("INVENTARIO_IncluirSaldosCero", resourceCulture);
            }
        }
        
        public static string INVENTARIO_Inventario {
            get {
                return ResourceManager.GetString("INVENTARIO_Inventario", resourceCulture);
            }
        }
        
        public static string INVENTARIO_InventarioFisico {
            get {
                return ResourceManager.GetString("INVENTARIO_InventarioFisico", resourceCulture);
            }
        }
        
        public static string INVENTARIO_InvFisicoPermitirMultiplesRegistros {
            get {
                return ResourceManager.GetString("INVENTARIO_InvFisicoPermitirMultiplesRegistros", resourceCulture);
            }
        }
        
        public static string INVENTARIO_MargenCostoPromedio {
            get {
                return ResourceManager.GetString("INVENTARIO_MargenCostoPromedio", resourceCulture);
            }
        }
        
        public static string INVENTARIO_MargenUltimoCosto {
            get {
                return ResourceManager.GetString("INVENTARIO_MargenUltimoCosto", resourceCulture);
            }
        }
        
        public static string INVENTARIO_Materiales {
            get {
                return ResourceManager.GetString("INVENTARIO_Materiales", resourceCulture);
            }
        }
        
        public static string INVENTARIO_MostrarSaldo {
            get {
                return ResourceManager.GetString("INVENTARIO_MostrarSaldo", resourceCulture);
            }
        }
        
        public static string INVENTARIO_MostrarSaldoTeorico {
            get {
                return ResourceManager.GetString("INVENTARIO_MostrarSaldoTeorico", resourceCulture);
            }
        }
        
        public static string INVENTARIO_NuevoInv {
            get {
                return ResourceManager.GetString("INVENTARIO_NuevoInv", resourceCulture);
            }
        }
        
        public static string INVENTARIO_ObtenerUltimoCosto {
            get {
                return ResourceManager.GetString("INVENTARIO_ObtenerUltimoCosto", resourceCulture);
            }
        }
        
        public static string INVENTARIO_OcultarItemInventarioCero {
            get {
                return ResourceManager.GetString("INVENTARIO_OcultarItemInventarioCero", resourceCulture);
            }
        }
        
        public static string INVENTARIO_OcultarItemsInactivos {
            get {
                return ResourceManager.GetString("INVENTARIO_OcultarItemsInactivos", resourceCulture);
            }
        }
        
        public static string INVENTARIO_OrdenarPlanillaConteo_GrupoItemAlfabetico {
            get {
                return ResourceManager.GetString("INVENTARIO_OrdenarPlanillaConteo_GrupoItemAlfabetico", resourceCulture);
            }
        }
        
        public static string INVENTARIO_OrdenarPlanillaConteo_ItemCodigo {
            get {
                return ResourceManager.GetString("INVENTARIO_OrdenarPlanillaConteo_ItemCodigo", resourceCulture);
            }
        }
        
        public static string INVENTARIO_OrdenarPlanillaConteo_ItemNombre {
            get {
                return ResourceManager.GetString("INVENTARIO_OrdenarPlanillaConteo_ItemNombre", resourceCulture);
            }
        }
        
        public static string INVENTARIO_OrdenarPlanillaConteo_LineaGrupoItem {
            get {
                return ResourceManager.GetString("INVENTARIO_OrdenarPlanillaConteo_LineaGrupoItem", resourceCulture);
            }
        }
        
        public static string INVENTARIO_ReprocesoFinalizado {
            get {
                return ResourceManager.GetString("INVENTARIO_ReprocesoFinalizado", resourceCulture);
            }
        }
        
        public static string INVENTARIO_SaldoCosto {
            get {
                return ResourceManager.GetString("INVENTARIO_SaldoCosto", resourceCulture);
            }
        }
        
        public static string INVENTARIO_Salidas {
            get {
                return ResourceManager.GetString("INVENTARIO_Salidas", resourceCulture);
            }
        }
        
        public static string INVENTARIO_TipoDeCosto {
            get {
                return ResourceManager.GetString("INVENTARIO_TipoDeCosto", resourceCulture);
            }
        }
        
        public static string INVENTARIO_TipoMovimiento {
            get {
                return ResourceManager.GetString("INVENTARIO_TipoMovimiento", resourceCulture);
            }
        }
        
        public static string INVENTARIO_TipoMovimiento02 {
            get {
                return ResourceManager.GetString("INVENTARIO_TipoMovimiento02", resourceCulture);
            }
        }
        
        public static string INVENTARIO_Traslados {
            get {
                return ResourceManager.GetString("INVENTARIO_Traslados", resourceCulture);
            }
        }
        
        public static string INVENTARIO_UltimoCosto {
            get {
                return ResourceManager.GetString("INVENTARIO_UltimoCosto", resourceCulture);
            }
        }
        
        public static string INVENTARIO_UltimoCostoTotal {
            get {
                return ResourceManager.GetString("INVENTARIO_UltimoCostoTotal", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_AnalisisLoteTitulo {
            get {
                return ResourceManager.GetString("INVENTARIOS_AnalisisLoteTitulo", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_AsentarAjuste {
            get {
                return ResourceManager.GetString("INVENTARIOS_AsentarAjuste", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_AsentarConteo {
            get {
                return ResourceManager.GetString("INVENTARIOS_AsentarConteo", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_CantidadAjuste {
            get {
                return ResourceManager.GetString("INVENTARIOS_CantidadAjuste", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_CantidadDeConteos {
            get {
                return ResourceManager.GetString("INVENTARIOS_CantidadDeConteos", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_CantidadFisico {
            get {
                return ResourceManager.GetString("INVENTARIOS_CantidadFisico", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_CantidadTeorico {
            get {
                return ResourceManager.GetString("INVENTARIOS_CantidadTeorico", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_Conteo {
            get {
                return ResourceManager.GetString("INVENTARIOS_Conteo", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_Conteo1 {
            get {
                return ResourceManager.GetString("INVENTARIOS_Conteo1", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_Conteo2 {
            get {
                return ResourceManager.GetString("INVENTARIOS_Conteo2", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_Conteo3 {
            get {
                return ResourceManager.GetString("INVENTARIOS_Conteo3", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_CostoUnitarioPromedio {
            get {
                return ResourceManager.GetString("INVENTARIOS_CostoUnitarioPromedio", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_DetalleFisico {
            get {
                return ResourceManager.GetString("INVENTARIOS_DetalleFisico", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_DocumentoAjuste {
            get {
                return ResourceManager.GetString("INVENTARIOS_DocumentoAjuste", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_EntradasSalidas {
            get {
                return ResourceManager.GetString("INVENTARIOS_EntradasSalidas", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_FechaLimiteExportacionCI {
            get {
                return ResourceManager.GetString("INVENTARIOS_FechaLimiteExportacionCI", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_FechaMovimiento {
            get {
                return ResourceManager.GetString("INVENTARIOS_FechaMovimiento", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_FechaVencimiento {
            get {
                return ResourceManager.GetString("INVENTARIOS_FechaVencimiento", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_GenerandoInstantanea {
            get {
                return ResourceManager.GetString("INVENTARIOS_GenerandoInstantanea", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_IDLote {
            get {
                return ResourceManager.GetString("INVENTARIOS_IDLote", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_ImportarConteo {
            get {
                return ResourceManager.GetString("INVENTARIOS_ImportarConteo", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_InfoFisico {
            get {
                return ResourceManager.GetString("INVENTARIOS_InfoFisico", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_InformeDeAjustes {
            get {
                return ResourceManager.GetString("INVENTARIOS_InformeDeAjustes", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_Instantanea {
            get {
                return ResourceManager.GetString("INVENTARIOS_Instantanea", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_ItemAIncluirEnFisico {
            get {
                return ResourceManager.GetString("INVENTARIOS_ItemAIncluirEnFisico", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_LoteBeneficioCI {
            get {
                return ResourceManager.GetString("INVENTARIOS_LoteBeneficioCI", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_Lotes {
            get {
                return ResourceManager.GetString("INVENTARIOS_Lotes", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_MostrarSoloInventariosAjustados {
            get {
                return ResourceManager.GetString("INVENTARIOS_MostrarSoloInventariosAjustados", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_Movimiento {
            get {
                return ResourceManager.GetString("INVENTARIOS_Movimiento", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_Saldo {
            get {
                return ResourceManager.GetString("INVENTARIOS_Saldo", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_TomarInstantanea {
            get {
                return ResourceManager.GetString("INVENTARIOS_TomarInstantanea", resourceCulture);
            }
        }
        
        public static string INVENTARIOS_ValorAjuste {
            get {
                return ResourceManager.GetString("INVENTARIOS_ValorAjuste", resourceCulture);
            }
        }
        
        public static string INVNETARIO_ObtenerUltimoCosto {
            get {
                return ResourceManager.GetString("INVNETARIO_ObtenerUltimoCosto", resourceCulture);
            }
        }
        
        public static string ITEM_CalcularPrecio {
            get {
                return ResourceManager.GetString("ITEM_CalcularPrecio", resourceCulture);
            }
        }
        
        public static string ITEM_ClasificacionAjusteEnCambio {
            get {
                return ResourceManager.GetString("ITEM_ClasificacionAjusteEnCambio", resourceCulture);
            }
        }
        
        public static string ITEM_ClasificacionDeduccionComoAnticipo {
            get {
                return ResourceManager.GetString("ITEM_ClasificacionDeduccionComoAnticipo", resourceCulture);
            }
        }
        
        public static string ITEM_ClasificacionDescuentosDeducciones {
            get {
                return ResourceManager.GetString("ITEM_ClasificacionDescuentosDeducciones", resourceCulture);
            }
        }
        
        public static string ITEM_ClasificacionProductoServicio {
            get {
                return ResourceManager.GetString("ITEM_ClasificacionProductoServicio", resourceCulture);
            }
        }
        
        public static string ITEM_ComponenteKit {
            get {
                return ResourceManager.GetString("ITEM_ComponenteKit", resourceCulture);
            }
        }
        
        public static string ITEM_ComponenteVariable {
            get {
                return ResourceManager.GetString("ITEM_ComponenteVariable", resourceCulture);
            }
        }
        
        public static string ITEM_ConfirmaEliminarDeFactura {
            get {
                return ResourceManager.GetString("ITEM_ConfirmaEliminarDeFactura", resourceCulture);
            }
        }
        
        public static string ITEM_ImprimirEnComanda {
            get {
                return ResourceManager.GetString("ITEM_ImprimirEnComanda", resourceCulture);
            }
        }
        
        public static string ITEM_Inactivo {
            get {
                return ResourceManager.GetString("ITEM_Inactivo", resourceCulture);
            }
        }
        
        public static string ITEM_OpcionesPrecios {
            get {
                return ResourceManager.GetString("ITEM_OpcionesPrecios", resourceCulture);
            }
        }
        
        public static string ITEM_PrecioVariable {
            get {
                return ResourceManager.GetString("ITEM_PrecioVariable", resourceCulture);
            }
        }
        
        public static string ITEM_TagComponenteVariable {
            get {
                return ResourceManager.GetString("ITEM_TagComponenteVariable", resourceCulture);
            }
        }
        
        public static string ITEMS_ActualizarPreciosECommerce {
            get {
                return ResourceManager.GetString("ITEMS_ActualizarPreciosECommerce", resourceCulture);
            }
        }
        
        public static string ITEMS_ActualizarPublicarECommerce {
            get {
                return ResourceManager.GetString("ITEMS_ActualizarPublicarECommerce", resourceCulture);
            }
        }
        
        public static string ITEMS_AgregarItemAGrupo {
            get {
                return ResourceManager.GetString("ITEMS_AgregarItemAGrupo", resourceCulture);
            }
        }
        
        public static string ITEMS_AjustarExcentoExcluido {
            get {
                return ResourceManager.GetString("ITEMS_AjustarExcentoExcluido", resourceCulture);
            }
        }
        
        public static string ITEMS_Anticipos {
            get {
                return ResourceManager.GetString("ITEMS_Anticipos", resourceCulture);
            }
        }
        
        public static string ITEMS_AplicaDescuentoComercial {
            get {
                return ResourceManager.GetString("ITEMS_AplicaDescuentoComercial", resourceCulture);
            }
        }
        
        public static string ITEMS_AplicaImpuestos {
            get {
                return ResourceManager.GetString("ITEMS_AplicaImpuestos", resourceCulture);
            }
        }
        
        public static string ITEMS_AplicarATodosLosItemsDelGrupo {
            get {
                return ResourceManager.GetString("ITEMS_AplicarATodosLosItemsDelGrupo", resourceCulture);
            }
        }
        
        public static string ITEMS_AplicaRetenteciones {
            get {
                return ResourceManager.GetString("ITEMS_AplicaRetenteciones", resourceCulture);
            }
        }
        
        public static string ITEMS_AplicaSoloDescuentoManual {
            get {
                return ResourceManager.GetString("ITEMS_AplicaSoloDescuentoManual", resourceCulture);
            }
        }
        
        public static string ITEMS_AprovechamientoCartera {
            get {
                return ResourceManager.GetString("ITEMS_AprovechamientoCartera", resourceCulture);
            }
        }
        
        public static string ITEMS_BaseMinimaRetencion {
            get {
                return ResourceManager.GetString("ITEMS_BaseMinimaRetencion", resourceCulture);
            }
        }
        
        public static string ITEMS_BasicFeatures {
            get {
                return ResourceManager.GetString("ITEMS_BasicFeatures", resourceCulture);
            }
        }
        
        public static string ITEMS_BodegaPreferida {
            get {
                return ResourceManager.GetString("ITEMS_BodegaPreferida", resourceCulture);
            }
        }
        
        public static string ITEMS_BR_InlcuidoEnLaCarta {
            get {
                return ResourceManager.GetString("ITEMS_BR_InlcuidoEnLaCarta", resourceCulture);
            }
        }
        
        public static string ITEMS_BuscarItemSistema {
            get {
                return ResourceManager.GetString("ITEMS_BuscarItemSistema", resourceCulture);
            }
        }
        
        public static string ITEMS_CantidadDecimales {
            get {
                return ResourceManager.GetString("ITEMS_CantidadDecimales", resourceCulture);
            }
        }
        
        public static string ITEMS_CantidadInterna {
            get {
                return ResourceManager.GetString("ITEMS_CantidadInterna", resourceCulture);
            }
        }
        
        public static string ITEMS_CapturaBase {
            get {
                return ResourceManager.GetString("ITEMS_CapturaBase", resourceCulture);
            }
        }
        
        public static string ITEMS_CapturaSeriales {
            get {
                return ResourceManager.GetString("ITEMS_CapturaSeriales", resourceCulture);
            }
        }
        
        public static string ITEMS_Categorias {
            get {
                return ResourceManager.GetString("ITEMS_Categorias", resourceCulture);
            }
        }
        
        public static string ITEMS_CentroDeEnsamble {
            get {
                return ResourceManager.GetString("ITEMS_CentroDeEnsamble", resourceCulture);
            }
        }
        
        public static string ITEMS_Clase {
            get {
                return ResourceManager.GetString("ITEMS_Clase", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseControlActivosFijos {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlActivosFijos", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseControlDeInventarios {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlDeInventarios", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseControlDeInventariosCalculoDeStock {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlDeInventariosCalculoDeStock", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseControlDeInventariosGeneracionAutomaticaDePedidos {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlDeInventariosGeneracionAutomaticaDePedidos", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseControlDeRecursos {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlDeRecursos", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseControlDeRecursosAsignacionAuotmatica {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlDeRecursosAsignacionAuotmatica", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseControlDeRecursosCalculoDeCapacidad {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlDeRecursosCalculoDeCapacidad", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseControlOtrosIngresosEgresos {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlOtrosIngresosEgresos", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseDescripcion {
            get {
                return ResourceManager.GetString("ITEMS_ClaseDescripcion", resourceCulture);
            }
        }
        
        public static string ITEMS_ClaseSinControl {
            get {
                return ResourceManager.GetString("ITEMS_ClaseSinControl", resourceCulture);
            }
        }
        
        public static string ITEMS_Clasificacion {
            get {
                return ResourceManager.GetString("ITEMS_Clasificacion", resourceCulture);
            }
        }
        
        public static string ITEMS_ClasificacionIVA {
            get {
                return ResourceManager.GetString("ITEMS_ClasificacionIVA", resourceCulture);
            }
        }
        
        public static string ITEMS_ClonarItem {
            get {
                return ResourceManager.GetString("ITEMS_ClonarItem", resourceCulture);
            }
        }
        
        public static string ITEMS_CobroDeRecargoPorHoras {
            get {
                return ResourceManager.GetString("ITEMS_CobroDeRecargoPorHoras", resourceCulture);
            }
        }
        
        public static string ITEMS_CodigoArancelario {
            get {
                return ResourceManager.GetString("ITEMS_CodigoArancelario", resourceCulture);
            }
        }
        
        public static string ITEMS_CodigoBarrasAbreviatura {
            get {
                return ResourceManager.GetString("ITEMS_CodigoBarrasAbreviatura", resourceCulture);
            }
        }
        
        public static string ITEMS_CodigoClase {
            get {
                return ResourceManager.GetString("ITEMS_CodigoClase", resourceCulture);
            }
        }
        
        public static string ITEMS_CodigoDelGrupo {
            get {
                return ResourceManager.GetString("ITEMS_CodigoDelGrupo", resourceCulture);
            }
        }
        
        public static string ITEMS_CodigoDelItem {
            get {
                return ResourceManager.GetString("ITEMS_CodigoDelItem", resourceCulture);
            }
        }
        
        public static string ITEMS_CodigoDelSerial {
            get {
                return ResourceManager.GetString("ITEMS_CodigoDelSerial", resourceCulture);
            }
        }
        
        public static string ITEMS_CodigoEstandarizado {
            get {
                return ResourceManager.GetString("ITEMS_CodigoEstandarizado", resourceCulture);
            }
        }
        
        public static string ITEMS_CodigoLinea {
            get {
                return ResourceManager.GetString("ITEMS_CodigoLinea", resourceCulture);
            }
        }
        
        public static string ITEMS_ConfiguracionSeriales {
            get {
                return ResourceManager.GetString("ITEMS_ConfiguracionSeriales", resourceCulture);
            }
        }
        
        public static string ITEMS_ConsecutivoSerial {
            get {
                return ResourceManager.GetString("ITEMS_ConsecutivoSerial", resourceCulture);
            }
        }
        
        public static string ITEMS_Consignacion {
            get {
                return ResourceManager.GetString("ITEMS_Consignacion", resourceCulture);
            }
        }
        
        public static string ITEMS_ConsultarItemsEcommerce {
            get {
                return ResourceManager.GetString("ITEMS_ConsultarItemsEcommerce", resourceCulture);
            }
        }
        
        public static string ITEMS_ControlaInventario {
            get {
                return ResourceManager.GetString("ITEMS_ControlaInventario", resourceCulture);
            }
        }
        
        public static string ITEMS_ControlDeSeriales {
            get {
                return ResourceManager.GetString("ITEMS_ControlDeSeriales", resourceCulture);
            }
        }
        
        public static string ITEMS_ControlDeSerialesSerialInformativo {
            get {
                return ResourceManager.GetString("ITEMS_ControlDeSerialesSerialInformativo", resourceCulture);
            }
        }
        
        public static string ITEMS_ControlDeSerialesSerialInventariable {
            get {
                return ResourceManager.GetString("ITEMS_ControlDeSerialesSerialInventariable", resourceCulture);
            }
        }
        
        public static string ITEMS_ControlDeSerialesSinSerial {
            get {
                return ResourceManager.GetString("ITEMS_ControlDeSerialesSinSerial", resourceCulture);
            }
        }
        
        public static string ITEMS_CopiarEtiquetasNueva {
            get {
                return ResourceManager.GetString("ITEMS_CopiarEtiquetasNueva", resourceCulture);
            }
        }
        
        public static string ITEMS_CostoEstandar {
            get {
                return ResourceManager.GetString("ITEMS_CostoEstandar", resourceCulture);
            }
        }
        
        public static string ITEMS_CostoInderecto {
            get {
                return ResourceManager.GetString("ITEMS_CostoInderecto", resourceCulture);
            }
        }
        
        public static string ITEMS_CuentasEnParticipacion {
            get {
                return ResourceManager.GetString("ITEMS_CuentasEnParticipacion", resourceCulture);
            }
        }
        
        public static string ITEMS_DescargarImagenes {
            get {
                return ResourceManager.GetString("ITEMS_DescargarImagenes", resourceCulture);
            }
        }
        
        public static string ITEMS_Descripcion {
            get {
                return ResourceManager.GetString("ITEMS_Descripcion", resourceCulture);
            }
        }
        
        public static string ITEMS_DescuentoComercial {
            get {
                return ResourceManager.GetString("ITEMS_DescuentoComercial", resourceCulture);
            }
        }
        
        public static string ITEMS_DescuentoComercialManual {
            get {
                return ResourceManager.GetString("ITEMS_DescuentoComercialManual", resourceCulture);
            }
        }
        
        public static string ITEMS_DescuentoComercialPorcentaje {
            get {
                return ResourceManager.GetString("ITEMS_DescuentoComercialPorcentaje", resourceCulture);
            }
        }
        
        public static string ITEMS_DescuentoComercialValor {
            get {
                return ResourceManager.GetString("ITEMS_DescuentoComercialValor", resourceCulture);
            }
        }
        
        public static string ITEMS_Detalle {
            get {
                return ResourceManager.GetString("ITEMS_Detalle", resourceCulture);
            }
        }
        
        public static string ITEMS_DisponibleEnTiendaVirtual {
            get {
                return ResourceManager.GetString("ITEMS_DisponibleEnTiendaVirtual", resourceCulture);
            }
        }
        
        public static string ITEMS_ECommerceId {
            get {
                return ResourceManager.GetString("ITEMS_ECommerceId", resourceCulture);
            }
        }
        
        public static string ITEMS_EmparejaAutomaticamente {
            get {
                return ResourceManager.GetString("ITEMS_EmparejaAutomaticamente", resourceCulture);
            }
        }
        
        public static string ITEMS_EncuentraElItem {
            get {
                return ResourceManager.GetString("ITEMS_EncuentraElItem", resourceCulture);
            }
        }
        
        public static string ITEMS_EquivalenciaEnFulls {
            get {
                return ResourceManager.GetString("ITEMS_EquivalenciaEnFulls", resourceCulture);
            }
        }
        
        public static string ITEMS_EsAporte {
            get {
                return ResourceManager.GetString("ITEMS_EsAporte", resourceCulture);
            }
        }
        
        public static string ITEMS_EsCIF {
            get {
                return ResourceManager.GetString("ITEMS_EsCIF", resourceCulture);
            }
        }
        
        public static string ITEMS_EsInteresCorriente {
            get {
                return ResourceManager.GetString("ITEMS_EsInteresCorriente", resourceCulture);
            }
        }
        
        public static string ITEMS_EsItemDeProduccion {
            get {
                return ResourceManager.GetString("ITEMS_EsItemDeProduccion", resourceCulture);
            }
        }
        
        public static string ITEMS_EsKit {
            get {
                return ResourceManager.GetString("ITEMS_EsKit", resourceCulture);
            }
        }
        
        public static string ITEMS_EsManoDeObra {
            get {
                return ResourceManager.GetString("ITEMS_EsManoDeObra", resourceCulture);
            }
        }
        
        public static string ITEMS_EsMaterialDeEmpaque {
            get {
                return ResourceManager.GetString("ITEMS_EsMaterialDeEmpaque", resourceCulture);
            }
        }
        
        public static string ITEMS_EsMaterialDeEmpaqueRetornable {
            get {
                return ResourceManager.GetString("ITEMS_EsMaterialDeEmpaqueRetornable", resourceCulture);
            }
        }
        
        public static string ITEMS_EtiquetaAdiciones {
            get {
                return ResourceManager.GetString("ITEMS_EtiquetaAdiciones", resourceCulture);
            }
        }
        
        public static string ITEMS_EtiquetaAdicionesAdvertencia {
            get {
                return ResourceManager.GetString("ITEMS_EtiquetaAdicionesAdvertencia", resourceCulture);
            }
        }
        
        public static string ITEMS_Excento {
            get {
                return ResourceManager.GetString("ITEMS_Excento", resourceCulture);
            }
        }
        
        public static string ITEMS_Excluido {
            get {
                return ResourceManager.GetString("ITEMS_Excluido", resourceCulture);
            }
        }
        
        public static string ITEMS_FactorConversion {
            get {
                return ResourceManager.GetString("ITEMS_FactorConversion", resourceCulture);
            }
        }
        
        public static string ITEMS_FichaTecnicaMateriales {
            get {
                return ResourceManager.GetString("ITEMS_FichaTecnicaMateriales", resourceCulture);
            }
        }
        
        public static string ITEMS_GeneracionAutomaticaDeSerial {
            get {
                return ResourceManager.GetString("ITEMS_GeneracionAutomaticaDeSerial", resourceCulture);
            }
        }
        
        public static string ITEMS_GenerarCodigoInterno {
            get {
                return ResourceManager.GetString("ITEMS_GenerarCodigoInterno", resourceCulture);
            }
        }
        
        public static string ITEMS_Gravado {
            get {
                return ResourceManager.GetString("ITEMS_Gravado", resourceCulture);
            }
        }
        
        public static string ITEMS_Grupo {
            get {
                return ResourceManager.GetString("ITEMS_Grupo", resourceCulture);
            }
        }
        
        public static string ITEMS_GrupoCondicionesServir {
            get {
                return ResourceManager.GetString("ITEMS_GrupoCondicionesServir", resourceCulture);
            }
        }
        
        public static string ITEMS_GruposAsociadosALalinea {
            get {
                return ResourceManager.GetString("ITEMS_GruposAsociadosALalinea", resourceCulture);
            }
        }
        
        public static string ITEMS_GrupoSpp {
            get {
                return ResourceManager.GetString("ITEMS_GrupoSpp", resourceCulture);
            }
        }
        
        public static string ITEMS_HoraProgramadaCheckOut {
            get {
                return ResourceManager.GetString("ITEMS_HoraProgramadaCheckOut", resourceCulture);
            }
        }
        
        public static string ITEMS_IdClase {
            get {
                return ResourceManager.GetString("ITEMS_IdClase", resourceCulture);
            }
        }
        
        public static string ITEMS_IdDeLaLinea {
            get {
                return ResourceManager.GetString("ITEMS_IdDeLaLinea", resourceCulture);
            }
        }
        
        public static string ITEMS_IdDelGrupo {
            get {
                return ResourceManager.GetString("ITEMS_IdDelGrupo", resourceCulture);
            }
        }
        
        public static string ITEMS_IdDelItem {
            get {
                return ResourceManager.GetString("ITEMS_IdDelItem", resourceCulture);
            }
        }
        
        public static string ITEMS_ImportarCategorias {
            get {
                return ResourceManager.GetString("ITEMS_ImportarCategorias", resourceCulture);
            }
        }
        
        public static string ITEMS_Impuestos {
            get {
                return ResourceManager.GetString("ITEMS_Impuestos", resourceCulture);
            }
        }
        
        public static string ITEMS_ImpuestosAplicablesAlItem {
            get {
                return ResourceManager.GetString("ITEMS_ImpuestosAplicablesAlItem", resourceCulture);
            }
        }
        
        public static string ITEMS_ImpuestosAsociadosALinea {
            get {
                return ResourceManager.GetString("ITEMS_ImpuestosAsociadosALinea", resourceCulture);
            }
        }
        
        public static string ITEMS_IncluirGrupoEnLaCarta {
            get {
                return ResourceManager.GetString("ITEMS_IncluirGrupoEnLaCarta", resourceCulture);
            }
        }
        
        public static string ITEMS_InfoABH {
            get {
                return ResourceManager.GetString("ITEMS_InfoABH", resourceCulture);
            }
        }
        
        public static string ITEMS_InfoContable {
            get {
                return ResourceManager.GetString("ITEMS_InfoContable", resourceCulture);
            }
        }
        
        public static string ITEMS_InfoContableDelGrupo {
            get {
                return ResourceManager.GetString("ITEMS_InfoContableDelGrupo", resourceCulture);
            }
        }
        
        public static string ITEMS_InfoExportaciones {
            get {
                return ResourceManager.GetString("ITEMS_InfoExportaciones", resourceCulture);
            }
        }
        
        public static string ITEMS_IntegracionECommerce {
            get {
                return ResourceManager.GetString("ITEMS_IntegracionECommerce", resourceCulture);
            }
        }
        
        public static string ITEMS_ItemActualizadoEnECommerce {
            get {
                return ResourceManager.GetString("ITEMS_ItemActualizadoEnECommerce", resourceCulture);
            }
        }
        
        public static string ITEMS_ItemErrorActualizandoEnECommerce {
            get {
                return ResourceManager.GetString("ITEMS_ItemErrorActualizandoEnECommerce", resourceCulture);
            }
        }
        
        public static string ITEMS_ItemsAsociadosAlGrupo {
            get {
                return ResourceManager.GetString("ITEMS_ItemsAsociadosAlGrupo", resourceCulture);
            }
        }
        
        public static string ITEMS_ItemsYOServicios {
            get {
                return ResourceManager.GetString("ITEMS_ItemsYOServicios", resourceCulture);
            }
        }
    }
}
