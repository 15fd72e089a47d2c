/*
 * Holds one inventory history row with no behavior of its own. For a Bodega and NumIdConcepto it
 * records the movement quantity, the resulting quantity and value balances, the document, the
 * origin and the date. It also carries an error flag with an optional error id.
 */
using System;

namespace EvvaRex.BussinessObjects.Inventory
{
	public class Merlin_Inv_HistoricoInventario
	{
		public decimal Secuencia
		{
			get;
			set;
		}

		public string Id
		{
			get;
			set;
		}

		public decimal NumIdTransaccion
		{
			get;
			set;
		}

		public int Bodega
		{
			get;
			set;
		}

		public decimal CantidadMovimiento
		{
			get;
			set;
		}

		public decimal SaldoCantidad
		{
			get;
			set;
		}

		public decimal SaldoValor
		{
			get;
			set;
		}

		public string OrigenMov
		{
			get;
			set;
		}

		public decimal NumIdConcepto
		{
			get;
			set;
		}

		public string StrIdDocumento
		{
			get;
			set;
		}

		public bool ErrorStatus
		{
			get;
			set;
		}

		public int? IdError
		{
			get;
			set;
		}

		public DateTime? FechaMovimiento
		{
			get;
			set;
		}

		public decimal SaldoCantidadOpcional
		{
			get;
			set;
		}
	}
}
