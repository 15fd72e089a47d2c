/*
 * Holds one step of an update as a flat record: its codes and type, instruction and parameter
 * text, state and options, plus an optional back-reference to the owning update. Each setter
 * routes through BaseModel.SetProperty, and only the scalar properties map to SQLite columns.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    using Newtonsoft.Json;
    using EvvaRex.Modelos.Shared.Base;
    using SQLite;

    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Xml.Serialization;


    public  class wizz_actualizacion_Pasos:BaseModel
    {
        #region Properties

        /// <summary>
        /// StrCodigoActualizacion together with IntIdPaso is what a parameter row shares with a
        /// step. Nothing here enforces that pairing.
        /// </summary>
        string _StrCodigoActualizacion;
        public string StrCodigoActualizacion
        {
            get { return _StrCodigoActualizacion; }
            set { SetProperty(ref _StrCodigoActualizacion, value); }
        }


        int _IntIdPaso;
        public int IntIdPaso
        {
            get { return _IntIdPaso; }
            set { SetProperty(ref _IntIdPaso, value); }
        }

        int _IntTipoPaso;
        public int IntTipoPaso
        {
            get { return _IntTipoPaso; }
            set { SetProperty(ref _IntTipoPaso, value); }
        }

        string _StrNombrePaso;
        public string StrNombrePaso
        {
            get { return _StrNombrePaso; }
            set { SetProperty(ref _StrNombrePaso, value); }
        }

        string _TxtInstrucciones;
        public string TxtInstrucciones
        {
            get { return _TxtInstrucciones; }
            set { SetProperty(ref _TxtInstrucciones, value); }
        }

        /// <summary>
        /// The parameter list and control parameters are kept as raw text. This class does not
        /// split them or relate them to wizz_actualizacion_Parametros rows.
        /// </summary>
        string _TxtListaParametros;
        public string TxtListaParametros
        {
            get { return _TxtListaParametros; }
            set { SetProperty(ref _TxtListaParametros, value); }
        }

        string _TxtParametrosControl;
        public string TxtParametrosControl
        {
            get { return _TxtParametrosControl; }
            set { SetProperty(ref _TxtParametrosControl, value); }
        }

        int _IntEstado;
        public int IntEstado
        {
            get { return _IntEstado; }
            set { SetProperty(ref _IntEstado, value); }
        }

        /// <summary>
        /// State and options are plain ints, with no range checks or decoding here.
        /// </summary>
        int _IntOpciones;
        public int IntOpciones
        {
            get { return _IntOpciones; }
            set { SetProperty(ref _IntOpciones, value); }
        }

        wizz_actualizacion_Actualizaciones _wizz_actualizacion_Actualizaciones;
        /// <summary>
        /// Ignore keeps the parent out of table mapping. Nothing in this class fills the link from
        /// StrCodigoActualizacion.
        /// </summary>
        [IgnoreAttribute]
        public virtual wizz_actualizacion_Actualizaciones wizz_actualizacion_Actualizaciones
        {
            get { return _wizz_actualizacion_Actualizaciones; }
            set { SetProperty(ref _wizz_actualizacion_Actualizaciones, value); }
        }

        #endregion
    }
}
