/*
 * Flat record of an integer mesa id, a decimal concepto id and three nullable decimal quantities,
 * each setter routed through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_BR_PlatosMesa_PorAsignarAgrupado
	/// 	/// 
	/// </summary>
	public class Merlin_vw_BR_PlatosMesa_PorAsignarAgrupado : BaseModel
	{
	    

	    private int _IntIdMesa;
	    public int IntIdMesa 
	    { 
	    	
	    	get { return _IntIdMesa; } 
	    	set { SetProperty(ref _IntIdMesa, value); }
	    }

	    private decimal _NumIdConcepto;
	    public decimal NumIdConcepto 
	    { 
	    	
	    	get { return _NumIdConcepto; } 
	    	set { SetProperty(ref _NumIdConcepto, value); }
	    }

	    private decimal? _NumCantidad;
	    public decimal? NumCantidad 
	    { 
	    	
	    	get { return _NumCantidad; } 
	    	set { SetProperty(ref _NumCantidad, value); }
	    }

	    private decimal? _NumCantidadAsignada;
	    public decimal? NumCantidadAsignada 
	    { 
	    	
	    	get { return _NumCantidadAsignada; } 
	    	set { SetProperty(ref _NumCantidadAsignada, value); }
	    }

	    /// <summary>
	    /// Stored on its own, not computed: nothing here keeps it equal to NumCantidad minus
	    /// NumCantidadAsignada. A caller that computes it should note C# lifted arithmetic, where 5
	    /// minus a null NumCantidadAsignada gives null, not 5.
	    /// </summary>
	    private decimal? _NumCantidadPorAsignar;
	    public decimal? NumCantidadPorAsignar 
	    { 
	    	
	    	get { return _NumCantidadPorAsignar; } 
	    	set { SetProperty(ref _NumCantidadPorAsignar, value); }
	    }
	}
}
