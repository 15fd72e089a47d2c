/*
 * Describes a scenario header with its id, category key, name, optional parameter type, location
 * text and creation and modification audit data, plus an ignored reference back to its category.
 * Only the scalar properties go to SQLite; the arch_Categoria object is kept in memory only.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.arch_EscenariosEncabezado
	public class arch_EscenariosEncabezado: BaseModel
	{
		private decimal _EscId;

		public decimal EscId { get { return _EscId; } set { SetProperty(ref _EscId, value, nameof(EscId)); } }

		/// <summary>
		/// Holds the key of the owning category; it is not updated when arch_Categoria is assigned,
		/// so the two can disagree unless the caller sets both.
		/// </summary>
		private decimal _EscIdCategoria;

		public decimal EscIdCategoria { get { return _EscIdCategoria; } set { SetProperty(ref _EscIdCategoria, value, nameof(EscIdCategoria)); } }

		private string _EscNombre;

		public string EscNombre { get { return _EscNombre; } set { SetProperty(ref _EscNombre, value, nameof(EscNombre)); } }

		/// <summary>
		/// Nullable short, so a scenario may have no parameter type, and readers must handle null.
		/// </summary>
		private short? _EscIdTipoParametro;

		public short? EscIdTipoParametro { get { return _EscIdTipoParametro; } set { SetProperty(ref _EscIdTipoParametro, value, nameof(EscIdTipoParametro)); } }

		private string _StrFteUbicacion;

		public string StrFteUbicacion { get { return _StrFteUbicacion; } set { SetProperty(ref _StrFteUbicacion, value, nameof(StrFteUbicacion)); } }

		private DateTime _EscFechaCrea;

		public DateTime EscFechaCrea { get { return _EscFechaCrea; } set { SetProperty(ref _EscFechaCrea, value, nameof(EscFechaCrea)); } }

		private string _EscUsuario;

		public string EscUsuario { get { return _EscUsuario; } set { SetProperty(ref _EscUsuario, value, nameof(EscUsuario)); } }

		private DateTime? _EscFechaModifica;

		public DateTime? EscFechaModifica { get { return _EscFechaModifica; } set { SetProperty(ref _EscFechaModifica, value, nameof(EscFechaModifica)); } }

		private string _EscUsuarioModifica;

		public string EscUsuarioModifica { get { return _EscUsuarioModifica; } set { SetProperty(ref _EscUsuarioModifica, value, nameof(EscUsuarioModifica)); } }

		/// <summary>
		/// Excluded from the table, so after loading from SQLite this is null until other code
		/// attaches the matching category, for example one whose arch_EscenariosEncabezado
		/// collection holds this scenario.
		/// </summary>
		private arch_Categoria _arch_Categoria;
		[Ignore]
		public virtual arch_Categoria arch_Categoria { get { return _arch_Categoria; } set { SetProperty(ref _arch_Categoria, value, nameof(arch_Categoria)); } }
	}
}
