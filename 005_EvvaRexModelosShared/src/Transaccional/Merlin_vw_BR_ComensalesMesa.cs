/*
 * Flat record of two integer ids, a name, an image link string and three document id strings, with
 * a nullable decimal quantity. It has no constructor logic or collections, and every setter hands
 * its backing field to the inherited SetProperty. Its two integer ids and three document id
 * strings match Merlin_vw_Br_FacturasMesa by name and type, so those values can be copied member
 * by member.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_BR_ComensalesMesa
	/// 	/// 
	/// </summary>
	public class Merlin_vw_BR_ComensalesMesa : BaseModel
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

	    private string _StrNombreComensal;
	    public string StrNombreComensal 
	    { 
	    	
	    	get { return _StrNombreComensal; } 
	    	set { SetProperty(ref _StrNombreComensal, value); }
	    }

	    /// <summary>
	    /// Nullable, so a missing quantity stays null instead of reading as 0; callers must check
	    /// HasValue before reading Value, which throws when empty.
	    /// </summary>
	    private decimal? _NumCantidad;
	    public decimal? NumCantidad 
	    { 
	    	
	    	get { return _NumCantidad; } 
	    	set { SetProperty(ref _NumCantidad, value); }
	    }

	    private string _StrLinkImagen;
	    public string StrLinkImagen 
	    { 
	    	
	    	get { return _StrLinkImagen; } 
	    	set { SetProperty(ref _StrLinkImagen, value); }
	    }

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
