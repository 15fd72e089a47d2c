/*
 * Bindable result row with eleven columns: identifiers, document prefix and number, two balances,
 * and three user strings. Each column is kept in a private field and set through BaseModel's
 * SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace EvvaRex.Modelos.Transaccional
{
    public class Merlin_sp_CxC_SaldoCartera_Tercero_negativos_v2_Result : BaseModel
    {
        /// <summary>
        /// Nullable, so a row can carry no NumIdConcepto; check HasValue before using it in
        /// arithmetic.
        /// </summary>
        private Nullable<decimal> _numIdConcepto;
        public Nullable<decimal> NumIdConcepto
        {
            get { return _numIdConcepto; }
            set { SetProperty(ref _numIdConcepto, value); }
        }
        /// <summary>
        /// Non-nullable decimal, so an unset row reads 0 here, which looks the same as a real zero.
        /// </summary>
        private decimal _numIdContrato;
        public decimal NumIdContrato
        {
            get { return _numIdContrato; }
            set { SetProperty(ref _numIdContrato, value); }
        }
        private string _strIdDocumentoCruce;
        public string StrIdDocumentoCruce
        {
            get { return _strIdDocumentoCruce; }
            set { SetProperty(ref _strIdDocumentoCruce, value); }
        }
        private string _strPrefijoDocumento;
        public string StrPrefijoDocumento
        {
            get { return _strPrefijoDocumento; }
            set { SetProperty(ref _strPrefijoDocumento, value); }
        }
        /// <summary>
        /// Also a non-nullable decimal that defaults to 0 when the source gives no value.
        /// </summary>
        private decimal _numDocumentonumero;
        public decimal NumDocumentonumero
        {
            get { return _numDocumentonumero; }
            set { SetProperty(ref _numDocumentonumero, value); }
        }
        /// <summary>
        /// Both balance columns are nullable; adding them with + gives null if either one is null,
        /// so a total needs GetValueOrDefault or a null check.
        /// </summary>
        private Nullable<decimal> _numValorSaldo;
        public Nullable<decimal> NumValorSaldo
        {
            get { return _numValorSaldo; }
            set { SetProperty(ref _numValorSaldo, value); }
        }
        private Nullable<decimal> _numValorSaldo_Imptos;
        public Nullable<decimal> NumValorSaldo_Imptos
        {
            get { return _numValorSaldo_Imptos; }
            set { SetProperty(ref _numValorSaldo_Imptos, value); }
        }
        private Nullable<decimal> _numContratonumero;
        public Nullable<decimal> NumContratonumero
        {
            get { return _numContratonumero; }
            set { SetProperty(ref _numContratonumero, value); }
        }
        private string _strNombreUsuario;
        public string StrNombreUsuario
        {
            get { return _strNombreUsuario; }
            set { SetProperty(ref _strNombreUsuario, value); }
        }
        private string _strNitUsuario;
        public string StrNitUsuario
        {
            get { return _strNitUsuario; }
            set { SetProperty(ref _strNitUsuario, value); }
        }
        private string _strTelefono;
        public string StrTelefono
        {
            get { return _strTelefono; }
            set { SetProperty(ref _strTelefono, value); }
        }
    }
}
