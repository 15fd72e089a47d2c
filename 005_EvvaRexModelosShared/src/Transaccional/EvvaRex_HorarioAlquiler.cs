/*
 * Data model for a rental time slot: a decimal day value, a description, a start and an end time
 * of day as TimeSpan, and a billable flag.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_HorarioAlquiler : BaseModel
    {
        private decimal _Dia;
        private string _Descripcion;
        /// <summary>
        /// Nothing here checks that Horainicial comes before HoraFinal. A slot from 22:00 to 02:00
        /// is stored as given.
        /// </summary>
        private TimeSpan _Horainicial;
        private TimeSpan _HoraFinal;
        private bool _Facturable;
        /// <summary>
        /// Dia is typed decimal, and the class puts no range on it.
        /// </summary>
        public decimal Dia { get => _Dia; set => SetProperty(ref _Dia, value); } 
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }
        public TimeSpan Horainicial { get => _Horainicial; set => SetProperty(ref _Horainicial, value); }
        public TimeSpan HoraFinal { get => _HoraFinal; set => SetProperty(ref _HoraFinal, value); }
        public bool Facturable { get => _Facturable; set => SetProperty(ref _Facturable, value); }
    }
    




    

}
