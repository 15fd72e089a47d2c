/*
 * Holds one production component record: transaction, document, production and technical-sheet
 * identifiers, a concept with its quantity and description, two flags, and unit-of-measure values.
 * Every property stores to its own backing field through the inherited SetProperty. Nothing here
 * computes one field from another.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;

 
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_Movimientos_Produccion_ComponentesVariables : BaseModel
    {
        #region Atributos
        private decimal _NumIdTransaccion;
        private string _StrIdDocumento;
        /// <summary>
        /// IdProduccion is a string while the other identifiers are decimals, so it is compared and
        /// sorted as text, for example "10" before "9".
        /// </summary>
        private string _IdProduccion;
        private decimal _IdFichaTecnica;
        private decimal _NumIdConcepto;
        /// <summary>
        /// The quantity is a non-nullable decimal, so an unset instance reports 0m, and a missing
        /// quantity looks the same as a zero quantity.
        /// </summary>
        private decimal _NumCantidad;
        /// <summary>
        /// Both bool flags start as false on a new instance, so a flag that was never assigned
        /// reads as false.
        /// </summary>
        private bool _BitProducido;
        private bool _BitGenerarOPAlvender;
        private string _StrDescripcionConcepto;
        private Nullable<int> _IntIdUM;
        /// <summary>
        /// The two unit ids are nullable ints and can be null independently. The conversion factor
        /// beside them is a plain decimal that starts at 0m, and this class never multiplies by it
        /// or applies any conversion itself.
        /// </summary>
        private Nullable<int> _IntIdUM_Consumo;
        private decimal _FactorConversionUMConsumo;
        #endregion

        #region Propiedades
        public decimal NumIdTransaccion { get { return this._NumIdTransaccion; } set { SetProperty(ref this._NumIdTransaccion, value, nameof(NumIdTransaccion)); } }
        public string StrIdDocumento { get { return this._StrIdDocumento; } set { SetProperty(ref this._StrIdDocumento, value, nameof(StrIdDocumento)); } }
        public string IdProduccion { get { return this._IdProduccion; } set { SetProperty(ref this._IdProduccion, value, nameof(IdProduccion)); } }
        public decimal IdFichaTecnica { get { return this._IdFichaTecnica; } set { SetProperty(ref this._IdFichaTecnica, value, nameof(IdFichaTecnica)); } }
        public decimal NumIdConcepto { get { return this._NumIdConcepto; } set { SetProperty(ref this._NumIdConcepto, value, nameof(NumIdConcepto)); } }
        public decimal NumCantidad { get { return this._NumCantidad; } set { SetProperty(ref this._NumCantidad, value, nameof(NumCantidad)); } }
        public bool BitProducido { get { return this._BitProducido; } set { SetProperty(ref this._BitProducido, value, nameof(BitProducido)); } }
        public bool BitGenerarOPAlvender { get { return this._BitGenerarOPAlvender; } set { SetProperty(ref this._BitGenerarOPAlvender, value, nameof(BitGenerarOPAlvender)); } }
        public string StrDescripcionConcepto { get { return this._StrDescripcionConcepto; } set { SetProperty(ref this._StrDescripcionConcepto, value, nameof(StrDescripcionConcepto)); } }
        public Nullable<int> IntIdUM { get { return this._IntIdUM; } set { SetProperty(ref this._IntIdUM, value, nameof(IntIdUM)); } }
        public Nullable<int> IntIdUM_Consumo { get { return this._IntIdUM_Consumo; } set { SetProperty(ref this._IntIdUM_Consumo, value, nameof(IntIdUM_Consumo)); } }
        public decimal FactorConversionUMConsumo { get { return this._FactorConversionUMConsumo; } set { SetProperty(ref this._FactorConversionUMConsumo, value, nameof(FactorConversionUMConsumo)); } }
        #endregion
    }
}
