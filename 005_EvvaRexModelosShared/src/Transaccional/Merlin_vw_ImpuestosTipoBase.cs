/*
 * Holds a single string, StrTipoBase, whose setter goes through the inherited SetProperty;
 * Merlin_vw_Impuestos_x_ConceptoModulo carries a member of the same name and type.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_ImpuestosTipoBase
	/// 	/// 
	/// </summary>
	public class Merlin_vw_ImpuestosTipoBase : BaseModel
	{
	    

	    private string _StrTipoBase;
	    public string StrTipoBase 
	    { 
	    	
	    	get { return _StrTipoBase; } 
	    	set { SetProperty(ref _StrTipoBase, value); }
	    }
	}
}
