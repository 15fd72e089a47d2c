/*
 * Holds a price entry per module: a decimal price id, a module id kept as a string, and optional
 * amounts before taxes and for taxes. Each value is written through BaseModel.SetProperty, and the
 * class has no navigation properties and no constructor.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListaPreciosdetalleModulo : BaseModel

    {
        private decimal _NumIdprecio;
        private string _IntIdModulo;
        private Nullable<decimal> _NumValorfacturacionAntesImpuestos;
        private Nullable<decimal> _NumValorImpuestos;

        public decimal NumIdprecio
        {
            get
            {
                return _NumIdprecio;
            }

            set
            {
                SetProperty<decimal>(ref this._NumIdprecio, value, "NumIdprecio");
            }
        }


        /// <summary>
        /// Typed string, so it matches other module ids only as text, and an empty string and null
        /// are different values.
        /// </summary>
        public string IntIdModulo
        {
            get
            {
                return _IntIdModulo;
            }

            set
            {
                SetProperty<string>(ref this._IntIdModulo, value, "IntIdModulo");
            }
        }


        public Nullable<decimal> NumValorfacturacionAntesImpuestos
        {
            get
            {
                return _NumValorfacturacionAntesImpuestos;
            }

            set
            {
                SetProperty<Nullable<decimal>>(ref this._NumValorfacturacionAntesImpuestos, value, "NumValorfacturacionAntesImpuestos");
            }
        }


        /// <summary>
        /// The tax amount is kept apart from the pre-tax amount, and nothing here adds the two. A
        /// caller building a total must handle either one being null.
        /// </summary>
        public Nullable<decimal> NumValorImpuestos
        {
            get
            {
                return _NumValorImpuestos;
            }

            set
            {
                SetProperty<Nullable<decimal>>(ref this._NumValorImpuestos, value, "NumValorImpuestos");
            }
        }

    }

}
