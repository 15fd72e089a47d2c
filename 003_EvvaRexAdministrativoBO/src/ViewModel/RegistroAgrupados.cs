/*
 * Bindable row that pairs a billing concept with a required quantity, an optional quantity and a
 * billing value. Every setter goes through the base model's SetProperty with a property
 * expression, so bound views are notified under each property's name.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class RegistroAgrupados : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        private EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private decimal _NumCantidad;
        /// <summary>
        /// Nullable, unlike NumCantidad, which defaults to zero, so an unset optional quantity
        /// stays distinguishable from zero.
        /// </summary>
        private Nullable<decimal> _NumCantidad_Opc;
        private decimal _NumValorFacturacion;

        public EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value, () => Merlin_ConceptosFacturacion); }
        }

        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value, () => NumCantidad); }
        }

        public Nullable<decimal> NumCantidad_Opc
        {
            get { return _NumCantidad_Opc; }
            set { SetProperty(ref _NumCantidad_Opc, value, () => NumCantidad_Opc); }
        }

        public decimal NumValorFacturacion
        {
            get { return _NumValorFacturacion; }
            set { SetProperty(ref _NumValorFacturacion, value, () => NumValorFacturacion); }
        }
    }
}
