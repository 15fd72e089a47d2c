/*
 * Records an assignment of a scenario to a linked item, described by a code, an optional number
 * and a table name, together with creation and modification audit data. It has no Ignore
 * properties and no navigation objects, so every property is mapped and only AsgIdEscenario ties
 * the row to a scenario.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.arch_asignacionEscenarios
	public class arch_asignacionEscenarios: BaseModel
	{
		private decimal _AsgId;

		public decimal AsgId { get { return _AsgId; } set { SetProperty(ref _AsgId, value, nameof(AsgId)); } }

		private string _AsgCodigoVinculo;

		public string AsgCodigoVinculo { get { return _AsgCodigoVinculo; } set { SetProperty(ref _AsgCodigoVinculo, value, nameof(AsgCodigoVinculo)); } }

		/// <summary>
		/// Nullable, unlike the string code and table name, so an assignment can carry a code and
		/// table with no number.
		/// </summary>
		private decimal? _AsgNumeroVinculo;



		public decimal? AsgNumeroVinculo { get { return _AsgNumeroVinculo; } set { SetProperty(ref _AsgNumeroVinculo, value, nameof(AsgNumeroVinculo)); } }

		private string _AsgTablaVinculo;

		public string AsgTablaVinculo { get { return _AsgTablaVinculo; } set { SetProperty(ref _AsgTablaVinculo, value, nameof(AsgTablaVinculo)); } }

		/// <summary>
		/// Non-nullable, so an unassigned instance points at scenario 0 rather than at no scenario.
		/// </summary>
		private decimal _AsgIdEscenario;

		public decimal AsgIdEscenario { get { return _AsgIdEscenario; } set { SetProperty(ref _AsgIdEscenario, value, nameof(AsgIdEscenario)); } }

		private string _AsgUsuarioCrea;

		public string AsgUsuarioCrea { get { return _AsgUsuarioCrea; } set { SetProperty(ref _AsgUsuarioCrea, value, nameof(AsgUsuarioCrea)); } }

		private DateTime _AsgFechaCrea;

		public DateTime AsgFechaCrea { get { return _AsgFechaCrea; } set { SetProperty(ref _AsgFechaCrea, value, nameof(AsgFechaCrea)); } }

		private string _AsgUsuarioModifica;

		public string AsgUsuarioModifica { get { return _AsgUsuarioModifica; } set { SetProperty(ref _AsgUsuarioModifica, value, nameof(AsgUsuarioModifica)); } }

		/// <summary>
		/// Nullable modification date, paired with AsgUsuarioModifica; both stay null until a
		/// change is recorded, while AsgFechaCrea defaults to DateTime.MinValue.
		/// </summary>
		private DateTime? _AsgFechaModifica;

		public DateTime? AsgFechaModifica { get { return _AsgFechaModifica; } set { SetProperty(ref _AsgFechaModifica, value, nameof(AsgFechaModifica)); } }

	}
}
