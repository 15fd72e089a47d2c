/*
 * Flat record of a decimal transaction id, a search key string, a document id string and a decimal
 * document number, with every setter routed through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_GuiaTpteInfoBasica
	/// 	/// 
	/// </summary>
	public class Merlin_vw_GuiaTpteInfoBasica : BaseModel
	{
	    

	    private decimal _NumIdTransaccion;
	    public decimal NumIdTransaccion 
	    { 
	    	
	    	get { return _NumIdTransaccion; } 
	    	set { SetProperty(ref _NumIdTransaccion, value); }
	    }

	    private string _StrSearchKey;
	    public string StrSearchKey 
	    { 
	    	
	    	get { return _StrSearchKey; } 
	    	set { SetProperty(ref _StrSearchKey, value); }
	    }

	    private string _StrIdDocumentoRemision;
	    public string StrIdDocumentoRemision 
	    { 
	    	
	    	get { return _StrIdDocumentoRemision; } 
	    	set { SetProperty(ref _StrIdDocumentoRemision, value); }
	    }

	    /// <summary>
	    /// Decimal and non-nullable, so an unset number reads as 0; merlin_vw_Br_PedidosEnMesa
	    /// carries a member with the same name and type.
	    /// </summary>
	    private decimal _NumDocumentonumero;
	    public decimal NumDocumentonumero 
	    { 
	    	
	    	get { return _NumDocumentonumero; } 
	    	set { SetProperty(ref _NumDocumentonumero, value); }
	    }
	}
}
