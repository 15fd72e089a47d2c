/*
 * A flat BaseModel row of seventeen properties, with an empty constructor and no navigation
 * collections. It gathers in one record fields that the other models here keep on separate types:
 * ObpNombre and StrModoOperacion, ObjFullPath, ObjId, ObjNivel and ObjSecuencia, and StrContexto,
 * beside user and application keys. Each setter forwards its backing field, value and a literal
 * property name to SetProperty, so renaming a property means renaming that literal too.
 */
using EvvaRex.Modelos.Shared.Base;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_vw_Permisos: BaseModel
    {
        public segu_vw_Permisos(){}

     #region Propiedades

    private string _UgrnombreUsuario;
    		
    /// <summary>
    /// Decimal, like ObjIdAplicacion on segu_objetos, rather than an integer type.
    /// </summary>
    private decimal _UgrIdAplicacion;
    		
    private string _ObpNombre;
    		
    private string _ObjFullPath;
    		
    /// <summary>
    /// Nullable bool, so a row can carry true, false or no value at all; the same-named field on
    /// segu_vw_permisos_net is a plain bool and cannot be null.
    /// </summary>
    private bool? _oGrAllowed;
    		
    private string _ObjObjetoClaseBase;
    		
    private decimal _ObjId;
    		
    private decimal _ObjSecuencia;
    		
    private string _StrContexto;
    		
    private string _StrModoOperacion;
    		
    /// <summary>
    /// Nullable here, while segu_objetos keeps its flag under the name BitPermiteArgot as a
    /// non-nullable bool.
    /// </summary>
    private bool? _BitAplicaArgot;
    		
    private bool _BitSecuritySchema;
    		
    private bool _BitVolveraCargar;
    		
    /// <summary>
    /// Short, matching ObjNivel on segu_objetos, so any value above 32767 does not fit.
    /// </summary>
    private short _ObjNivel;
    		
    private string _hlp_link;
    		
    /// <summary>
    /// Nullable decimal that stays null when nothing is assigned, whereas ObjId and ObjSecuencia
    /// fall back to 0.
    /// </summary>
    private decimal? _HelpContextId;
    		
    private bool _Supervised;
    		
		public string UgrnombreUsuario
		{
			get { return _UgrnombreUsuario; }
			set { SetProperty(ref _UgrnombreUsuario, value,"UgrnombreUsuario"); }
		}
		public decimal UgrIdAplicacion
		{
			get { return _UgrIdAplicacion; }
			set { SetProperty(ref _UgrIdAplicacion, value,"UgrIdAplicacion"); }
		}
		public string ObpNombre
		{
			get { return _ObpNombre; }
			set { SetProperty(ref _ObpNombre, value,"ObpNombre"); }
		}
		public string ObjFullPath
		{
			get { return _ObjFullPath; }
			set { SetProperty(ref _ObjFullPath, value,"ObjFullPath"); }
		}
		public bool? oGrAllowed
		{
			get { return _oGrAllowed; }
			set { SetProperty(ref _oGrAllowed, value,"oGrAllowed"); }
		}
		public string ObjObjetoClaseBase
		{
			get { return _ObjObjetoClaseBase; }
			set { SetProperty(ref _ObjObjetoClaseBase, value,"ObjObjetoClaseBase"); }
		}
		public decimal ObjId
		{
			get { return _ObjId; }
			set { SetProperty(ref _ObjId, value,"ObjId"); }
		}
		public decimal ObjSecuencia
		{
			get { return _ObjSecuencia; }
			set { SetProperty(ref _ObjSecuencia, value,"ObjSecuencia"); }
		}
		public string StrContexto
		{
			get { return _StrContexto; }
			set { SetProperty(ref _StrContexto, value,"StrContexto"); }
		}
		public string StrModoOperacion
		{
			get { return _StrModoOperacion; }
			set { SetProperty(ref _StrModoOperacion, value,"StrModoOperacion"); }
		}
		public bool? BitAplicaArgot
		{
			get { return _BitAplicaArgot; }
			set { SetProperty(ref _BitAplicaArgot, value,"BitAplicaArgot"); }
		}
		public bool BitSecuritySchema
		{
			get { return _BitSecuritySchema; }
			set { SetProperty(ref _BitSecuritySchema, value,"BitSecuritySchema"); }
		}
		public bool BitVolveraCargar
		{
			get { return _BitVolveraCargar; }
			set { SetProperty(ref _BitVolveraCargar, value,"BitVolveraCargar"); }
		}
		public short ObjNivel
		{
			get { return _ObjNivel; }
			set { SetProperty(ref _ObjNivel, value,"ObjNivel"); }
		}
		public string hlp_link
		{
			get { return _hlp_link; }
			set { SetProperty(ref _hlp_link, value,"hlp_link"); }
		}
		public decimal? HelpContextId
		{
			get { return _HelpContextId; }
			set { SetProperty(ref _HelpContextId, value,"HelpContextId"); }
		}
		public bool Supervised
		{
			get { return _Supervised; }
			set { SetProperty(ref _Supervised, value,"Supervised"); }
		}

		#endregion		
	
    }
}
