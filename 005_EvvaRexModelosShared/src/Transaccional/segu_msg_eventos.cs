using EvvaRex.Modelos.Shared.Base;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_msg_eventos: BaseModel
    {
        

        public segu_msg_eventos()
        {
            this.Segu_msg_Eventos_x_Objeto  = new ObservableCollection<Segu_msg_Eventos_x_Objeto>();
        }

     #region Propiedades

    private Int32 _IntIdEvent;
    		
    private string _StrEventName;
    		
    private string _StrEventDescription;
    		
		public Int32 IntIdEvent
		{
			get { return _IntIdEvent; }
			set { SetProperty(ref _IntIdEvent, value,"IntIdEvent"); }
		}
		public string StrEventName
		{
			get { return _StrEventName; }
			set { SetProperty(ref _StrEventName, value,"StrEventName"); }
		}
		public string StrEventDescription
		{
			get { return _StrEventDescription; }
			set { SetProperty(ref _StrEventDescription, value,"StrEventDescription"); }
		}

		#endregion		
	
        
        #region Propiedades de Navegacion
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual ObservableCollection<Segu_msg_Eventos_x_Objeto> Segu_msg_Eventos_x_Objeto
        {
            get{ return _Segu_msg_Eventos_x_Objeto; }
            set { SetProperty(ref _Segu_msg_Eventos_x_Objeto, value, "Segu_msg_Eventos_x_Objeto"); }
        }

        private ObservableCollection<Segu_msg_Eventos_x_Objeto> _Segu_msg_Eventos_x_Objeto;

    
        #endregion
    }
}
