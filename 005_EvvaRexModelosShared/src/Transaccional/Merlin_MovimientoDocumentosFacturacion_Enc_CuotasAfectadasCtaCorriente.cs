/*
 * Holds one row of values, each as a property backed by a private field and written through
 * BaseModel's SetProperty, which receives the field by reference and the property name as a
 * literal string. sqlite-net maps the five scalar values as columns. The
 * Merlin_MovimientoDocumentosFacturacion_Enc reference is marked [Ignore], so it lives only in
 * memory and a caller has to assign it.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente : BaseModel
    {

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set
            {
                // The name is a literal string, not nameof. Renaming the property without editing
                // this string leaves SetProperty with a stale name, and the same holds for every
                // setter in these classes.
                SetProperty(ref _StrIdDocumento, value, "StrIdDocumento");
            }
        }

        private string _StrIdDocumentoAfectado;
        public string StrIdDocumentoAfectado
        {
            get { return _StrIdDocumentoAfectado; }
            set
            {
                SetProperty(ref _StrIdDocumentoAfectado, value, "StrIdDocumentoAfectado");
            }
        }

        private int _NumeroCuota;
        public int NumeroCuota
        {
            get { return _NumeroCuota; }
            set
            {
                SetProperty(ref _NumeroCuota, value, "NumeroCuota");
            }
        }

        private decimal _NumValor;
        public decimal NumValor
        {
            get { return _NumValor; }
            set
            {
                SetProperty(ref _NumValor, value, "NumValor");
            }
        }

        private decimal _ValorDescuento;
        public decimal ValorDescuento
        {
            get { return _ValorDescuento; }
            set
            {
                SetProperty(ref _ValorDescuento, value, "ValorDescuento");
            }
        }


        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        /// <summary>
        /// [Ignore] keeps sqlite-net from mapping this object to a column. Nothing in this class
        /// fills it from StrIdDocumento, so it stays null until assigned.
        /// </summary>
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set
            {
                SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value, "Merlin_MovimientoDocumentosFacturacion_Enc");
            }
        }

    }

}
