using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// One row of the history of a third party being made inactive or active again: who did it,
    /// when, which action and why.
    /// </summary>
    public class Merlin_Contratos_Inactivaciones : BaseModel
    {
        private decimal _NumIdContrato;
        public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }

        private DateTime _Fecha;
        public DateTime Fecha { get => _Fecha; set => SetProperty(ref _Fecha, value); }

        private int _IdAccion;
        public int IdAccion { get => _IdAccion; set => SetProperty(ref _IdAccion, value); }

        private decimal _IdUsuario;
        public decimal IdUsuario { get => _IdUsuario; set => SetProperty(ref _IdUsuario, value); }

        private string _Observaciones;
        public string Observaciones { get => _Observaciones; set => SetProperty(ref _Observaciones, value); }
    }
}
