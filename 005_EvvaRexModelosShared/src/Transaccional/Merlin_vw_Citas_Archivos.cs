/*
 * Flat record joining ids of a tercero, a cita header and detail, a plantilla and a folio with an
 * XML file string, a signed flag, a description and two DateTime bounds. Every setter goes through
 * the inherited SetProperty. It holds every member of Merlin_vw_Citas_Detalle_Archivos except
 * Imprimir, with the same names and types. It adds the two dates and three more nullable decimal
 * ids.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_Citas_Archivos
	/// 	/// 
	/// </summary>
	public class Merlin_vw_Citas_Archivos : BaseModel
	{
	    

	    /// <summary>
	    /// Nullable, unlike the header and detail ids, so a row without a tercero keeps null rather
	    /// than 0.
	    /// </summary>
	    private decimal? _NumIdTercero;
	    public decimal? NumIdTercero 
	    { 
	    	
	    	get { return _NumIdTercero; } 
	    	set { SetProperty(ref _NumIdTercero, value); }
	    }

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

	    /// <summary>
	    /// Holds the XML as a plain string; nothing here parses or validates it, so malformed
	    /// content shows up only where a caller reads it.
	    /// </summary>
	    private string _StrArchivoHistorialXML;
	    public string StrArchivoHistorialXML 
	    { 
	    	
	    	get { return _StrArchivoHistorialXML; } 
	    	set { SetProperty(ref _StrArchivoHistorialXML, value); }
	    }

	    /// <summary>
	    /// Declared int while the other ids are decimal, so a plantilla id above 2147483647 cannot
	    /// be held here.
	    /// </summary>
	    private int _NumIdPlantilla;
	    public int NumIdPlantilla 
	    { 
	    	
	    	get { return _NumIdPlantilla; } 
	    	set { SetProperty(ref _NumIdPlantilla, value); }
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

	    private string _StrDescripcionPlantilla;
	    public string StrDescripcionPlantilla 
	    { 
	    	
	    	get { return _StrDescripcionPlantilla; } 
	    	set { SetProperty(ref _StrDescripcionPlantilla, value); }
	    }

	    /// <summary>
	    /// DateTime is a value type, so an unset bound holds DateTime.MinValue rather than null,
	    /// and nothing here checks that DatFechaIni is not after DatFechaFin.
	    /// </summary>
	    private DateTime _DatFechaIni;
	    public DateTime DatFechaIni 
	    { 
	    	
	    	get { return _DatFechaIni; } 
	    	set { SetProperty(ref _DatFechaIni, value); }
	    }

	    private DateTime _DatFechaFin;
	    public DateTime DatFechaFin 
	    { 
	    	
	    	get { return _DatFechaFin; } 
	    	set { SetProperty(ref _DatFechaFin, value); }
	    }

	    private decimal? _NumIdTerceroVendedor;
	    public decimal? NumIdTerceroVendedor 
	    { 
	    	
	    	get { return _NumIdTerceroVendedor; } 
	    	set { SetProperty(ref _NumIdTerceroVendedor, value); }
	    }

	    private decimal? _NumIdPacienteVeterinario;
	    public decimal? NumIdPacienteVeterinario 
	    { 
	    	
	    	get { return _NumIdPacienteVeterinario; } 
	    	set { SetProperty(ref _NumIdPacienteVeterinario, value); }
	    }

	    private decimal? _NumIdTerceroAseguradora;
	    public decimal? NumIdTerceroAseguradora 
	    { 
	    	
	    	get { return _NumIdTerceroAseguradora; } 
	    	set { SetProperty(ref _NumIdTerceroAseguradora, value); }
	    }
	}
}
