using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A day an employee did not work, by contract; payroll takes the ones not yet posted
    /// (BitContabilizado) whose last revision falls inside the payroll cycle.
    /// </summary>
    public class Merlin_Nm_NoLaborados : BaseModel
    {
        private decimal? _NumIdContrato;
        public decimal? NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }

        private DateTime? _DatFecUltRevision;
        public DateTime? DatFecUltRevision { get => _DatFecUltRevision; set => SetProperty(ref _DatFecUltRevision, value); }

        private bool _BitContabilizado;
        public bool BitContabilizado { get => _BitContabilizado; set => SetProperty(ref _BitContabilizado, value); }
    }
}
