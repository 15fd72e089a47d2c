/*
 * Flat model of one printable accounting line of a treasury document. It holds the document id, a
 * print order, a description, an account, debit and credit amounts, reference and causation
 * document codes, an installment number and an optional third-party id. It has no navigation
 * properties and no SQLite attributes, and every value passes through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Printing_Tesoreria : BaseModel
    {
        string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        /// <summary>
        /// Orden is an int with no uniqueness check here, so this class gives no order among lines
        /// that share the same Orden.
        /// </summary>
        int _Orden;
        public int Orden
        {
            get { return _Orden; }
            set { SetProperty(ref _Orden, value); }
        }
        string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }
        string _Cuenta;
        public string Cuenta
        {
            get { return _Cuenta; }
            set { SetProperty(ref _Cuenta, value); }
        }
        /// <summary>
        /// Debit and credit are separate fields, each defaulting to 0. A line may carry both, one
        /// or neither.
        /// </summary>
        decimal _ValorDebito;
        public decimal ValorDebito
        {
            get { return _ValorDebito; }
            set { SetProperty(ref _ValorDebito, value); }
        }
        decimal _ValorCredito;
        public decimal ValorCredito
        {
            get { return _ValorCredito; }
            set { SetProperty(ref _ValorCredito, value); }
        }
        string _DocReferencia;
        public string DocReferencia
        {
            get { return _DocReferencia; }
            set { SetProperty(ref _DocReferencia, value); }
        }
        string _DocCausacion;
        public string DocCausacion
        {
            get { return _DocCausacion; }
            set { SetProperty(ref _DocCausacion, value); }
        }
        int _Cuota;
        public int Cuota
        {
            get { return _Cuota; }
            set { SetProperty(ref _Cuota, value); }
        }
        /// <summary>
        /// Nullable, so a line with no third party holds null rather than 0.
        /// </summary>
        decimal? _NumIdTercero;
        public decimal? NumIdTercero
        {
            get { return _NumIdTercero; }
            set { SetProperty(ref _NumIdTercero, value); }
        }
    }
}
