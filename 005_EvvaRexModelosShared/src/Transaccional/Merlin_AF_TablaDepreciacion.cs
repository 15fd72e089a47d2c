/*
 * Pairs NumIdActivo and IntIdPeriodo with two optional decimal amounts, NumValorActivo and
 * NumValorDepreciacion, and carries a Merlin_AF_ActivosFijos object reference. Each property write
 * goes through BaseModel.SetProperty with the property's own name, and only the scalar fields map
 * to SQLite columns.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_AF_TablaDepreciacion : BaseModel
	{
		private Decimal _NumIdActivo;
		private Int32 _IntIdPeriodo;
		private Decimal? _NumValorActivo;
		private Decimal? _NumValorDepreciacion;
		private Merlin_AF_ActivosFijos _Merlin_AF_ActivosFijos;

		public Decimal NumIdActivo
		{
			get
			{
				return _NumIdActivo;
			}
			set
			{
				SetProperty(ref _NumIdActivo,value, nameof(NumIdActivo));
			}
		}

		public Int32 IntIdPeriodo
		{
			get
			{
				return _IntIdPeriodo;
			}
			set
			{
				SetProperty(ref _IntIdPeriodo,value, nameof(IntIdPeriodo));
			}
		}

		public Decimal? NumValorActivo
		{
			get
			{
				return _NumValorActivo;
			}
			set
			{
				SetProperty(ref _NumValorActivo,value, nameof(NumValorActivo));
			}
		}

		public Decimal? NumValorDepreciacion
		{
			get
			{
				return _NumValorDepreciacion;
			}
			set
			{
				SetProperty(ref _NumValorDepreciacion,value, nameof(NumValorDepreciacion));
			}
		}

		/// <summary>
		/// [Ignore] keeps sqlite-net from mapping this reference to a column, so it stays null on
		/// rows read from SQLite, and nothing here keeps it in step with NumIdActivo.
		/// </summary>
		[Ignore]
		public virtual Merlin_AF_ActivosFijos Merlin_AF_ActivosFijos
		{
			get
			{
				return _Merlin_AF_ActivosFijos;
			}
			set
			{
				SetProperty(ref _Merlin_AF_ActivosFijos,value, nameof(Merlin_AF_ActivosFijos));
			}
		}
	}
}
