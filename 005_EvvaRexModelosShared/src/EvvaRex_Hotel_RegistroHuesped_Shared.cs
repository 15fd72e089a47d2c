/*
 * Holds one record made of a room id, a check-in date, expected, actual and requested check-out
 * dates, billing and third-party ids, a quantity, and creation and modification fields. Two child
 * collections hang off it: one of Merlin_BR_Mesas and one of
 * EvvaRex_Hotel_RegistroHuesped_Detalle_Shared rows. The constructor fills both with empty HashSet
 * instances, so children can be added straight away. Either setter can later swap in another
 * collection or null. Every property, the collections included, is written through the base
 * class's SetProperty with its backing field passed by reference.
 */
#nullable disable
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared
{
    public class EvvaRex_Hotel_RegistroHuesped_Shared : BaseModel
    {
        private decimal _idRegistroHuesped;
        public decimal IdRegistroHuesped
        {
            get => _idRegistroHuesped;
            set => SetProperty(ref _idRegistroHuesped, value);
        }

        private int _intIdHabitacion;
        public int IntIdHabitacion
        {
            get => _intIdHabitacion;
            set => SetProperty(ref _intIdHabitacion, value);
        }

        /// <summary>
        /// Non-nullable, so until it is set it holds DateTime.MinValue; CheckOutFechaEsperada and
        /// DatfechaCrea behave the same way.
        /// </summary>
        private DateTime _checkInFecha;
        public DateTime CheckInFecha
        {
            get => _checkInFecha;
            set => SetProperty(ref _checkInFecha, value);
        }

        private DateTime _checkOutFechaEsperada;
        public DateTime CheckOutFechaEsperada
        {
            get => _checkOutFechaEsperada;
            set => SetProperty(ref _checkOutFechaEsperada, value);
        }

        /// <summary>
        /// Nullable, unlike CheckOutFechaEsperada, so it starts as null and can be set back to
        /// null.
        /// </summary>
        private DateTime? _checkOutFecha;
        public DateTime? CheckOutFecha
        {
            get => _checkOutFecha;
            set => SetProperty(ref _checkOutFecha, value);
        }

        private DateTime? _checkOutFechaSolicitud;
        public DateTime? CheckOutFechaSolicitud
        {
            get => _checkOutFechaSolicitud;
            set => SetProperty(ref _checkOutFechaSolicitud, value);
        }

        private decimal _numIdTerceroCondicionesComerciales;
        public decimal NumIdTerceroCondicionesComerciales
        {
            get => _numIdTerceroCondicionesComerciales;
            set => SetProperty(ref _numIdTerceroCondicionesComerciales, value);
        }

        private decimal _numIdConcepto;
        public decimal NumIdConcepto
        {
            get => _numIdConcepto;
            set => SetProperty(ref _numIdConcepto, value);
        }

        /// <summary>
        /// Decimal rather than int, so fractional quantities such as 1.5 are kept exactly; it
        /// defaults to 0.
        /// </summary>
        private decimal _numCantidad;
        public decimal NumCantidad
        {
            get => _numCantidad;
            set => SetProperty(ref _numCantidad, value);
        }

        private int _idhorario;
        public int Idhorario
        {
            get => _idhorario;
            set => SetProperty(ref _idhorario, value);
        }

        private decimal _numIdTerceroFactura;
        public decimal NumIdTerceroFactura
        {
            get => _numIdTerceroFactura;
            set => SetProperty(ref _numIdTerceroFactura, value);
        }

        private string _strUsuarioCrea;
        public string StrUsuarioCrea
        {
            get => _strUsuarioCrea;
            set => SetProperty(ref _strUsuarioCrea, value);
        }

        private DateTime _datfechaCrea;
        public DateTime DatfechaCrea
        {
            get => _datfechaCrea;
            set => SetProperty(ref _datfechaCrea, value);
        }

        private string _strUsuarioModifica;
        public string StrUsuarioModifica
        {
            get => _strUsuarioModifica;
            set => SetProperty(ref _strUsuarioModifica, value);
        }

        /// <summary>
        /// Nullable while DatfechaCrea is not, so a new object has a MinValue creation date but no
        /// modification date at all.
        /// </summary>
        private DateTime? _datFechaModifica;
        public DateTime? DatFechaModifica
        {
            get => _datFechaModifica;
            set => SetProperty(ref _datFechaModifica, value);
        }



        /// <summary>
        /// The assignments go through the property setters, so SetProperty already runs for both
        /// collections during construction.
        /// </summary>
        public EvvaRex_Hotel_RegistroHuesped_Shared()
        {
            this.Merlin_BR_Mesas = new HashSet<Merlin_BR_Mesas>();
            this.EvvaRex_Hotel_RegistroHuesped_Detalle = new HashSet<EvvaRex_Hotel_RegistroHuesped_Detalle_Shared>();
        }

        private ICollection<Merlin_BR_Mesas> _merlin_BR_Mesas;
        public virtual ICollection<Merlin_BR_Mesas> Merlin_BR_Mesas
        {
            get => _merlin_BR_Mesas;
            set => SetProperty(ref _merlin_BR_Mesas, value);
        }

        private ICollection<EvvaRex_Hotel_RegistroHuesped_Detalle_Shared> _evvaRex_Hotel_RegistroHuesped_Detalle;
        /// <summary>
        /// Declared virtual like Merlin_BR_Mesas, so a derived type can override how the collection
        /// is read or replaced.
        /// </summary>
        public virtual ICollection<EvvaRex_Hotel_RegistroHuesped_Detalle_Shared> EvvaRex_Hotel_RegistroHuesped_Detalle
        {
            get => _evvaRex_Hotel_RegistroHuesped_Detalle;
            set => SetProperty(ref _evvaRex_Hotel_RegistroHuesped_Detalle, value);
        }
    }
}
