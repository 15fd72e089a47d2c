/*
 * Maps one row of a contribution calculation table as an id, a concept key and three decimal
 * values, ValorInicial, ValorFinal and ValorAporte, all set through SetProperty. Every value
 * starts at 0, and the class performs no calculation; it only carries the numbers.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.Acopio_TablaCalculoAporteSostenimiento
	public class Acopio_TablaCalculoAporteSostenimiento: BaseModel
	{
		private decimal _Id;

		public decimal Id { get { return _Id; } set { SetProperty(ref _Id, value, nameof(Id)); } }

		private decimal _NumIdConcepto;

		public decimal NumIdConcepto { get { return _NumIdConcepto; } set { SetProperty(ref _NumIdConcepto, value, nameof(NumIdConcepto)); } }

		/// <summary>
		/// The class does not check how ValorInicial relates to ValorFinal, so any ordering between
		/// them depends on the data that is loaded.
		/// </summary>
		private decimal _ValorInicial;

		public decimal ValorInicial { get { return _ValorInicial; } set { SetProperty(ref _ValorInicial, value, nameof(ValorInicial)); } }

		private decimal _ValorFinal;

		public decimal ValorFinal { get { return _ValorFinal; } set { SetProperty(ref _ValorFinal, value, nameof(ValorFinal)); } }

		private decimal _ValorAporte;

		public decimal ValorAporte { get { return _ValorAporte; } set { SetProperty(ref _ValorAporte, value, nameof(ValorAporte)); } }

	}
}
