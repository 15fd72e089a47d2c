/*
 * Holds one balance row: document, concept and party ids, a set of amounts broken down by kind,
 * and a current balance. All values are plain stored numbers behind properties that write through
 * SetProperty from BaseModel. The class does no arithmetic. SaldoActual is whatever was loaded or
 * set, and it is not recomputed when ValorAbonos or any other amount changes.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_Cartera_Saldos : BaseModel
    {
        #region Variables
        private string _StrIdDocumento;
        private decimal _NumIdConcepto;
        private decimal _NumIdTercero;
        /// <summary>
        /// Nullable, so a row without this id keeps null, while NumIdTercero can never be null.
        /// </summary>
        private decimal? _NumIdTerceroVendedor;
        /// <summary>
        /// Every amount is a non-nullable decimal, so an amount never set reads 0, which cannot be
        /// told apart from a real zero.
        /// </summary>
        private decimal _ValorItems;
        private decimal _ValorImpuestos;
        private decimal _ValorDescuentoComercial;
        private decimal _ValorRetencion;
        private decimal _ValorDeducciones;
        private decimal _ValorNotasCr;
        private decimal _ValorNotasDb;
        private decimal _ValorAbonos;
        /// <summary>
        /// Any check of SaldoActual against the other amounts is left to the caller; for example,
        /// raising ValorAbonos from 0 to 50 leaves SaldoActual unchanged.
        /// </summary>
        private decimal _SaldoActual;
        /// <summary>
        /// RubroCartera is a raw int with no named values in this class.
        /// </summary>
        private int _RubroCartera;

        #endregion

        #region Propiedades
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }
        public decimal NumIdTercero
        {
            get { return _NumIdTercero; }
            set { SetProperty(ref _NumIdTercero, value); }
        }
        public decimal? NumIdTerceroVendedor
        {
            get { return _NumIdTerceroVendedor; }
            set { SetProperty(ref _NumIdTerceroVendedor, value); }
        }
        public decimal ValorItems
        {
            get { return _ValorItems; }
            set { SetProperty(ref _ValorItems, value); }
        }
        public decimal ValorImpuestos
        {
            get { return _ValorImpuestos; }
            set { SetProperty(ref _ValorImpuestos, value); }
        }
        public decimal ValorDescuentoComercial
        {
            get { return _ValorDescuentoComercial; }
            set { SetProperty(ref _ValorDescuentoComercial, value); }
        }
        public decimal ValorRetencion
        {
            get { return _ValorRetencion; }
            set { SetProperty(ref _ValorRetencion, value); }
        }
        public decimal ValorDeducciones
        {
            get { return _ValorDeducciones; }
            set { SetProperty(ref _ValorDeducciones, value); }
        }
        public decimal ValorNotasCr
        {
            get { return _ValorNotasCr; }
            set { SetProperty(ref _ValorNotasCr, value); }
        }
        public decimal ValorNotasDb
        {
            get { return _ValorNotasDb; }
            set { SetProperty(ref _ValorNotasDb, value); }
        }
        public decimal ValorAbonos
        {
            get { return _ValorAbonos; }
            set { SetProperty(ref _ValorAbonos, value); }
        }
        public decimal SaldoActual
        {
            get { return _SaldoActual; }
            set { SetProperty(ref _SaldoActual, value); }
        }
        public int RubroCartera
        {
            get { return _RubroCartera; }
            set { SetProperty(ref _RubroCartera, value); }
        }
        #endregion
    }
}
