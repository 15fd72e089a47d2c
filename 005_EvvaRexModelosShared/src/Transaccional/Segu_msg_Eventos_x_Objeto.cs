using EvvaRex.Modelos.Shared.Base;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Segu_msg_Eventos_x_Objeto: BaseModel
    {
        public Segu_msg_Eventos_x_Objeto(){}

     #region Propiedades

    private string _ObpNombre;
    		
    private Int32 _IntIdEvent;
    		
    private string _StrEventHandler;
    		
		public string ObpNombre
		{
			get { return _ObpNombre; }
			set { SetProperty(ref _ObpNombre, value,"ObpNombre"); }
		}
		public Int32 IntIdEvent
		{
			get { return _IntIdEvent; }
			set { SetProperty(ref _IntIdEvent, value,"IntIdEvent"); }
		}
		public string StrEventHandler
		{
			get { return _StrEventHandler; }
			set { SetProperty(ref _StrEventHandler, value,"StrEventHandler"); }
		}

		#endregion		
	
        
        #region Propiedades de Navegacion
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual segu_msg_eventos segu_msg_eventos
        {
            get{ return _segu_msg_eventos; }
            set { SetProperty(ref _segu_msg_eventos, value, "segu_msg_eventos"); }
        }

        private segu_msg_eventos _segu_msg_eventos;

    
        #endregion
    }
}
