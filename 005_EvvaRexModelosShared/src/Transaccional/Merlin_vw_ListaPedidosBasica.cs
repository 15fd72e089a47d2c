/*
 * Carries one row as seven properties, each written through SetProperty from BaseModel with its
 * backing field passed by reference; the class holds no logic of its own.
 */
#region Using

using EvvaRex.Modelos.Shared.Base;
using System;


#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class Merlin_vw_ListaPedidosBasica : BaseModel
	{
		private string _StrIdDocumento;
		private decimal _NumIdContrato;
		private DateTime _DatFechaPedido;
		private DateTime _DatFechaEntrega;
		/// <summary>
		/// DatFehaRecogida is the only nullable date. An unset DatFechaPedido or DatFechaEntrega
		/// reads DateTime.MinValue rather than null, so a missing date can't be told apart from
		/// that value.
		/// </summary>
		private DateTime? _DatFehaRecogida;
		private short? _IntIdEstadoPedido;
		private bool _BitEstadoAnulado;

		#region Public

		public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
		public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }
		public DateTime DatFechaPedido { get => _DatFechaPedido; set => SetProperty(ref _DatFechaPedido, value); }
		public DateTime DatFechaEntrega { get => _DatFechaEntrega; set => SetProperty(ref _DatFechaEntrega, value); }
		public DateTime? DatFehaRecogida { get => _DatFehaRecogida; set => SetProperty(ref _DatFehaRecogida, value); }
		public short? IntIdEstadoPedido { get => _IntIdEstadoPedido; set => SetProperty(ref _IntIdEstadoPedido, value); }
		public bool BitEstadoAnulado { get => _BitEstadoAnulado; set => SetProperty(ref _BitEstadoAnulado, value); }
		#endregion
	}
}
