/*
 * Bindable result row with three nullable decimals, NumSaldoFacturas, NumSaldoRemisiones and
 * NumSaldo, each set through BaseModel's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace EvvaRex.Modelos.Transaccional
{
    public class Merlin_sp_CxC_SaldoCartera_Total_Tercero2_Result : BaseModel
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
        /// Stored as given; nothing here derives NumSaldo from the other two or checks that they
        /// agree.
        /// </summary>
        private Nullable<decimal> _numSaldo;
        public Nullable<decimal> NumSaldo
        {
            get { return _numSaldo; }
            set { SetProperty(ref _numSaldo, value); }
        }
    }
}
