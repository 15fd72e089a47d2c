using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System.ComponentModel;

namespace EvvaRex.ServiciosPublicosBO.ViewModels
{ 
    /// <summary>
    /// Modelo de búsqueda para el tipo de servicio
    /// </summary>
    public class TipoServicioPublicoVM : EvvaRexBase
    {
        #region Constructor
        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoServicioPublicoVM()
        {
            // Any property change, including replacing TipoServicio, runs the whole validation
            // again.
            PropertyChanged += TipoServicioPublicoVM_PropertyChanged;

            // The document-type search is limited to the LOCATIVOS module documents of the current
            // database.
            BusqTipoDocFacturacion = new BusquedaTiposDocumentos(Credentials.Db, Modules.LOCATIVOS);
            BusqTipoDocFacturacion.SelectedItemChanged += BusqTipoDocFacturacion_SelectedItemChanged;
        }

        /// <summary>
        /// Valida el modelo cada que alguna de sus propiedades cambia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TipoServicioPublicoVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Validar();
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Even trigered when a different tipo de documento has been choose
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BusqTipoDocFacturacion_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // A cleared selection (null) leaves the previous document id unchanged instead of
            // resetting it to zero.
            if (e.SelectedItem != null)
                TipoServicio.IntIdDocumentoFactura = (e.SelectedItem as Merlin_TiposDocumentos).IntIdDocumento;
        }
        #endregion

        #region Propiedades Usadas Para la Adicion del Descriptivo
        /// <summary>
        /// Indica el tipo de servicio que se está manejando
        /// </summary>
        public EvvaRex_ESP_TipoServicio TipoServicio { get { return _TipoServicio; } set { SetProperty(ref _TipoServicio, value, "TipoServicio"); } } EvvaRex_ESP_TipoServicio _TipoServicio;
        #endregion

        #region Propiedades Usadas en la Busqueda
        /// <summary>
        /// Busqueda de tipos de Documento de Facturas
        /// </summary>
        public BusquedaTiposDocumentos BusqTipoDocFacturacion { get { return _BusqTipoDocFacturacion; } set {SetProperty(ref _BusqTipoDocFacturacion, value, "BusqTipoDocFacturacion"); } } BusquedaTiposDocumentos _BusqTipoDocFacturacion;
        
        #endregion

        #region Validaciones
        /// <summary>
        /// Valida las propiedades del servicio público
        /// </summary>
        private void Validar()
        {
            // Without a service type there is nothing else to check, so only the missing-type
            // error is reported.
            if (TipoServicio is null)
            { 
                EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_TipoServicioPublico, Errores.SERVICIOSPUBLICOS_TipoServicioNoEspecificado, TipoInconsistencia.Bloqueante, GrupoInconsistencias.ServiciosPublicos);
            }
            else
            {
                // The whitespace check also covers null and empty, so a description of only spaces
                // counts as missing.
                if (string.IsNullOrEmpty(TipoServicio.Descripcion) || string.IsNullOrWhiteSpace(TipoServicio.Descripcion))
                    EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_TipoServicioPublico, Errores.SERVICIOSPUBLICOS_TipoServicioRequiereDescripcion, TipoInconsistencia.Bloqueante, GrupoInconsistencias.ServiciosPublicos);

                // An id of zero means no billing document type has been chosen yet, which blocks
                // the service type.
                if (TipoServicio.IntIdDocumentoFactura == 0)
                    EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_TipoServicioPublico, Errores.SERVICIOSPUBLICOS_TipoServicioRequiereDocFactura, TipoInconsistencia.Bloqueante, GrupoInconsistencias.ServiciosPublicos);
            }
        }    

        #endregion
    }
}
