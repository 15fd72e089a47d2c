/*
 * Links one condition, by IntIdCondicion, to a document transaction identified by StrIdDocumento
 * and NumIdTransaccion, with an optional component concept. The condition item and document header
 * references are marked [Ignore] and start null, so only the scalar keys are left for SQLite-net
 * to map.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    // Clase correspondiente a la asignación de Condiciones a un documento.
    public class Merlin_BR_Condiciones_x_Pedido : BaseModel
    {
        /// <summary>
        /// Marked [Ignore], like the header reference below, so SQLite-net does not treat this
        /// object-typed property as a column.
        /// </summary>
        private Merlin_BR_Condiciones_Item _Merlin_BR_Condiciones_Item;
        [Ignore]
        public Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item
        {
            get => _Merlin_BR_Condiciones_Item;
            set => SetProperty(ref _Merlin_BR_Condiciones_Item, value);
        }
        /// <summary>
        /// A short, so values above 32767 can't be held.
        /// </summary>
        private short _intIdCEN;
        public short IntIdCEN
        {
            get { return _intIdCEN; }
            set { SetProperty(ref _intIdCEN, value); }
        }
        private string _StrIdDocumento = default(string);
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        private decimal _NumIdTransaccion = default(decimal);
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }

        /// <summary>
        /// Setting this id does not update Merlin_BR_Condiciones_Item, and assigning that object
        /// does not copy its IntIdCondicion here.
        /// </summary>
        private int _IntIdCondicion = default(int);
        public int IntIdCondicion
        {
            get { return _IntIdCondicion; }
            set { SetProperty(ref _IntIdCondicion, value); }
        }

        /// <summary>
        /// Nullable, unlike the other keys, so a link can exist without a component concept.
        /// </summary>
        private decimal? _NumIdConceptoComponente = default(decimal?);
        public decimal? NumIdConceptoComponente
        {
            get { return _NumIdConceptoComponente; }
            set { SetProperty(ref _NumIdConceptoComponente, value); }
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }
    }
}
