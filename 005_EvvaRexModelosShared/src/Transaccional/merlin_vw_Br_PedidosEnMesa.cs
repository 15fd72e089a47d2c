/*
 * Flat record of an int mesa id, a document id string, a nullable decimal metric value, a decimal
 * document number and two flags, with every setter routed through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.merlin_vw_Br_PedidosEnMesa
	/// 	/// 
	/// </summary>
	public class merlin_vw_Br_PedidosEnMesa : BaseModel
	{
	    

	    private int _IntIdMesa;
	    public int IntIdMesa 
	    { 
	    	
	    	get { return _IntIdMesa; } 
	    	set { SetProperty(ref _IntIdMesa, value); }
	    }

	    private string _StrIdDocumento;
	    public string StrIdDocumento 
	    { 
	    	
	    	get { return _StrIdDocumento; } 
	    	set { SetProperty(ref _StrIdDocumento, value); }
	    }

	    private decimal? _NumValorMetrica;
	    public decimal? NumValorMetrica 
	    { 
	    	
	    	get { return _NumValorMetrica; } 
	    	set { SetProperty(ref _NumValorMetrica, value); }
	    }

	    private decimal _NumDocumentonumero;
	    public decimal NumDocumentonumero 
	    { 
	    	
	    	get { return _NumDocumentonumero; } 
	    	set { SetProperty(ref _NumDocumentonumero, value); }
	    }

	    /// <summary>
	    /// BitSeleccionado is bool? with a null state, while BitEstaCerrado is a plain bool that
	    /// reads false until set; a test such as BitSeleccionado == true counts null as not
	    /// selected.
	    /// </summary>
	    private bool? _BitSeleccionado;
	    public bool? BitSeleccionado 
	    { 
	    	
	    	get { return _BitSeleccionado; } 
	    	set { SetProperty(ref _BitSeleccionado, value); }
	    }

	    private bool _BitEstaCerrado;
	    public bool BitEstaCerrado 
	    { 
	    	
	    	get { return _BitEstaCerrado; } 
	    	set { SetProperty(ref _BitEstaCerrado, value); }
	    }
	}
}
