#pragma warning disable 1591

namespace EvvaRex.Recursos.Lenguaje {
    
    
    public partial class Errores {
        
        public static string TESORERIA_TrasladoNoImplementado {
            get {
                return ResourceManager.GetString("TESORERIA_TrasladoNoImplementado", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorCajaDebeSerMayorIgualDoc {
            get {
                return ResourceManager.GetString("TESORERIA_ValorCajaDebeSerMayorIgualDoc", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorCajaDebeSerMayorQueCero {
            get {
                return ResourceManager.GetString("TESORERIA_ValorCajaDebeSerMayorQueCero", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorCteXDebeSerMayorQueCero {
            get {
                return ResourceManager.GetString("TESORERIA_ValorCteXDebeSerMayorQueCero", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorDocumentoDifiereCaja {
            get {
                return ResourceManager.GetString("TESORERIA_ValorDocumentoDifiereCaja", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorEnCajaDiferenteValroDocumento {
            get {
                return ResourceManager.GetString("TESORERIA_ValorEnCajaDiferenteValroDocumento", resourceCulture);
            }
        }
        
        public static string VALIDATING_Ter_CBC_SinDetalle {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_CBC_SinDetalle", resourceCulture);
            }
        }
        
        public static string VALIDATING_Ter_ContratoRequiereNumeroContrato {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_ContratoRequiereNumeroContrato", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_ContratoRequiereTipoContrato {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_ContratoRequiereTipoContrato", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_DigitoVerificacionNoCoincide {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_DigitoVerificacionNoCoincide", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_DireccionRequerida {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_DireccionRequerida", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_FechaDeInstalacionRequerida {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_FechaDeInstalacionRequerida", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_IdentificacionCaracteresEspeciales {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_IdentificacionCaracteresEspeciales", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_IdentificacionRequerida {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_IdentificacionRequerida", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_PrimerApellidoRequerido {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_PrimerApellidoRequerido", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_PrimerNombreRazonSocialRequerido {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_PrimerNombreRazonSocialRequerido", resourceCulture);
            }
        }

        public static string VALIDATING_Ter_SeRequiereAlMenosUnaClasificacion {
            get {
                return ResourceManager.GetString("VALIDATING_Ter_SeRequiereAlMenosUnaClasificacion", resourceCulture);
            }
        }

        public static string VALIDATION_TaskIdRequerido {
            get {
                return ResourceManager.GetString("VALIDATION_TaskIdRequerido", resourceCulture);
            }
        }
    
        
        public static string ALGUNCODIGO_ParaESTEObjetoNODebeEstarEnBlanco {
            get {
                return ResourceManager.GetString("ALGUNCODIGO_ParaESTEObjetoNODebeEstarEnBlanco", resourceCulture);
            }
        }
        
        public static string ALGUNNOMBRE_ParaESTEObjetoNODebeEstarEnBlanco {
            get {
                return ResourceManager.GetString("ALGUNNOMBRE_ParaESTEObjetoNODebeEstarEnBlanco", resourceCulture);
            }
        }
        
        public static string BOMPRODUCCIONCICLADA {
            get {
                return ResourceManager.GetString("BOMPRODUCCIONCICLADA", resourceCulture);
            }
        }
        
        public static string COMPRAS_CodigoBarrasNoEncontrado {
            get {
                return ResourceManager.GetString("COMPRAS_CodigoBarrasNoEncontrado", resourceCulture);
            }
        }
        
        public static string COMPRAS_EncontradoCodBarrasPeroNoNombreItemIndicado {
            get {
                return ResourceManager.GetString("COMPRAS_EncontradoCodBarrasPeroNoNombreItemIndicado", resourceCulture);
            }
        }
        
        public static string COMPRAS_ItemNoEncontrado {
            get {
                return ResourceManager.GetString("COMPRAS_ItemNoEncontrado", resourceCulture);
            }
        }
        
        public static string COMPRAS_NombreItemMultipleEncontrados {
            get {
                return ResourceManager.GetString("COMPRAS_NombreItemMultipleEncontrados", resourceCulture);
            }
        }
        
        public static string COMPRAS_SinPersonaProveedor {
            get {
                return ResourceManager.GetString("COMPRAS_SinPersonaProveedor", resourceCulture);
            }
        }
        
        public static string COMPRAS_SinPersonaResolucionClienteFinal {
            get {
                return ResourceManager.GetString("COMPRAS_SinPersonaResolucionClienteFinal", resourceCulture);
            }
        }
        
        public static string COMPRAS_SinTerceroEvvaRex {
            get {
                return ResourceManager.GetString("COMPRAS_SinTerceroEvvaRex", resourceCulture);
            }
        }
        
        public static string CONTACTOS_TerceroNoExiste {
            get {
                return ResourceManager.GetString("CONTACTOS_TerceroNoExiste", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_ItemInvalido {
            get {
                return ResourceManager.GetString("DOCUMENTOS_ItemInvalido", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Actualizado {
            get {
                return ResourceManager.GetString("DOCUMENTO_Actualizado", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_DocumentoAfectadoConProyeccionesDeMasEnLasNotasInternas {
            get {
                return ResourceManager.GetString("DOCUMENTO_DocumentoAfectadoConProyeccionesDeMasEnLasNotasInternas", resourceCulture);
            }
        }
        
        public static string DOCUMENTO_Fuente_NoPuedeCorregirse {
            get {
                return ResourceManager.GetString("DOCUMENTO_Fuente_NoPuedeCorregirse", resourceCulture);
            }
        }
        
        public static string GENERAL_InconsistenciaFlexible {
            get {
                return ResourceManager.GetString("GENERAL_InconsistenciaFlexible", resourceCulture);
            }
        }
        
        public static string INVENTARIO_CAMBIO_LISTA_PRECIOS_TERCERO_NO_PERMITIDO_SOT_REF_INEXISTENTE_0_1_2 {
            get {
                return ResourceManager.GetString("INVENTARIO_CAMBIO_LISTA_PRECIOS_TERCERO_NO_PERMITIDO_SOT_REF_INEXISTENTE_0_1_2", resourceCulture);
            }
        }
        
        public static string ITEMS_ActualizarImpuestosXConceptoSoloEditar {
            get {
                return ResourceManager.GetString("ITEMS_ActualizarImpuestosXConceptoSoloEditar", resourceCulture);
            }
        }
        
        public static string SEGURIDAD_AsociarTerceroConUsuario {
            get {
                return ResourceManager.GetString("SEGURIDAD_AsociarTerceroConUsuario", resourceCulture);
            }
        }
        
        public static string SEGURIDAD_NombreGrupoNoValida {
            get {
                return ResourceManager.GetString("SEGURIDAD_NombreGrupoNoValida", resourceCulture);
            }
        }
        
        public static string SEGURIDAD_NombreUsuarioNoDisp {
            get {
                return ResourceManager.GetString("SEGURIDAD_NombreUsuarioNoDisp", resourceCulture);
            }
        }
        
        public static string SEGURIDAD_TerceroYaLigadoUsuarioOtra {
            get {
                return ResourceManager.GetString("SEGURIDAD_TerceroYaLigadoUsuarioOtra", resourceCulture);
            }
        }
        
        public static string TERCERO_DireccionDebeSerActiva {
            get {
                return ResourceManager.GetString("TERCERO_DireccionDebeSerActiva", resourceCulture);
            }
        }
        
        public static string TERCERO_OtraDireccionDescripcionIncorrecto {
            get {
                return ResourceManager.GetString("TERCERO_OtraDireccionDescripcionIncorrecto", resourceCulture);
            }
        }
        
        public static string TERCERO_RankingDQRC {
            get {
                return ResourceManager.GetString("TERCERO_RankingDQRC", resourceCulture);
            }
        }
        
        public static string FACE_CurrencyEmpty {
            get {
                return ResourceManager.GetString("FACE_CurrencyEmpty", resourceCulture);
            }
        }
        
        public static string FACE_Periodo_ContratoNoEncontrado {
            get {
                return ResourceManager.GetString("FACE_Periodo_ContratoNoEncontrado", resourceCulture);
            }
        }
        
        public static string FACE_Periodo_LiquidacionNoEncontrada {
            get {
                return ResourceManager.GetString("FACE_Periodo_LiquidacionNoEncontrada", resourceCulture);
            }
        }
        
        public static string Nomina_TheDocumentToReplaceDontHaveEmployeeAssociatedOrWasDeleted {
            get {
                return ResourceManager.GetString("Nomina_TheDocumentToReplaceDontHaveEmployeeAssociatedOrWasDeleted", resourceCulture);
            }
        }
        
        public static string ACOPIO_NoSeSelcionaronRegistros {
            get {
                return ResourceManager.GetString("ACOPIO_NoSeSelcionaronRegistros", resourceCulture);
            }
        }
        
        public static string DOCUMENTOS_CodigoDeresolucionNoEsVálido {
            get {
                return ResourceManager.GetString("DOCUMENTOS_CodigoDeresolucionNoEsVálido", resourceCulture);
            }
        }
        
        public static string FACE_CorreoTerceroNoEncontrado {
            get {
                return ResourceManager.GetString("FACE_CorreoTerceroNoEncontrado", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoRechazado_SugerenciaReviseFactura {
            get {
                return ResourceManager.GetString("FACE_DocumentoRechazado_SugerenciaReviseFactura", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
