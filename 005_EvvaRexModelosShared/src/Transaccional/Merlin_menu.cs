/*
 * Holds one menu entry as a flat row of strings, flags and numbers. It has no navigation members
 * and no constructor, so every member starts at its type default (null for strings, false for
 * flags, 0 for numbers), and sqlite-net can map all of them. Any tree of entries has to be built
 * by other code from StrIdMenu and StrParent, because this class holds no child collection and
 * resolves no links.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_menu : BaseModel
    {
       	private string _StrIdMenu;
		
		public string StrIdMenu
		{
			get { return  _StrIdMenu; }
			set { SetProperty(ref  _StrIdMenu, value); }
		}
       	private string _StrOptionName;
		
		public string StrOptionName
		{
			get { return  _StrOptionName; }
			set { SetProperty(ref  _StrOptionName, value); }
		}
       	private string _StrImagen;
		
		public string StrImagen
		{
			get { return  _StrImagen; }
			set { SetProperty(ref  _StrImagen, value); }
		}
       	private string _StrComando;
		
		public string StrComando
		{
			get { return  _StrComando; }
			set { SetProperty(ref  _StrComando, value); }
		}
       	private string _StrParent;
		
		public string StrParent
		{
			get { return  _StrParent; }
			set { SetProperty(ref  _StrParent, value); }
		}
       	private string _StrToolTip;
		
		public string StrToolTip
		{
			get { return  _StrToolTip; }
			set { SetProperty(ref  _StrToolTip, value); }
		}
       	private string _StrWindowName;
		
		public string StrWindowName
		{
			get { return  _StrWindowName; }
			set { SetProperty(ref  _StrWindowName, value); }
		}
       	/// <summary>
       	/// Stored as a short rather than a bool, so code that reads it compares numbers. This class
       	/// gives no meaning to any particular value.
       	/// </summary>
       	private short _IntHasSub;
		
		public short IntHasSub
		{
			get { return  _IntHasSub; }
			set { SetProperty(ref  _IntHasSub, value); }
		}
       	private int _IntIdApp;
		
		public int IntIdApp
		{
			get { return  _IntIdApp; }
			set { SetProperty(ref  _IntIdApp, value); }
		}
       	/// <summary>
       	/// Plain int. Sorting entries by it is left to whoever reads the rows, and duplicate values
       	/// are not prevented here.
       	/// </summary>
       	private int _IntOrden;
		
		public int IntOrden
		{
			get { return  _IntOrden; }
			set { SetProperty(ref  _IntOrden, value); }
		}
       	/// <summary>
       	/// AvailableOnNet, RunOnNet and the three Net string members below are stored
       	/// independently. Setting a flag neither requires nor fills the matching strings, and a
       	/// false flag does not clear them.
       	/// </summary>
       	private bool _AvailableOnNet;
		
		public bool AvailableOnNet
		{
			get { return  _AvailableOnNet; }
			set { SetProperty(ref  _AvailableOnNet, value); }
		}
       	private bool _RunOnNet;
		
		public bool RunOnNet
		{
			get { return  _RunOnNet; }
			set { SetProperty(ref  _RunOnNet, value); }
		}
       	private string _ComandoNet;
		
		public string ComandoNet
		{
			get { return  _ComandoNet; }
			set { SetProperty(ref  _ComandoNet, value); }
		}
       	private string _MenuOptionNet;
		
		public string MenuOptionNet
		{
			get { return  _MenuOptionNet; }
			set { SetProperty(ref  _MenuOptionNet, value); }
		}
       	private string _MenuOptionParmsNet;
		
		public string MenuOptionParmsNet
		{
			get { return  _MenuOptionParmsNet; }
			set { SetProperty(ref  _MenuOptionParmsNet, value); }
		}
       	private bool _AvailableOnMerlin;
		
		public bool AvailableOnMerlin
		{
			get { return  _AvailableOnMerlin; }
			set { SetProperty(ref  _AvailableOnMerlin, value); }
		}
    }
}
