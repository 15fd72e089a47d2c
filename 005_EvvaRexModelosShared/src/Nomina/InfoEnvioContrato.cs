using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Esta clase representa toda la información necesaria (y únicamente esto) para dar respuesta a la
    /// petición directa de envío de un contrato HCM a la DIAN se va a utilizar.
    /// </summary>
    public class InfoEnvioContrato : BaseModel
    {
        /// <summary>
        /// Every field below is written through SetProperty, so changes reach bound views;
        /// assigning the backing field directly would skip that.
        /// </summary>
        private decimal _IdContrato;
        /// <summary>
        /// Identificador para registrar el contrato de nómina asociado.
        /// </summary>
        public decimal IdContrato { get => _IdContrato; set => SetProperty(ref _IdContrato, value); }

        private string _PeriodoReporteNominaElectronica;
        /// <summary>
        /// Indica el periodo al que pertenece el contrato.
        /// </summary>
        public string PeriodoReporteNominaElectronica { get => _PeriodoReporteNominaElectronica; set => SetProperty(ref _PeriodoReporteNominaElectronica, value); }
        
        private string _StrNitUsuario; 
        /// <summary>
        /// NIT del usuario para identificar el documento emitido.
        /// </summary>
        public string StrNitUsuario { get => _StrNitUsuario; set => SetProperty(ref _StrNitUsuario, value); }
        
        private string _StrNombreUsuario; 
        /// <summary>
        /// Nombres y apellidos del usuario para identificar el documento emitido.
        /// </summary>
        public string StrNombreUsuario { get => _StrNombreUsuario; set => SetProperty(ref _StrNombreUsuario, value); }

        private decimal _ValorDevengado;
        /// <summary>
        /// Total de todos los ingresos registrados.
        /// </summary>
        public decimal ValorDevengado { get => _ValorDevengado; set => SetProperty(ref _ValorDevengado, value); }
       
        private decimal _ValorDeduccion;
        /// <summary>
        /// Total de todas las deducciones registradas.
        /// </summary>
        public decimal ValorDeduccion { get => _ValorDeduccion; set => SetProperty(ref _ValorDeduccion, value); }

        /// <summary>
        /// Kept as its own value rather than computed from ValorDevengado and ValorDeduccion, so
        /// nothing here keeps the three consistent; whoever fills this object must set all three
        /// together.
        /// </summary>
        private decimal _TotalPagado;
        /// <summary>
        /// Resultado final de la nómina.
        /// </summary>
        public decimal TotalPagado { get => _TotalPagado; set => SetProperty(ref _TotalPagado, value); }
       
        private string _StrIdDocumento;
        /// <summary>
        /// Identificador característico del documento electrónico a emitir en la DIAN.
        /// </summary>
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        
        private string _IdDoc; 
        /// <summary>
        /// Identificador interno del documento electrónico a emitir en la DIAN.
        /// </summary>
        public string IdDoc { get => _IdDoc; set => SetProperty(ref _IdDoc, value); }
       
        /// <summary>
        /// Filled only when the operation adjusts an earlier document; for a first submission this
        /// and IdDocBase have no shown use.
        /// </summary>
        private string _StrIdDocumentoBaseNota; 
        /// <summary>
        /// Identificador característico del documento electrónico a ajustar en la DIAN.
        /// </summary>
        public string StrIdDocumentoBaseNota { get => _StrIdDocumentoBaseNota; set => SetProperty(ref _StrIdDocumentoBaseNota, value); }
        
        private string _IdDocBase; 
        /// <summary>
        /// Identificador interno del documento electrónico a ajustar en la DIAN.
        /// </summary>
        public string IdDocBase { get => _IdDocBase; set => SetProperty(ref _IdDocBase, value); }

        /// <summary>
        /// Plain int, not an enum, so any value outside 0 to 4 is accepted and must be handled by
        /// the reader of this field.
        /// </summary>
        private int _EstadoDocumentoNomina; 
        /// <summary>
        /// Estado del documento emitido: 0) Exitoso; 1) Exitoso, pero con errores en los detalles; 
        /// 2) No exitoso ni efectivo; 3) Rechazo en la recepción del servicio web; 4) Rechazo en la recepción del archivo
        /// </summary>
        public int EstadoDocumentoNomina { get => _EstadoDocumentoNomina; set => SetProperty(ref _EstadoDocumentoNomina, value); }

        /// <summary>
        /// Its default is the first member of the enum, so an unset operation silently means
        /// whatever that member is.
        /// </summary>
        private OperacionesNominaElectronica _OperacionConfirmada;
        /// <summary>
        /// Si desea enviar el documento, verificar el documento o anular el documento.
        /// </summary>
        public OperacionesNominaElectronica OperacionConfirmada { get => _OperacionConfirmada; set => SetProperty(ref _OperacionConfirmada, value); }
        
        /// <summary>
        /// Only meaningful together with the base document identifiers above; the default enum
        /// member applies when left unset.
        /// </summary>
        private TipoNotaAjusteNomina _TipoNotaAjusteNomina; 
        /// <summary>
        /// Indica si el ajuste debe ser por reemplazo o por supresión.
        /// </summary>
        public TipoNotaAjusteNomina TipoNotaAjusteNomina { get => _TipoNotaAjusteNomina; set => SetProperty(ref _TipoNotaAjusteNomina, value); }
       
        /// <summary>
        /// A false value also covers the not yet decided case, so it cannot distinguish pending
        /// from rejected.
        /// </summary>
        private bool _Aprobado; 
        /// <summary>
        /// Indica si el contrato está pendiente por ser aprobado o rechazado por NomiNET.
        /// </summary>
        public bool Aprobado { get => _Aprobado; set => SetProperty(ref _Aprobado, value); }
        
    }
}
