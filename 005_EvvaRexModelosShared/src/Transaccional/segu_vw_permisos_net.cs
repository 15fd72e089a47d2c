/*
 * A five-property BaseModel row holding a decimal oGrIdGrupo, the ObpNombre and ObjNombre strings
 * and two bool flags. Each setter forwards through SetProperty with its property name as a
 * literal.
 */
using EvvaRex.Modelos.Shared.Base;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_vw_permisos_net: BaseModel
    {
        public segu_vw_permisos_net(){}

     #region Propiedades

    private decimal _oGrIdGrupo;
    		
    private string _ObpNombre;
    		
    private string _ObjNombre;
    		
    /// <summary>
    /// Plain bool, so an unset row reads false rather than null, unlike the nullable oGrAllowed on
    /// segu_vw_Permisos.
    /// </summary>
    private bool _oGrAllowed;
    		
    private bool _Supervised;
    		
		public decimal oGrIdGrupo
		{
			get { return _oGrIdGrupo; }
			set { SetProperty(ref _oGrIdGrupo, value,"oGrIdGrupo"); }
		}
		public string ObpNombre
		{
			get { return _ObpNombre; }
			set { SetProperty(ref _ObpNombre, value,"ObpNombre"); }
		}
		public string ObjNombre
		{
			get { return _ObjNombre; }
			set { SetProperty(ref _ObjNombre, value,"ObjNombre"); }
		}
		public bool oGrAllowed
		{
			get { return _oGrAllowed; }
			set { SetProperty(ref _oGrAllowed, value,"oGrAllowed"); }
		}
		public bool Supervised
		{
			get { return _Supervised; }
			set { SetProperty(ref _Supervised, value,"Supervised"); }
		}

		#endregion		
	
    }
}
