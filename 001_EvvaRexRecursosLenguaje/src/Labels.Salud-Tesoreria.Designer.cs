#pragma warning disable 1591

namespace EvvaRex.Recursos.Lenguaje {
    public partial class Labels {

        public static string SALUD_PacienteVeterinario {
            get {
                return ResourceManager.GetString("SALUD_PacienteVeterinario", resourceCulture);
            }
        }

        public static string SALUD_Profesional {
            get {
                return ResourceManager.GetString("SALUD_Profesional", resourceCulture);
            }
        }

        public static string SALUD_Profesionales {
            get {
                return ResourceManager.GetString("SALUD_Profesionales", resourceCulture);
            }
        }

        public static string SALUD_RemisionRIPS_FechaRemision {
            get {
                return ResourceManager.GetString("SALUD_RemisionRIPS_FechaRemision", resourceCulture);
            }
        }

        public static string SALUD_RemisionRIPS_Idremision {
            get {
                return ResourceManager.GetString("SALUD_RemisionRIPS_Idremision", resourceCulture);
            }
        }

        public static string SALUD_SeleccionarProfesionales {
            get {
                return ResourceManager.GetString("SALUD_SeleccionarProfesionales", resourceCulture);
            }
        }

        public static string SALUD_SelectorSuperficiesCaption {
            get {
                return ResourceManager.GetString("SALUD_SelectorSuperficiesCaption", resourceCulture);
            }
        }

        public static string SALUD_SimboloCaption {
            get {
                return ResourceManager.GetString("SALUD_SimboloCaption", resourceCulture);
            }
        }

        public static string SALUD_TelefonoEmpresa {
            get {
                return ResourceManager.GetString("SALUD_TelefonoEmpresa", resourceCulture);
            }
        }

        public static string SALUD_TipoArchivoRips {
            get {
                return ResourceManager.GetString("SALUD_TipoArchivoRips", resourceCulture);
            }
        }

        public static string SALUD_TipoArchivoRipsDetalle {
            get {
                return ResourceManager.GetString("SALUD_TipoArchivoRipsDetalle", resourceCulture);
            }
        }

        public static string SALUD_TipoUsuarioRips {
            get {
                return ResourceManager.GetString("SALUD_TipoUsuarioRips", resourceCulture);
            }
        }

        public static string SALUD_TipoVinculacion {
            get {
                return ResourceManager.GetString("SALUD_TipoVinculacion", resourceCulture);
            }
        }

        public static string SALUD_ValidarContrato {
            get {
                return ResourceManager.GetString("SALUD_ValidarContrato", resourceCulture);
            }
        }

        public static string SALUD_Vete_Color {
            get {
                return ResourceManager.GetString("SALUD_Vete_Color", resourceCulture);
            }
        }

        public static string SALUD_Vete_Especie {
            get {
                return ResourceManager.GetString("SALUD_Vete_Especie", resourceCulture);
            }
        }

        public static string SALUD_Vete_Nombre {
            get {
                return ResourceManager.GetString("SALUD_Vete_Nombre", resourceCulture);
            }
        }

        public static string SALUD_Vete_Raza {
            get {
                return ResourceManager.GetString("SALUD_Vete_Raza", resourceCulture);
            }
        }

        public static string SALUD_ZonaResidenciaRips {
            get {
                return ResourceManager.GetString("SALUD_ZonaResidenciaRips", resourceCulture);
            }
        }

        public static string SEDES_Activa {
            get {
                return ResourceManager.GetString("SEDES_Activa", resourceCulture);
            }
        }

        public static string SEDES_BodegaAsociadaAlEquipo {
            get {
                return ResourceManager.GetString("SEDES_BodegaAsociadaAlEquipo", resourceCulture);
            }
        }

        public static string SEDES_Caja {
            get {
                return ResourceManager.GetString("SEDES_Caja", resourceCulture);
            }
        }

        public static string SEDES_Documentos {
            get {
                return ResourceManager.GetString("SEDES_Documentos", resourceCulture);
            }
        }

        public static string SEDES_EstacionTipoTerminalServicesStation {
            get {
                return ResourceManager.GetString("SEDES_EstacionTipoTerminalServicesStation", resourceCulture);
            }
        }

        public static string SEDES_SedeAsociadaAlEquipo {
            get {
                return ResourceManager.GetString("SEDES_SedeAsociadaAlEquipo", resourceCulture);
            }
        }

        public static string SEDES_Titulo {
            get {
                return ResourceManager.GetString("SEDES_Titulo", resourceCulture);
            }
        }

        public static string SEGURIDAD_AgregarUsuarioAlGrupo {
            get {
                return ResourceManager.GetString("SEGURIDAD_AgregarUsuarioAlGrupo", resourceCulture);
            }
        }

        public static string SEGURIDAD_AprobacionText {
            get {
                return ResourceManager.GetString("SEGURIDAD_AprobacionText", resourceCulture);
            }
        }

        public static string SEGURIDAD_BloqueadoPorSeguridad {
            get {
                return ResourceManager.GetString("SEGURIDAD_BloqueadoPorSeguridad", resourceCulture);
            }
        }

        public static string SEGURIDAD_ClaveSupervisor {
            get {
                return ResourceManager.GetString("SEGURIDAD_ClaveSupervisor", resourceCulture);
            }
        }

        public static string SEGURIDAD_ConfirmarAgregarUsuarioAGrupo {
            get {
                return ResourceManager.GetString("SEGURIDAD_ConfirmarAgregarUsuarioAGrupo", resourceCulture);
            }
        }

        public static string SEGURIDAD_Seguridad {
            get {
                return ResourceManager.GetString("SEGURIDAD_Seguridad", resourceCulture);
            }
        }

        public static string SEGURIDAD_SeguroEliminarUsuario {
            get {
                return ResourceManager.GetString("SEGURIDAD_SeguroEliminarUsuario", resourceCulture);
            }
        }

        public static string SEGURIDAD_SeleccioneGrupo {
            get {
                return ResourceManager.GetString("SEGURIDAD_SeleccioneGrupo", resourceCulture);
            }
        }

        public static string SEGURIDAD_SolictarAprobacion {
            get {
                return ResourceManager.GetString("SEGURIDAD_SolictarAprobacion", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_AplicaCuotas {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_AplicaCuotas", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_CambioCBC {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_CambioCBC", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_Ciclico {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_Ciclico", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_CicloFacturar {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_CicloFacturar", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_CicloReimprimirMororosSuspendidos {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_CicloReimprimirMororosSuspendidos", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_CobroAplicado {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_CobroAplicado", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_CobroInstalacion {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_CobroInstalacion", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ContratosActivos {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ContratosActivos", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ContratosSuspendidos {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ContratosSuspendidos", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ContratosTerminados {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ContratosTerminados", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_CuadroBaseDeCobroCBC {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_CuadroBaseDeCobroCBC", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_CuentasVencidas {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_CuentasVencidas", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_EnventoEfectuadoSaldosIniciales {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_EnventoEfectuadoSaldosIniciales", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_EnventoProgramado {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_EnventoProgramado", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_EnventoProgramadoSaldosIniciales {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_EnventoProgramadoSaldosIniciales", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_EstadoActivo {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_EstadoActivo", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_EstadoAnulado {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_EstadoAnulado", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_EstadoDelContrato {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_EstadoDelContrato", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_EventoAutomatico {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_EventoAutomatico", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_Eventos {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_Eventos", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_Facturacion {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_Facturacion", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FechaFactura {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FechaFactura", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FechaLimitePago {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FechaLimitePago", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FechaRecargo {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FechaRecargo", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_FechaUltimoEvento {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_FechaUltimoEvento", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ImprimirFraCruceAnticipo {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ImprimirFraCruceAnticipo", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ImprimirUltimaFactura {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ImprimirUltimaFactura", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_InformeANTV {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_InformeANTV", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ItemCBC {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ItemCBC", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ModificarAgregarItemCbc {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ModificarAgregarItemCbc", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ModoGeneracionDocumentos {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ModoGeneracionDocumentos", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ModoSeleccionDocumentos {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ModoSeleccionDocumentos", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_MotivoInstalacionContrato {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_MotivoInstalacionContrato", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_NombrePdf {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_NombrePdf", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_NumeroContrato {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_NumeroContrato", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_PagoInicialGenerado {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_PagoInicialGenerado", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ServicosPublico {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ServicosPublico", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_SinEfectuar {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_SinEfectuar", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_SoloContratosActivos {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_SoloContratosActivos", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_SuspensionAutomatica {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_SuspensionAutomatica", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TasaInteresFinanciero {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TasaInteresFinanciero", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TipoEvento {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TipoEvento", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_TipoServicioPublico {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_TipoServicioPublico", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ValorEsteMes {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ValorEsteMes", resourceCulture);
            }
        }

        public static string SERVICIOSPUBLICOS_ValorFactura {
            get {
                return ResourceManager.GetString("SERVICIOSPUBLICOS_ValorFactura", resourceCulture);
            }
        }

        public static string SETTINGS_Estacion {
            get {
                return ResourceManager.GetString("SETTINGS_Estacion", resourceCulture);
            }
        }

        public static string SETTINGS_NavegarHorizontalmenteConEnter {
            get {
                return ResourceManager.GetString("SETTINGS_NavegarHorizontalmenteConEnter", resourceCulture);
            }
        }

        public static string SOA_Service {
            get {
                return ResourceManager.GetString("SOA_Service", resourceCulture);
            }
        }

        public static string TAGS_CantidadRequerida {
            get {
                return ResourceManager.GetString("TAGS_CantidadRequerida", resourceCulture);
            }
        }

        public static string TAGS_Codigo {
            get {
                return ResourceManager.GetString("TAGS_Codigo", resourceCulture);
            }
        }

        public static string TAGS_DocumentosTags {
            get {
                return ResourceManager.GetString("TAGS_DocumentosTags", resourceCulture);
            }
        }

        public static string TAGS_Etiquetas {
            get {
                return ResourceManager.GetString("TAGS_Etiquetas", resourceCulture);
            }
        }

        public static string TAGS_EtiquetasPara {
            get {
                return ResourceManager.GetString("TAGS_EtiquetasPara", resourceCulture);
            }
        }

        public static string TAGS_FechasEspeciales {
            get {
                return ResourceManager.GetString("TAGS_FechasEspeciales", resourceCulture);
            }
        }

        public static string TAGS_GruposEtiqetas {
            get {
                return ResourceManager.GetString("TAGS_GruposEtiqetas", resourceCulture);
            }
        }

        public static string TAGS_MotivosRechazo {
            get {
                return ResourceManager.GetString("TAGS_MotivosRechazo", resourceCulture);
            }
        }

        public static string TAGS_Nombre {
            get {
                return ResourceManager.GetString("TAGS_Nombre", resourceCulture);
            }
        }

        public static string TAGS_RequiereValorAdjunto {
            get {
                return ResourceManager.GetString("TAGS_RequiereValorAdjunto", resourceCulture);
            }
        }

        public static string TAGS_SeleccioneTag {
            get {
                return ResourceManager.GetString("TAGS_SeleccioneTag", resourceCulture);
            }
        }

        public static string TAGS_SugerenciaTag {
            get {
                return ResourceManager.GetString("TAGS_SugerenciaTag", resourceCulture);
            }
        }

        public static string TAGS_TagosPorContratoNomina {
            get {
                return ResourceManager.GetString("TAGS_TagosPorContratoNomina", resourceCulture);
            }
        }

        public static string TAGS_Tags {
            get {
                return ResourceManager.GetString("TAGS_Tags", resourceCulture);
            }
        }

        public static string TAGS_TagsEmpresa {
            get {
                return ResourceManager.GetString("TAGS_TagsEmpresa", resourceCulture);
            }
        }

        public static string TAGS_TagsGeo {
            get {
                return ResourceManager.GetString("TAGS_TagsGeo", resourceCulture);
            }
        }

        public static string TAGS_TagsMoneda {
            get {
                return ResourceManager.GetString("TAGS_TagsMoneda", resourceCulture);
            }
        }

        public static string TAGS_TagsxItemTitulo {
            get {
                return ResourceManager.GetString("TAGS_TagsxItemTitulo", resourceCulture);
            }
        }

        public static string TAGS_TagsxTerceroTitulo {
            get {
                return ResourceManager.GetString("TAGS_TagsxTerceroTitulo", resourceCulture);
            }
        }

        public static string TAGS_TagUbicaciones {
            get {
                return ResourceManager.GetString("TAGS_TagUbicaciones", resourceCulture);
            }
        }

        public static string TAGS_TipoIdentificacion {
            get {
                return ResourceManager.GetString("TAGS_TipoIdentificacion", resourceCulture);
            }
        }

        public static string TAGS_Titulo {
            get {
                return ResourceManager.GetString("TAGS_Titulo", resourceCulture);
            }
        }

        public static string TAGS_UnidadesDeMedida {
            get {
                return ResourceManager.GetString("TAGS_UnidadesDeMedida", resourceCulture);
            }
        }

        public static string TAGS_ValorAdjunto {
            get {
                return ResourceManager.GetString("TAGS_ValorAdjunto", resourceCulture);
            }
        }

        public static string TERCERO_Apellidos {
            get {
                return ResourceManager.GetString("TERCERO_Apellidos", resourceCulture);
            }
        }

        public static string TERCERO_AsociarLoginConTercero {
            get {
                return ResourceManager.GetString("TERCERO_AsociarLoginConTercero", resourceCulture);
            }
        }

        public static string TERCERO_BodegaPreferidaVentas {
            get {
                return ResourceManager.GetString("TERCERO_BodegaPreferidaVentas", resourceCulture);
            }
        }

        public static string TERCERO_BuscarTitulo {
            get {
                return ResourceManager.GetString("TERCERO_BuscarTitulo", resourceCulture);
            }
        }

        public static string TERCERO_Cargo {
            get {
                return ResourceManager.GetString("TERCERO_Cargo", resourceCulture);
            }
        }

        public static string TERCERO_Clasificacion {
            get {
                return ResourceManager.GetString("TERCERO_Clasificacion", resourceCulture);
            }
        }

        public static string TERCERO_ClasificacionAseguradora {
            get {
                return ResourceManager.GetString("TERCERO_ClasificacionAseguradora", resourceCulture);
            }
        }

        public static string TERCERO_ClasificacionCliente {
            get {
                return ResourceManager.GetString("TERCERO_ClasificacionCliente", resourceCulture);
            }
        }

        public static string TERCERO_ClasificacionColaborador {
            get {
                return ResourceManager.GetString("TERCERO_ClasificacionColaborador", resourceCulture);
            }
        }

        public static string TERCERO_ClasificacionEntidadGobierno {
            get {
                return ResourceManager.GetString("TERCERO_ClasificacionEntidadGobierno", resourceCulture);
            }
        }

        public static string TERCERO_ClasificacionOtros {
            get {
                return ResourceManager.GetString("TERCERO_ClasificacionOtros", resourceCulture);
            }
        }

        public static string TERCERO_ClasificacionPaciente {
            get {
                return ResourceManager.GetString("TERCERO_ClasificacionPaciente", resourceCulture);
            }
        }

        public static string TERCERO_ClasificacionProveedor {
            get {
                return ResourceManager.GetString("TERCERO_ClasificacionProveedor", resourceCulture);
            }
        }

        public static string TERCERO_ClasificacionVendedor {
            get {
                return ResourceManager.GetString("TERCERO_ClasificacionVendedor", resourceCulture);
            }
        }

        public static string TERCERO_Cliente {
            get {
                return ResourceManager.GetString("TERCERO_Cliente", resourceCulture);
            }
        }

        public static string TERCERO_CodigoDeProveedorAsignado {
            get {
                return ResourceManager.GetString("TERCERO_CodigoDeProveedorAsignado", resourceCulture);
            }
        }

        public static string TERCERO_CodigoLogistico {
            get {
                return ResourceManager.GetString("TERCERO_CodigoLogistico", resourceCulture);
            }
        }

        public static string TERCERO_Contactos {
            get {
                return ResourceManager.GetString("TERCERO_Contactos", resourceCulture);
            }
        }

        public static string TERCERO_ContratosESP {
            get {
                return ResourceManager.GetString("TERCERO_ContratosESP", resourceCulture);
            }
        }

        public static string TERCERO_DatosContrato {
            get {
                return ResourceManager.GetString("TERCERO_DatosContrato", resourceCulture);
            }
        }

        public static string TERCERO_Direccion {
            get {
                return ResourceManager.GetString("TERCERO_Direccion", resourceCulture);
            }
        }

        public static string TERCERO_DIreccionFacturacion {
            get {
                return ResourceManager.GetString("TERCERO_DIreccionFacturacion", resourceCulture);
            }
        }

        public static string TERCERO_DireccionPrincipal {
            get {
                return ResourceManager.GetString("TERCERO_DireccionPrincipal", resourceCulture);
            }
        }

        public static string TERCERO_Email {
            get {
                return ResourceManager.GetString("TERCERO_Email", resourceCulture);
            }
        }

        public static string TERCERO_Empleado {
            get {
                return ResourceManager.GetString("TERCERO_Empleado", resourceCulture);
            }
        }

        public static string TERCERO_EncuentraElTercero {
            get {
                return ResourceManager.GetString("TERCERO_EncuentraElTercero", resourceCulture);
            }
        }

        public static string TERCERO_EnviarCodigoActivacion {
            get {
                return ResourceManager.GetString("TERCERO_EnviarCodigoActivacion", resourceCulture);
            }
        }

        public static string TERCERO_EnviarCustInfo {
            get {
                return ResourceManager.GetString("TERCERO_EnviarCustInfo", resourceCulture);
            }
        }

        public static string TERCERO_FirmaImagen {
            get {
                return ResourceManager.GetString("TERCERO_FirmaImagen", resourceCulture);
            }
        }

        public static string TERCERO_Identificacion {
            get {
                return ResourceManager.GetString("TERCERO_Identificacion", resourceCulture);
            }
        }

        public static string TERCERO_Inactivo {
            get {
                return ResourceManager.GetString("TERCERO_Inactivo", resourceCulture);
            }
        }

        public static string TERCERO_InfoBasica {
            get {
                return ResourceManager.GetString("TERCERO_InfoBasica", resourceCulture);
            }
        }

        public static string TERCERO_Iniciales {
            get {
                return ResourceManager.GetString("TERCERO_Iniciales", resourceCulture);
            }
        }

        public static string TERCERO_Licencing {
            get {
                return ResourceManager.GetString("TERCERO_Licencing", resourceCulture);
            }
        }

        public static string TERCERO_Nombre {
            get {
                return ResourceManager.GetString("TERCERO_Nombre", resourceCulture);
            }
        }

        public static string TERCERO_NombreBuscar {
            get {
                return ResourceManager.GetString("TERCERO_NombreBuscar", resourceCulture);
            }
        }

        public static string TERCERO_NombreComercial {
            get {
                return ResourceManager.GetString("TERCERO_NombreComercial", resourceCulture);
            }
        }

        public static string TERCERO_NombreContacto {
            get {
                return ResourceManager.GetString("TERCERO_NombreContacto", resourceCulture);
            }
        }

        public static string TERCERO_NuevaDireccion {
            get {
                return ResourceManager.GetString("TERCERO_NuevaDireccion", resourceCulture);
            }
        }

        public static string TERCERO_OtroTelefonoFax {
            get {
                return ResourceManager.GetString("TERCERO_OtroTelefonoFax", resourceCulture);
            }
        }

        public static string TERCERO_ParentezcoContacto {
            get {
                return ResourceManager.GetString("TERCERO_ParentezcoContacto", resourceCulture);
            }
        }

        public static string TERCERO_PersonaJuridica {
            get {
                return ResourceManager.GetString("TERCERO_PersonaJuridica", resourceCulture);
            }
        }

        public static string TERCERO_PersonaNatural {
            get {
                return ResourceManager.GetString("TERCERO_PersonaNatural", resourceCulture);
            }
        }

        public static string TERCERO_PorcentajeComisionAlCausar {
            get {
                return ResourceManager.GetString("TERCERO_PorcentajeComisionAlCausar", resourceCulture);
            }
        }

        public static string TERCERO_PorcentajeComisionAlRecaudo {
            get {
                return ResourceManager.GetString("TERCERO_PorcentajeComisionAlRecaudo", resourceCulture);
            }
        }

        public static string TERCERO_PorcentajeComisionPorCliente {
            get {
                return ResourceManager.GetString("TERCERO_PorcentajeComisionPorCliente", resourceCulture);
            }
        }

        public static string TERCERO_PrimerApellido {
            get {
                return ResourceManager.GetString("TERCERO_PrimerApellido", resourceCulture);
            }
        }

        public static string TERCERO_PrimerNombre {
            get {
                return ResourceManager.GetString("TERCERO_PrimerNombre", resourceCulture);
            }
        }

        public static string TERCERO_Proveedor {
            get {
                return ResourceManager.GetString("TERCERO_Proveedor", resourceCulture);
            }
        }

        public static string TERCERO_RegistroProfesional {
            get {
                return ResourceManager.GetString("TERCERO_RegistroProfesional", resourceCulture);
            }
        }

        public static string TERCERO_ResponsableDeclararRenta {
            get {
                return ResourceManager.GetString("TERCERO_ResponsableDeclararRenta", resourceCulture);
            }
        }

        public static string TERCERO_SegundoApellido {
            get {
                return ResourceManager.GetString("TERCERO_SegundoApellido", resourceCulture);
            }
        }

        public static string TERCERO_SegundoNombre {
            get {
                return ResourceManager.GetString("TERCERO_SegundoNombre", resourceCulture);
            }
        }

        public static string TERCERO_SeleccionarDireccion {
            get {
                return ResourceManager.GetString("TERCERO_SeleccionarDireccion", resourceCulture);
            }
        }

        public static string TERCERO_Sucursales {
            get {
                return ResourceManager.GetString("TERCERO_Sucursales", resourceCulture);
            }
        }

        public static string TERCERO_Supervisor {
            get {
                return ResourceManager.GetString("TERCERO_Supervisor", resourceCulture);
            }
        }

        public static string TERCERO_TelefonoFIjo {
            get {
                return ResourceManager.GetString("TERCERO_TelefonoFIjo", resourceCulture);
            }
        }

        public static string TERCERO_TelefonoMovil {
            get {
                return ResourceManager.GetString("TERCERO_TelefonoMovil", resourceCulture);
            }
        }

        public static string TERCERO_Tercero {
            get {
                return ResourceManager.GetString("TERCERO_Tercero", resourceCulture);
            }
        }

        public static string TERCERO_Terceros {
            get {
                return ResourceManager.GetString("TERCERO_Terceros", resourceCulture);
            }
        }

        public static string TERCERO_TipoPersona {
            get {
                return ResourceManager.GetString("TERCERO_TipoPersona", resourceCulture);
            }
        }

        public static string TERCERO_TirulosProfesionales {
            get {
                return ResourceManager.GetString("TERCERO_TirulosProfesionales", resourceCulture);
            }
        }

        public static string TERCERO_UsarReferenciasAlternas {
            get {
                return ResourceManager.GetString("TERCERO_UsarReferenciasAlternas", resourceCulture);
            }
        }

        public static string TERCERO_Vendendor {
            get {
                return ResourceManager.GetString("TERCERO_Vendendor", resourceCulture);
            }
        }

        public static string TESORERIA_AdvertenciaDocumentoManual {
            get {
                return ResourceManager.GetString("TESORERIA_AdvertenciaDocumentoManual", resourceCulture);
            }
        }

        public static string TESORERIA_AjusteAlPeso {
            get {
                return ResourceManager.GetString("TESORERIA_AjusteAlPeso", resourceCulture);
            }
        }

        public static string TESORERIA_AplicarTodo {
            get {
                return ResourceManager.GetString("TESORERIA_AplicarTodo", resourceCulture);
            }
        }

        public static string TESORERIA_Beneficiario {
            get {
                return ResourceManager.GetString("TESORERIA_Beneficiario", resourceCulture);
            }
        }

        public static string TESORERIA_Caja {
            get {
                return ResourceManager.GetString("TESORERIA_Caja", resourceCulture);
            }
        }

        public static string TESORERIA_CajaBanco {
            get {
                return ResourceManager.GetString("TESORERIA_CajaBanco", resourceCulture);
            }
        }

        public static string TESORERIA_Cambio {
            get {
                return ResourceManager.GetString("TESORERIA_Cambio", resourceCulture);
            }
        }

        public static string TESORERIA_ConsultarCortesX {
            get {
                return ResourceManager.GetString("TESORERIA_ConsultarCortesX", resourceCulture);
            }
        }

        public static string TESORERIA_ConvenioDeRecaudo {
            get {
                return ResourceManager.GetString("TESORERIA_ConvenioDeRecaudo", resourceCulture);
            }
        }

        public static string TESORERIA_CreandoCorteX {
            get {
                return ResourceManager.GetString("TESORERIA_CreandoCorteX", resourceCulture);
            }
        }

        public static string TESORERIA_CruceDeCuentas {
            get {
                return ResourceManager.GetString("TESORERIA_CruceDeCuentas", resourceCulture);
            }
        }

        public static string TESORERIA_CuadrarCaja {
            get {
                return ResourceManager.GetString("TESORERIA_CuadrarCaja", resourceCulture);
            }
        }

        public static string TESORERIA_CuadrarCajaSoloDosMedios {
            get {
                return ResourceManager.GetString("TESORERIA_CuadrarCajaSoloDosMedios", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
