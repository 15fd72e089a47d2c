using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// One dated depreciation of a fixed asset (table Merlin_AF_Depreciaciones), with the
    /// accumulated depreciation and the net value of the asset after it.
    /// </summary>
    public class Merlin_AF_Depreciaciones : BaseModel
    {
        public Merlin_AF_Depreciaciones()
        {
            PropertyChanged += (s, e) =>
            {
                if (!ChangedProperties.Contains(e.PropertyName)) ChangedProperties.Add(e.PropertyName);
            };
        }

        private decimal _NumIdActivo;
        public decimal NumIdActivo { get => _NumIdActivo; set => SetProperty(ref _NumIdActivo, value); }

        private DateTime? _DatFechaDepreciacion;
        public DateTime? DatFechaDepreciacion { get => _DatFechaDepreciacion; set => SetProperty(ref _DatFechaDepreciacion, value); }

        private decimal _NumValorDepreciacion;
        public decimal NumValorDepreciacion { get => _NumValorDepreciacion; set => SetProperty(ref _NumValorDepreciacion, value); }

        private decimal _NumDepreciacionAcumulada;
        public decimal NumDepreciacionAcumulada { get => _NumDepreciacionAcumulada; set => SetProperty(ref _NumDepreciacionAcumulada, value); }

        private decimal _NumValorActivoNeto;
        public decimal NumValorActivoNeto { get => _NumValorActivoNeto; set => SetProperty(ref _NumValorActivoNeto, value); }

        private DateTime? _DatFechaBaja;
        public DateTime? DatFechaBaja { get => _DatFechaBaja; set => SetProperty(ref _DatFechaBaja, value); }

        /// <summary>
        /// The properties changed since the row was read (TablaDepreciaciones clears them on each read).
        /// </summary>
        [Ignore]
        public List<string> ChangedProperties { get; } = new List<string>();
    }
}
