/*
 * Data model for a hotel schedule: a name, one flag per weekday plus a holiday flag, a start and
 * an end time, and three optional party ids. It also has flags for whether the start and end fall
 * on the same day, and for checking whether the previous day was a Sunday. Three separate
 * Merlin_Contratos references hang off it. All three are marked SQLite.Ignore and start null.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Hotel_horarios : BaseModel
    {
        private int _IdHorario;
        private string _Nombre;
        /// <summary>
        /// The eight day flags are independent. Any mix, including all false, is accepted.
        /// </summary>
        private bool _Lunes;
        private bool _Martes;
        private bool _Miercoles;
        private bool _Jueves;
        private bool _Viernes;
        private bool _Sabado;
        private bool _Domingo;
        private bool _Festivo;
        /// <summary>
        /// The times are stored as given. A range like 22:00 to 06:00, where HoraFinal is below
        /// HoraInicial, is not rejected. The class does not derive HoraInicialyFinalEnMismodia from
        /// the times, so the caller must keep them consistent.
        /// </summary>
        private TimeSpan _HoraInicial;
        private TimeSpan _HoraFinal;
        /// <summary>
        /// The three party ids are each nullable and unrelated in this class. Setting one does not
        /// fill the others.
        /// </summary>
        private decimal? _NumIdTercero;
        private bool _HoraInicialyFinalEnMismodia;
        private bool _VerificarDiaAnteriorEsDomingo;
        private decimal? _NumIdTerceroFestivo;
        private decimal? _NumIdterceroTemporadaAlta;

        public int IdHorario { get => _IdHorario; set => SetProperty(ref _IdHorario, value); }
        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value); }
        public bool Lunes { get => _Lunes; set => SetProperty(ref _Lunes, value); }
        public bool Martes { get => _Martes; set => SetProperty(ref _Martes, value); }
        public bool Miercoles { get => _Miercoles; set => SetProperty(ref _Miercoles, value); }
        public bool Jueves { get => _Jueves; set => SetProperty(ref _Jueves, value); }
        public bool Viernes { get => _Viernes; set => SetProperty(ref _Viernes, value); }
        public bool Sabado { get => _Sabado; set => SetProperty(ref _Sabado, value); }
        public bool Domingo { get => _Domingo; set => SetProperty(ref _Domingo, value); }
        public bool Festivo { get => _Festivo; set => SetProperty(ref _Festivo, value); }
        public TimeSpan HoraInicial { get => _HoraInicial; set => SetProperty(ref _HoraInicial, value); }
        public TimeSpan HoraFinal { get => _HoraFinal; set => SetProperty(ref _HoraFinal, value); }
        public decimal? NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }
        public bool HoraInicialyFinalEnMismodia { get => _HoraInicialyFinalEnMismodia; set => SetProperty(ref _HoraInicialyFinalEnMismodia, value); }
        /// <summary>
        /// Stored only. No date check is run here.
        /// </summary>
        public bool VerificarDiaAnteriorEsDomingo { get => _VerificarDiaAnteriorEsDomingo; set => SetProperty(ref _VerificarDiaAnteriorEsDomingo, value); }
        public decimal? NumIdTerceroFestivo { get => _NumIdTerceroFestivo; set => SetProperty(ref _NumIdTerceroFestivo, value); }
        public decimal? NumIdterceroTemporadaAlta { get => _NumIdterceroTemporadaAlta; set => SetProperty(ref _NumIdterceroTemporadaAlta, value); }
        /// <summary>
        /// The class declares three Merlin_Contratos references, each with its own backing field.
        /// Assigning one leaves the other two unchanged.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);

        }

        /// <summary>
        /// Like the others, it is not persisted and stays null until the caller sets it.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos1;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos1
        {
            get => _Merlin_Contratos1;
            set => SetProperty(ref _Merlin_Contratos1, value);

        }

        /// <summary>
        /// The third contract reference, also excluded from the table mapping.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos2;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos2
        {
            get => _Merlin_Contratos2;
            set => SetProperty(ref _Merlin_Contratos2, value);

        }



    }



}
