/*
 * A SQLite-net model of one detail row for a production order. It holds transaction, concept and
 * material ids, a quantity, a description, a unit, a warehouse, a document id and an optional
 * technical-sheet id. There is no constructor and no Ignore, so every property is a mapped column.
 * Each setter goes through BaseModel's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class EvvaRex_vw_JALSALIA_SOA_DetalleOrdenProduccion : BaseModel
    {

        #region Declaraciones

        /// <summary>
        /// The decimal fields default to 0 and the int fields to 0 when a row lacks them. Only
        /// _IdFichatecnica can hold null.
        /// </summary>
        private decimal _NumIdTransaccion;
        private decimal _NumIdConcepto;
        private decimal _NumCantidadConcepto;
        private decimal _NumIdConceptoMaterial;
        private string _StrDescripcionConcepto;
        private int _IntIdUmConsumoEstandar;
        private string _IdProduccion;
        private int _IntIdBodega;
        private string _StrIdDocumento;
        private Nullable<decimal> _IdFichatecnica;
        #endregion Declaraciones

        #region Propiedades
        /// <summary>
        /// The ids and the quantity are decimals, so they keep their exact stored values without
        /// floating-point rounding.
        /// </summary>
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }
        public decimal NumCantidadConcepto
        {
            get { return _NumCantidadConcepto; }
            set { SetProperty(ref _NumCantidadConcepto, value); }
        }
        public decimal NumIdConceptoMaterial
        {
            get { return _NumIdConceptoMaterial; }
            set { SetProperty(ref _NumIdConceptoMaterial, value); }
        }
        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value); }
        }
        public int IntIdUmConsumoEstandar
        {
            get { return _IntIdUmConsumoEstandar; }
            set { SetProperty(ref _IntIdUmConsumoEstandar, value); }
        }
        /// <summary>
        /// IdProduccion and StrIdDocumento are strings, while the other ids here are numeric. Joins
        /// on them need matching text values.
        /// </summary>
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set { SetProperty(ref _IdProduccion, value); }
        }
        public int IntIdBodega
        {
            get { return _IntIdBodega; }
            set { SetProperty(ref _IntIdBodega, value); }
        }
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        /// <summary>
        /// The only nullable property in this model. Null means the detail row has no
        /// technical-sheet id.
        /// </summary>
        public Nullable<decimal> IdFichatecnica
        {
            get { return _IdFichatecnica; }
            set { SetProperty(ref _IdFichatecnica, value); }
        }
        #endregion Propiedades
    }
}
