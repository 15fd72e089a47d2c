/*
 * Holds one detail line of a receivables document: the document id, a cross-reference id, a
 * concept, amounts, and several flags and codes. Each property reads its field directly and writes
 * through SetProperty from BaseModel. No totals, signs or flag combinations are worked out here,
 * so values arrive and leave exactly as set.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_Cartera_DocDetalle : BaseModel
    {
        #region Variables
        private string _StrIdDocumento;
        private string _StrIdDocumentoCruce;
        private decimal _NumIdConcepto;
        /// <summary>
        /// Nullable decimal, so a line without this id keeps null rather than 0.
        /// </summary>
        private decimal? _NumIdTerceroVendedor;
        /// <summary>
        /// Three states: true, false and null. A test written as BitEsretencion == true treats null
        /// as false, while BitEsretencion != false treats it as true, so the chosen form decides
        /// how lines with no value are handled.
        /// </summary>
        private bool? _BitEsretencion;
        private int _IntTipoEspecialItem;
        private bool _BitOtrosItms_Anticipos;
        private bool _BitOtrosItms_DeIngreso;
        private int _IntIdModulo;
        private decimal _NumValor;
        /// <summary>
        /// NumValor cannot be null but NumValorImpuesto can; NumValor + NumValorImpuesto with 100
        /// and a null tax gives null, not 100.
        /// </summary>
        private decimal? _NumValorImpuesto;
        /// <summary>
        /// Kept as a plain string; the class does not restrict what it holds.
        /// </summary>
        private string _StrIdCr_Db;
        #endregion

        #region Propiedades
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        public string StrIdDocumentoCruce
        {
            get { return _StrIdDocumentoCruce; }
            set { SetProperty(ref _StrIdDocumentoCruce, value); }
        }
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }
        public decimal? NumIdTerceroVendedor
        {
            get { return _NumIdTerceroVendedor; }
            set { SetProperty(ref _NumIdTerceroVendedor, value); }
        }
        public bool? BitEsretencion
        {
            get { return _BitEsretencion; }
            set { SetProperty(ref _BitEsretencion, value); }
        }
        public int IntTipoEspecialItem
        {
            get { return _IntTipoEspecialItem; }
            set { SetProperty(ref _IntTipoEspecialItem, value); }
        }
        public bool BitOtrosItms_Anticipos
        {
            get { return _BitOtrosItms_Anticipos; }
            set { SetProperty(ref _BitOtrosItms_Anticipos, value); }
        }
        public bool BitOtrosItms_DeIngreso
        {
            get { return _BitOtrosItms_DeIngreso; }
            set { SetProperty(ref _BitOtrosItms_DeIngreso, value); }
        }
        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set { SetProperty(ref _IntIdModulo, value); }
        }
        public decimal NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value); }
        }
        public decimal? NumValorImpuesto
        {
            get { return _NumValorImpuesto; }
            set { SetProperty(ref _NumValorImpuesto, value); }
        }
        public string StrIdCr_Db
        {
            get { return _StrIdCr_Db; }
            set { SetProperty(ref _StrIdCr_Db, value); }
        }
        #endregion
    }
}
