/*
 * A flat BaseModel record with five properties and no constructor or navigation properties of its
 * own. Each setter hands its backing field, the new value and the property's own name as a string
 * literal to SetProperty. A renamed property must therefore have its literal renamed with it.
 */
using EvvaRex.Modelos.Shared.Base;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_Estaciones: BaseModel
    {

     #region Propiedades

    private string _StrNombreEstacion;
    		
    private string _StrUsuarioRegistra;
    		
    /// <summary>
    /// Non-nullable, so a record whose DatFechaRegistra is never set holds DateTime.MinValue, while
    /// DatFechaUltimoAcceso stays null until assigned.
    /// </summary>
    private DateTime _DatFechaRegistra;
    		
    private string _StrUsuarioUltimo;
    		
    private DateTime? _DatFechaUltimoAcceso;
    		
		public string StrNombreEstacion
		{
			get { return _StrNombreEstacion; }
			set { SetProperty(ref _StrNombreEstacion, value,"StrNombreEstacion"); }
		}
		public string StrUsuarioRegistra
		{
			get { return _StrUsuarioRegistra; }
			set { SetProperty(ref _StrUsuarioRegistra, value,"StrUsuarioRegistra"); }
		}
		public DateTime DatFechaRegistra
		{
			get { return _DatFechaRegistra; }
			set { SetProperty(ref _DatFechaRegistra, value,"DatFechaRegistra"); }
		}
		public string StrUsuarioUltimo
		{
			get { return _StrUsuarioUltimo; }
			set { SetProperty(ref _StrUsuarioUltimo, value,"StrUsuarioUltimo"); }
		}
		public DateTime? DatFechaUltimoAcceso
		{
			get { return _DatFechaUltimoAcceso; }
			set { SetProperty(ref _DatFechaUltimoAcceso, value,"DatFechaUltimoAcceso"); }
		}

		#endregion		
	
    }
}
