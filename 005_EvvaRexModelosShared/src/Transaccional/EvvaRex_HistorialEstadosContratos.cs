/*
 * Records one contract state event: a decimal event id, a party id, the event date, four state
 * flags, a separate decimal Id, three optional dates and a voluntary-suspension flag. It also has
 * two single references, to Merlin_Contratos and Merlin_ServiciosEfectuados. Both are marked
 * SQLite.Ignore, so they are not persisted with the row. There is no constructor, so both
 * references start null.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_HistorialEstadosContratos : BaseModel
    {
        private decimal _IdEvento;
        private decimal _NumIdTercero;
        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue until a real date is set.
        /// </summary>
        private DateTime _Fecha;
        /// <summary>
        /// The four state flags are independent booleans. The class enforces no combination, so
        /// several can be true at once, or none at all.
        /// </summary>
        private bool _BitEstadoContrato;
        private bool _BitEstadoInstalado;
        private bool _BitEstadoTerminado;
        private bool _BitEstadoSuspendido;
        private decimal _Id;
        /// <summary>
        /// These three dates are nullable, unlike Fecha, so a row can carry a state flag while its
        /// matching date is still null. The class keeps no link between a flag and its date.
        /// </summary>
        private DateTime? _FechaInstalacion;
        private DateTime? _FechaSuspension;
        private DateTime? _FechaTerminado;
        /// <summary>
        /// False by default. The model does not tie it to BitEstadoSuspendido.
        /// </summary>
        private bool _BitSuspensionVoluntaria;

        public decimal IdEvento { get => _IdEvento; set => SetProperty(ref _IdEvento, value); }
        public decimal NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }
        public DateTime Fecha { get => _Fecha; set => SetProperty(ref _Fecha, value); }
        public bool BitEstadoContrato { get => _BitEstadoContrato; set => SetProperty(ref _BitEstadoContrato, value); }
        public bool BitEstadoInstalado { get => _BitEstadoInstalado; set => SetProperty(ref _BitEstadoInstalado, value); }
        public bool BitEstadoTerminado { get => _BitEstadoTerminado; set => SetProperty(ref _BitEstadoTerminado, value); }
        public bool BitEstadoSuspendido { get => _BitEstadoSuspendido; set => SetProperty(ref _BitEstadoSuspendido, value); }
        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }
        public DateTime? FechaInstalacion { get => _FechaInstalacion; set => SetProperty(ref _FechaInstalacion, value); }
        public DateTime? FechaSuspension { get => _FechaSuspension; set => SetProperty(ref _FechaSuspension, value); }
        public DateTime? FechaTerminado { get => _FechaTerminado; set => SetProperty(ref _FechaTerminado, value); }
        public bool BitSuspensionVoluntaria { get => _BitSuspensionVoluntaria; set => SetProperty(ref _BitSuspensionVoluntaria, value); }
        /// <summary>
        /// Both navigation references are excluded from storage and must be assigned by the caller
        /// after loading.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);

        } 

        private Merlin_ServiciosEfectuados _Merlin_ServiciosEfectuados;
        [SQLite.Ignore]
        public virtual Merlin_ServiciosEfectuados Merlin_ServiciosEfectuados
        {
            get => _Merlin_ServiciosEfectuados;
            set => SetProperty(ref _Merlin_ServiciosEfectuados, value);

        }
    }


}
