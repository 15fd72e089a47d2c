/*
 * Logs one state change of a location: the user, the tag of the state before and after, an
 * optional app mode tag, the change date, an optional guest registration id and a decimal
 * IdAnterior.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Hotel_CambiosDeEstado : BaseModel
    {
        private decimal _Id;
        private int _IdUbicacion;
        private string _Usuario;
        private int _IdTagEstadoActual;
        private int _IdTagEstadoFinal;
        /// <summary>
        /// Nullable, so a change can be recorded with no app mode; it starts as null.
        /// </summary>
        private int? _IdTagAppMode;
        private DateTime _FechaCambio;
        private decimal? _IdRegistroHuesped;
        /// <summary>
        /// Non-nullable, so a new instance holds 0 here until it is set.
        /// </summary>
        private decimal _IdAnterior;
        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }
        public int IdUbicacion { get => _IdUbicacion; set => SetProperty(ref _IdUbicacion, value); }
        public string Usuario { get => _Usuario; set => SetProperty(ref _Usuario, value); }
        public int IdTagEstadoActual { get => _IdTagEstadoActual; set => SetProperty(ref _IdTagEstadoActual, value); }
        public int IdTagEstadoFinal { get => _IdTagEstadoFinal; set => SetProperty(ref _IdTagEstadoFinal, value); }
        public int? IdTagAppMode { get => _IdTagAppMode; set => SetProperty(ref _IdTagAppMode, value); }
        public DateTime FechaCambio { get => _FechaCambio; set => SetProperty(ref _FechaCambio, value); }
        /// <summary>
        /// A state change need not belong to a guest registration, so this value can stay null.
        /// </summary>
        public decimal? IdRegistroHuesped { get => _IdRegistroHuesped; set => SetProperty(ref _IdRegistroHuesped, value); }
        public decimal IdAnterior { get => _IdAnterior; set => SetProperty(ref _IdAnterior, value); }
    }
}
