using EvvaRex.Modelos.Shared.Base;

using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Segu_Contextos: BaseModel
    {
        

        public Segu_Contextos()
        {
            this.Merlin_ParametrosEmpresa  = new ObservableCollection<Merlin_ParametrosEmpresa>();
            this.segu_objetos_contexto  = new ObservableCollection<segu_objetos_contexto>();
        }

     #region Propiedades

    private string _StrContexto;
    		
    private string _TxtDescripcion;
    		
    private bool _BitEsEstandar;
    		
		public string StrContexto
		{
			get { return _StrContexto; }
			set { SetProperty(ref _StrContexto, value,"StrContexto"); }
		}
		public string TxtDescripcion
		{
			get { return _TxtDescripcion; }
			set { SetProperty(ref _TxtDescripcion, value,"TxtDescripcion"); }
		}
		public bool BitEsEstandar
		{
			get { return _BitEsEstandar; }
			set { SetProperty(ref _BitEsEstandar, value,"BitEsEstandar"); }
		}

		#endregion		
	
        
        #region Propiedades de Navegacion
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual ObservableCollection<Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa
        {
            get{ return _Merlin_ParametrosEmpresa; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa, value, "Merlin_ParametrosEmpresa"); }
        }

        private ObservableCollection<Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa;

    
        
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual ObservableCollection<segu_objetos_contexto> segu_objetos_contexto
        {
            get{ return _segu_objetos_contexto; }
            set { SetProperty(ref _segu_objetos_contexto, value, "segu_objetos_contexto"); }
        }

        private ObservableCollection<segu_objetos_contexto> _segu_objetos_contexto;

    
        #endregion
    }
}
