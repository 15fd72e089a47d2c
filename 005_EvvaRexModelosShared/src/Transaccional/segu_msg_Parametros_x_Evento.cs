/*
 * A BaseModel record pairing an IntIdEvent with one StrParametro string and an IntSecuencia
 * number. Each setter forwards through SetProperty with the property name spelled as a literal.
 */
using EvvaRex.Modelos.Shared.Base;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_msg_Parametros_x_Evento: BaseModel
    {
        public segu_msg_Parametros_x_Evento(){}

     #region Propiedades

    private Int32 _IntIdEvent;
    		
    private string _StrParametro;
    		
    /// <summary>
    /// Int32 with no nullable form, so an unset record carries 0 here, the same default as
    /// IntIdEvent.
    /// </summary>
    private Int32 _IntSecuencia;
    		
		public Int32 IntIdEvent
		{
			get { return _IntIdEvent; }
			set { SetProperty(ref _IntIdEvent, value,"IntIdEvent"); }
		}
		public string StrParametro
		{
			get { return _StrParametro; }
			set { SetProperty(ref _StrParametro, value,"StrParametro"); }
		}
		public Int32 IntSecuencia
		{
			get { return _IntSecuencia; }
			set { SetProperty(ref _IntSecuencia, value,"IntSecuencia"); }
		}

		#endregion		
	
    }
}
