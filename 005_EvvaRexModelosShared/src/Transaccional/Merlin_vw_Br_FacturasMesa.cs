/*
 * Flat record of two integer ids and three document id strings, the same five members by name and
 * type found in Merlin_vw_BR_ComensalesMesa, without its name, quantity and image link. Every
 * setter goes through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_Br_FacturasMesa
	/// 	/// 
	/// </summary>
	public class Merlin_vw_Br_FacturasMesa : BaseModel
	{
	    

	    private int _IntIdMesa;
	    public int IntIdMesa 
	    { 
	    	
	    	get { return _IntIdMesa; } 
	    	set { SetProperty(ref _IntIdMesa, value); }
	    }

	    private int _IntIdComensal;
	    public int IntIdComensal 
	    { 
	    	
	    	get { return _IntIdComensal; } 
	    	set { SetProperty(ref _IntIdComensal, value); }
	    }

	    /// <summary>
	    /// The three document ids start as null until set, which callers must allow for when
	    /// comparing or concatenating them.
	    /// </summary>
	    private string _StrIdDocumentoFactura;
	    public string StrIdDocumentoFactura 
	    { 
	    	
	    	get { return _StrIdDocumentoFactura; } 
	    	set { SetProperty(ref _StrIdDocumentoFactura, value); }
	    }

	    private string _StrIdDocumentoCaja;
	    public string StrIdDocumentoCaja 
	    { 
	    	
	    	get { return _StrIdDocumentoCaja; } 
	    	set { SetProperty(ref _StrIdDocumentoCaja, value); }
	    }

	    private string _StrIdDocumentoCxC;
	    public string StrIdDocumentoCxC 
	    { 
	    	
	    	get { return _StrIdDocumentoCxC; } 
	    	set { SetProperty(ref _StrIdDocumentoCxC, value); }
	    }
	}
}
