/*
 * Holds one parameter of an update as a flat record. It is tied to its update by
 * StrCodigoActualizacion and to a step by IntIdPaso, with an optional object back-reference. Only
 * the scalar properties map to SQLite columns; the back-reference is excluded and is not filled
 * from the code values here.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Xml.Serialization;

    using Newtonsoft.Json;

    using SQLite;

    using EvvaRex.Modelos.Shared.Base;

    public class wizz_actualizacion_Parametros:BaseModel
    {
        #region Properties

        /// <summary>
        /// A decimal identifier; nothing in this class assigns or generates it.
        /// </summary>
        decimal _NumIdParametro;
        public decimal NumIdParametro
        {
            get { return _NumIdParametro; }
            set { SetProperty(ref _NumIdParametro, value); }
        }

        int _IntIdPaso;
        public int IntIdPaso
        {
            get { return _IntIdPaso; }
            set { SetProperty(ref _IntIdPaso, value); }
        }

        string _TxtDescripcionParametro;
        public string TxtDescripcionParametro
        {
            get { return _TxtDescripcionParametro; }
            set { SetProperty(ref _TxtDescripcionParametro, value); }
        }

        string _StrTipoParametro;
        public string StrTipoParametro
        {
            get { return _StrTipoParametro; }
            set { SetProperty(ref _StrTipoParametro, value); }
        }

        /// <summary>
        /// Both the value and its type are held as strings, and no conversion between
        /// StrTipoParametro and StrValorParametro happens here.
        /// </summary>
        string _StrValorParametro;
        public string StrValorParametro
        {
            get { return _StrValorParametro; }
            set { SetProperty(ref _StrValorParametro, value); }
        }

        string _StrMetaDato;
        public string StrMetaDato
        {
            get { return _StrMetaDato; }
            set { SetProperty(ref _StrMetaDato, value); }
        }

        /// <summary>
        /// A short with no range check; this class gives its values no meaning.
        /// </summary>
        short _SmallintProcesadoOk;
        public short SmallintProcesadoOk
        {
            get { return _SmallintProcesadoOk; }
            set { SetProperty(ref _SmallintProcesadoOk, value); }
        }

        string _StrCodigoActualizacion;
        public string StrCodigoActualizacion
        {
            get { return _StrCodigoActualizacion; }
            set { SetProperty(ref _StrCodigoActualizacion, value); }
        }

        wizz_actualizacion_Actualizaciones _wizz_actualizacion_Actualizaciones;
        /// <summary>
        /// Ignore excludes the parent object from table mapping, so only StrCodigoActualizacion
        /// ties a stored row to its update.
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
