/*
 * Flat record of a document id string, a decimal concepto id, two flags and a decimal quantity,
 * with each setter routed through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_BR_ItemsAProducir
	/// 	/// 
	/// </summary>
	public class Merlin_vw_BR_ItemsAProducir : BaseModel
	{
	    

	    private string _StrIdDocumento;
	    public string StrIdDocumento 
	    { 
	    	
	    	get { return _StrIdDocumento; } 
	    	set { SetProperty(ref _StrIdDocumento, value); }
	    }

	    private decimal _NumIdConcepto;
	    public decimal NumIdConcepto 
	    { 
	    	
	    	get { return _NumIdConcepto; } 
	    	set { SetProperty(ref _NumIdConcepto, value); }
	    }

	    /// <summary>
	    /// Both flags are plain bool, so an unset value reads as false and cannot be told apart
	    /// from an explicit false; NumCantidad likewise defaults to 0, unlike the nullable
	    /// quantities in the mesa records.
	    /// </summary>
	    private bool _BitProducido;
	    public bool BitProducido 
	    { 
	    	
	    	get { return _BitProducido; } 
	    	set { SetProperty(ref _BitProducido, value); }
	    }

	    private bool _BitGenerarOPAlvender;
	    public bool BitGenerarOPAlvender 
	    { 
	    	
	    	get { return _BitGenerarOPAlvender; } 
	    	set { SetProperty(ref _BitGenerarOPAlvender, value); }
	    }

	    private decimal _NumCantidad;
	    public decimal NumCantidad 
	    { 
	    	
	    	get { return _NumCantidad; } 
	    	set { SetProperty(ref _NumCantidad, value); }
	    }
	}
}
