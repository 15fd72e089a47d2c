/*
 * Holds one record with a decimal id and a name, plus two child collections of
 * Merlin_vet_pacientes and Merlin_vet_Razas objects. Every scalar setter passes its backing field
 * by reference to the inherited SetProperty, so any change handling is decided there. The
 * constructor fills both collections, so they are non-null after construction unless a caller
 * later assigns null.
 */
using System.Collections.ObjectModel;
using SQLite;
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vet_Especies
	/// 	/// 
	/// </summary>
	public class Merlin_vet_Especies : BaseModel
	{
	    

	    private decimal _IdEspecie;
	    public decimal IdEspecie 
	    { 
	    	
	    	get { return _IdEspecie; } 
	    	set { SetProperty(ref _IdEspecie, value); }
	    }

	    private string _NombreEspecie;
	    public string NombreEspecie 
	    { 
	    	
	    	get { return _NombreEspecie; } 
	    	set { SetProperty(ref _NombreEspecie, value); }
	    }
	    public Merlin_vet_Especies()
	    {
			
			Merlin_vet_pacientes = new ObservableCollection<Merlin_vet_pacientes>();
			Merlin_vet_Razas = new ObservableCollection<Merlin_vet_Razas>();
	    }


	    #region children

		/// <summary>
		/// Marked SQLite.Ignore below, so sqlite-net maps no column for it, and it stays empty
		/// unless other code adds to it; the same holds for the Merlin_vet_Razas collection.
		/// </summary>
		private ObservableCollection<Merlin_vet_pacientes> _Merlin_vet_pacientes;
        /// <summary>							
        /// EvvaRex.Modelos.Shared.Transaccional.Merlin_vet_Especies
        /// </summary>
    	[SQLite.Ignore]
        public virtual ObservableCollection<Merlin_vet_pacientes> Merlin_vet_pacientes
        {
            get{ return _Merlin_vet_pacientes; }
            set { SetProperty(ref _Merlin_vet_pacientes, value); }
        }

		private ObservableCollection<Merlin_vet_Razas> _Merlin_vet_Razas;
        /// <summary>							
        /// EvvaRex.Modelos.Shared.Transaccional.Merlin_vet_Especies
        /// </summary>
    	[SQLite.Ignore]
        public virtual ObservableCollection<Merlin_vet_Razas> Merlin_vet_Razas
        {
            get{ return _Merlin_vet_Razas; }
            set { SetProperty(ref _Merlin_vet_Razas, value); }
        }
		#endregion

	}
}
