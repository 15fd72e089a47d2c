/*
 * Records a quantity of one concept assigned to a diner on a table. It keeps the current
 * IntIdComensal together with IntIdComensalAnterior and IntIdComensalOriginal. It also holds a
 * gift quantity and a transaction id, plus references to the table, the concept and an order
 * movement, which sqlite-net leaves out of the table.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_Br_Platos_Comensal : BaseModel
	{
		private Int32 _IntIdmesa;
		/// <summary>
		/// The three diner ids are plain fields, and no setter copies one into another. If
		/// IntIdComensal is overwritten without first saving the old value into
		/// IntIdComensalAnterior, the previous diner is lost.
		/// </summary>
		private Int32 _IntIdComensalOriginal;
		private Int32 _IntIdComensalAnterior;
		private Int32 _IntIdComensal;
		private Decimal _NumIdConcepto;
		private Decimal _NumCantidad;
		private Decimal _NumIdTransaccion;
		private Decimal _NumCantidadObsequio;
		private Merlin_BR_Mesas _Merlin_BR_Mesas;
		private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
		private Merlin_Movimientos_Pedidos _Merlin_Movimientos_Pedidos;

		public Int32 IntIdmesa
		{
			get
			{
				return _IntIdmesa;
			}
			set
			{
				SetProperty(ref _IntIdmesa,value, nameof(IntIdmesa));
			}
		}

		public Int32 IntIdComensalOriginal
		{
			get
			{
				return _IntIdComensalOriginal;
			}
			set
			{
				SetProperty(ref _IntIdComensalOriginal,value, nameof(IntIdComensalOriginal));
			}
		}

		public Int32 IntIdComensalAnterior
		{
			get
			{
				return _IntIdComensalAnterior;
			}
			set
			{
				SetProperty(ref _IntIdComensalAnterior,value, nameof(IntIdComensalAnterior));
			}
		}

		public Int32 IntIdComensal
		{
			get
			{
				return _IntIdComensal;
			}
			set
			{
				SetProperty(ref _IntIdComensal,value, nameof(IntIdComensal));
			}
		}

		public Decimal NumIdConcepto
		{
			get
			{
				return _NumIdConcepto;
			}
			set
			{
				SetProperty(ref _NumIdConcepto,value, nameof(NumIdConcepto));
			}
		}

		/// <summary>
		/// NumCantidad and NumCantidadObsequio are separate non-nullable decimals that default to
		/// 0. Nothing here keeps the gift quantity within NumCantidad, so, for example, 3 and 5 can
		/// both be stored.
		/// </summary>
		public Decimal NumCantidad
		{
			get
			{
				return _NumCantidad;
			}
			set
			{
				SetProperty(ref _NumCantidad,value, nameof(NumCantidad));
			}
		}

		public Decimal NumIdTransaccion
		{
			get
			{
				return _NumIdTransaccion;
			}
			set
			{
				SetProperty(ref _NumIdTransaccion,value, nameof(NumIdTransaccion));
			}
		}

		public Decimal NumCantidadObsequio
		{
			get
			{
				return _NumCantidadObsequio;
			}
			set
			{
				SetProperty(ref _NumCantidadObsequio,value, nameof(NumCantidadObsequio));
			}
		}

		[Ignore]
		public virtual Merlin_BR_Mesas Merlin_BR_Mesas
		{
			get
			{
				return _Merlin_BR_Mesas;
			}
			set
			{
				SetProperty(ref _Merlin_BR_Mesas,value, nameof(Merlin_BR_Mesas));
			}
		}

		[Ignore]
		public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
		{
			get
			{
				return _Merlin_ConceptosFacturacion;
			}
			set
			{
				SetProperty(ref _Merlin_ConceptosFacturacion,value, nameof(Merlin_ConceptosFacturacion));
			}
		}

		/// <summary>
		/// Like the other two references, this one is not linked to NumIdTransaccion by any code
		/// here and is null on rows read from SQLite.
		/// </summary>
		[Ignore]
		public virtual Merlin_Movimientos_Pedidos Merlin_Movimientos_Pedidos
		{
			get
			{
				return _Merlin_Movimientos_Pedidos;
			}
			set
			{
				SetProperty(ref _Merlin_Movimientos_Pedidos,value, nameof(Merlin_Movimientos_Pedidos));
			}
		}
	}
}
