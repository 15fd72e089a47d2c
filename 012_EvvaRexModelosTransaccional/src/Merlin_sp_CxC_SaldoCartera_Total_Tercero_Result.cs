/*
 * Bindable result row with the same three nullable decimal columns as the Tercero2 variant. It is
 * a separate type, so neither can be assigned to the other.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace EvvaRex.Modelos.Transaccional
{
    public class Merlin_sp_CxC_SaldoCartera_Total_Tercero_Result : BaseModel
    {
        private Nullable<decimal> _numSaldoFacturas;
        public Nullable<decimal> NumSaldoFacturas
        {
            get { return _numSaldoFacturas; }
            set { SetProperty(ref _numSaldoFacturas, value); }
        }
        private Nullable<decimal> _numSaldoRemisiones;
        public Nullable<decimal> NumSaldoRemisiones
        {
            get { return _numSaldoRemisiones; }
            set { SetProperty(ref _numSaldoRemisiones, value); }
        }
        /// <summary>
        /// A null means no value rather than zero; summing the three with + stays null if any one
        /// is null.
        /// </summary>
        private Nullable<decimal> _numSaldo;
        public Nullable<decimal> NumSaldo
        {
            get { return _numSaldo; }
            set { SetProperty(ref _numSaldo, value); }
        }
    }
}
