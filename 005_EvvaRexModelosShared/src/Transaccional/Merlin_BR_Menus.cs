/*
 * Describes one menu option. IntIdMenu and IntIdOpcion identify it, and it carries a description,
 * two image strings, an instruction string, a window name and an active flag. No property carries
 * [Ignore], so sqlite-net maps every one to a column.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_BR_Menus : BaseModel
	{
		private Int32 _IntIdMenu;
		private Int32 _IntIdOpcion;
		private String _StrDescripcion;
		private String _StrLinkImage;
		private String _StrBackImage;
		private String _StrInbstruccion;
		private String _StrVentana;
		private Boolean _BitActivo;

		public Int32 IntIdMenu
		{
			get
			{
				return _IntIdMenu;
			}
			set
			{
				SetProperty(ref _IntIdMenu,value, nameof(IntIdMenu));
			}
		}

		public Int32 IntIdOpcion
		{
			get
			{
				return _IntIdOpcion;
			}
			set
			{
				SetProperty(ref _IntIdOpcion,value, nameof(IntIdOpcion));
			}
		}

		public String StrDescripcion
		{
			get
			{
				return _StrDescripcion;
			}
			set
			{
				SetProperty(ref _StrDescripcion,value, nameof(StrDescripcion));
			}
		}

		public String StrLinkImage
		{
			get
			{
				return _StrLinkImage;
			}
			set
			{
				SetProperty(ref _StrLinkImage,value, nameof(StrLinkImage));
			}
		}

		public String StrBackImage
		{
			get
			{
				return _StrBackImage;
			}
			set
			{
				SetProperty(ref _StrBackImage,value, nameof(StrBackImage));
			}
		}

		/// <summary>
		/// sqlite-net takes the column name from the property name, so renaming StrInbstruccion
		/// would change the mapped column.
		/// </summary>
		public String StrInbstruccion
		{
			get
			{
				return _StrInbstruccion;
			}
			set
			{
				SetProperty(ref _StrInbstruccion,value, nameof(StrInbstruccion));
			}
		}

		public String StrVentana
		{
			get
			{
				return _StrVentana;
			}
			set
			{
				SetProperty(ref _StrVentana,value, nameof(StrVentana));
			}
		}

		/// <summary>
		/// The flag is only stored; nothing here hides or filters an inactive option, so readers
		/// must check BitActivo themselves.
		/// </summary>
		public Boolean BitActivo
		{
			get
			{
				return _BitActivo;
			}
			set
			{
				SetProperty(ref _BitActivo,value, nameof(BitActivo));
			}
		}
	}
}
