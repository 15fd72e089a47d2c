using EvvaRex.Modelos.Shared.Base;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_Tickets: BaseModel
    {
        

        public segu_Tickets()
        {
        }

     #region Propiedades

    private decimal _TicketId;
    		
    private string _MethodName;
    		
    private string _RequestBy;
    		
    private DateTime _RequestDate;
    		
    private string _ApprovedBy;
    		
    private DateTime? _ApprovedDate;
    		
    private Int32 _TicketState;
    		
    private string _RequestGuid;
    		
    private string _DocumentKey;
    		
		public decimal TicketId
		{
			get { return _TicketId; }
			set { SetProperty(ref _TicketId, value,"TicketId"); }
		}
		public string MethodName
		{
			get { return _MethodName; }
			set { SetProperty(ref _MethodName, value,"MethodName"); }
		}
		public string RequestBy
		{
			get { return _RequestBy; }
			set { SetProperty(ref _RequestBy, value,"RequestBy"); }
		}
		public DateTime RequestDate
		{
			get { return _RequestDate; }
			set { SetProperty(ref _RequestDate, value,"RequestDate"); }
		}
		public string ApprovedBy
		{
			get { return _ApprovedBy; }
			set { SetProperty(ref _ApprovedBy, value,"ApprovedBy"); }
		}
		public DateTime? ApprovedDate
		{
			get { return _ApprovedDate; }
			set { SetProperty(ref _ApprovedDate, value,"ApprovedDate"); }
		}
		public Int32 TicketState
		{
			get { return _TicketState; }
			set { SetProperty(ref _TicketState, value,"TicketState"); }
		}
		public string RequestGuid
		{
			get { return _RequestGuid; }
			set { SetProperty(ref _RequestGuid, value,"RequestGuid"); }
		}
		public string DocumentKey
		{
			get { return _DocumentKey; }
			set { SetProperty(ref _DocumentKey, value,"DocumentKey"); }
		}

		#endregion		
	
        
        #region Propiedades de Navegacion
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual segu_Tickets_States segu_Tickets_States
        {
            get{ return _segu_Tickets_States; }
            set { SetProperty(ref _segu_Tickets_States, value, "segu_Tickets_States"); }
        }

        private segu_Tickets_States _segu_Tickets_States;

    
        #endregion
    }
}
