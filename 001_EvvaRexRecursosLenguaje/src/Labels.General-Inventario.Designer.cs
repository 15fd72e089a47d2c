namespace EvvaRex.Recursos.Lenguaje
{
    public partial class Labels
    {
        
        /// <summary>
        ///   Looks up a localized string similar to N° Cont. Abreviado.
        /// </summary>
        public static string GENERAL_NumContratoAbreviado
		{
            get {
                return ResourceManager.GetString("GENERAL_NumContratoAbreviado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N° Documento.
        /// </summary>
        public static string GENERAL_NumeroDocumento
		{
            get {
                return ResourceManager.GetString("GENERAL_NumeroDocumento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observaciones.
        /// </summary>
        public static string GENERAL_Observaciones
		{
            get {
                return ResourceManager.GetString("GENERAL_Observaciones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Octubre.
        /// </summary>
        public static string GENERAL_Octubre
		{
            get {
                return ResourceManager.GetString("GENERAL_Octubre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ocultar precios invalidos.
        /// </summary>
        public static string GENERAL_OcultarPreciosInvalidos
		{
            get {
                return ResourceManager.GetString("GENERAL_OcultarPreciosInvalidos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ocupación.
        /// </summary>
        public static string GENERAL_Ocupacion
		{
            get {
                return ResourceManager.GetString("GENERAL_Ocupacion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opcional.
        /// </summary>
        public static string GENERAL_Opcional
		{
            get {
                return ResourceManager.GetString("GENERAL_Opcional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opciones.
        /// </summary>
        public static string GENERAL_Opciones
		{
            get {
                return ResourceManager.GetString("GENERAL_Opciones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opciones de impresión.
        /// </summary>
        public static string GENERAL_OpcionesImpresion
		{
            get {
                return ResourceManager.GetString("GENERAL_OpcionesImpresion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nunca imprimir el logo de la empresa.
        /// </summary>
        public static string GENERAL_OposDontPrintLogo
		{
            get {
                return ResourceManager.GetString("GENERAL_OposDontPrintLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imprimir imágenes legadas en el POS.
        /// </summary>
        public static string GENERAL_OposPrintLegacyImages
		{
            get {
                return ResourceManager.GetString("GENERAL_OposPrintLegacyImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientación.
        /// </summary>
        public static string GENERAL_Orientacion
		{
            get {
                return ResourceManager.GetString("GENERAL_Orientacion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H. Horizontal.
        /// </summary>
        public static string GENERAL_OrientacionHorizontal
		{
            get {
                return ResourceManager.GetString("GENERAL_OrientacionHorizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V. Vertical.
        /// </summary>
        public static string GENERAL_OrientacionVertical
		{
            get {
                return ResourceManager.GetString("GENERAL_OrientacionVertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origen.
        /// </summary>
        public static string GENERAL_Origen
		{
            get {
                return ResourceManager.GetString("GENERAL_Origen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Otorgó.
        /// </summary>
        public static string GENERAL_Otorgo
		{
            get {
                return ResourceManager.GetString("GENERAL_Otorgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Otros Ajustes.
        /// </summary>
        public static string GENERAL_OtrosAjustes
		{
            get {
                return ResourceManager.GetString("GENERAL_OtrosAjustes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Otros Costos.
        /// </summary>
        public static string GENERAL_OtrosCostos
		{
            get {
                return ResourceManager.GetString("GENERAL_OtrosCostos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Páginas.
        /// </summary>
        public static string GENERAL_Paginas
		{
            get {
                return ResourceManager.GetString("GENERAL_Paginas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pagos.
        /// </summary>
        public static string GENERAL_Pagos
		{
            get {
                return ResourceManager.GetString("GENERAL_Pagos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to País.
        /// </summary>
        public static string GENERAL_Pais
		{
            get {
                return ResourceManager.GetString("GENERAL_Pais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EvvaRex.
        /// </summary>
        public static string GENERAL_EvvaRex
		{
            get {
                return ResourceManager.GetString("GENERAL_EvvaRex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EvvaRex no pudo realizar la sincronización.
        /// </summary>
        public static string GENERAL_EvvaRexubeErrorSincronizando
		{
            get {
                return ResourceManager.GetString("GENERAL_EvvaRexubeErrorSincronizando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parámetros.
        /// </summary>
        public static string GENERAL_Parametros
		{
            get {
                return ResourceManager.GetString("GENERAL_Parametros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parámetros de la empresa.
        /// </summary>
        public static string GENERAL_ParametrosDeEmpresa
		{
            get {
                return ResourceManager.GetString("GENERAL_ParametrosDeEmpresa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pedido.
        /// </summary>
        public static string GENERAL_Pedido
		{
            get {
                return ResourceManager.GetString("GENERAL_Pedido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Periodos de alquiler.
        /// </summary>
        public static string GENERAL_PeriodosAlquiler
		{
            get {
                return ResourceManager.GetString("GENERAL_PeriodosAlquiler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pié de página.
        /// </summary>
        public static string GENERAL_PiePagina
		{
            get {
                return ResourceManager.GetString("GENERAL_PiePagina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plazo de pago.
        /// </summary>
        public static string GENERAL_PlazoPagoEnDias
		{
            get {
                return ResourceManager.GetString("GENERAL_PlazoPagoEnDias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Poliza.
        /// </summary>
        public static string GENERAL_Poliza
		{
            get {
                return ResourceManager.GetString("GENERAL_Poliza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to % Porc.
        /// </summary>
        public static string GENERAL_Porcentaje
		{
            get {
                return ResourceManager.GetString("GENERAL_Porcentaje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to % Descuento financiero.
        /// </summary>
        public static string GENERAL_PorcentajeDescuentoFinanciero
		{
            get {
                return ResourceManager.GetString("GENERAL_PorcentajeDescuentoFinanciero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Por recaudar.
        /// </summary>
        public static string GENERAL_PorRecaudarPos
		{
            get {
                return ResourceManager.GetString("GENERAL_PorRecaudarPos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EvvaRex - Ventas POS.
        /// </summary>
        public static string GENERAL_POS_Title
		{
            get {
                return ResourceManager.GetString("GENERAL_POS_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Precio Regular.
        /// </summary>
        public static string GENERAL_PrecioRegular
		{
            get {
                return ResourceManager.GetString("GENERAL_PrecioRegular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Precios sugeridos por la lista {0} de {1}.
        /// </summary>
        public static string GENERAL_PreciosSugeridosPorLista
		{
            get {
                return ResourceManager.GetString("GENERAL_PreciosSugeridosPorLista", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pre-proceso.
        /// </summary>
        public static string GENERAL_Preproceso
		{
            get {
                return ResourceManager.GetString("GENERAL_Preproceso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3.) Por favor, imprima los documentos y firme digitalmente los XML.
        /// </summary>
        public static string GENERAL_Printing
		{
            get {
                return ResourceManager.GetString("GENERAL_Printing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Procesado en.
        /// </summary>
        public static string GENERAL_ProcesadoEn
		{
            get {
                return ResourceManager.GetString("GENERAL_ProcesadoEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Procesados.
        /// </summary>
        public static string GENERAL_Procesados
		{
            get {
                return ResourceManager.GetString("GENERAL_Procesados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proceso finalizado.
        /// </summary>
        public static string GENERAL_ProcesoFInalizado
		{
            get {
                return ResourceManager.GetString("GENERAL_ProcesoFInalizado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Procesos de mantenimiento.
        /// </summary>
        public static string GENERAL_ProcesosMantenimiento
		{
            get {
                return ResourceManager.GetString("GENERAL_ProcesosMantenimiento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Producción.
        /// </summary>
        public static string GENERAL_Produccion
		{
            get {
                return ResourceManager.GetString("GENERAL_Produccion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profesión.
        /// </summary>
        public static string GENERAL_Profesion
		{
            get {
                return ResourceManager.GetString("GENERAL_Profesion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proyecto del cliente.
        /// </summary>
        public static string GENERAL_ProyectoDelCliente
		{
            get {
                return ResourceManager.GetString("GENERAL_ProyectoDelCliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publicando archivo en servidor de reportes local.
        /// </summary>
        public static string GENERAL_PublicandoArchivoEnServidorDeReportesLocal
		{
            get {
                return ResourceManager.GetString("GENERAL_PublicandoArchivoEnServidorDeReportesLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Puerto COM Virtual del Cajón Monedero.
        /// </summary>
        public static string GENERAL_PuertoComVirtual
		{
            get {
                return ResourceManager.GetString("GENERAL_PuertoComVirtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recaudos.
        /// </summary>
        public static string GENERAL_Recaudos
		{
            get {
                return ResourceManager.GetString("GENERAL_Recaudos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recogida.
        /// </summary>
        public static string GENERAL_Recogida
		{
            get {
                return ResourceManager.GetString("GENERAL_Recogida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reemplazado.
        /// </summary>
        public static string GENERAL_Reemplazado
		{
            get {
                return ResourceManager.GetString("GENERAL_Reemplazado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reemplazar.
        /// </summary>
        public static string GENERAL_Reemplazar
		{
            get {
                return ResourceManager.GetString("GENERAL_Reemplazar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registro mercantil.
        /// </summary>
        public static string GENERAL_RegistroMercantil
		{
            get {
                return ResourceManager.GetString("GENERAL_RegistroMercantil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registro persona natural.
        /// </summary>
        public static string GENERAL_RegistroPersonaNatural
		{
            get {
                return ResourceManager.GetString("GENERAL_RegistroPersonaNatural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registros.
        /// </summary>
        public static string GENERAL_Registros
		{
            get {
                return ResourceManager.GetString("GENERAL_Registros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solicitando reporte a impresora.
        /// </summary>
        public static string GENERAL_ReportRequest
		{
            get {
                return ResourceManager.GetString("GENERAL_ReportRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to La resolución expira en {0} días.
        ///Se Recomienda a la empresa tramitar la nueva resolución.
        /// </summary>
        public static string GENERAL_ResolucionExpiraDias
		{
            get {
                return ResourceManager.GetString("GENERAL_ResolucionExpiraDias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to La resolución ya agotó o esta próxima a agotar consecutivos.
        ///Se Recomienda a la empresa tramitar la nueva resolución.
        /// </summary>
        public static string GENERAL_ResolucionInfoConsecutivos
		{
            get {
                return ResourceManager.GetString("GENERAL_ResolucionInfoConsecutivos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to La resolución ha llegado a su fecha de vencimiento.
        ///Se Recomienda a la empresa tramitar la nueva resolución.
        /// </summary>
        public static string GENERAL_ResolucionInfoFechaVencimiento
		{
            get {
                return ResourceManager.GetString("GENERAL_ResolucionInfoFechaVencimiento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolución por vencer.
        /// </summary>
        public static string GENERAL_ResolucionPorVencer
		{
            get {
                return ResourceManager.GetString("GENERAL_ResolucionPorVencer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restaurando Configuración.
        /// </summary>
        public static string GENERAL_RestaurandoConfiguracion
		{
            get {
                return ResourceManager.GetString("GENERAL_RestaurandoConfiguracion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resumen.
        /// </summary>
        public static string GENERAL_Resumen
		{
            get {
                return ResourceManager.GetString("GENERAL_Resumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rol.
        /// </summary>
        public static string GENERAL_Rol
		{
            get {
                return ResourceManager.GetString("GENERAL_Rol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sábado.
        /// </summary>
        public static string GENERAL_Sabado
		{
            get {
                return ResourceManager.GetString("GENERAL_Sabado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sdo. Cant.
        /// </summary>
        public static string GENERAL_SaldoCantidad
		{
            get {
                return ResourceManager.GetString("GENERAL_SaldoCantidad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sdo. Valor.
        /// </summary>
        public static string GENERAL_SaldoValor
		{
            get {
                return ResourceManager.GetString("GENERAL_SaldoValor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saludo.
        /// </summary>
        public static string GENERAL_Saludo
		{
            get {
                return ResourceManager.GetString("GENERAL_Saludo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sector.
        /// </summary>
        public static string GENERAL_Sector
		{
            get {
                return ResourceManager.GetString("GENERAL_Sector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sector económico.
        /// </summary>
        public static string GENERAL_SectorEconomico
		{
            get {
                return ResourceManager.GetString("GENERAL_SectorEconomico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sectores.
        /// </summary>
        public static string GENERAL_Sectores
		{
            get {
                return ResourceManager.GetString("GENERAL_Sectores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Se encontraron reportes nuevos en el servidor de impresión local que ya no existen en el enrutador de impresión. Se borrarán.
        ///
        ///Desea continuar?.
        /// </summary>
        public static string GENERAL_SeEncontroReportesNuevos
		{
            get {
                return ResourceManager.GetString("GENERAL_SeEncontroReportesNuevos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ¿Seguro que quieres eliminar {0} {1}?.
        /// </summary>
        public static string GENERAL_SeguroQuieresEliminar
		{
            get {
                return ResourceManager.GetString("GENERAL_SeguroQuieresEliminar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleccionados.
        /// </summary>
        public static string GENERAL_Seleccionados
		{
            get {
                return ResourceManager.GetString("GENERAL_Seleccionados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecciona el formato.
        /// </summary>
        public static string GENERAL_SeleccionaElFormato
		{
            get {
                return ResourceManager.GetString("GENERAL_SeleccionaElFormato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecciona el orden.
        /// </summary>
        public static string GENERAL_SeleccionaElOrden
		{
            get {
                return ResourceManager.GetString("GENERAL_SeleccionaElOrden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleccionar bandeja.
        /// </summary>
        public static string GENERAL_SeleccionarBandeja {
            get {
                return ResourceManager.GetString("GENERAL_SeleccionarBandeja", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sel/Desel todo.
        /// </summary>
        public static string GENERAL_SeleccionarDeseleccionarTodo
		{
            get {
                return ResourceManager.GetString("GENERAL_SeleccionarDeseleccionarTodo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleccionar impresora.
        /// </summary>
        public static string GENERAL_SeleccionarImpresora
		{
            get {
                return ResourceManager.GetString("GENERAL_SeleccionarImpresora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleccionar no sincronizados.
        /// </summary>
        public static string GENERAL_SeleccionarNoSincronizados
		{
            get {
                return ResourceManager.GetString("GENERAL_SeleccionarNoSincronizados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleccionar papel.
        /// </summary>
        public static string GENERAL_SeleccionarPapel
		{
            get {
                return ResourceManager.GetString("GENERAL_SeleccionarPapel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Septiembre.
        /// </summary>
        public static string GENERAL_Septiembre
		{
            get {
                return ResourceManager.GetString("GENERAL_Septiembre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ajustes de impresión para impresoras de tickets en la máquina servidora (impresioón dirigida a bluetooth).
        /// </summary>
        public static string GENERAL_ServerSidePrintSettings
		{
            get {
                return ResourceManager.GetString("GENERAL_ServerSidePrintSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Servidor.
        /// </summary>
        public static string GENERAL_Servidor
		{
            get {
                return ResourceManager.GetString("GENERAL_Servidor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set (Pruebas).
        /// </summary>
        public static string GENERAL_SetDePruebas
		{
            get {
                return ResourceManager.GetString("GENERAL_SetDePruebas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ajustes.
        /// </summary>
        public static string GENERAL_Settings
		{
            get {
                return ResourceManager.GetString("GENERAL_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sexo.
        /// </summary>
        public static string GENERAL_Sexo
		{
            get {
                return ResourceManager.GetString("GENERAL_Sexo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Si.
        /// </summary>
        public static string GENERAL_Si
		{
            get {
                return ResourceManager.GetString("GENERAL_Si", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sin cajón monedero.
        /// </summary>
        public static string GENERAL_SinCajonMonedero
		{
            get {
                return ResourceManager.GetString("GENERAL_SinCajonMonedero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sin confirmar.
        /// </summary>
        public static string GENERAL_SinConfirmar
		{
            get {
                return ResourceManager.GetString("GENERAL_SinConfirmar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sincronizando.
        /// </summary>
        public static string GENERAL_Sincronizando
		{
            get {
                return ResourceManager.GetString("GENERAL_Sincronizando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to El sistema se ha actualizado correctamente.
        /// </summary>
        public static string GENERAL_SistemaActualizado
		{
            get {
                return ResourceManager.GetString("GENERAL_SistemaActualizado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to El sistema se ha está actualizando.
        /// </summary>
        public static string GENERAL_SistemaEnProcesoDeActualizacion
		{
            get {
                return ResourceManager.GetString("GENERAL_SistemaEnProcesoDeActualizacion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slogan.
        /// </summary>
        public static string GENERAL_Slogan
		{
            get {
                return ResourceManager.GetString("GENERAL_Slogan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sobre causación.
        /// </summary>
        public static string GENERAL_SobreCausacion
		{
            get {
                return ResourceManager.GetString("GENERAL_SobreCausacion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Socio de negocios.
        /// </summary>
        public static string GENERAL_SocioDeNegocios
		{
            get {
                return ResourceManager.GetString("GENERAL_SocioDeNegocios", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solicitar autorización.
        /// </summary>
        public static string GENERAL_SolicitarAutorizacion
		{
            get {
                return ResourceManager.GetString("GENERAL_SolicitarAutorizacion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soy Servidor de Impresión POS.
        /// </summary>
        public static string GENERAL_SoyServidorDeImpresionPos
		{
            get {
                return ResourceManager.GetString("GENERAL_SoyServidorDeImpresionPos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telf. Abr..
        /// </summary>
        public static string GENERAL_TelefonosAbreviado
		{
            get {
                return ResourceManager.GetString("GENERAL_TelefonosAbreviado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tercero.
        /// </summary>
        public static string GENERAL_Tercero
		{
            get {
                return ResourceManager.GetString("GENERAL_Tercero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiempo.
        /// </summary>
        public static string GENERAL_Tiempo
		{
            get {
                return ResourceManager.GetString("GENERAL_Tiempo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiempo de proceso.
        /// </summary>
        public static string GENERAL_TiempoDeProceso
		{
            get {
                return ResourceManager.GetString("GENERAL_TiempoDeProceso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiempo transcurrido.
        /// </summary>
        public static string GENERAL_TiempoTranscurrido
		{
            get {
                return ResourceManager.GetString("GENERAL_TiempoTranscurrido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiempo restante.
        /// </summary>
        public static string GENERAL_TimpoRestante
		{
            get {
                return ResourceManager.GetString("GENERAL_TimpoRestante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de Contrato.
        /// </summary>
        public static string GENERAL_TipoDeContrato
		{
            get {
                return ResourceManager.GetString("GENERAL_TipoDeContrato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clase.
        /// </summary>
        public static string GENERAL_TipoDeRetencion
		{
            get {
                return ResourceManager.GetString("GENERAL_TipoDeRetencion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo Doc..
        /// </summary>
        public static string GENERAL_TipoDocumento
		{
            get {
                return ResourceManager.GetString("GENERAL_TipoDocumento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de Empaque.
        /// </summary>
        public static string GENERAL_TipoEmpaque
		{
            get {
                return ResourceManager.GetString("GENERAL_TipoEmpaque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo fecha.
        /// </summary>
        public static string GENERAL_TipoFecha
		{
            get {
                return ResourceManager.GetString("GENERAL_TipoFecha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo Identificación.
        /// </summary>
        public static string GENERAL_TipoIdentificacion
		{
            get {
                return ResourceManager.GetString("GENERAL_TipoIdentificacion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cédula de Ciudadanía.
        /// </summary>
        public static string GENERAL_TipoIdentificacionCedula
		{
            get {
                return ResourceManager.GetString("GENERAL_TipoIdentificacionCedula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipos de retenciones.
        /// </summary>
        public static string GENERAL_TiposRetenciones
		{
            get {
                return ResourceManager.GetString("GENERAL_TiposRetenciones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de transacción.
        /// </summary>
        public static string GENERAL_TipoTransaccion
		{
            get {
                return ResourceManager.GetString("GENERAL_TipoTransaccion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todas.
        /// </summary>
        public static string GENERAL_Todas
		{
            get {
                return ResourceManager.GetString("GENERAL_Todas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todo.
        /// </summary>
        public static string GENERAL_Todo
		{
            get {
                return ResourceManager.GetString("GENERAL_Todo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todo bien por acá.
        /// </summary>
        public static string GENERAL_TodoBienPorAca
		{
            get {
                return ResourceManager.GetString("GENERAL_TodoBienPorAca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos.
        /// </summary>
        public static string GENERAL_Todos
		{
            get {
                return ResourceManager.GetString("GENERAL_Todos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tomar foto.
        /// </summary>
        public static string GENERAL_TomarFoto
		{
            get {
                return ResourceManager.GetString("GENERAL_TomarFoto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Totalizando.
        /// </summary>
        public static string GENERAL_Totalizando
		{
            get {
                return ResourceManager.GetString("GENERAL_Totalizando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trasladando a cartera.
        /// </summary>
        public static string GENERAL_TrasladandoACartera
		{
            get {
                return ResourceManager.GetString("GENERAL_TrasladandoACartera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traslado de fondos.
        /// </summary>
        public static string GENERAL_TrasladoDeFondos
		{
            get {
                return ResourceManager.GetString("GENERAL_TrasladoDeFondos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TRM.
        /// </summary>
        public static string GENERAL_TRM
		{
            get {
                return ResourceManager.GetString("GENERAL_TRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ubicación geográfica.
        /// </summary>
        public static string GENERAL_UbicacionGeografica
		{
            get {
                return ResourceManager.GetString("GENERAL_UbicacionGeografica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actualizando Parámetros de Impresora {0}, en el origen: {1}..
        /// </summary>
        public static string GENERAL_UpdatingReportPrinterParms
		{
            get {
                return ResourceManager.GetString("GENERAL_UpdatingReportPrinterParms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actualizando Configuración de Impresora {0}.
        /// </summary>
        public static string GENERAL_UpdatingServerSidePrinterParms
		{
            get {
                return ResourceManager.GetString("GENERAL_UpdatingServerSidePrinterParms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usar etiquetas.
        /// </summary>
        public static string GENERAL_UsarEtiquetas
		{
            get {
                return ResourceManager.GetString("GENERAL_UsarEtiquetas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usar lista del cliente.
        /// </summary>
        public static string GENERAL_UsarListaClienteParaFletes
		{
            get {
                return ResourceManager.GetString("GENERAL_UsarListaClienteParaFletes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uso Servidor de Impresión POS.
        /// </summary>
        public static string GENERAL_UsoServidorDeImpresionPos
		{
            get {
                return ResourceManager.GetString("GENERAL_UsoServidorDeImpresionPos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usuario.
        /// </summary>
        public static string GENERAL_Usuario
		{
            get {
                return ResourceManager.GetString("GENERAL_Usuario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creador.
        /// </summary>
        public static string GENERAL_UsuarioCrea
		{
            get {
                return ResourceManager.GetString("GENERAL_UsuarioCrea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validar.
        /// </summary>
        public static string GENERAL_Validar
		{
            get {
                return ResourceManager.GetString("GENERAL_Validar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valor.
        /// </summary>
        public static string GENERAL_Valor
		{
            get {
                return ResourceManager.GetString("GENERAL_Valor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valor comisión.
        /// </summary>
        public static string GENERAL_ValorComision
		{
            get {
                return ResourceManager.GetString("GENERAL_ValorComision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valor mínimo de la factura para aplicar descuento.
        /// </summary>
        public static string GENERAL_ValorMinimoFacturaParaAplicarDescuento
		{
            get {
                return ResourceManager.GetString("GENERAL_ValorMinimoFacturaParaAplicarDescuento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valor nota.
        /// </summary>
        public static string GENERAL_ValorNota
		{
            get {
                return ResourceManager.GetString("GENERAL_ValorNota", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valor retenido/deducido.
        /// </summary>
        public static string GENERAL_ValorRetenidoDeducido
		{
            get {
                return ResourceManager.GetString("GENERAL_ValorRetenidoDeducido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valor Total.
        /// </summary>
        public static string GENERAL_ValorTotal
		{
            get {
                return ResourceManager.GetString("GENERAL_ValorTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valor unitario antes de impuestos.
        /// </summary>
        public static string GENERAL_ValorUnitAntesImpuestos
		{
            get {
                return ResourceManager.GetString("GENERAL_ValorUnitAntesImpuestos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valor unitario.
        /// </summary>
        public static string GENERAL_ValorUnitario
		{
            get {
                return ResourceManager.GetString("GENERAL_ValorUnitario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vence.
        /// </summary>
        public static string GENERAL_Vence
		{
            get {
                return ResourceManager.GetString("GENERAL_Vence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendedor Predeterminado.
        /// </summary>
        public static string GENERAL_VendedorPredeterminado
		{
            get {
                return ResourceManager.GetString("GENERAL_VendedorPredeterminado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vender.
        /// </summary>
        public static string GENERAL_Vender
		{
            get {
                return ResourceManager.GetString("GENERAL_Vender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ventas.
        /// </summary>
        public static string GENERAL_Ventas
		{
            get {
                return ResourceManager.GetString("GENERAL_Ventas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verificar archivo.
        /// </summary>
        public static string GENERAL_VerificarArchivo
		{
            get {
                return ResourceManager.GetString("GENERAL_VerificarArchivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Versión.
        /// </summary>
        public static string GENERAL_Version
		{
            get {
                return ResourceManager.GetString("GENERAL_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Viernes.
        /// </summary>
        public static string GENERAL_Viernes
		{
            get {
                return ResourceManager.GetString("GENERAL_Viernes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vigente.
        /// </summary>
        public static string GENERAL_Vigente
		{
            get {
                return ResourceManager.GetString("GENERAL_Vigente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Año(s).
        /// </summary>
        public static string GENERAL_Years
		{
            get {
                return ResourceManager.GetString("GENERAL_Years", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zona Postal.
        /// </summary>
        public static string GENERAL_ZonaPostal
		{
            get {
                return ResourceManager.GetString("GENERAL_ZonaPostal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Masculino.
        /// </summary>
        public static string GENRAL_Masculino
		{
            get {
                return ResourceManager.GetString("GENRAL_Masculino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Página.
        /// </summary>
        public static string GENRAL_Pagina
		{
            get {
                return ResourceManager.GetString("GENRAL_Pagina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actualizando cartera.
        /// </summary>
        public static string IMPORT_ActualizandoCartera
		{
            get {
                return ResourceManager.GetString("IMPORT_ActualizandoCartera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buscar.
        /// </summary>
        public static string IMPORT_BuscarArchivo
		{
            get {
                return ResourceManager.GetString("IMPORT_BuscarArchivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clasificación del Tercero.
        /// </summary>
        public static string IMPORT_ClasificacionDelTercero
		{
            get {
                return ResourceManager.GetString("IMPORT_ClasificacionDelTercero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creando tercero.
        /// </summary>
        public static string IMPORT_CreandoTercero
		{
            get {
                return ResourceManager.GetString("IMPORT_CreandoTercero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datos del Contrato.
        /// </summary>
        public static string IMPORT_DatosDelContrato
		{
            get {
                return ResourceManager.GetString("IMPORT_DatosDelContrato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datos del Paciente.
        /// </summary>
        public static string IMPORT_DatosDelPaciente
		{
            get {
                return ResourceManager.GetString("IMPORT_DatosDelPaciente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datos del Tercero.
        /// </summary>
        public static string IMPORT_DatosDelTercero
		{
            get {
                return ResourceManager.GetString("IMPORT_DatosDelTercero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grupos.
        /// </summary>
        public static string IMPORT_Grupos
		{
            get {
                return ResourceManager.GetString("IMPORT_Grupos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actualizando estructura.
        /// </summary>
        public static string IMPORT_GuardarEstructura
		{
            get {
                return ResourceManager.GetString("IMPORT_GuardarEstructura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importando tercero actualizado.
        /// </summary>
        public static string IMPORT_ImportandoTerceros
		{
            get {
                return ResourceManager.GetString("IMPORT_ImportandoTerceros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importar.
        /// </summary>
        public static string IMPORT_ImportarArchivo
		{
            get {
                return ResourceManager.GetString("IMPORT_ImportarArchivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importar del plan de cuentas y terceros de otros sistemas.
        /// </summary>
        public static string IMPORT_ImportTerceroDescripcion
		{
            get {
                return ResourceManager.GetString("IMPORT_ImportTerceroDescripcion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Información del Contrato.
        /// </summary>
        public static string IMPORT_InfoContrato
		{
            get {
                return ResourceManager.GetString("IMPORT_InfoContrato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datos del Contacto.
        /// </summary>
        public static string IMPORT_InforterceroContacto
		{
            get {
                return ResourceManager.GetString("IMPORT_InforterceroContacto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datos del Cliente.
        /// </summary>
        public static string IMPORT_InforterceroDatosCliente
		{
            get {
                return ResourceManager.GetString("IMPORT_InforterceroDatosCliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datos del Proveedor.
        /// </summary>
        public static string IMPORT_InforterceroDatosProveedor
		{
            get {
                return ResourceManager.GetString("IMPORT_InforterceroDatosProveedor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Otras Validaciones.
        /// </summary>
        public static string IMPORT_OtrasValidaciones
		{
            get {
                return ResourceManager.GetString("IMPORT_OtrasValidaciones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proceso finalizado.
        /// </summary>
        public static string IMPORT_ProcesoFinalizado
		{
            get {
                return ResourceManager.GetString("IMPORT_ProcesoFinalizado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Propiedades.
        /// </summary>
        public static string IMPORT_Propiedades
		{
            get {
                return ResourceManager.GetString("IMPORT_Propiedades", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Propiedades actualizables.
        /// </summary>
        public static string IMPORT_PropiedadesActualizables
		{
            get {
                return ResourceManager.GetString("IMPORT_PropiedadesActualizables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Otros Saldos Iniciales.
        /// </summary>
        public static string IMPORT_SaldosIniciales
		{
            get {
                return ResourceManager.GetString("IMPORT_SaldosIniciales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saldos Iniciales.
        /// </summary>
        public static string IMPORT_SaldosInicialesEnc
		{
            get {
                return ResourceManager.GetString("IMPORT_SaldosInicialesEnc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo.
        /// </summary>
        public static string IMPORT_Tipo
		{
            get {
                return ResourceManager.GetString("IMPORT_Tipo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validando archivo.
        /// </summary>
        public static string IMPORT_ValidandoArchivo
		{
            get {
                return ResourceManager.GetString("IMPORT_ValidandoArchivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validando datos.
        /// </summary>
        public static string IMPORT_ValidandoDatos
		{
            get {
                return ResourceManager.GetString("IMPORT_ValidandoDatos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validando existentes.
        /// </summary>
        public static string IMPORT_ValidandoExistentes
		{
            get {
                return ResourceManager.GetString("IMPORT_ValidandoExistentes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copias.
        /// </summary>
        public static string IMPRIMIR_Copias
		{
            get {
                return ResourceManager.GetString("IMPRIMIR_Copias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actualizar.
        /// </summary>
        public static string IMPUESTOS_Actualizar
		{
            get {
                return ResourceManager.GetString("IMPUESTOS_Actualizar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cargos por flete I.
        /// </summary>
        public static string INCOTERMS_CargosPorFlete1
		{
            get {
                return ResourceManager.GetString("INCOTERMS_CargosPorFlete1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cargos por flete II.
        /// </summary>
        public static string INCOTERMS_CargosPorFlete2
		{
            get {
                return ResourceManager.GetString("INCOTERMS_CargosPorFlete2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ciudad.
        /// </summary>
        public static string INCOTERMS_Ciudad
		{
            get {
                return ResourceManager.GetString("INCOTERMS_Ciudad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IncoTerms.
        /// </summary>
        public static string INCOTERMS_IncoTerms
		{
            get {
                return ResourceManager.GetString("INCOTERMS_IncoTerms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Otros cargos.
        /// </summary>
        public static string INCOTERMS_OtrosCargos
		{
            get {
                return ResourceManager.GetString("INCOTERMS_OtrosCargos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Términos.
        /// </summary>
        public static string INCOTERMS_Terminos
		{
            get {
                return ResourceManager.GetString("INCOTERMS_Terminos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Términos del precio.
        /// </summary>
        public static string INCOTERMS_TerminosDelPrecio
		{
            get {
                return ResourceManager.GetString("INCOTERMS_TerminosDelPrecio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ajustando.
        /// </summary>
        public static string INVENTARIO_Ajustando
		{
            get {
                return ResourceManager.GetString("INVENTARIO_Ajustando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Consumo Interno.
        /// </summary>
        public static string INVENTARIO_AutoConsumo
		{
            get {
                return ResourceManager.GetString("INVENTARIO_AutoConsumo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bodega.
        /// </summary>
        public static string INVENTARIO_Bodega
		{
            get {
                return ResourceManager.GetString("INVENTARIO_Bodega", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ver art. {0} - {1}.
        /// </summary>
        public static string INVENTARIO_CantidadOtrosRegistros
		{
            get {
                return ResourceManager.GetString("INVENTARIO_CantidadOtrosRegistros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solo grupo: .
        /// </summary>
        public static string INVENTARIO_CapturaFisicoPorGrupoPaginadoGrupo
		{
            get {
                return ResourceManager.GetString("INVENTARIO_CapturaFisicoPorGrupoPaginadoGrupo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Por Item.
        /// </summary>
        public static string INVENTARIO_CapturaFisicoPorItem
		{
            get {
                return ResourceManager.GetString("INVENTARIO_CapturaFisicoPorItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Línea, Grupo.
        /// </summary>
        public static string INVENTARIO_CapturaFisicoPorLineaGrupoItem
		{
            get {
                return ResourceManager.GetString("INVENTARIO_CapturaFisicoPorLineaGrupoItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sólo línea {0} grupo {1}.
        /// </summary>
        public static string INVENTARIO_CapturaFisicoPorLineaGrupoItemPaginadoLinea
		{
            get {
                return ResourceManager.GetString("INVENTARIO_CapturaFisicoPorLineaGrupoItemPaginadoLinea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Costo.
        /// </summary>
        public static string INVENTARIO_Costo
		{
            get {
                return ResourceManager.GetString("INVENTARIO_Costo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Costo ha sido modificado en la transacción.
        /// </summary>
        public static string INVENTARIO_CostoHaCambiado
		{
            get {
                return ResourceManager.GetString("INVENTARIO_CostoHaCambiado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Costo Total.
        /// </summary>
        public static string INVENTARIO_CostoTotalTransaccion
		{
            get {
                return ResourceManager.GetString("INVENTARIO_CostoTotalTransaccion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Costo Unitario.
        /// </summary>
        public static string INVENTARIO_CostoUnitario
		{
            get {
                return ResourceManager.GetString("INVENTARIO_CostoUnitario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entradas.
        /// </summary>
        public static string INVENTARIO_Entradas
		{
            get {
                return ResourceManager.GetString("INVENTARIO_Entradas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entrada/Salida.
        /// </summary>
        public static string INVENTARIO_EntradaSalida
		{
            get {
                return ResourceManager.GetString("INVENTARIO_EntradaSalida", resourceCulture);
            }
        }
    }
}
