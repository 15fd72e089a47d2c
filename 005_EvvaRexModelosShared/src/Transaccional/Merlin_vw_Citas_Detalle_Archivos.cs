/*
 * Flat record of cita header and detail ids, an XML file string, a plantilla id and description, a
 * nullable print flag, a nullable tercero id, a folio id and a signed flag. Every setter goes
 * through the inherited SetProperty, and the members shared with Merlin_vw_Citas_Archivos keep the
 * same names and types there.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_Citas_Detalle_Archivos
	/// 	/// 
	/// </summary>
	public class Merlin_vw_Citas_Detalle_Archivos : BaseModel
	{
	    

	    private decimal _NumIdEncCita;
	    public decimal NumIdEncCita 
	    { 
	    	
	    	get { return _NumIdEncCita; } 
	    	set { SetProperty(ref _NumIdEncCita, value); }
	    }

	    private decimal _NumIdDetCita;
	    public decimal NumIdDetCita 
	    { 
	    	
	    	get { return _NumIdDetCita; } 
	    	set { SetProperty(ref _NumIdDetCita, value); }
	    }

	    private string _StrArchivoHistorialXML;
	    public string StrArchivoHistorialXML 
	    { 
	    	
	    	get { return _StrArchivoHistorialXML; } 
	    	set { SetProperty(ref _StrArchivoHistorialXML, value); }
	    }

	    /// <summary>
	    /// int here as in Merlin_vw_Citas_Archivos, so the two can be copied without conversion.
	    /// </summary>
	    private int _NumIdPlantilla;
	    public int NumIdPlantilla 
	    { 
	    	
	    	get { return _NumIdPlantilla; } 
	    	set { SetProperty(ref _NumIdPlantilla, value); }
	    }

	    private string _StrDescripcionPlantilla;
	    public string StrDescripcionPlantilla 
	    { 
	    	
	    	get { return _StrDescripcionPlantilla; } 
	    	set { SetProperty(ref _StrDescripcionPlantilla, value); }
	    }

	    /// <summary>
	    /// bool? gives three states, with null for not set; a test written as Imprimir == true
	    /// treats null as false, while reading .Value on null throws.
	    /// </summary>
	    private bool? _Imprimir;
	    public bool? Imprimir 
	    { 
	    	
	    	get { return _Imprimir; } 
	    	set { SetProperty(ref _Imprimir, value); }
	    }

	    private decimal? _NumIdTercero;
	    public decimal? NumIdTercero 
	    { 
	    	
	    	get { return _NumIdTercero; } 
	    	set { SetProperty(ref _NumIdTercero, value); }
	    }

	    private decimal _NumIdFolio;
	    public decimal NumIdFolio 
	    { 
	    	
	    	get { return _NumIdFolio; } 
	    	set { SetProperty(ref _NumIdFolio, value); }
	    }

	    private bool _BitFirmado;
	    public bool BitFirmado 
	    { 
	    	
	    	get { return _BitFirmado; } 
	    	set { SetProperty(ref _BitFirmado, value); }
	    }
	}
}
