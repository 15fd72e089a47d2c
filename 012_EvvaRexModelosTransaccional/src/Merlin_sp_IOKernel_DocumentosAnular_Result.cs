/*
 * Bindable result row with a required DatFecha, the BitCerrado flag, an optional DatFechaCierre
 * and the StrUsuarioCierra string.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace EvvaRex.Modelos.Transaccional
{
    public class Merlin_sp_IOKernel_DocumentosAnular_Result : BaseModel
    {
        /// <summary>
        /// Non-nullable, so an unset row reads DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime _datFecha;
        public System.DateTime DatFecha
        {
            get { return _datFecha; }
            set { SetProperty(ref _datFecha, value); }
        }
        private bool _bitCerrado;
        public bool BitCerrado
        {
            get { return _bitCerrado; }
            set { SetProperty(ref _bitCerrado, value); }
        }
        /// <summary>
        /// Nullable, and nothing here ties it to BitCerrado: a row may be closed with no date, or
        /// open with one.
        /// </summary>
        private Nullable<System.DateTime> _datFechaCierre;
        public Nullable<System.DateTime> DatFechaCierre
        {
            get { return _datFechaCierre; }
            set { SetProperty(ref _datFechaCierre, value); }
        }
        private string _strUsuarioCierra;
        public string StrUsuarioCierra
        {
            get { return _strUsuarioCierra; }
            set { SetProperty(ref _strUsuarioCierra, value); }
        }
    }
}
