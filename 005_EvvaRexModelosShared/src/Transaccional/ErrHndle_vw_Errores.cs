/*
 * Represents one error entry with a code, description, extra comment, handling text, type and one
 * more text field, all strings. Every field starts as null and has no logic beyond SetProperty, so
 * formatting and lookups by code happen in other classes.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.ErrHndle_vw_Errores
	public class ErrHndle_vw_Errores: BaseModel
	{
		private string _StrCodigoError;

		public string StrCodigoError { get { return _StrCodigoError; } set { SetProperty(ref _StrCodigoError, value, nameof(StrCodigoError)); } }

		private string _StrDescripcion;

		public string StrDescripcion { get { return _StrDescripcion; } set { SetProperty(ref _StrDescripcion, value, nameof(StrDescripcion)); } }

		private string _StrComentarioAdicional;

		public string StrComentarioAdicional { get { return _StrComentarioAdicional; } set { SetProperty(ref _StrComentarioAdicional, value, nameof(StrComentarioAdicional)); } }

		/// <summary>
		/// The spelling StrTratamientto is also the name sent to SetProperty through nameof, so any
		/// binding or column that relies on the name must use it exactly.
		/// </summary>
		private string _StrTratamientto;

		public string StrTratamientto { get { return _StrTratamientto; } set { SetProperty(ref _StrTratamientto, value, nameof(StrTratamientto)); } }

		private string _StrTipo;

		public string StrTipo { get { return _StrTipo; } set { SetProperty(ref _StrTipo, value, nameof(StrTipo)); } }

		private string _LanretixError;

		public string LanretixError { get { return _LanretixError; } set { SetProperty(ref _LanretixError, value, nameof(LanretixError)); } }
	}
}
