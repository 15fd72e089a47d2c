/*
 * Stores one diner entry for a table: IntIdMesa and IntIdComensal, an optional name, two optional
 * amounts and an optional NumIdterceroFactura, each written through BaseModel.SetProperty. It has
 * no navigation references, so any link to a table or an invoice exists only through these ids.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_BR_ComensalesMesa : BaseModel
	{
		private Int32 _IntIdMesa;
		private Int32 _IntIdComensal;
		private String _StrNombreComensal;
		/// <summary>
		/// Null here means no value was entered, which differs from an explicit 0, so code that
		/// sums these amounts has to decide how to treat null.
		/// </summary>
		private Decimal? _NumValorPropina;
		private Decimal? _NumValorDescuentoPieFactura;
		private Decimal? _NumIdterceroFactura;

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

		public String StrNombreComensal
		{
			get
			{
				return _StrNombreComensal;
			}
			set
			{
				SetProperty(ref _StrNombreComensal,value, nameof(StrNombreComensal));
			}
		}

		public Decimal? NumValorPropina
		{
			get
			{
				return _NumValorPropina;
			}
			set
			{
				SetProperty(ref _NumValorPropina,value, nameof(NumValorPropina));
			}
		}

		public Decimal? NumValorDescuentoPieFactura
		{
			get
			{
				return _NumValorDescuentoPieFactura;
			}
			set
			{
				SetProperty(ref _NumValorDescuentoPieFactura,value, nameof(NumValorDescuentoPieFactura));
			}
		}

		public Decimal? NumIdterceroFactura
		{
			get
			{
				return _NumIdterceroFactura;
			}
			set
			{
				SetProperty(ref _NumIdterceroFactura,value, nameof(NumIdterceroFactura));
			}
		}
	}
}
