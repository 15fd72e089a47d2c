using EvvaRex.Modelos.Shared.Base;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_objetos: BaseModel
    {
        

        public segu_objetos()
        {
            this.segu_Objetos_grupo  = new ObservableCollection<segu_Objetos_grupo>();
        }

     #region Propiedades

    private decimal _ObjIdAplicacion;
    		
    private decimal _ObjIdObjetoPrincipal;
    		
    private decimal _ObjId;
    		
    private string _ObjObjetoParent;
    		
    private string _ObjFullPath;
    		
    private string _ObjNombre;
    		
    private string _ObjObjetoClaseBase;
    		
    private string _ObjParentClaseBase;
    		
    private string _ObjToolTipText;
    		
    private string _ObjComment;
    		
    private short _ObjNivel;
    		
    private decimal _ObjSecuencia;
    		
    private string _ObjUsuarioCrea;
    		
    private DateTime _ObjFechaCrea;
    		
    private string _ObjUsuarioModifica;
    		
    private DateTime? _ObjFechaModifica;
    		
    private bool _BitSecuritySchema;
    		
    private bool _BitPermiteArgot;
    		
    private string _hlp_link;
    		
    private bool _Supervised;
    		
		public decimal ObjIdAplicacion
		{
			get { return _ObjIdAplicacion; }
			set { SetProperty(ref _ObjIdAplicacion, value,"ObjIdAplicacion"); }
		}
		public decimal ObjIdObjetoPrincipal
		{
			get { return _ObjIdObjetoPrincipal; }
			set { SetProperty(ref _ObjIdObjetoPrincipal, value,"ObjIdObjetoPrincipal"); }
		}
		public decimal ObjId
		{
			get { return _ObjId; }
			set { SetProperty(ref _ObjId, value,"ObjId"); }
		}
		public string ObjObjetoParent
		{
			get { return _ObjObjetoParent; }
			set { SetProperty(ref _ObjObjetoParent, value,"ObjObjetoParent"); }
		}
		public string ObjFullPath
		{
			get { return _ObjFullPath; }
			set { SetProperty(ref _ObjFullPath, value,"ObjFullPath"); }
		}
		public string ObjNombre
		{
			get { return _ObjNombre; }
			set { SetProperty(ref _ObjNombre, value,"ObjNombre"); }
		}
		public string ObjObjetoClaseBase
		{
			get { return _ObjObjetoClaseBase; }
			set { SetProperty(ref _ObjObjetoClaseBase, value,"ObjObjetoClaseBase"); }
		}
		public string ObjParentClaseBase
		{
			get { return _ObjParentClaseBase; }
			set { SetProperty(ref _ObjParentClaseBase, value,"ObjParentClaseBase"); }
		}
		public string ObjToolTipText
		{
			get { return _ObjToolTipText; }
			set { SetProperty(ref _ObjToolTipText, value,"ObjToolTipText"); }
		}
		public string ObjComment
		{
			get { return _ObjComment; }
			set { SetProperty(ref _ObjComment, value,"ObjComment"); }
		}
		public short ObjNivel
		{
			get { return _ObjNivel; }
			set { SetProperty(ref _ObjNivel, value,"ObjNivel"); }
		}
		public decimal ObjSecuencia
		{
			get { return _ObjSecuencia; }
			set { SetProperty(ref _ObjSecuencia, value,"ObjSecuencia"); }
		}
		public string ObjUsuarioCrea
		{
			get { return _ObjUsuarioCrea; }
			set { SetProperty(ref _ObjUsuarioCrea, value,"ObjUsuarioCrea"); }
		}
		public DateTime ObjFechaCrea
		{
			get { return _ObjFechaCrea; }
			set { SetProperty(ref _ObjFechaCrea, value,"ObjFechaCrea"); }
		}
		public string ObjUsuarioModifica
		{
			get { return _ObjUsuarioModifica; }
			set { SetProperty(ref _ObjUsuarioModifica, value,"ObjUsuarioModifica"); }
		}
		public DateTime? ObjFechaModifica
		{
			get { return _ObjFechaModifica; }
			set { SetProperty(ref _ObjFechaModifica, value,"ObjFechaModifica"); }
		}
		public bool BitSecuritySchema
		{
			get { return _BitSecuritySchema; }
			set { SetProperty(ref _BitSecuritySchema, value,"BitSecuritySchema"); }
		}
		public bool BitPermiteArgot
		{
			get { return _BitPermiteArgot; }
			set { SetProperty(ref _BitPermiteArgot, value,"BitPermiteArgot"); }
		}
		public string hlp_link
		{
			get { return _hlp_link; }
			set { SetProperty(ref _hlp_link, value,"hlp_link"); }
		}
		public bool Supervised
		{
			get { return _Supervised; }
			set { SetProperty(ref _Supervised, value,"Supervised"); }
		}

		#endregion		
	
        
        #region Propiedades de Navegacion
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual segu_aplicacion segu_aplicacion
        {
            get{ return _segu_aplicacion; }
            set { SetProperty(ref _segu_aplicacion, value, "segu_aplicacion"); }
        }

        private segu_aplicacion _segu_aplicacion;

    
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual ObservableCollection<segu_Objetos_grupo> segu_Objetos_grupo
        {
            get{ return _segu_Objetos_grupo; }
            set { SetProperty(ref _segu_Objetos_grupo, value, "segu_Objetos_grupo"); }
        }

        private ObservableCollection<segu_Objetos_grupo> _segu_Objetos_grupo;

    
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual segu_objetos_principales segu_objetos_principales
        {
            get{ return _segu_objetos_principales; }
            set { SetProperty(ref _segu_objetos_principales, value, "segu_objetos_principales"); }
        }

        private segu_objetos_principales _segu_objetos_principales;

    
        #endregion
    }
}
