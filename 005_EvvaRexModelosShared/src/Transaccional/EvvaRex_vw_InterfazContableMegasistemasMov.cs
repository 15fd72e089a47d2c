/*
 * Carries one accounting-interface line in which nearly every value is held as text, including the
 * date split into month, day and year, the amount and its base. Only the batch and scenario
 * identifiers are decimal. Properties read their backing field and write through the inherited
 * SetProperty with the field passed by reference. Nothing is validated or converted, so the text
 * format is left to whoever fills and reads the object.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_InterfazContableMegasistemasMov : BaseModel
    {
        #region Campos
        private string _Dummie1;
        private string _Cuenta;
        private string _Comprobante;
        /// <summary>
        /// Month, day and year are three separate strings, so a real date exists only after a
        /// caller joins and parses them. An empty or non-numeric part makes that parse fail.
        /// </summary>
        private string _Mes;
        private string _Dia;
        private string _Anio;
        private string _Documento;
        private string _DocReferencia;
        private string _nit;
        private string _Detalle;
        private string _DbCr;
        /// <summary>
        /// Amount and base are strings, not decimal, so they must be parsed before any arithmetic.
        /// The parsed result depends on the decimal separator in the text and the culture given to
        /// the parser: "1.500" can read as one and a half or as fifteen hundred.
        /// </summary>
        private string _Valor;
        private string _Base;
        private string _Consecutivo;
        /// <summary>
        /// These two are the only numeric fields. Being non-nullable, they read 0 until assigned.
        /// </summary>
        private decimal _NumIdLote;
        private decimal _IdEscenario;
        #endregion
        #region Propiedades
        public string Dummie1
        {
            get { return _Dummie1; }
            set { this.SetProperty(ref _Dummie1, value); }
        }

        public string Cuenta
        {
            get { return _Cuenta; }
            set { this.SetProperty(ref _Cuenta, value); }
        }

        public string Comprobante
        {
            get { return _Comprobante; }
            set { this.SetProperty(ref _Comprobante, value); }
        }

        public string Mes
        {
            get { return _Mes; }
            set { this.SetProperty(ref _Mes, value); }
        }

        public string Dia
        {
            get { return _Dia; }
            set { this.SetProperty(ref _Dia, value); }
        }

        public string Anio
        {
            get { return _Anio; }
            set { this.SetProperty(ref _Anio, value); }
        }

        public string Documento
        {
            get { return _Documento; }
            set { this.SetProperty(ref _Documento, value); }
        }

        public string DocReferencia
        {
            get { return _DocReferencia; }
            set { this.SetProperty(ref _DocReferencia, value); }
        }

        /// <summary>
        /// The lowercase name stays as it is. Renaming it changes the public member name that any
        /// binding or by-name column mapping looks up.
        /// </summary>
        public string nit
        {
            get { return _nit; }
            set { this.SetProperty(ref _nit, value); }
        }

        public string Detalle
        {
            get { return _Detalle; }
            set { this.SetProperty(ref _Detalle, value); }
        }

        public string DbCr
        {
            get { return _DbCr; }
            set { this.SetProperty(ref _DbCr, value); }
        }

        public string Valor
        {
            get { return _Valor; }
            set { this.SetProperty(ref _Valor, value); }
        }

        public string Base
        {
            get { return _Base; }
            set { this.SetProperty(ref _Base, value); }
        }

        public string Consecutivo
        {
            get { return _Consecutivo; }
            set { this.SetProperty(ref _Consecutivo, value); }
        }

        public decimal NumIdLote
        {
            get { return _NumIdLote; }
            set { this.SetProperty(ref _NumIdLote, value); }
        }

        public decimal IdEscenario
        {
            get { return _IdEscenario; }
            set { this.SetProperty(ref _IdEscenario, value); }
        }

        #endregion
    }
}
