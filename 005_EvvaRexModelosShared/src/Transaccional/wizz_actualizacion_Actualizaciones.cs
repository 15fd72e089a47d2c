/*
 * Holds one update definition as a flat record of codes, counts, version strings, state and a
 * date, plus two child collections for its parameters and steps. Every setter goes through
 * BaseModel.SetProperty. The child collections carry the sqlite-net Ignore attribute, so only the
 * scalar properties map to table columns. Nothing here links children to this record, so whoever
 * fills the collections must set each child's StrCodigoActualizacion and back-reference.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Xml.Serialization;
    using SQLite;
    using Newtonsoft.Json;
    using EvvaRex.Modelos.Shared.Base;
    using System.Collections.ObjectModel;

    public class wizz_actualizacion_Actualizaciones : BaseModel
    {
        

        #region Properties

        /// <summary>
        /// The same-named property appears on both child types. No code in these classes checks
        /// that the values match.
        /// </summary>
        string _StrCodigoActualizacion;
        public string StrCodigoActualizacion
        {
            get { return _StrCodigoActualizacion; }
            set { SetProperty(ref _StrCodigoActualizacion, value); }
        }

        string _StrNombreActualizacion;
        public string StrNombreActualizacion
        {
            get { return _StrNombreActualizacion; }
            set { SetProperty(ref _StrNombreActualizacion, value); }
        }

        /// <summary>
        /// Type, step count, run count and state are raw ints with no range checks here.
        /// IntNumeroPasos is not kept in step with the count of wizz_actualizacion_Pasos.
        /// </summary>
        int _IntTipoActualizacion;
        public int IntTipoActualizacion
        {
            get { return _IntTipoActualizacion; }
            set { SetProperty(ref _IntTipoActualizacion, value); }
        }

        int _IntNumeroPasos;
        public int IntNumeroPasos
        {
            get { return _IntNumeroPasos; }
            set { SetProperty(ref _IntNumeroPasos, value); }
        }

        int _IntVecesaEjecutar;
        public int IntVecesaEjecutar
        {
            get { return _IntVecesaEjecutar; }
            set { SetProperty(ref _IntVecesaEjecutar, value); }
        }

        bool _BitChequearEstructura;
        public bool BitChequearEstructura
        {
            get { return _BitChequearEstructura; }
            set { SetProperty(ref _BitChequearEstructura, value); }
        }

        /// <summary>
        /// The three version properties are free strings; nothing here parses or compares them.
        /// </summary>
        string _StrVersionFinal;
        public string StrVersionFinal
        {
            get { return _StrVersionFinal; }
            set { SetProperty(ref _StrVersionFinal, value); }
        }

        string _StrVersionGUIrequerida;
        public string StrVersionGUIrequerida
        {
            get { return _StrVersionGUIrequerida; }
            set { SetProperty(ref _StrVersionGUIrequerida, value); }
        }

        string _StrVersionFinalEstructurada;
        public string StrVersionFinalEstructurada
        {
            get { return _StrVersionFinalEstructurada; }
            set { SetProperty(ref _StrVersionFinalEstructurada, value); }
        }

        int _IntEstadoActualizacion;
        public int IntEstadoActualizacion
        {
            get { return _IntEstadoActualizacion; }
            set { SetProperty(ref _IntEstadoActualizacion, value); }
        }

        string _TxtDescripcionActualizacion;
        public string TxtDescripcionActualizacion
        {
            get { return _TxtDescripcionActualizacion; }
            set { SetProperty(ref _TxtDescripcionActualizacion, value); }
        }

        /// <summary>
        /// Nullable, so an unset date stays null instead of defaulting to DateTime.MinValue.
        /// </summary>
        DateTime? _DatFechaLibera;
        public DateTime? DatFechaLibera
        {
            get { return _DatFechaLibera; }
            set { SetProperty(ref _DatFechaLibera, value); }
        }

        ObservableCollection<wizz_actualizacion_Parametros> _wizz_actualizacion_Parametros;
        /// <summary>
        /// Ignore keeps sqlite-net from mapping the collection as a column. The setter still
        /// accepts null, which would replace the constructor's empty default.
        /// </summary>
        [IgnoreAttribute]
        public virtual ObservableCollection<wizz_actualizacion_Parametros> wizz_actualizacion_Parametros
        {
            get { return _wizz_actualizacion_Parametros; }
            set { SetProperty(ref _wizz_actualizacion_Parametros, value); }
        }

        ObservableCollection<wizz_actualizacion_Pasos> _wizz_actualizacion_Pasos;
        [IgnoreAttribute]
        public virtual ObservableCollection<wizz_actualizacion_Pasos> wizz_actualizacion_Pasos
        {
            get { return _wizz_actualizacion_Pasos; }
            set { SetProperty(ref _wizz_actualizacion_Pasos, value); }
        }

        bool _BitRequiereSupervisor;
        public bool BitRequiereSupervisor
        {
            get { return _BitRequiereSupervisor; }
            set { SetProperty(ref _BitRequiereSupervisor, value); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Starting with empty collections lets callers add parameters and steps right after
        /// construction. Each assignment also goes through SetProperty.
        /// </summary>
        public wizz_actualizacion_Actualizaciones()
        {
            this.wizz_actualizacion_Parametros = new ObservableCollection<wizz_actualizacion_Parametros>();
            this.wizz_actualizacion_Pasos = new ObservableCollection<wizz_actualizacion_Pasos>();
        }

        #endregion
    }
}
