/*
 * Stores an IdProduccion string and six dates: FechaInicial, FechFinal, two estimated dates and
 * two real dates. All seven are sqlite-net columns written through BaseModel's SetProperty, and
 * the class keeps no reference to another model.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_Info_Alquiler : BaseModel
    {

        private string _IdProduccion;
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set
            {
                SetProperty(ref _IdProduccion, value, "IdProduccion");
            }
        }

        private DateTime _FechaInicial;
        public DateTime FechaInicial
        {
            get { return _FechaInicial; }
            set
            {
                SetProperty(ref _FechaInicial, value, "FechaInicial");
            }
        }

        /// <summary>
        /// The name is spelled FechFinal, and the literal matches it. No check here keeps this date
        /// after FechaInicial.
        /// </summary>
        private DateTime _FechFinal;
        public DateTime FechFinal
        {
            get { return _FechFinal; }
            set
            {
                SetProperty(ref _FechFinal, value, "FechFinal");
            }
        }

        private DateTime _FechaSalidaEstimada;
        public DateTime FechaSalidaEstimada
        {
            get { return _FechaSalidaEstimada; }
            set
            {
                SetProperty(ref _FechaSalidaEstimada, value, "FechaSalidaEstimada");
            }
        }

        private DateTime _FechaReingresoEstimada;
        public DateTime FechaReingresoEstimada
        {
            get { return _FechaReingresoEstimada; }
            set
            {
                SetProperty(ref _FechaReingresoEstimada, value, "FechaReingresoEstimada");
            }
        }

        /// <summary>
        /// Only the two real dates are nullable, where null means no date is recorded. The
        /// estimated dates read DateTime.MinValue when unset.
        /// </summary>
        private DateTime? _FechaSalidaReal;
        public DateTime? FechaSalidaReal
        {
            get { return _FechaSalidaReal; }
            set
            {
                SetProperty(ref _FechaSalidaReal, value, "FechaSalidaReal");
            }
        }

        private DateTime? _FechaReingresoReal;
        public DateTime? FechaReingresoReal
        {
            get { return _FechaReingresoReal; }
            set
            {
                SetProperty(ref _FechaReingresoReal, value, "FechaReingresoReal");
            }
        }

    }

}
