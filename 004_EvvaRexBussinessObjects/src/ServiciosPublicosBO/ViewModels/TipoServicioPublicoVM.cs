/*
 * Edits a public service type and re-validates it whenever a property of the view model changes.
 * The document-type search is built with the shared context, and its callback writes the chosen
 * key into TipoServicio.IntIdDocumentoFactura. Validar adds an inconsistency to EstadoValidar when
 * the type is missing, when its description is blank, or when no billing document is set.
 */
using System;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.Search;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ViewModels
{
    public class TipoServicioPublicoVM : BaseModel
    {
        #region Constructor
        public TipoServicioPublicoVM()
        {
            // The context must exist before the document-type search is built from it.
            Context = Tools.Dapper.Cx.Default();
            // Attached before the search parameters are assigned, so that assignment already
            // triggers Validar while TipoServicio is still null.
            PropertyChanged += TipoServicioPublicoVM_PropertyChanged;
            //Parámetros: Documentos
            BusqTipoDocFacturacion = SearchFuncs.GetSearchTipoDocumentoParms(Context,OnTipoDocSelectedChanged, null);
        }

        private void TipoServicioPublicoVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Validar();
        }

        /// <summary>
        /// Expects TipoServicio to be set when a result arrives. A null result leaves the current
        /// document id unchanged. It always returns true.
        /// </summary>
        private bool OnTipoDocSelectedChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                //Obtener información correspondiente al documento
                TipoServicio.IntIdDocumentoFactura = Convert.ToInt32(arg1.Key);
            }
            return true;
        }

        #endregion
        #region Propiedades

        /// <summary>
        /// Instancia del contexto de información para ejecutar los procedimientos respectivos.
        /// </summary>
        public Tools.Dapper.DapperContext Context { get; set; }
        /// <summary>
        /// Representa el tipo de servicio público.
        /// </summary>
        public EvvaRex_ESP_TipoServicio TipoServicio
        {
            get => _TipoServicio; set
            {
                SetProperty(ref _TipoServicio, value);
            }
        }
        /// <summary>
        /// Parámetros de búsqueda de tipo de documento
        /// </summary>
        public IEasySearchParms BusqTipoDocFacturacion
        {
            get => _BusqTipoDocFacturacion; set
            {
                SetProperty(ref _BusqTipoDocFacturacion, value);
            }
        }
        #endregion
        private EvvaRex_ESP_TipoServicio _TipoServicio;
        private IEasySearchParms _BusqTipoDocFacturacion;

        /// <summary>
        /// Validación de los campos
        /// </summary>
        private void Validar()
        {
            if (TipoServicio == null)
                EstadoValidar.AddInconsistencia("Tipo Servicio público", Errors.SERVICIOSPUBLICOS_TipoServicioNoEspecificado.Descripcion);
            else
            {
                // A description made only of spaces, such as "   ", counts as missing.
                if (string.IsNullOrEmpty(TipoServicio.Descripcion) || string.IsNullOrWhiteSpace(TipoServicio.Descripcion))
                    EstadoValidar.AddInconsistencia("Tipo Servicio público", Errors.SERVICIOSPUBLICOS_TipoServicioRequiereDescripcion.Descripcion);
                // An id of 0 means no billing document has been chosen.
                if (TipoServicio.IntIdDocumentoFactura == 0)
                    EstadoValidar.AddInconsistencia("Tipo Servicio público", Errors.SERVICIOSPUBLICOS_TipoServicioRequiereDocFactura.Descripcion);

            }
        }
    }
}
