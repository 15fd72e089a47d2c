/*
 * Models one lot movement: the owning lot key, a production id string, a quantity and an optional
 * second quantity, movement type, warehouse and concept keys, a document key string and two
 * balances. The scalar keys are the only links stored, because all five navigation objects are
 * marked [Ignore] and sqlite-net skips them. The class has no constructor, so every navigation
 * starts null, and setting a navigation does not change its key, nor the reverse.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_inv_MovimientoLote : BaseModel
    {
    

		#region Propiedades

        private decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }

        /// <summary>
        /// Decimal key of the owning lot, matched by EvvaRex_inv_MaestroLotes.IdLote.
        /// </summary>
        private decimal _IdLote;
        public decimal IdLote
        {
            get { return _IdLote; }
            set { this.SetProperty(ref _IdLote, value); }
        }

        private string _IdProduccion;
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set { this.SetProperty(ref _IdProduccion, value); }
        }

        /// <summary>
        /// Non-nullable, so an unset quantity reads 0, while CantidadOpc below can hold null to
        /// mark that no second quantity exists.
        /// </summary>
        private decimal _Cantidad;
        public decimal Cantidad
        {
            get { return _Cantidad; }
            set { this.SetProperty(ref _Cantidad, value); }
        }

        /// <summary>
        /// Null and 0 are different states here, and code that sums this value must treat null
        /// explicitly; for example, 5 + null gives null under lifted decimal arithmetic, not 5.
        /// </summary>
        private Nullable<decimal> _CantidadOpc;
        public Nullable<decimal> CantidadOpc
        {
            get { return _CantidadOpc; }
            set { this.SetProperty(ref _CantidadOpc, value); }
        }

        /// <summary>
        /// This key is an int, while NumIdConcepto below is a decimal; key types differ field by
        /// field, so comparisons against other models must match each type.
        /// </summary>
        private int _IntIdMovimientoInv;
        public int IntIdMovimientoInv
        {
            get { return _IntIdMovimientoInv; }
            set { this.SetProperty(ref _IntIdMovimientoInv, value); }
        }

        private int _IntIdbodega;
        public int IntIdbodega
        {
            get { return _IntIdbodega; }
            set { this.SetProperty(ref _IntIdbodega, value); }
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { this.SetProperty(ref _NumIdConcepto, value); }
        }

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { this.SetProperty(ref _StrIdDocumento, value); }
        }

        /// <summary>
        /// Saldo and SaldoOpc are stored as given; nothing in this class derives them from Cantidad
        /// or checks them against it.
        /// </summary>
        private decimal _Saldo;
        public decimal Saldo
        {
            get { return _Saldo; }
            set { this.SetProperty(ref _Saldo, value); }
        }

        /// <summary>
        /// Unlike CantidadOpc, this balance is not nullable, so a movement with no second quantity
        /// still stores 0 here.
        /// </summary>
        private decimal _SaldoOpc;
        public decimal SaldoOpc
        {
            get { return _SaldoOpc; }
            set { this.SetProperty(ref _SaldoOpc, value); }
        }

		#endregion

		#region Navegación

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { this.SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }

        private Merlin_INV_Bodegas _Merlin_INV_Bodegas;
        [Ignore]
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas
        {
            get { return _Merlin_INV_Bodegas; }
            set { this.SetProperty(ref _Merlin_INV_Bodegas, value); }
        }

        private Merlin_INV_TipoMovimiento _Merlin_INV_TipoMovimiento;
        [Ignore]
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento
        {
            get { return _Merlin_INV_TipoMovimiento; }
            set { this.SetProperty(ref _Merlin_INV_TipoMovimiento, value); }
        }

        /// <summary>
        /// This matches the lot named by IdLote only when code assigns both to agree, since neither
        /// setter touches the other.
        /// </summary>
        private EvvaRex_inv_MaestroLotes _EvvaRex_inv_MaestroLotes;
        [Ignore]
        public virtual EvvaRex_inv_MaestroLotes EvvaRex_inv_MaestroLotes
        {
            get { return _EvvaRex_inv_MaestroLotes; }
            set { this.SetProperty(ref _EvvaRex_inv_MaestroLotes, value); }
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { this.SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        #endregion
}

}
