/*
 * Holds one customization of a module: the module id, a customization id, a description and an
 * IsDefault flag. It also has a reference to Merlin_Modulos and three collections of behavior rows
 * for detail, header and totals. The navigation members are skipped by sqlite-net through
 * SQLite.Ignore. The constructor fills only the collections, so the Merlin_Modulos reference stays
 * null until code sets it.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Modulos_BehaviorsCustomization : BaseModel
    {
       	private int _IntIdModulo;
		
		public int IntIdModulo
		{
			get { return  _IntIdModulo; }
			set { SetProperty(ref  _IntIdModulo, value); }
		}
       	private int _IdCustomization;
		
		public int IdCustomization
		{
			get { return  _IdCustomization; }
			set { SetProperty(ref  _IdCustomization, value); }
		}
       	private string _Descripcion;
		
		public string Descripcion
		{
			get { return  _Descripcion; }
			set { SetProperty(ref  _Descripcion, value); }
		}
       	/// <summary>
       	/// A per-row flag only. Nothing in this class limits a module to one default, so several
       	/// rows can carry true at the same time.
       	/// </summary>
       	private bool _IsDefault;
		
		public bool IsDefault
		{
			get { return  _IsDefault; }
			set { SetProperty(ref  _IsDefault, value); }
		}
    
        private Merlin_Modulos _Merlin_Modulos;
        [SQLite.Ignore]
        public virtual Merlin_Modulos Merlin_Modulos
		{
			get { return  _Merlin_Modulos; }
			set { SetProperty(ref  _Merlin_Modulos, value); }
		}
    
        private ObservableCollection<Merlin_Modulos_BehaviorsDetalle> _Merlin_Modulos_BehaviorsDetalle;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Modulos_BehaviorsDetalle> Merlin_Modulos_BehaviorsDetalle
		{
			get { return  _Merlin_Modulos_BehaviorsDetalle; }
			set { SetProperty(ref  _Merlin_Modulos_BehaviorsDetalle, value); }
		}
    
        private ObservableCollection<Merlin_Modulos_BehaviorsEncabezado> _Merlin_Modulos_BehaviorsEncabezado;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Modulos_BehaviorsEncabezado> Merlin_Modulos_BehaviorsEncabezado
		{
			get { return  _Merlin_Modulos_BehaviorsEncabezado; }
			set { SetProperty(ref  _Merlin_Modulos_BehaviorsEncabezado, value); }
		}
    
        private ObservableCollection<Merlin_Modulos_BehaviorsTotales> _Merlin_Modulos_BehaviorsTotales;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Modulos_BehaviorsTotales> Merlin_Modulos_BehaviorsTotales
		{
			get { return  _Merlin_Modulos_BehaviorsTotales; }
			set { SetProperty(ref  _Merlin_Modulos_BehaviorsTotales, value); }
		}

        /// <summary>
        /// Creates the three collections before any caller sees the object, so adding behavior rows
        /// never meets a null collection. Merlin_Modulos is left unassigned.
        /// </summary>
        public Merlin_Modulos_BehaviorsCustomization()
        {
            this.Merlin_Modulos_BehaviorsDetalle = new ObservableCollection<Merlin_Modulos_BehaviorsDetalle>();
            this.Merlin_Modulos_BehaviorsEncabezado = new ObservableCollection<Merlin_Modulos_BehaviorsEncabezado>();
            this.Merlin_Modulos_BehaviorsTotales = new ObservableCollection<Merlin_Modulos_BehaviorsTotales>();
        }
    }
}
