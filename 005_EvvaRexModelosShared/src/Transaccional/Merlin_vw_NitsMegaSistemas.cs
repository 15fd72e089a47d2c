/*
 * Holds one third-party record: an identifier and its type, the name, contact and location values,
 * an optional verification digit, and several tax-status values. Each property forwards its
 * backing field, the new value and its name to the inherited SetProperty. No field is tied to
 * another, so setting them in any order gives the same state.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_NitsMegaSistemas : BaseModel
    {
        #region Atributos
        /// <summary>
        /// The identifier is a string, so leading zeros and separators stay exactly as assigned.
        /// The verification digit is stored separately and is never checked against the identifier
        /// here.
        /// </summary>
        private string _StrNit;
        private string _StrTipoId;
        private string _StrNombre;
        private string _StrDireccion;
        private string _StrCiudad;
        private string _StrTelefono;
        private string _StrCodigoCiudad;
        private string _Comodin;
        /// <summary>
        /// RegimenComun, Autoretenedor and GranContribuyente are strings rather than bools, so any
        /// text assigned is kept as is and no yes/no interpretation happens in this class.
        /// </summary>
        private string _RegimenComun;
        /// <summary>
        /// Nullable&lt;short&gt; lets a record carry no digit at all, as null, while 0 remains a
        /// distinct stored value.
        /// </summary>
        private Nullable<short> _IntDigitoVerificacion;
        /// <summary>
        /// Email and phone values are plain strings with no format check here, so an empty string
        /// or null is stored as given.
        /// </summary>
        private string _StrEmail;
        private string _StrNombregeografico;
        private string _StrTeleFonoMoviltercero;
        private string _Autoretenedor;
        private string _GranContribuyente;
        #endregion

        #region Propiedades
        public string StrNit { get { return this._StrNit; } set { SetProperty(ref this._StrNit, value, nameof(StrNit)); } }
        public string StrTipoId { get { return this._StrTipoId; } set { SetProperty(ref this._StrTipoId, value, nameof(StrTipoId)); } }
        public string StrNombre { get { return this._StrNombre; } set { SetProperty(ref this._StrNombre, value, nameof(StrNombre)); } }
        public string StrDireccion { get { return this._StrDireccion; } set { SetProperty(ref this._StrDireccion, value, nameof(StrDireccion)); } }
        public string StrCiudad { get { return this._StrCiudad; } set { SetProperty(ref this._StrCiudad, value, nameof(StrCiudad)); } }
        public string StrTelefono { get { return this._StrTelefono; } set { SetProperty(ref this._StrTelefono, value, nameof(StrTelefono)); } }
        public string StrCodigoCiudad { get { return this._StrCodigoCiudad; } set { SetProperty(ref this._StrCodigoCiudad, value, nameof(StrCodigoCiudad)); } }
        public string Comodin { get { return this._Comodin; } set { SetProperty(ref this._Comodin, value, nameof(Comodin)); } }
        public string RegimenComun { get { return this._RegimenComun; } set { SetProperty(ref this._RegimenComun, value, nameof(RegimenComun)); } }
        public Nullable<short> IntDigitoVerificacion { get { return this._IntDigitoVerificacion; } set { SetProperty(ref this._IntDigitoVerificacion, value, nameof(IntDigitoVerificacion)); } }
        public string StrEmail { get { return this._StrEmail; } set { SetProperty(ref this._StrEmail, value, nameof(StrEmail)); } }
        public string StrNombregeografico { get { return this._StrNombregeografico; } set { SetProperty(ref this._StrNombregeografico, value, nameof(StrNombregeografico)); } }
        public string StrTeleFonoMoviltercero { get { return this._StrTeleFonoMoviltercero; } set { SetProperty(ref this._StrTeleFonoMoviltercero, value, nameof(StrTeleFonoMoviltercero)); } }
        public string Autoretenedor { get { return this._Autoretenedor; } set { SetProperty(ref this._Autoretenedor, value, nameof(Autoretenedor)); } }
        public string GranContribuyente { get { return this._GranContribuyente; } set { SetProperty(ref this._GranContribuyente, value, nameof(GranContribuyente)); } }
        #endregion

    }
}
