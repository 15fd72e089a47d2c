/*
 * Records one service on a table, keyed by NumIdServicio and IntIdMesa, with opening and closing
 * times, a diner count, the table object and a collection of document headers. The constructor
 * creates the header collection empty, and the table reference stays null until code sets it.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_BR_HistoricoMesa : BaseModel
	{
		public Merlin_BR_HistoricoMesa()
		{
			Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
		}

		private Decimal _NumIdServicio;
		private Int32 _IntIdMesa;
		/// <summary>
		/// DateTime is not nullable, so a service that is still open holds DateTime.MinValue in
		/// DatFechaCierre on a new instance; null cannot be used to detect an open service.
		/// </summary>
		private DateTime _DatFechaApertura;
		private DateTime _DatFechaCierre;
		/// <summary>
		/// The diner count has no range check here, so zero or negative values are stored as given.
		/// </summary>
		private Int32 _IntNumeroComensales;
		private Merlin_BR_Mesas _Merlin_BR_Mesas;
		private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;

		public Decimal NumIdServicio
		{
			get
			{
				return _NumIdServicio;
			}
			set
			{
				SetProperty(ref _NumIdServicio,value, nameof(NumIdServicio));
			}
		}

		public Int32 IntIdMesa
		{
			get
			{
				return _IntIdMesa;
			}
			set
			{
				SetProperty(ref _IntIdMesa,value, nameof(IntIdMesa));
			}
		}

		public DateTime DatFechaApertura
		{
			get
			{
				return _DatFechaApertura;
			}
			set
			{
				SetProperty(ref _DatFechaApertura,value, nameof(DatFechaApertura));
			}
		}

		public DateTime DatFechaCierre
		{
			get
			{
				return _DatFechaCierre;
			}
			set
			{
				SetProperty(ref _DatFechaCierre,value, nameof(DatFechaCierre));
			}
		}

		public Int32 IntNumeroComensales
		{
			get
			{
				return _IntNumeroComensales;
			}
			set
			{
				SetProperty(ref _IntNumeroComensales,value, nameof(IntNumeroComensales));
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

		/// <summary>
		/// [Ignore] keeps the header list out of the table, so its items are not saved with this
		/// row.
		/// </summary>
		[Ignore]
		public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
		{
			get
			{
				return _Merlin_MovimientoDocumentosFacturacion_Enc;
			}
			set
			{
				SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc,value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc));
			}
		}
	}
}
