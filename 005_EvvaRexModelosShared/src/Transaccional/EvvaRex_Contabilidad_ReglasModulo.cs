/*
 * Version record per module. It holds an IntIdModulo, an int Version, an Activo flag, and the
 * DateTime and user name recorded as FechaGenera and UsuarioGenera. The module object itself is
 * attached only in memory.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Versión de reglas de clasificación por módulo.
    /// </summary>
    public class EvvaRex_Contabilidad_ReglasModulo : BaseModel
	{
		private decimal _IdReglasModulo;
		private int _IntIdModulo;
		private int _Version;
		private bool _Activo;
		/// <summary>
		/// FechaGenera is a non-nullable DateTime, so an unset value reads as DateTime.MinValue,
		/// and no time zone offset is stored with it.
		/// </summary>
		private DateTime _FechaGenera;
		private string _UsuarioGenera;
		private Merlin_Modulos _Merlin_Modulos;

		public decimal IdReglasModulo { get => _IdReglasModulo; set => SetProperty(ref _IdReglasModulo, value); }
		public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }
		public int Version { get => _Version; set => SetProperty(ref _Version, value); }
		public bool Activo { get => _Activo; set => SetProperty(ref _Activo, value); }
		public DateTime FechaGenera { get => _FechaGenera; set => SetProperty(ref _FechaGenera, value); }
		public string UsuarioGenera { get => _UsuarioGenera; set => SetProperty(ref _UsuarioGenera, value); }

		[SQLite.Ignore]
        public virtual Merlin_Modulos Merlin_Modulos { get => _Merlin_Modulos; set => SetProperty(ref _Merlin_Modulos, value); }
	}
}
