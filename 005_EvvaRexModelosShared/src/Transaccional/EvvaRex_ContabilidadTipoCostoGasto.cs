/*
 * Catalogue row for a cost or expense type, identified by IdCostoGasto with a description. It also
 * carries in-memory lists of the billing concepts and movements tied to it.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	using System.Collections.ObjectModel;
	
	public class EvvaRex_ContabilidadTipoCostoGasto : BaseModel
	{
		private int _IdCostoGasto;
		private string _Descripcion;
		private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
		private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;

		/// <summary>
		/// Both collections are created here so they start empty instead of null. Because they are
		/// SQLite.Ignore, a table load never fills them.
		/// </summary>
		public EvvaRex_ContabilidadTipoCostoGasto()
		{
            this.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
            this.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
        }
	
		public int IdCostoGasto { get => _IdCostoGasto; set => SetProperty(ref _IdCostoGasto, value); }
		public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }

		[SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }
		[SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos { get => _Merlin_Movimientos; set => SetProperty(ref _Merlin_Movimientos, value); }
	}
}
