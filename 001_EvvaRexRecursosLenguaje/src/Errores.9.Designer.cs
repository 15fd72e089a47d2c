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
    }
}

#pragma warning restore 1591
