/*
 * Flat record that carries code and name strings for levels 3, 2 and 1 at once, plus an
 * international code. Merlin_vw_Geo_Ubicaciones holds a single level with a parent code instead.
 * Every setter goes through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_GeoUbicaciones_tres_Niveles
	/// 	/// 
	/// </summary>
	public class Merlin_vw_GeoUbicaciones_tres_Niveles : BaseModel
	{
	    

	    /// <summary>
	    /// Members run from level 3 down to level 1; the codes are strings, so they compare by
	    /// exact text and leading zeros keep 05 and 5 distinct.
	    /// </summary>
	    private string _StrCodigoGeoNivel3;
	    public string StrCodigoGeoNivel3 
	    { 
	    	
	    	get { return _StrCodigoGeoNivel3; } 
	    	set { SetProperty(ref _StrCodigoGeoNivel3, value); }
	    }

	    private string _StrNombregeograficoNivel3;
	    public string StrNombregeograficoNivel3 
	    { 
	    	
	    	get { return _StrNombregeograficoNivel3; } 
	    	set { SetProperty(ref _StrNombregeograficoNivel3, value); }
	    }

	    private string _StrCodigoGeoNivel2;
	    public string StrCodigoGeoNivel2 
	    { 
	    	
	    	get { return _StrCodigoGeoNivel2; } 
	    	set { SetProperty(ref _StrCodigoGeoNivel2, value); }
	    }

	    private string _StrNombregeograficoNivel2;
	    public string StrNombregeograficoNivel2 
	    { 
	    	
	    	get { return _StrNombregeograficoNivel2; } 
	    	set { SetProperty(ref _StrNombregeograficoNivel2, value); }
	    }

	    private string _StrCodigoGeoNivel1;
	    public string StrCodigoGeoNivel1 
	    { 
	    	
	    	get { return _StrCodigoGeoNivel1; } 
	    	set { SetProperty(ref _StrCodigoGeoNivel1, value); }
	    }

	    private string _StrNombregeograficoNivel1;
	    public string StrNombregeograficoNivel1 
	    { 
	    	
	    	get { return _StrNombregeograficoNivel1; } 
	    	set { SetProperty(ref _StrNombregeograficoNivel1, value); }
	    }
	    /// <summary>
	    /// Declared without the private keyword, which in C# still makes the field private by
	    /// default.
	    /// </summary>
	    string _StrCodigoInternacional;
	    public string StrCodigoInternacional
	    {
	        get { return _StrCodigoInternacional; }
	        set { SetProperty(ref _StrCodigoInternacional, value); }
	    }
	}
}
