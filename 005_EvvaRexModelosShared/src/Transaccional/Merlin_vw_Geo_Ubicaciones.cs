/*
 * Flat record for a single geographic entry: a short category id and description, code strings, a
 * name, a parent code, a short level number, flags, a location text and temporary code strings.
 * Every setter goes through the inherited SetProperty. A hierarchy is expressed only by
 * StrCodigoGeoParent holding another entry's StrCodigoGeo. Nothing here follows or checks that
 * link.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_Geo_Ubicaciones
	/// 	/// 
	/// </summary>
	public class Merlin_vw_Geo_Ubicaciones : BaseModel
	{
	    

	    /// <summary>
	    /// IntIdCategoria and IntNivel are short, limited to -32768 through 32767, so assigning an
	    /// int needs an explicit cast.
	    /// </summary>
	    private short _IntIdCategoria;
	    public short IntIdCategoria 
	    { 
	    	
	    	get { return _IntIdCategoria; } 
	    	set { SetProperty(ref _IntIdCategoria, value); }
	    }

	    private string _StrDescripcionCategoria;
	    public string StrDescripcionCategoria 
	    { 
	    	
	    	get { return _StrDescripcionCategoria; } 
	    	set { SetProperty(ref _StrDescripcionCategoria, value); }
	    }

	    private string _StrCodigoGeo;
	    public string StrCodigoGeo 
	    { 
	    	
	    	get { return _StrCodigoGeo; } 
	    	set { SetProperty(ref _StrCodigoGeo, value); }
	    }

	    private string _StrCodigoGeo2;
	    public string StrCodigoGeo2 
	    { 
	    	
	    	get { return _StrCodigoGeo2; } 
	    	set { SetProperty(ref _StrCodigoGeo2, value); }
	    }

	    private string _StrNombregeografico;
	    public string StrNombregeografico 
	    { 
	    	
	    	get { return _StrNombregeografico; } 
	    	set { SetProperty(ref _StrNombregeografico, value); }
	    }

	    private string _StrCodigoGeoParent;
	    public string StrCodigoGeoParent 
	    { 
	    	
	    	get { return _StrCodigoGeoParent; } 
	    	set { SetProperty(ref _StrCodigoGeoParent, value); }
	    }

	    private short _IntNivel;
	    public short IntNivel 
	    { 
	    	
	    	get { return _IntNivel; } 
	    	set { SetProperty(ref _IntNivel, value); }
	    }

	    private bool _BitSeleccionable;
	    public bool BitSeleccionable 
	    { 
	    	
	    	get { return _BitSeleccionable; } 
	    	set { SetProperty(ref _BitSeleccionable, value); }
	    }

	    private string _StrUbicacionGeografica;
	    public string StrUbicacionGeografica 
	    { 
	    	
	    	get { return _StrUbicacionGeografica; } 
	    	set { SetProperty(ref _StrUbicacionGeografica, value); }
	    }

	    private string _StrCodigoInternacional;
	    public string StrCodigoInternacional 
	    { 
	    	
	    	get { return _StrCodigoInternacional; } 
	    	set { SetProperty(ref _StrCodigoInternacional, value); }
	    }

	    /// <summary>
	    /// bool?, so null, true and false are three separate states, while BitSeleccionable is a
	    /// plain bool that defaults to false.
	    /// </summary>
	    private bool? _BitGrabar;
	    public bool? BitGrabar 
	    { 
	    	
	    	get { return _BitGrabar; } 
	    	set { SetProperty(ref _BitGrabar, value); }
	    }

	    /// <summary>
	    /// The Tmp pair mirrors StrCodigoGeo and StrCodigoGeoParent as separate members; nothing
	    /// here copies one into the other, so a caller using them must fill both itself.
	    /// </summary>
	    private string _StrCodigoGeoTmp;
	    public string StrCodigoGeoTmp 
	    { 
	    	
	    	get { return _StrCodigoGeoTmp; } 
	    	set { SetProperty(ref _StrCodigoGeoTmp, value); }
	    }

	    private string _StrCodigoGeoParentTmp;
	    public string StrCodigoGeoParentTmp 
	    { 
	    	
	    	get { return _StrCodigoGeoParentTmp; } 
	    	set { SetProperty(ref _StrCodigoGeoParentTmp, value); }
	    }
	}
}
