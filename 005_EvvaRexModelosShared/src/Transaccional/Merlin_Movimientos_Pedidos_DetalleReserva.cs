/*
 * Holds one reservation detail line: an id, a transaction number, a concept number, a Fecha and a
 * Cantidad, plus a nested list of records of this same class. Every setter routes through the base
 * class's SetProperty. The two navigation objects are marked so sqlite-net creates no column for
 * them, and nothing here loads them.
 */
#pragma warning disable 1591

namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.Collections.ObjectModel;
	using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
	using Newtonsoft.Json;
    using SQLite;
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Abh;

    public class Merlin_Movimientos_Pedidos_DetalleReserva : BaseModel, ICantidadFecha
    {
        /// <summary>
        /// Children are instances of this same class, each with its own Fecha and Cantidad. No
        /// constructor creates the collection, so it stays null until a caller assigns one. Nothing
        /// here checks that the children's quantities add up to the parent's Cantidad.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> _DistribucionDiaria;
        public ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> DistribucionDiaria
        {
            get
            {
                return _DistribucionDiaria;
            }

            set
            {
                SetProperty(ref _DistribucionDiaria, value);
            }
        }

        /// <summary>
        /// NumIdTransaccion and NumIdConcepto are plain values. Setting them does not load or
        /// change the navigation objects below, and assigning those objects does not update these
        /// numbers.
        /// </summary>
        private decimal _Id;
        private decimal _NumIdTransaccion;
        private decimal _NumIdConcepto;
        private DateTime _Fecha;
        private decimal _Cantidad;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private Merlin_Movimientos_Pedidos _Merlin_Movimientos_Pedidos;

        public decimal Id
        {
            get
            {
                return _Id;
            }

            set
            {
                SetProperty(ref _Id, value);
            }
        }

        public decimal NumIdTransaccion
        {
            get
            {
                return _NumIdTransaccion;
            }

            set
            {
                SetProperty(ref _NumIdTransaccion, value);
            }
        }

        public decimal NumIdConcepto
        {
            get
            {
                return _NumIdConcepto;
            }

            set
            {
                SetProperty(ref _NumIdConcepto, value);
            }
        }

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

        public decimal Cantidad
        {
            get
            {
                return _Cantidad;
            }

            set
            {
                SetProperty(ref _Cantidad, value);
            }
        }


        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get
            {
                return _Merlin_ConceptosFacturacion;
            }

            set
            {
                SetProperty(ref _Merlin_ConceptosFacturacion, value);
            }
        }


        [IgnoreAttribute]
        public virtual Merlin_Movimientos_Pedidos Merlin_Movimientos_Pedidos
        {
            get
            {
                return _Merlin_Movimientos_Pedidos;
            }

            set
            {
                SetProperty(ref _Merlin_Movimientos_Pedidos, value);
            }
        }
        /// <summary>
        /// Both use the same SetProperty path in expression-bodied form. Until set, the string is
        /// null and the number is 0.
        /// </summary>
        private string _StrIdDocMgr;
        public string StrIdDocMgr { get => _StrIdDocMgr; set => SetProperty(ref _StrIdDocMgr, value); }
        private decimal _NumIdtransaccionReserva;
        public decimal NumIdtransaccionReserva { get => _NumIdtransaccionReserva; set => SetProperty(ref _NumIdtransaccionReserva, value); }
    }
}
