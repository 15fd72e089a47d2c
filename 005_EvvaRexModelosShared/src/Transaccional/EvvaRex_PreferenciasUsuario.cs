/*
 * Stores one user preference per row. Usuario, PrefKey, IdPreferencia and MenuOption sit beside
 * five nullable typed value slots (decimal, string, bool, date, int), all written through
 * SetProperty.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using EvvaRex.Modelos.Shared.Base;
    using SQLite;

    public class EvvaRex_PreferenciasUsuario : BaseModel
    {
        /// <summary>
        /// Plain auto-property without Ignore, so sqlite-net maps it as a column, and setting it
        /// goes around SetProperty.
        /// </summary>
        public bool Nuevo { get; set; }
        private string _Usuario;
        public string Usuario
        {
            get { return this._Usuario; }
            set { SetProperty(ref _Usuario, value); }
        }


        private int _IdPreferencia;
        public int IdPreferencia
        {
            get { return this._IdPreferencia; }
            set { SetProperty(ref _IdPreferencia, value); }
        }


        /// <summary>
        /// Plain string. Nothing here ties it to the slot that holds the value or clears the other
        /// four slots when one is set.
        /// </summary>
        private string _TipoDatoPreferencia;
        public string TipoDatoPreferencia
        {
            get { return this._TipoDatoPreferencia; }
            set { SetProperty(ref _TipoDatoPreferencia, value); }
        }


        private Nullable<decimal> _NumValue;
        public Nullable<decimal> NumValue
        {
            get { return this._NumValue; }
            set { SetProperty(ref _NumValue, value); }
        }


        private string _StringValue;
        public string StringValue
        {
            get { return this._StringValue; }
            set { SetProperty(ref _StringValue, value); }
        }


        private Nullable<bool> _BitValue;
        public Nullable<bool> BitValue
        {
            get { return this._BitValue; }
            set { SetProperty(ref _BitValue, value); }
        }


        private Nullable<System.DateTime> _DateValue;
        public Nullable<System.DateTime> DateValue
        {
            get { return this._DateValue; }
            set { SetProperty(ref _DateValue, value); }
        }


        private Nullable<int> _IntValue;
        public Nullable<int> IntValue
        {
            get { return this._IntValue; }
            set { SetProperty(ref _IntValue, value); }
        }


        /// <summary>
        /// Int that reads 0 when never set.
        /// </summary>
        private int _MenuOption;
        public int MenuOption
        {
            get { return this._MenuOption; }
            set { SetProperty(ref _MenuOption, value); }
        }


        private string _PrefKey;
        public string PrefKey
        {
            get { return this._PrefKey; }
            set { SetProperty(ref _PrefKey, value); }
        }


        private decimal _Id;
        public decimal Id
        {
            get { return this._Id; }
            set { SetProperty(ref _Id, value); }
        }
    }
}
