namespace EvvaRex.Recursos.Lenguaje {
    using System.Resources;
    
    
    public partial class Labels {

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTO_TotalizarRegistro{
            get {
                return ResourceManager.GetString("DOCUMENTO_TotalizarRegistro", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTO_ValorCredito{
            get {
                return ResourceManager.GetString("DOCUMENTO_ValorCredito", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTO_ValorDebito{
            get {
                return ResourceManager.GetString("DOCUMENTO_ValorDebito", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTO_ValorTotal{
            get {
                return ResourceManager.GetString("DOCUMENTO_ValorTotal", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_Buscando{
            get {
                return ResourceManager.GetString("DOCUMENTOS_Buscando", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_BuscandoResoluciones{
            get {
                return ResourceManager.GetString("DOCUMENTOS_BuscandoResoluciones", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_Cantidad{
            get {
                return ResourceManager.GetString("DOCUMENTOS_Cantidad", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_CantidadSeleccionad{
            get {
                return ResourceManager.GetString("DOCUMENTOS_CantidadSeleccionad", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_DocumentoAgregado{
            get {
                return ResourceManager.GetString("DOCUMENTOS_DocumentoAgregado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_ResolucionAgregada{
            get {
                return ResourceManager.GetString("DOCUMENTOS_ResolucionAgregada", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_SinFacturar{
            get {
                return ResourceManager.GetString("DOCUMENTOS_SinFacturar", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_SubtotalDocumentosSeleccionados{
            get {
                return ResourceManager.GetString("DOCUMENTOS_SubtotalDocumentosSeleccionados", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMENTOS_SumaTotales{
            get {
                return ResourceManager.GetString("DOCUMENTOS_SumaTotales", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string DOCUMETNO_ResolucionTipo{
            get {
                return ResourceManager.GetString("DOCUMETNO_ResolucionTipo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string ECOMMERCE_Sincronizar{
            get {
                return ResourceManager.GetString("ECOMMERCE_Sincronizar", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_AceptandoTacitamente{
            get {
                return ResourceManager.GetString("FACE_AceptandoTacitamente", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_Aprobado{
            get {
                return ResourceManager.GetString("FACE_Aprobado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ClienteNoRegistraCorreo{
            get {
                return ResourceManager.GetString("FACE_ClienteNoRegistraCorreo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ConfirmarDocLink{
            get {
                return ResourceManager.GetString("FACE_ConfirmarDocLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_CUFE{
            get {
                return ResourceManager.GetString("FACE_CUFE", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DescripcionDocumento{
            get {
                return ResourceManager.GetString("FACE_DescripcionDocumento", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_Diagnostico{
            get {
                return ResourceManager.GetString("FACE_Diagnostico", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentoElectronicEnviado{
            get {
                return ResourceManager.GetString("FACE_DocumentoElectronicEnviado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentoEnviadoCliente{
            get {
                return ResourceManager.GetString("FACE_DocumentoEnviadoCliente", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentoEnviadoDian{
            get {
                return ResourceManager.GetString("FACE_DocumentoEnviadoDian", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentoEnviadoPorCorreo{
            get {
                return ResourceManager.GetString("FACE_DocumentoEnviadoPorCorreo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentoEquivalentePOS{
            get {
                return ResourceManager.GetString("FACE_DocumentoEquivalentePOS", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentosAprobados{
            get {
                return ResourceManager.GetString("FACE_DocumentosAprobados", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentosFirmadoElectronicamentePor{
            get {
                return ResourceManager.GetString("FACE_DocumentosFirmadoElectronicamentePor", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentosFirmados{
            get {
                return ResourceManager.GetString("FACE_DocumentosFirmados", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentosMinimos{
            get {
                return ResourceManager.GetString("FACE_DocumentosMinimos", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentoSoporte{
            get {
                return ResourceManager.GetString("FACE_DocumentoSoporte", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentosTotales{
            get {
                return ResourceManager.GetString("FACE_DocumentosTotales", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_DocumentoYaFueTransmitidoDian{
            get {
                return ResourceManager.GetString("FACE_DocumentoYaFueTransmitidoDian", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_Enviado{
            get {
                return ResourceManager.GetString("FACE_Enviado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_EnviandoDocumento{
            get {
                return ResourceManager.GetString("FACE_EnviandoDocumento", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_EnviandoDocumentoPorCorreo{
            get {
                return ResourceManager.GetString("FACE_EnviandoDocumentoPorCorreo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_EnviarDocumentosESP{
            get {
                return ResourceManager.GetString("FACE_EnviarDocumentosESP", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_EnvioDocumentoFaceIniciado{
            get {
                return ResourceManager.GetString("FACE_EnvioDocumentoFaceIniciado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ErrorEnviadoDocumentoElectronico{
            get {
                return ResourceManager.GetString("FACE_ErrorEnviadoDocumentoElectronico", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ErrorEnviandoCorreo{
            get {
                return ResourceManager.GetString("FACE_ErrorEnviandoCorreo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_EstadoDelSet{
            get {
                return ResourceManager.GetString("FACE_EstadoDelSet", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ExtensionArchivo{
            get {
                return ResourceManager.GetString("FACE_ExtensionArchivo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_FactuasSetPruebasGeneradas{
            get {
                return ResourceManager.GetString("FACE_FactuasSetPruebasGeneradas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_FacturaDeVentaElectronica{
            get {
                return ResourceManager.GetString("FACE_FacturaDeVentaElectronica", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_FechaEnvioDian{
            get {
                return ResourceManager.GetString("FACE_FechaEnvioDian", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_FirmaDigital{
            get {
                return ResourceManager.GetString("FACE_FirmaDigital", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_FirmaDigitalError{
            get {
                return ResourceManager.GetString("FACE_FirmaDigitalError", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_FirmaDigitalExpirada{
            get {
                return ResourceManager.GetString("FACE_FirmaDigitalExpirada", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_FirmaDigitalExpiraPronto{
            get {
                return ResourceManager.GetString("FACE_FirmaDigitalExpiraPronto", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_FirmandoDocumentos{
            get {
                return ResourceManager.GetString("FACE_FirmandoDocumentos", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_Generado{
            get {
                return ResourceManager.GetString("FACE_Generado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_GenerandoFactuasSetPruebas{
            get {
                return ResourceManager.GetString("FACE_GenerandoFactuasSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_GenerandoNotasCreditoSetPruebas{
            get {
                return ResourceManager.GetString("FACE_GenerandoNotasCreditoSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_GenerandoNotasDebitoSetPruebas{
            get {
                return ResourceManager.GetString("FACE_GenerandoNotasDebitoSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_GenerandoXML{
            get {
                return ResourceManager.GetString("FACE_GenerandoXML", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_GenerandoXmlDelSetPruebas{
            get {
                return ResourceManager.GetString("FACE_GenerandoXmlDelSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_IdSetPruebas{
            get {
                return ResourceManager.GetString("FACE_IdSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_IdSoftwareDian{
            get {
                return ResourceManager.GetString("FACE_IdSoftwareDian", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ImportarResolucion{
            get {
                return ResourceManager.GetString("FACE_ImportarResolucion", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_IniciandoEnvio{
            get {
                return ResourceManager.GetString("FACE_IniciandoEnvio", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_IniciandoEnvioLoteUnoaUno{
            get {
                return ResourceManager.GetString("FACE_IniciandoEnvioLoteUnoaUno", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_LimpiandoSetPruebas{
            get {
                return ResourceManager.GetString("FACE_LimpiandoSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_LlaveTecnicaResolucion{
            get {
                return ResourceManager.GetString("FACE_LlaveTecnicaResolucion", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_MailBody{
            get {
                return ResourceManager.GetString("FACE_MailBody", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_MailSubject{
            get {
                return ResourceManager.GetString("FACE_MailSubject", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_MailSubjectAnexoTecnicoNumeral10_6{
            get {
                return ResourceManager.GetString("FACE_MailSubjectAnexoTecnicoNumeral10_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_MotivoRechazo{
            get {
                return ResourceManager.GetString("FACE_MotivoRechazo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NombreDocApplicationResponse{
            get {
                return ResourceManager.GetString("FACE_NombreDocApplicationResponse", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NombreDocApplicationResponseSetPruebas{
            get {
                return ResourceManager.GetString("FACE_NombreDocApplicationResponseSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NoPudeLimpiarElSetDePruebas{
            get {
                return ResourceManager.GetString("FACE_NoPudeLimpiarElSetDePruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NotasCreditoSetPruebasGeneradas{
            get {
                return ResourceManager.GetString("FACE_NotasCreditoSetPruebasGeneradas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NotasDebitoSetPruebasGeneradas{
            get {
                return ResourceManager.GetString("FACE_NotasDebitoSetPruebasGeneradas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeroFacturasAprobadas{
            get {
                return ResourceManager.GetString("FACE_NumeroFacturasAprobadas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeroFacturasMinimoAprobacion{
            get {
                return ResourceManager.GetString("FACE_NumeroFacturasMinimoAprobacion", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeroFacturasSetPruebas{
            get {
                return ResourceManager.GetString("FACE_NumeroFacturasSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeroNotasCrAprobadas{
            get {
                return ResourceManager.GetString("FACE_NumeroNotasCrAprobadas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeronotasCrMinimoAprobacion{
            get {
                return ResourceManager.GetString("FACE_NumeronotasCrMinimoAprobacion", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeroNotasCrSetPruebas{
            get {
                return ResourceManager.GetString("FACE_NumeroNotasCrSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeroNotasDbAprobadas{
            get {
                return ResourceManager.GetString("FACE_NumeroNotasDbAprobadas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeronotasDbMinimoAprobacion1{
            get {
                return ResourceManager.GetString("FACE_NumeronotasDbMinimoAprobacion1", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_NumeroNotasDbSetPruebas{
            get {
                return ResourceManager.GetString("FACE_NumeroNotasDbSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_Observaciones{
            get {
                return ResourceManager.GetString("FACE_Observaciones", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ParametrosSetPruebas{
            get {
                return ResourceManager.GetString("FACE_ParametrosSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_RechazarDocLink{
            get {
                return ResourceManager.GetString("FACE_RechazarDocLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_RecibiendoCompra{
            get {
                return ResourceManager.GetString("FACE_RecibiendoCompra", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ReenviarDocumento{
            get {
                return ResourceManager.GetString("FACE_ReenviarDocumento", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_ReenviarMail{
            get {
                return ResourceManager.GetString("FACE_ReenviarMail", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_RevisandoDocumento{
            get {
                return ResourceManager.GetString("FACE_RevisandoDocumento", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_SeCambioTipoDeDocumento{
            get {
                return ResourceManager.GetString("FACE_SeCambioTipoDeDocumento", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_SetDePruebas{
            get {
                return ResourceManager.GetString("FACE_SetDePruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_SetDePruebasAprobado{
            get {
                return ResourceManager.GetString("FACE_SetDePruebasAprobado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_SetDePruebasEnviado{
            get {
                return ResourceManager.GetString("FACE_SetDePruebasEnviado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_SetDePruebasEnviadoRevisarEstado{
            get {
                return ResourceManager.GetString("FACE_SetDePruebasEnviadoRevisarEstado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_SetDePruebasNoAprobado{
            get {
                return ResourceManager.GetString("FACE_SetDePruebasNoAprobado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_SetDePruebasRevisando{
            get {
                return ResourceManager.GetString("FACE_SetDePruebasRevisando", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_SolicitandoEnvioDocElectronico{
            get {
                return ResourceManager.GetString("FACE_SolicitandoEnvioDocElectronico", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_TextoValidar{
            get {
                return ResourceManager.GetString("FACE_TextoValidar", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_TipoSetPruebas{
            get {
                return ResourceManager.GetString("FACE_TipoSetPruebas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_TrackId{
            get {
                return ResourceManager.GetString("FACE_TrackId", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_VerificarSet{
            get {
                return ResourceManager.GetString("FACE_VerificarSet", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FACE_XmlGenerados{
            get {
                return ResourceManager.GetString("FACE_XmlGenerados", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_Ayer{
            get {
                return ResourceManager.GetString("FECHAS_Ayer", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_ElAnioPasado{
            get {
                return ResourceManager.GetString("FECHAS_ElAnioPasado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_ElMesPasado{
            get {
                return ResourceManager.GetString("FECHAS_ElMesPasado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_EstaSemana{
            get {
                return ResourceManager.GetString("FECHAS_EstaSemana", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_EsteAnio{
            get {
                return ResourceManager.GetString("FECHAS_EsteAnio", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_EsteMes{
            get {
                return ResourceManager.GetString("FECHAS_EsteMes", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_Hoy{
            get {
                return ResourceManager.GetString("FECHAS_Hoy", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_LaSemanaPasada{
            get {
                return ResourceManager.GetString("FECHAS_LaSemanaPasada", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_Losultimos15Dias{
            get {
                return ResourceManager.GetString("FECHAS_Losultimos15Dias", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_LosUltimos180Dias{
            get {
                return ResourceManager.GetString("FECHAS_LosUltimos180Dias", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_LosUltimos30Dias{
            get {
                return ResourceManager.GetString("FECHAS_LosUltimos30Dias", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_LosUltimos360Dias{
            get {
                return ResourceManager.GetString("FECHAS_LosUltimos360Dias", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_LosUltimos60Dias{
            get {
                return ResourceManager.GetString("FECHAS_LosUltimos60Dias", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_LosUltimos90Dias{
            get {
                return ResourceManager.GetString("FECHAS_LosUltimos90Dias", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_ProximaSemana{
            get {
                return ResourceManager.GetString("FECHAS_ProximaSemana", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_ProximoDia{
            get {
                return ResourceManager.GetString("FECHAS_ProximoDia", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_ProximoMes{
            get {
                return ResourceManager.GetString("FECHAS_ProximoMes", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string FECHAS_RangosPredetermiandos{
            get {
                return ResourceManager.GetString("FECHAS_RangosPredetermiandos", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GEENRAL_DocumentoCargado{
            get {
                return ResourceManager.GetString("GEENRAL_DocumentoCargado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_AbriendoArchivo{
            get {
                return ResourceManager.GetString("GENERAL_AbriendoArchivo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Abril{
            get {
                return ResourceManager.GetString("GENERAL_Abril", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_AbrirCajonUsandoElPin2{
            get {
                return ResourceManager.GetString("GENERAL_AbrirCajonUsandoElPin2", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Activo{
            get {
                return ResourceManager.GetString("GENERAL_Activo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ActivoFijo{
            get {
                return ResourceManager.GetString("GENERAL_ActivoFijo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ActualizacionConErrores{
            get {
                return ResourceManager.GetString("GENERAL_ActualizacionConErrores", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ActualizacionFinalizada{
            get {
                return ResourceManager.GetString("GENERAL_ActualizacionFinalizada", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Actualizando{
            get {
                return ResourceManager.GetString("GENERAL_Actualizando", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ActualizarAutomaticamente{
            get {
                return ResourceManager.GetString("GENERAL_ActualizarAutomaticamente", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ActualizarInforme{
            get {
                return ResourceManager.GetString("GENERAL_ActualizarInforme", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ActulizandoReportesLocales{
            get {
                return ResourceManager.GetString("GENERAL_ActulizandoReportesLocales", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ActulizarReportesLocales{
            get {
                return ResourceManager.GetString("GENERAL_ActulizarReportesLocales", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Agente{
            get {
                return ResourceManager.GetString("GENERAL_Agente", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Agosto{
            get {
                return ResourceManager.GetString("GENERAL_Agosto", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_AgregandoItem{
            get {
                return ResourceManager.GetString("GENERAL_AgregandoItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Años{
            get {
                return ResourceManager.GetString("GENERAL_Años", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Anotaciones{
            get {
                return ResourceManager.GetString("GENERAL_Anotaciones", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_AnotacionRequerida{
            get {
                return ResourceManager.GetString("GENERAL_AnotacionRequerida", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Anulada{
            get {
                return ResourceManager.GetString("GENERAL_Anulada", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Anulado{
            get {
                return ResourceManager.GetString("GENERAL_Anulado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Anular{
            get {
                return ResourceManager.GetString("GENERAL_Anular", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Aplica{
            get {
                return ResourceManager.GetString("GENERAL_Aplica", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Aplicar{
            get {
                return ResourceManager.GetString("GENERAL_Aplicar", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Aprobado{
            get {
                return ResourceManager.GetString("GENERAL_Aprobado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_AsignarEncontrado{
            get {
                return ResourceManager.GetString("GENERAL_AsignarEncontrado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Banco{
            get {
                return ResourceManager.GetString("GENERAL_Banco", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BaudRate{
            get {
                return ResourceManager.GetString("GENERAL_BaudRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BDatosOrigen{
            get {
                return ResourceManager.GetString("GENERAL_BDatosOrigen", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BDDestino{
            get {
                return ResourceManager.GetString("GENERAL_BDDestino", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Bienvenido{
            get {
                return ResourceManager.GetString("GENERAL_Bienvenido", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BloquearPedidosSiExcedeCupoPlazo{
            get {
                return ResourceManager.GetString("GENERAL_BloquearPedidosSiExcedeCupoPlazo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BodegaPOS{
            get {
                return ResourceManager.GetString("GENERAL_BodegaPOS", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BodegaPreferidaCompras{
            get {
                return ResourceManager.GetString("GENERAL_BodegaPreferidaCompras", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BorrarItem{
            get {
                return ResourceManager.GetString("GENERAL_BorrarItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BuscarItem{
            get {
                return ResourceManager.GetString("GENERAL_BuscarItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_BusquedaWeb{
            get {
                return ResourceManager.GetString("GENERAL_BusquedaWeb", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CajonMonederoOpos{
            get {
                return ResourceManager.GetString("GENERAL_CajonMonederoOpos", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CambioDePrecioSugerido{
            get {
                return ResourceManager.GetString("GENERAL_CambioDePrecioSugerido", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CanalDeVentas{
            get {
                return ResourceManager.GetString("GENERAL_CanalDeVentas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantAplicar{
            get {
                return ResourceManager.GetString("GENERAL_CantAplicar", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantDisponible{
            get {
                return ResourceManager.GetString("GENERAL_CantDisponible", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Cantidad{
            get {
                return ResourceManager.GetString("GENERAL_Cantidad", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Cantidad2{
            get {
                return ResourceManager.GetString("GENERAL_Cantidad2", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantidadEmpaques{
            get {
                return ResourceManager.GetString("GENERAL_CantidadEmpaques", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantidadImprimir{
            get {
                return ResourceManager.GetString("GENERAL_CantidadImprimir", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantidadNoPuedeSerMenorQueUno{
            get {
                return ResourceManager.GetString("GENERAL_CantidadNoPuedeSerMenorQueUno", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantidadObsequio{
            get {
                return ResourceManager.GetString("GENERAL_CantidadObsequio", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantidadRechazo{
            get {
                return ResourceManager.GetString("GENERAL_CantidadRechazo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantidadTotal{
            get {
                return ResourceManager.GetString("GENERAL_CantidadTotal", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CantidadXEmpaque{
            get {
                return ResourceManager.GetString("GENERAL_CantidadXEmpaque", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CarateristicaFeatureDummie{
            get {
                return ResourceManager.GetString("GENERAL_CarateristicaFeatureDummie", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CargandoDocumento{
            get {
                return ResourceManager.GetString("GENERAL_CargandoDocumento", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CargarDesdeArchivo{
            get {
                return ResourceManager.GetString("GENERAL_CargarDesdeArchivo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CargarExcel{
            get {
                return ResourceManager.GetString("GENERAL_CargarExcel", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CausacionDeCompras{
            get {
                return ResourceManager.GetString("GENERAL_CausacionDeCompras", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CentroDeCostos{
            get {
                return ResourceManager.GetString("GENERAL_CentroDeCostos", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Cerrado{
            get {
                return ResourceManager.GetString("GENERAL_Cerrado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Clave{
            get {
                return ResourceManager.GetString("GENERAL_Clave", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ClientePosPredeterminado{
            get {
                return ResourceManager.GetString("GENERAL_ClientePosPredeterminado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ClonarAnterior{
            get {
                return ResourceManager.GetString("GENERAL_ClonarAnterior", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CodBarras{
            get {
                return ResourceManager.GetString("GENERAL_CodBarras", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CodBarrasManual{
            get {
                return ResourceManager.GetString("GENERAL_CodBarrasManual", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Codigo{
            get {
                return ResourceManager.GetString("GENERAL_Codigo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CodigoCliente{
            get {
                return ResourceManager.GetString("GENERAL_CodigoCliente", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CodigoItem{
            get {
                return ResourceManager.GetString("GENERAL_CodigoItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_CodigoLista{
            get {
                return ResourceManager.GetString("GENERAL_CodigoLista", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ColorIdentificador{
            get {
                return ResourceManager.GetString("GENERAL_ColorIdentificador", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Comanda{
            get {
                return ResourceManager.GetString("GENERAL_Comanda", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Comisionista{
            get {
                return ResourceManager.GetString("GENERAL_Comisionista", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Comparando{
            get {
                return ResourceManager.GetString("GENERAL_Comparando", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Comprar{
            get {
                return ResourceManager.GetString("GENERAL_Comprar", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Compras{
            get {
                return ResourceManager.GetString("GENERAL_Compras", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_ConErrores{
            get {
                return ResourceManager.GetString("GENERAL_ConErrores", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida en caché.
        /// </summary>
        public static string GENERAL_Conexion{
            get {
                return ResourceManager.GetString("GENERAL_Conexion", resourceCulture);
            }
        }
    }
}
