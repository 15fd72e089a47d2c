/*
 * Holds one record keyed by the decimal pair IdEspecie and IdRaza, with a name, description text
 * and a string photo identifier. It also holds a reference back to one Merlin_vet_Especies and a
 * child collection of Merlin_vet_pacientes. Every setter goes through the inherited SetProperty,
 * and both navigation members carry SQLite.Ignore, so sqlite-net maps only the scalar members.
 */
using System.Collections.ObjectModel;
using SQLite;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vet_Razas
	/// 	/// </summary>
	public class Merlin_vet_Razas : BaseModel
	{
		

	    /// <summary>
	    /// Links to Merlin_vet_Especies.IdEspecie only by value: a raza with IdEspecie 3 matches
	    /// the especie whose IdEspecie is 3 (decimal treats 3.0m as equal to 3m), and nothing here
	    /// checks that such an especie exists.
	    /// </summary>
	    private decimal _IdEspecie;
	    public decimal IdEspecie 
	    { 
	    	
	    	get { return _IdEspecie; } 
	    	set { SetProperty(ref _IdEspecie, value); }
	    }

	    private decimal _IdRaza;
	    public decimal IdRaza 
	    { 
	    	
	    	get { return _IdRaza; } 
	    	set { SetProperty(ref _IdRaza, value); }
	    }

	    private string _NombreRaza;
	    public string NombreRaza 
	    { 
	    	
	    	get { return _NombreRaza; } 
	    	set { SetProperty(ref _NombreRaza, value); }
	    }

	    private string _EspecificacionesRaza;
	    public string EspecificacionesRaza 
	    { 
	    	
	    	get { return _EspecificacionesRaza; } 
	    	set { SetProperty(ref _EspecificacionesRaza, value); }
	    }

	    private string _IdArchivoFoto;
	    public string IdArchivoFoto 
	    { 
	    	
	    	get { return _IdArchivoFoto; } 
	    	set { SetProperty(ref _IdArchivoFoto, value); }
	    }
	    public Merlin_vet_Razas()
	    {
			
			Merlin_vet_pacientes = new ObservableCollection<Merlin_vet_pacientes>();
	    }


	    #region children

		/// <summary>
		/// Not set by the constructor, so it stays null until a caller assigns it, and nothing in
		/// this class keeps it in step with that especie's Merlin_vet_Razas collection.
		/// </summary>
		private Merlin_vet_Especies _Merlin_vet_Especies;

    	[SQLite.Ignore]
       public virtual Merlin_vet_Especies Merlin_vet_Especies
       {
           get
           {
               return _Merlin_vet_Especies;
           }
    
           set
           {
               SetProperty(ref _Merlin_vet_Especies, value);
           }
           
       }

		private ObservableCollection<Merlin_vet_pacientes> _Merlin_vet_pacientes;
    	[SQLite.Ignore]
        public virtual ObservableCollection<Merlin_vet_pacientes> Merlin_vet_pacientes
        {
            get{ return _Merlin_vet_pacientes; }
            set { SetProperty(ref _Merlin_vet_pacientes, value); }
        }
		#endregion

	}
}
