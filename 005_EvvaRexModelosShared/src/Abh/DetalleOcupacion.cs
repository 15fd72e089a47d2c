/*
 * A bindable row giving, for one date and location type, the maximum, occupied, tolerance and
 * available quantities; OcupacionParaReserva collects these rows per billed item. The date and all
 * four quantities are set independently through SetProperty, so CantidadDisponible is whatever the
 * caller stores and is not recomputed here when the others change.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Abh
{
    public class DetalleOcupacion : BaseModel
    {
        /// <summary>
        /// This is an auto-property, so unlike the other members it bypasses SetProperty.
        /// </summary>
        public string TipoUbicacion { get; set; }
        private DateTime _Fecha;
        public DateTime Fecha
        {
            get
            {
                return _Fecha;
            }
            set
            {
                SetProperty(ref _Fecha, value);
            }
        }

        private decimal _CantidadMaxima;
        public decimal CantidadMaxima
        {
            get { return _CantidadMaxima; }
            set { SetProperty(ref _CantidadMaxima, value); }
        }

        private decimal _CantidadOcupada;
        public decimal CantidadOcupada
        {
            get { return _CantidadOcupada; }
            set { SetProperty(ref _CantidadOcupada, value); }
        }

        private decimal _CantidadTolerancia;
        public decimal CantidadTolerancia
        {
            get { return _CantidadTolerancia; }
            set { SetProperty(ref _CantidadTolerancia, value); }
        }

        private decimal _CantidadDisponible;
        public decimal CantidadDisponible
        {
            get { return _CantidadDisponible; }
            set { SetProperty(ref _CantidadDisponible, value); }
        }
    }
}
