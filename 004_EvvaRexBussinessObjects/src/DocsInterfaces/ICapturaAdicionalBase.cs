/*
 * Holds the layout and appearance settings for an additional capture element: visibility, two
 * colors stored as decimals, a title, four margins and a size kept as strings, plus a control
 * name, an assembly name and a connector. The constructor fills in the defaults. Every setter
 * passes its backing field by reference to the inherited SetProperty instead of writing the field
 * directly.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.DocsInterfaces
{
	/// <summary>Class ICapturaAdicionalBase.</summary>
	public class ICapturaAdicionalBase:BaseModel, ICapturaAdicional
	{
		bool _Visible;
		decimal _BorderColor;
		decimal _ForeGroundColor;
		string _Titulo;
		string _LeftMargin;
		string _RigthMargin;
		string _TopMargin;
		string _BottomMargin;
		string _Heigth;
		string _Width;
		string _Control;
		string _Assembly;
		IConnector _Connector;
		/// <summary>Constructor de la clase </summary>
		public ICapturaAdicionalBase()
		{
			// The hex literals are stored as plain decimal numbers, so any reader of these
			// properties has to turn the number back into a color itself.
			ForeGroundColor = 0x332510;
			BorderColor = 0xe8a84a;
			// Margins start as empty strings rather than null, while Titulo, Control and Connector
			// get no default and stay null, and Visible stays false until set.
			LeftMargin = string.Empty;
			RigthMargin = string.Empty;
			TopMargin = string.Empty;
			BottomMargin = string.Empty;
			// Width and Heigth default to the text "Auto" instead of a number, which is why sizes
			// are held as strings.
			Width = "Auto";
			Heigth = "Auto";
			// Assembly is the only control-related value given a default; Control remains null.
			Assembly = "EvvaRex.Administrativo.Controls";
		}
		public bool Visible
		{
			get { return _Visible; }
			// Changes should go through the properties rather than the fields so that SetProperty
			// handles each one.
			set { SetProperty(ref _Visible, value); }
		}
		public decimal BorderColor
		{
			get { return _BorderColor; }
			set { SetProperty(ref _BorderColor, value); }
		}
		public decimal ForeGroundColor
		{
			get { return _ForeGroundColor; }
			set { SetProperty(ref _ForeGroundColor, value); }
		}
		public string Titulo
		{
			get { return _Titulo; }
			set { SetProperty(ref _Titulo, value); }
		}
		public string LeftMargin
		{
			get { return _LeftMargin; }
			set { SetProperty(ref _LeftMargin, value); }
		}
		public string RigthMargin
		{
			get { return _RigthMargin; }
			set { SetProperty(ref _RigthMargin, value); }
		}
		public string TopMargin
		{
			get { return _TopMargin; }
			set { SetProperty(ref _TopMargin, value); }
		}
		public string BottomMargin
		{
			get { return _BottomMargin; }
			set { SetProperty(ref _BottomMargin, value); }
		}
		public string Heigth
		{
			get { return _Heigth; }
			set { SetProperty(ref _Heigth, value); }
		}
		public string Width
		{
			get { return _Width; }
			set { SetProperty(ref _Width, value); }
		}
		public string Control
		{
			get { return _Control; }
			set { SetProperty(ref _Control, value); }
		}
		public string Assembly
		{
			get { return _Assembly; }
			set { SetProperty(ref _Assembly, value); }
		}
		public IConnector Connector
		{
			get { return _Connector; }
			set { SetProperty(ref _Connector, value); }
		}
	}
}
