using EvvaRex.Modelos.Shared.Base;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_Tickets_States: BaseModel
    {
        

        public segu_Tickets_States()
        {
            this.segu_Tickets  = new ObservableCollection<segu_Tickets>();
        }

     #region Propiedades

    private Int32 _TicketState;
    		
    private string _StateName;
    		
		public Int32 TicketState
		{
			get { return _TicketState; }
			set { SetProperty(ref _TicketState, value,"TicketState"); }
		}
		public string StateName
		{
			get { return _StateName; }
			set { SetProperty(ref _StateName, value,"StateName"); }
		}

		#endregion		
	
        
        #region Propiedades de Navegacion
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual ObservableCollection<segu_Tickets> segu_Tickets
        {
            get{ return _segu_Tickets; }
            set { SetProperty(ref _segu_Tickets, value, "segu_Tickets"); }
        }

        private ObservableCollection<segu_Tickets> _segu_Tickets;

    
        #endregion
    }
}
