/*
 * Holds one row of document, contract, user and amount data as flat typed values, with no logic of
 * its own. Each public property returns its private backing field and assigns through the
 * SetProperty method inherited from BaseModel, passing the field by reference, so whatever that
 * method does on assignment happens the same way for every member. No property depends on another
 * and no call order is needed; values can be set in any sequence. Nullable members can stay null,
 * while non-nullable ones read as their type's default until assigned.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_InfoContratoMovimiento : BaseModel   
    {
        #region Campos
        /// <summary>
        /// Non-nullable, so until it is assigned it reads 0 rather than null, and an unset contract
        /// id cannot be told apart from a real 0.
        /// </summary>
        private decimal _NumIdContrato;
        private string _StrPrefijoDocumento;
        private string _StrNombreDocumento;
        private string _StrIdDocumento;
        /// <summary>
        /// Nullable, so a missing document date stays null instead of falling back to
        /// DateTime.MinValue, as the non-nullable _DatFechaGenera does.
        /// </summary>
        private DateTime? _DatFechaDocumento;
        private string _StrObservacionDocumento;
        private int _IntIdModulo;
        private decimal _NumContratoNumero;
        private string _StrNombreUsuario;
        private string _StrNitUsuario;
        private decimal _NumDocumentonumero;
        /// <summary>
        /// Each of the three amount fields is decimal? and may be null on its own. C# lifted
        /// arithmetic carries the null along: 100m + null yields null. Totals built from these
        /// therefore need GetValueOrDefault() or a null check.
        /// </summary>
        private decimal? _NumValor;
        private string _StrIdCr_Db;
        private decimal? _NumValorImpuestos;
        /// <summary>
        /// Stored on its own. Nothing in this class computes it from _NumValor and
        /// _NumValorImpuestos, so the three can disagree if a caller sets them inconsistently.
        /// </summary>
        private decimal? _NumVlrTotal;
        private DateTime? _DatFechaVencimiento;
        private string _StrUsuarioGenera;
        /// <summary>
        /// Unlike _DatFechaModifica, this date is non-nullable, so an instance that never had it
        /// assigned reports DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DatFechaGenera;
        private string _StrUsuarioModifica;
        private DateTime? _DatFechaModifica;
        private string _StrDocReferenciaCompras;
        private string _StrModoControlDocumental;
        /// <summary>
        /// int? rather than int, so an absent value is null, not 0.
        /// </summary>
        private int? _IntIdMesa;
        private string _StrDocReferenciaCompras_Reducido;
        private decimal? _NumIdTerceroPaciente;
        /// <summary>
        /// Three-state flag: true, false or null. bool? does not convert implicitly to bool, so a
        /// test on it needs == true or GetValueOrDefault().
        /// </summary>
        private bool? _BitEsretencion;
        private string _StrDescripcion;
        #endregion
        #region Propiedades
        /// <summary>
        /// Every property below follows one shape: the getter returns the field, and the setter
        /// passes the field by ref with the new value to the inherited SetProperty. Adding a member
        /// means adding both a backing field and a property in this shape, so it gets the same
        /// assignment handling.
        /// </summary>
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { this.SetProperty(ref _NumIdContrato, value); }
        }

        public string StrPrefijoDocumento
        {
            get { return _StrPrefijoDocumento; }
            set { this.SetProperty(ref _StrPrefijoDocumento, value); }
        }

        public string StrNombreDocumento
        {
            get { return _StrNombreDocumento; }
            set { this.SetProperty(ref _StrNombreDocumento, value); }
        }

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { this.SetProperty(ref _StrIdDocumento, value); }
        }

        public DateTime? DatFechaDocumento
        {
            get { return _DatFechaDocumento; }
            set { this.SetProperty(ref _DatFechaDocumento, value); }
        }

        public string StrObservacionDocumento
        {
            get { return _StrObservacionDocumento; }
            set { this.SetProperty(ref _StrObservacionDocumento, value); }
        }

        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set { this.SetProperty(ref _IntIdModulo, value); }
        }

        public decimal NumContratoNumero
        {
            get { return _NumContratoNumero; }
            set { this.SetProperty(ref _NumContratoNumero, value); }
        }

        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { this.SetProperty(ref _StrNombreUsuario, value); }
        }

        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { this.SetProperty(ref _StrNitUsuario, value); }
        }

        public decimal NumDocumentonumero
        {
            get { return _NumDocumentonumero; }
            set { this.SetProperty(ref _NumDocumentonumero, value); }
        }

        public decimal? NumValor
        {
            get { return _NumValor; }
            set { this.SetProperty(ref _NumValor, value); }
        }

        public string StrIdCr_Db
        {
            get { return _StrIdCr_Db; }
            set { this.SetProperty(ref _StrIdCr_Db, value); }
        }

        public decimal? NumValorImpuestos
        {
            get { return _NumValorImpuestos; }
            set { this.SetProperty(ref _NumValorImpuestos, value); }
        }

        public decimal? NumVlrTotal
        {
            get { return _NumVlrTotal; }
            set { this.SetProperty(ref _NumVlrTotal, value); }
        }

        public DateTime? DatFechaVencimiento
        {
            get { return _DatFechaVencimiento; }
            set { this.SetProperty(ref _DatFechaVencimiento, value); }
        }

        public string StrUsuarioGenera
        {
            get { return _StrUsuarioGenera; }
            set { this.SetProperty(ref _StrUsuarioGenera, value); }
        }

        public DateTime DatFechaGenera
        {
            get { return _DatFechaGenera; }
            set { this.SetProperty(ref _DatFechaGenera, value); }
        }

        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set { this.SetProperty(ref _StrUsuarioModifica, value); }
        }

        public DateTime? DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set { this.SetProperty(ref _DatFechaModifica, value); }
        }

        public string StrDocReferenciaCompras
        {
            get { return _StrDocReferenciaCompras; }
            set { this.SetProperty(ref _StrDocReferenciaCompras, value); }
        }

        public string StrModoControlDocumental
        {
            get { return _StrModoControlDocumental; }
            set { this.SetProperty(ref _StrModoControlDocumental, value); }
        }

        public int? IntIdMesa
        {
            get { return _IntIdMesa; }
            set { this.SetProperty(ref _IntIdMesa, value); }
        }

        /// <summary>
        /// Kept apart from StrDocReferenciaCompras. The class derives neither one from the other,
        /// so whoever fills the object has to set both.
        /// </summary>
        public string StrDocReferenciaCompras_Reducido
        {
            get { return _StrDocReferenciaCompras_Reducido; }
            set { this.SetProperty(ref _StrDocReferenciaCompras_Reducido, value); }
        }

        public decimal? NumIdTerceroPaciente
        {
            get { return _NumIdTerceroPaciente; }
            set { this.SetProperty(ref _NumIdTerceroPaciente, value); }
        }

        public bool? BitEsretencion
        {
            get { return _BitEsretencion; }
            set { this.SetProperty(ref _BitEsretencion, value); }
        }

        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { this.SetProperty(ref _StrDescripcion, value); }
        }
        #endregion
    }
}
