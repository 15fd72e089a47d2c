using EvvaRex.Modelos.Shared.Base;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_objetos_contexto: BaseModel
    {
        public segu_objetos_contexto(){}

     #region Propiedades

    private string _ObpNombre;
    		
    private string _StrContexto;
    		
    private string _StrModoOperacion;
    		
    private string _StrUsuarioCrea;
    		
    private DateTime _DatFechaCrea;
    		
		public string ObpNombre
		{
			get { return _ObpNombre; }
			set { SetProperty(ref _ObpNombre, value,"ObpNombre"); }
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
		public string StrUsuarioCrea
		{
			get { return _StrUsuarioCrea; }
			set { SetProperty(ref _StrUsuarioCrea, value,"StrUsuarioCrea"); }
		}
		public DateTime DatFechaCrea
		{
			get { return _DatFechaCrea; }
			set { SetProperty(ref _DatFechaCrea, value,"DatFechaCrea"); }
		}

		#endregion		
	
        
        #region Propiedades de Navegacion
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual Segu_Contextos Segu_Contextos
        {
            get{ return _Segu_Contextos; }
            set { SetProperty(ref _Segu_Contextos, value, "Segu_Contextos"); }
        }

        private Segu_Contextos _Segu_Contextos;

    
        #endregion
    }
}
