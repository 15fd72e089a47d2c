namespace EvvaRex.Recursos.Lenguaje {
    public partial class Labels {
        
        public static string TESORERIA_DetalleMedioPago {
            get {
                return ResourceManager.GetString("TESORERIA_DetalleMedioPago", resourceCulture);
            }
        }
        
        public static string TESORERIA_DocumentoCruce {
            get {
                return ResourceManager.GetString("TESORERIA_DocumentoCruce", resourceCulture);
            }
        }
        
        public static string TESORERIA_DocumentoGenerado {
            get {
                return ResourceManager.GetString("TESORERIA_DocumentoGenerado", resourceCulture);
            }
        }
        
        public static string TESORERIA_GuardandoDetalleCorteX {
            get {
                return ResourceManager.GetString("TESORERIA_GuardandoDetalleCorteX", resourceCulture);
            }
        }
        
        public static string TESORERIA_IdMedioPago {
            get {
                return ResourceManager.GetString("TESORERIA_IdMedioPago", resourceCulture);
            }
        }
        
        public static string TESORERIA_MedioDePago {
            get {
                return ResourceManager.GetString("TESORERIA_MedioDePago", resourceCulture);
            }
        }
        
        public static string TESORERIA_MedioDePagoActivo {
            get {
                return ResourceManager.GetString("TESORERIA_MedioDePagoActivo", resourceCulture);
            }
        }
        
        public static string TESORERIA_MedioDePagoCajaAsociada {
            get {
                return ResourceManager.GetString("TESORERIA_MedioDePagoCajaAsociada", resourceCulture);
            }
        }
        
        public static string TESORERIA_MedioDePagoCajaAsociadaExplicacion {
            get {
                return ResourceManager.GetString("TESORERIA_MedioDePagoCajaAsociadaExplicacion", resourceCulture);
            }
        }
        
        public static string TESORERIA_MediosPago {
            get {
                return ResourceManager.GetString("TESORERIA_MediosPago", resourceCulture);
            }
        }
        
        public static string TESORERIA_ModoConsultaSaldos {
            get {
                return ResourceManager.GetString("TESORERIA_ModoConsultaSaldos", resourceCulture);
            }
        }
        
        public static string TESORERIA_OrigenCruceDeCuentas {
            get {
                return ResourceManager.GetString("TESORERIA_OrigenCruceDeCuentas", resourceCulture);
            }
        }
        
        public static string TESORERIA_OrigenMovimientoCajaBancos {
            get {
                return ResourceManager.GetString("TESORERIA_OrigenMovimientoCajaBancos", resourceCulture);
            }
        }
        
        public static string TESORERIA_OtrosMovimientosEgresoIngreso {
            get {
                return ResourceManager.GetString("TESORERIA_OtrosMovimientosEgresoIngreso", resourceCulture);
            }
        }
        
        public static string TESORERIA_OtrosPagosrecaudos {
            get {
                return ResourceManager.GetString("TESORERIA_OtrosPagosrecaudos", resourceCulture);
            }
        }
        
        public static string TESORERIA_PagoConCruce {
            get {
                return ResourceManager.GetString("TESORERIA_PagoConCruce", resourceCulture);
            }
        }
        
        public static string TESORERIA_PagosRecaudos {
            get {
                return ResourceManager.GetString("TESORERIA_PagosRecaudos", resourceCulture);
            }
        }
        
        public static string TESORERIA_PagosRecaudosSobreCausacion {
            get {
                return ResourceManager.GetString("TESORERIA_PagosRecaudosSobreCausacion", resourceCulture);
            }
        }
        
        public static string TESORERIA_RecaudoCodigoRecaudoBancario {
            get {
                return ResourceManager.GetString("TESORERIA_RecaudoCodigoRecaudoBancario", resourceCulture);
            }
        }
        
        public static string TESORERIA_RetencionesYDescuentos {
            get {
                return ResourceManager.GetString("TESORERIA_RetencionesYDescuentos", resourceCulture);
            }
        }
        
        public static string TESORERIA_Rubros {
            get {
                return ResourceManager.GetString("TESORERIA_Rubros", resourceCulture);
            }
        }
        
        public static string TESORERIA_RubrosEtiquetaItems {
            get {
                return ResourceManager.GetString("TESORERIA_RubrosEtiquetaItems", resourceCulture);
            }
        }
        
        public static string TESORERIA_SaldosCartera {
            get {
                return ResourceManager.GetString("TESORERIA_SaldosCartera", resourceCulture);
            }
        }
        
        public static string TESORERIA_SeleccionaUnCorte {
            get {
                return ResourceManager.GetString("TESORERIA_SeleccionaUnCorte", resourceCulture);
            }
        }
        
        public static string TESORERIA_SeReestablecidoValorACero {
            get {
                return ResourceManager.GetString("TESORERIA_SeReestablecidoValorACero", resourceCulture);
            }
        }
        
        public static string TESORERIA_TerceroSinPagos {
            get {
                return ResourceManager.GetString("TESORERIA_TerceroSinPagos", resourceCulture);
            }
        }
        
        public static string TESORERIA_Tesoreria {
            get {
                return ResourceManager.GetString("TESORERIA_Tesoreria", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorAPagar {
            get {
                return ResourceManager.GetString("TESORERIA_ValorAPagar", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorAPagarSugerido {
            get {
                return ResourceManager.GetString("TESORERIA_ValorAPagarSugerido", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorARecaudar {
            get {
                return ResourceManager.GetString("TESORERIA_ValorARecaudar", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorMedioPago {
            get {
                return ResourceManager.GetString("TESORERIA_ValorMedioPago", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorMonedaTransaccion {
            get {
                return ResourceManager.GetString("TESORERIA_ValorMonedaTransaccion", resourceCulture);
            }
        }
        
        public static string TESORERIA_ValorPagado {
            get {
                return ResourceManager.GetString("TESORERIA_ValorPagado", resourceCulture);
            }
        }
        
        public static string TRANSPORTE_BuscarGuia {
            get {
                return ResourceManager.GetString("TRANSPORTE_BuscarGuia", resourceCulture);
            }
        }
        
        public static string TRANSPORTE_CantidadFletes {
            get {
                return ResourceManager.GetString("TRANSPORTE_CantidadFletes", resourceCulture);
            }
        }
        
        public static string TRANSPORTE_Conductor {
            get {
                return ResourceManager.GetString("TRANSPORTE_Conductor", resourceCulture);
            }
        }
        
        public static string TRANSPORTE_PuertoDeSalida {
            get {
                return ResourceManager.GetString("TRANSPORTE_PuertoDeSalida", resourceCulture);
            }
        }
        
        public static string TRANSPORTE_Transportador {
            get {
                return ResourceManager.GetString("TRANSPORTE_Transportador", resourceCulture);
            }
        }
        
        public static string TRANSPORTE_ValorFlete {
            get {
                return ResourceManager.GetString("TRANSPORTE_ValorFlete", resourceCulture);
            }
        }
        
        public static string TRANSPORTE_ValorFleteUnitario {
            get {
                return ResourceManager.GetString("TRANSPORTE_ValorFleteUnitario", resourceCulture);
            }
        }
        
        public static string TRANSPORTE_Vehiculo {
            get {
                return ResourceManager.GetString("TRANSPORTE_Vehiculo", resourceCulture);
            }
        }
        
        public static string VENTAS_CodigosYClasificacion {
            get {
                return ResourceManager.GetString("VENTAS_CodigosYClasificacion", resourceCulture);
            }
        }
        
        public static string VENTAS_Cuota {
            get {
                return ResourceManager.GetString("VENTAS_Cuota", resourceCulture);
            }
        }
        
        public static string VENTAS_CuotaInicial {
            get {
                return ResourceManager.GetString("VENTAS_CuotaInicial", resourceCulture);
            }
        }
        
        public static string VENTAS_FechaInicialFinanciacion {
            get {
                return ResourceManager.GetString("VENTAS_FechaInicialFinanciacion", resourceCulture);
            }
        }
        
        public static string VENTAS_FechaVencimientoCuota {
            get {
                return ResourceManager.GetString("VENTAS_FechaVencimientoCuota", resourceCulture);
            }
        }
        
        public static string VENTAS_Financiar {
            get {
                return ResourceManager.GetString("VENTAS_Financiar", resourceCulture);
            }
        }
        
        public static string VENTAS_FrecuenciaCuentaCorriente {
            get {
                return ResourceManager.GetString("VENTAS_FrecuenciaCuentaCorriente", resourceCulture);
            }
        }
        
        public static string VENTAS_NumeroDeCuotas {
            get {
                return ResourceManager.GetString("VENTAS_NumeroDeCuotas", resourceCulture);
            }
        }
        
        public static string VENTAS_PeriodoCuentaCorriente {
            get {
                return ResourceManager.GetString("VENTAS_PeriodoCuentaCorriente", resourceCulture);
            }
        }
        
        public static string VENTAS_PorcentajeUtilidadEsperada {
            get {
                return ResourceManager.GetString("VENTAS_PorcentajeUtilidadEsperada", resourceCulture);
            }
        }
        
        public static string VENTAS_ValorAFinanciar {
            get {
                return ResourceManager.GetString("VENTAS_ValorAFinanciar", resourceCulture);
            }
        }
        
        public static string VENTAS_ValorCuota {
            get {
                return ResourceManager.GetString("VENTAS_ValorCuota", resourceCulture);
            }
        }
        
        public static string VENTAS_ValorCuotaAdicional {
            get {
                return ResourceManager.GetString("VENTAS_ValorCuotaAdicional", resourceCulture);
            }
        }
        
        public static string VENTAS_ValorCuotasAdicionales {
            get {
                return ResourceManager.GetString("VENTAS_ValorCuotasAdicionales", resourceCulture);
            }
        }
        
        public static string VENTAS_ValorCuotaTotal {
            get {
                return ResourceManager.GetString("VENTAS_ValorCuotaTotal", resourceCulture);
            }
        }
        
        public static string VENTAS_ValorFactura {
            get {
                return ResourceManager.GetString("VENTAS_ValorFactura", resourceCulture);
            }
        }
        
        public static string PANTALLA_PROCESO_DE_CONTADO_SIN_DESPACHO_Totalizar {
            get {
                return ResourceManager.GetString("PANTALLA_PROCESO_DE_CONTADO_SIN_DESPACHO_Totalizar", resourceCulture);
            }
        }
    
        
        public static string FACE_CorreoEnviado {
            get {
                return ResourceManager.GetString("FACE_CorreoEnviado", resourceCulture);
            }
        }
        
        public static string FACE_DocumentoNoEnviado {
            get {
                return ResourceManager.GetString("FACE_DocumentoNoEnviado", resourceCulture);
            }
        }
        
        public static string FACE_NoSePudoCompletarGuardado {
            get {
                return ResourceManager.GetString("FACE_NoSePudoCompletarGuardado", resourceCulture);
            }
        }
        
        public static string FACE_NoSePudoEnviarDocumento {
            get {
                return ResourceManager.GetString("FACE_NoSePudoEnviarDocumento", resourceCulture);
            }
        }
        
        public static string Face_docAprobado {
            get {
                return ResourceManager.GetString("Face_docAprobado", resourceCulture);
            }
        }
        
        public static string HasCompleted {
            get {
                return ResourceManager.GetString("HasCompleted", resourceCulture);
            }
        }
        
        public static string NOMINA_Habilitacion_1 {
            get {
                return ResourceManager.GetString("NOMINA_Habilitacion_1", resourceCulture);
            }
        }
        
        public static string NOMINA_Habilitacion_2 {
            get {
                return ResourceManager.GetString("NOMINA_Habilitacion_2", resourceCulture);
            }
        }
        
        public static string NOMINA_Habilitacion_3 {
            get {
                return ResourceManager.GetString("NOMINA_Habilitacion_3", resourceCulture);
            }
        }
        
        public static string NOMINA_HuboUnErrorTransmitirLaNomina {
            get {
                return ResourceManager.GetString("NOMINA_HuboUnErrorTransmitirLaNomina", resourceCulture);
            }
        }
        
        public static string NOMINA_Reemplazado {
            get {
                return ResourceManager.GetString("NOMINA_Reemplazado", resourceCulture);
            }
        }
        
        public static string NOMINA_SolicitudEnviarNominaAceptada {
            get {
                return ResourceManager.GetString("NOMINA_SolicitudEnviarNominaAceptada", resourceCulture);
            }
        }
    }
}
