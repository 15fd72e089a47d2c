/*
 * Holds one billing line tied to a table and diner. It carries a concept id, quantities, a
 * reference document and transaction, a discount percentage, a typed billing value and the
 * EsDummie flag. Each setter writes a private field through SetProperty from BaseModel, and the
 * class computes no amount from quantity, gift quantity or discount. ICargosUbicacion is declared
 * with no explicit interface members in the body.
 */
using Newtonsoft.Json;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_mesas_Base_Facturacion : BaseModel, ICargosUbicacion
    {
        /// <summary>
        /// Non-nullable, so an instance built without a diner id reads 0.
        /// </summary>
        private int _IntIdComensal;
        public int IntIdComensal
        {
            // Returns the assigned diner id.
            get { return _IntIdComensal; }
            // Stores the incoming value. Reading IntIdComensal back therefore gives the assigned
            // value.
            set { SetProperty(ref _IntIdComensal, value); }
        }

        private int _IntIdMesa;
        public int IntIdMesa
        {
            get { return _IntIdMesa; }
            set { SetProperty(ref _IntIdMesa, value); }
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        /// <summary>
        /// NumCantidad and NumCantidadObsequio are separate values with no rule tying them. Nothing
        /// stops the gift quantity from exceeding the quantity; for example, 2 and 5 are both kept
        /// as given.
        /// </summary>
        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }

        private string _StrIdDocumentoReferencia;
        public string StrIdDocumentoReferencia
        {
            get { return _StrIdDocumentoReferencia; }
            set { SetProperty(ref _StrIdDocumentoReferencia, value); }
        }

        private decimal _NumIdTransaccionReferencia;
        public decimal NumIdTransaccionReferencia
        {
            get { return _NumIdTransaccionReferencia; }
            set { SetProperty(ref _NumIdTransaccionReferencia, value); }
        }

        private decimal _NumCantidadObsequio;
        public decimal NumCantidadObsequio
        {
            get { return _NumCantidadObsequio; }
            set { SetProperty(ref _NumCantidadObsequio, value); }
        }

        /// <summary>
        /// Nullable, so null stays distinct from 0. Arithmetic with it is lifted: 10m * null gives
        /// null, not 10m.
        /// </summary>
        private decimal? _NumPorcentajeDescuento;
        public decimal? NumPorcentajeDescuento
        {
            get { return _NumPorcentajeDescuento; }
            set { SetProperty(ref _NumPorcentajeDescuento, value); }
        }

        private string _StrUsuarioGeneraVendedor;
        public string StrUsuarioGeneraVendedor
        {
            get { return _StrUsuarioGeneraVendedor; }
            set { SetProperty(ref _StrUsuarioGeneraVendedor, value); }
        }

        private decimal? _NumCantidadAsignada;
        public decimal? NumCantidadAsignada
        {
            get { return _NumCantidadAsignada; }
            set { SetProperty(ref _NumCantidadAsignada, value); }
        }

        /// <summary>
        /// Reads null until set, which code can tell apart from an assigned 0.
        /// </summary>
        private decimal? _NumValorFacturacionDigitado;
        public decimal? NumValorFacturacionDigitado
        {
            get { return _NumValorFacturacionDigitado; }
            set { SetProperty(ref _NumValorFacturacionDigitado, value); }
        }

        /// <summary>
        /// Nullable bool with three states; EsDummie == true is false for both null and false.
        /// </summary>
        private bool? _EsDummie;
        public bool? EsDummie
        {
            get { return _EsDummie; }
            set { SetProperty(ref _EsDummie, value); }
        }

    }
}
