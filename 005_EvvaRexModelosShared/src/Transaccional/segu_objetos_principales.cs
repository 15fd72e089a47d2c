using EvvaRex.Modelos.Shared.Base;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_objetos_principales: BaseModel
    {
        

        public segu_objetos_principales()
        {
            this.segu_objetos  = new ObservableCollection<segu_objetos>();
        }

     #region Propiedades

    private decimal _ObpId;
    		
    private string _ObpNombre;
    		
    private string _ObpModulo;
    		
    private string _ObpUsuarioCrea;
    		
    private DateTime _ObpFechaCrea;
    		
    private string _ObpUsuarioModifica;
    		
    private DateTime? _ObpFechaModifica;
    		
    private string _StrModoOperacion;
    		
    private bool _BitVolveraCargar;
    		
    private bool _BitMessengerListener;
    		
		public decimal ObpId
		{
			get { return _ObpId; }
			set { SetProperty(ref _ObpId, value,"ObpId"); }
		}
		public string ObpNombre
		{
			get { return _ObpNombre; }
			set { SetProperty(ref _ObpNombre, value,"ObpNombre"); }
		}
		public string ObpModulo
		{
			get { return _ObpModulo; }
			set { SetProperty(ref _ObpModulo, value,"ObpModulo"); }
		}
		public string ObpUsuarioCrea
		{
			get { return _ObpUsuarioCrea; }
			set { SetProperty(ref _ObpUsuarioCrea, value,"ObpUsuarioCrea"); }
		}
		public DateTime ObpFechaCrea
		{
			get { return _ObpFechaCrea; }
			set { SetProperty(ref _ObpFechaCrea, value,"ObpFechaCrea"); }
		}
		public string ObpUsuarioModifica
		{
			get { return _ObpUsuarioModifica; }
			set { SetProperty(ref _ObpUsuarioModifica, value,"ObpUsuarioModifica"); }
		}
		public DateTime? ObpFechaModifica
		{
			get { return _ObpFechaModifica; }
			set { SetProperty(ref _ObpFechaModifica, value,"ObpFechaModifica"); }
		}
		public string StrModoOperacion
		{
			get { return _StrModoOperacion; }
			set { SetProperty(ref _StrModoOperacion, value,"StrModoOperacion"); }
		}
		public bool BitVolveraCargar
		{
			get { return _BitVolveraCargar; }
			set { SetProperty(ref _BitVolveraCargar, value,"BitVolveraCargar"); }
		}
		public bool BitMessengerListener
		{
			get { return _BitMessengerListener; }
			set { SetProperty(ref _BitMessengerListener, value,"BitMessengerListener"); }
		}

		#endregion		
	
        
        #region Propiedades de Navegacion
        #if SILVERLIGHT
    
        #else
        [IgnoreAttribute]
        #endif
        public virtual ObservableCollection<segu_objetos> segu_objetos
        {
            get{ return _segu_objetos; }
            set { SetProperty(ref _segu_objetos, value, "segu_objetos"); }
        }

        private ObservableCollection<segu_objetos> _segu_objetos;

    
        #endregion
    }
}
