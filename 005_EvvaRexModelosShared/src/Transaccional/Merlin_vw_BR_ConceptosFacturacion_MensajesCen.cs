/*
 * Flat record pairing an integer message id and a decimal concepto id with a short id, a name and
 * a message string; there is no logic beyond setters that go through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_BR_ConceptosFacturacion_MensajesCen
	/// 	/// 
	/// </summary>
	public class Merlin_vw_BR_ConceptosFacturacion_MensajesCen : BaseModel
	{
	    

	    private int _IntIdMensaje;
	    public int IntIdMensaje 
	    { 
	    	
	    	get { return _IntIdMensaje; } 
	    	set { SetProperty(ref _IntIdMensaje, value); }
	    }

	    private decimal _NumIdConcepto;
	    public decimal NumIdConcepto 
	    { 
	    	
	    	get { return _NumIdConcepto; } 
	    	set { SetProperty(ref _NumIdConcepto, value); }
	    }

	    /// <summary>
	    /// Declared short, so it holds -32768 to 32767; an int such as 40000 needs an explicit cast
	    /// and wraps to -25536 in an unchecked context.
	    /// </summary>
	    private short _IntIdCen;
	    public short IntIdCen 
	    { 
	    	
	    	get { return _IntIdCen; } 
	    	set { SetProperty(ref _IntIdCen, value); }
	    }

	    private string _StrNombreCEN;
	    public string StrNombreCEN 
	    { 
	    	
	    	get { return _StrNombreCEN; } 
	    	set { SetProperty(ref _StrNombreCEN, value); }
	    }

	    private string _StrMensajeCen;
	    public string StrMensajeCen 
	    { 
	    	
	    	get { return _StrMensajeCen; } 
	    	set { SetProperty(ref _StrMensajeCen, value); }
	    }
	}
}
