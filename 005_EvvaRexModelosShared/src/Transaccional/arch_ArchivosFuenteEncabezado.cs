/*
 * Describes a source-file header: its category key, file name and location, the name split into
 * fixed, variable and extension parts, a name length, a scenario table and field name, and
 * creation and modification audit data. Each property is a field plus a SetProperty setter and no
 * Ignore attribute is used, so every value is part of the mapping. The class does not build a file
 * name from its parts or check them against FteNombreArchivo or FteTamanoNombreArchivo.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.arch_ArchivosFuenteEncabezado
	public class arch_ArchivosFuenteEncabezado: BaseModel
	{
		private decimal _FteIdCategoria;

		public decimal FteIdCategoria { get { return _FteIdCategoria; } set { SetProperty(ref _FteIdCategoria, value, nameof(FteIdCategoria)); } }

		private string _FteNombreArchivo;



		public string FteNombreArchivo { get { return _FteNombreArchivo; } set { SetProperty(ref _FteNombreArchivo, value, nameof(FteNombreArchivo)); } }

		private string _FteUbicacion;

		public string FteUbicacion { get { return _FteUbicacion; } set { SetProperty(ref _FteUbicacion, value, nameof(FteUbicacion)); } }

		/// <summary>
		/// The fixed, variable and extension parts are independent strings, and nothing here keeps
		/// them consistent with FteNombreArchivo.
		/// </summary>
		private string _FteParteFijanombreArchivo;

		public string FteParteFijanombreArchivo { get { return _FteParteFijanombreArchivo; } set { SetProperty(ref _FteParteFijanombreArchivo, value, nameof(FteParteFijanombreArchivo)); } }

		private string _FteParteVariableNombreArchivo;

		public string FteParteVariableNombreArchivo { get { return _FteParteVariableNombreArchivo; } set { SetProperty(ref _FteParteVariableNombreArchivo, value, nameof(FteParteVariableNombreArchivo)); } }

		private string _FteExtensionNombreArchivo;

		public string FteExtensionNombreArchivo { get { return _FteExtensionNombreArchivo; } set { SetProperty(ref _FteExtensionNombreArchivo, value, nameof(FteExtensionNombreArchivo)); } }

		/// <summary>
		/// A short, so the largest length it can hold is 32767; assigning a larger int requires an
		/// explicit cast, which can overflow.
		/// </summary>
		private short _FteTamanoNombreArchivo;

		public short FteTamanoNombreArchivo { get { return _FteTamanoNombreArchivo; } set { SetProperty(ref _FteTamanoNombreArchivo, value, nameof(FteTamanoNombreArchivo)); } }

		private string _FteNombreTablaEscenarios;

		public string FteNombreTablaEscenarios { get { return _FteNombreTablaEscenarios; } set { SetProperty(ref _FteNombreTablaEscenarios, value, nameof(FteNombreTablaEscenarios)); } }

		private string _FteCampoEscenario;

		public string FteCampoEscenario { get { return _FteCampoEscenario; } set { SetProperty(ref _FteCampoEscenario, value, nameof(FteCampoEscenario)); } }

		/// <summary>
		/// Creation date is non-nullable and defaults to DateTime.MinValue, while the modification
		/// date and user below are nullable and stay null until a change is recorded.
		/// </summary>
		private DateTime _FteFechaCrea;

		public DateTime FteFechaCrea { get { return _FteFechaCrea; } set { SetProperty(ref _FteFechaCrea, value, nameof(FteFechaCrea)); } }

		private string _FteUsuario;

		public string FteUsuario { get { return _FteUsuario; } set { SetProperty(ref _FteUsuario, value, nameof(FteUsuario)); } }

		private DateTime? _FteFechaModifica;

		public DateTime? FteFechaModifica { get { return _FteFechaModifica; } set { SetProperty(ref _FteFechaModifica, value, nameof(FteFechaModifica)); } }

		private string _FteUsuarioModifica;

		public string FteUsuarioModifica { get { return _FteUsuarioModifica; } set { SetProperty(ref _FteUsuarioModifica, value, nameof(FteUsuarioModifica)); } }

	}
}
