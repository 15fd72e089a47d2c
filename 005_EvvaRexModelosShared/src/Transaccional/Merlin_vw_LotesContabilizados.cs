/*
 * Stores one lot record with creation, confirmation and annulment details. Every property writes
 * through SetProperty from BaseModel with its backing field passed by reference, and the class
 * holds no logic.
 */
#region Using

using EvvaRex.Modelos.Shared.Base;
using System;


#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class Merlin_vw_LotesContabilizados : BaseModel
	{
		private decimal _NumIdLote;
		private string _StrDescripcion;
		private bool _BitEstadoConfirmado;
		/// <summary>
		/// BitEstadoConfirmado and BitEstadoAnulado are two separate flags, so nothing in this
		/// class stops both from being true or both false.
		/// </summary>
		private bool _BitEstadoAnulado;
		private int _IntIdEmpresa;
		private DateTime _DatFechaInterfase;
		private DateTime _DatFechaCrea;
		private string _StrUsuarioCrea;
		/// <summary>
		/// The confirmation and annulment dates are nullable, while DatFechaCrea and
		/// DatFechaInterfase are not. No setter ties a date or user to its flag, so a true flag can
		/// sit beside a null date.
		/// </summary>
		private DateTime? _DatFechaConfirma;
		private string _StrUsuarioConfirma;
		private DateTime? _DatFechaAnula;
		private string _StrUsuarioAnula;

		#region Public

		public decimal NumIdLote { get => _NumIdLote; set => SetProperty(ref _NumIdLote, value); }
		public string StrDescripcion { get => _StrDescripcion; set => SetProperty(ref _StrDescripcion, value); }
		public bool BitEstadoConfirmado { get => _BitEstadoConfirmado; set => SetProperty(ref _BitEstadoConfirmado, value); }
		public bool BitEstadoAnulado { get => _BitEstadoAnulado; set => SetProperty(ref _BitEstadoAnulado, value); }
		public int IntIdEmpresa { get => _IntIdEmpresa; set => SetProperty(ref _IntIdEmpresa, value); }
		public DateTime DatFechaInterfase { get => _DatFechaInterfase; set => SetProperty(ref _DatFechaInterfase, value); }
		public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); }
		public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); }
		public DateTime? DatFechaConfirma { get => _DatFechaConfirma; set => SetProperty(ref _DatFechaConfirma, value); }
		public string StrUsuarioConfirma { get => _StrUsuarioConfirma; set => SetProperty(ref _StrUsuarioConfirma, value); }
		public DateTime? DatFechaAnula { get => _DatFechaAnula; set => SetProperty(ref _DatFechaAnula, value); }
		public string StrUsuarioAnula { get => _StrUsuarioAnula; set => SetProperty(ref _StrUsuarioAnula, value); }
		#endregion
	}
}
