/*
 * Lookup model for an origin: an IdOrigen with its description, plus in-memory lists of the field
 * definitions and driver-origin settings that point to it through their own IdOrigen.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	using System.Collections.ObjectModel;
	
	public class EvvaRex_ContabilidadDrivers_Fields_Origen : BaseModel
	{
		/// <summary>
		/// Both lists start empty rather than null, so callers can add to them right after
		/// construction, though a setter can still replace either one with null.
		/// </summary>
		public EvvaRex_ContabilidadDrivers_Fields_Origen()
		{
            this.EvvaRex_ContabilidadDrivers_Fields = new ObservableCollection<EvvaRex_ContabilidadDrivers_Fields>();
            this.EvvaRex_ContabilidadDrivers_Origenes = new ObservableCollection<EvvaRex_ContabilidadDrivers_Origenes>();
        }
	
		private int _IdOrigen;
		public int IdOrigen
        {
		    get => _IdOrigen;
		    set => SetProperty(ref _IdOrigen, value);
        }
	
		private string _Descripcion;
		public string Descripcion
        {
		    get => _Descripcion;
		    set => SetProperty(ref _Descripcion, value);
        }
		
		private ObservableCollection<EvvaRex_ContabilidadDrivers_Fields> _EvvaRex_ContabilidadDrivers_Fields;
		/// <summary>
		/// Ignored by sqlite-net, so the list is not stored and stays as the constructor left it
		/// after a load unless code fills it.
		/// </summary>
		[SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_ContabilidadDrivers_Fields> EvvaRex_ContabilidadDrivers_Fields
        {
		    get => _EvvaRex_ContabilidadDrivers_Fields;
		    set => SetProperty(ref _EvvaRex_ContabilidadDrivers_Fields, value);
        }
		
		private ObservableCollection<EvvaRex_ContabilidadDrivers_Origenes> _EvvaRex_ContabilidadDrivers_Origenes;
		[SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_ContabilidadDrivers_Origenes> EvvaRex_ContabilidadDrivers_Origenes
        {
		    get => _EvvaRex_ContabilidadDrivers_Origenes;
		    set => SetProperty(ref _EvvaRex_ContabilidadDrivers_Origenes, value);
        }
	}
}
