/*
 * Holds display settings for the object type named in StrTipoObjeto: sizes and spacing as Int16
 * values, colour strings, default and alternative images, background-image options and a set of
 * CSS class names. Every property is a plain value with no references or collections, so
 * sqlite-net maps each one to a column named after the property. No property reads another.
 * Switches such as UseDefaults, BitUsarCodigoColores and BitUsarBackImage take effect only in the
 * code that reads this record.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_BR_ParametrosGUI : BaseModel
	{
		private String _StrTipoObjeto;
		private Int16 _IntWidth;
		private Int16 _IntHeight;
		private String _StrBackColor;
		private Int16 _IntEspaciado;
		private String _StrDefaultImg;
		private String _StrDefaultImgAlternativa;
		private Boolean _BitUsarCodigoColores;
		private String _StrImgPath;
		private String _StrDEfaultRGB;
		private String _DtrDefaultRGBAlterno;
		private Boolean _UseDefaults;
		private String _StrForeColor;
		private String _StrDescripcionObjetoOTBR;
		private Int16 _IntAlternateFontSize;
		private String _StrWinRgbBackColor;
		private String _StrBackImage;
		private Boolean _BitUsarBackImage;
		private String _StrBackImage2;
		private String _StrBakcImgBandeja;
		private Int16 _StrBakcImgBandeja_Stretch;
		private Int16 _StrBakcImgBandeja_Position;
		private Int16 _StrBakcImgBandeja_Align;
		private Boolean _Bit_Items_Titulo_Activado;
		private String _StrCssClassImage;
		private String _StrCssClassTitle;
		private String _StrCssClass;
		private String _StrCssClassFlag;
		private String _StrcssClassContainer;
		private String _StrcssClassImageContainer;
		private String _StrCssClassImageAlterna;
		private String _StrCssClassAlterna;

		public String StrTipoObjeto
		{
			get
			{
				return _StrTipoObjeto;
			}
			set
			{
				SetProperty(ref _StrTipoObjeto,value, nameof(StrTipoObjeto));
			}
		}

		/// <summary>
		/// Width and height are Int16, so values above 32767 cannot be stored, and nothing here
		/// rejects zero or negative sizes.
		/// </summary>
		public Int16 IntWidth
		{
			get
			{
				return _IntWidth;
			}
			set
			{
				SetProperty(ref _IntWidth,value, nameof(IntWidth));
			}
		}

		public Int16 IntHeight
		{
			get
			{
				return _IntHeight;
			}
			set
			{
				SetProperty(ref _IntHeight,value, nameof(IntHeight));
			}
		}

		public String StrBackColor
		{
			get
			{
				return _StrBackColor;
			}
			set
			{
				SetProperty(ref _StrBackColor,value, nameof(StrBackColor));
			}
		}

		/// <summary>
		/// IntEspaciado has the same Int16 range and is 0 on a new instance, because no constructor
		/// sets defaults.
		/// </summary>
		public Int16 IntEspaciado
		{
			get
			{
				return _IntEspaciado;
			}
			set
			{
				SetProperty(ref _IntEspaciado,value, nameof(IntEspaciado));
			}
		}

		/// <summary>
		/// StrDefaultImg and StrDefaultImgAlternativa are separate strings; nothing here chooses
		/// between them, and that choice is left to the reader of the record.
		/// </summary>
		public String StrDefaultImg
		{
			get
			{
				return _StrDefaultImg;
			}
			set
			{
				SetProperty(ref _StrDefaultImg,value, nameof(StrDefaultImg));
			}
		}

		public String StrDefaultImgAlternativa
		{
			get
			{
				return _StrDefaultImgAlternativa;
			}
			set
			{
				SetProperty(ref _StrDefaultImgAlternativa,value, nameof(StrDefaultImgAlternativa));
			}
		}

		public Boolean BitUsarCodigoColores
		{
			get
			{
				return _BitUsarCodigoColores;
			}
			set
			{
				SetProperty(ref _BitUsarCodigoColores,value, nameof(BitUsarCodigoColores));
			}
		}

		public String StrImgPath
		{
			get
			{
				return _StrImgPath;
			}
			set
			{
				SetProperty(ref _StrImgPath,value, nameof(StrImgPath));
			}
		}

		/// <summary>
		/// StrDEfaultRGB and DtrDefaultRGBAlterno keep their irregular spellings because sqlite-net
		/// uses property names as column names; renaming either one changes the mapped column.
		/// </summary>
		public String StrDEfaultRGB
		{
			get
			{
				return _StrDEfaultRGB;
			}
			set
			{
				SetProperty(ref _StrDEfaultRGB,value, nameof(StrDEfaultRGB));
			}
		}

		public String DtrDefaultRGBAlterno
		{
			get
			{
				return _DtrDefaultRGBAlterno;
			}
			set
			{
				SetProperty(ref _DtrDefaultRGBAlterno,value, nameof(DtrDefaultRGBAlterno));
			}
		}

		/// <summary>
		/// UseDefaults has no effect inside this class; the explicit values keep whatever they hold
		/// whether it is true or false.
		/// </summary>
		public Boolean UseDefaults
		{
			get
			{
				return _UseDefaults;
			}
			set
			{
				SetProperty(ref _UseDefaults,value, nameof(UseDefaults));
			}
		}

		public String StrForeColor
		{
			get
			{
				return _StrForeColor;
			}
			set
			{
				SetProperty(ref _StrForeColor,value, nameof(StrForeColor));
			}
		}

		public String StrDescripcionObjetoOTBR
		{
			get
			{
				return _StrDescripcionObjetoOTBR;
			}
			set
			{
				SetProperty(ref _StrDescripcionObjetoOTBR,value, nameof(StrDescripcionObjetoOTBR));
			}
		}

		/// <summary>
		/// The font size is 0 on a new instance, since no constructor sets it.
		/// </summary>
		public Int16 IntAlternateFontSize
		{
			get
			{
				return _IntAlternateFontSize;
			}
			set
			{
				SetProperty(ref _IntAlternateFontSize,value, nameof(IntAlternateFontSize));
			}
		}

		public String StrWinRgbBackColor
		{
			get
			{
				return _StrWinRgbBackColor;
			}
			set
			{
				SetProperty(ref _StrWinRgbBackColor,value, nameof(StrWinRgbBackColor));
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
		/// BitUsarBackImage is independent of StrBackImage and StrBackImage2, so the flag can be
		/// true while both strings are null.
		/// </summary>
		public Boolean BitUsarBackImage
		{
			get
			{
				return _BitUsarBackImage;
			}
			set
			{
				SetProperty(ref _BitUsarBackImage,value, nameof(BitUsarBackImage));
			}
		}

		public String StrBackImage2
		{
			get
			{
				return _StrBackImage2;
			}
			set
			{
				SetProperty(ref _StrBackImage2,value, nameof(StrBackImage2));
			}
		}

		public String StrBakcImgBandeja
		{
			get
			{
				return _StrBakcImgBandeja;
			}
			set
			{
				SetProperty(ref _StrBakcImgBandeja,value, nameof(StrBakcImgBandeja));
			}
		}

		/// <summary>
		/// The three StrBakcImgBandeja settings are Int16 despite the Str prefix and are stored as
		/// numbers; the code that reads them decides what each number selects.
		/// </summary>
		public Int16 StrBakcImgBandeja_Stretch
		{
			get
			{
				return _StrBakcImgBandeja_Stretch;
			}
			set
			{
				SetProperty(ref _StrBakcImgBandeja_Stretch,value, nameof(StrBakcImgBandeja_Stretch));
			}
		}

		public Int16 StrBakcImgBandeja_Position
		{
			get
			{
				return _StrBakcImgBandeja_Position;
			}
			set
			{
				SetProperty(ref _StrBakcImgBandeja_Position,value, nameof(StrBakcImgBandeja_Position));
			}
		}

		public Int16 StrBakcImgBandeja_Align
		{
			get
			{
				return _StrBakcImgBandeja_Align;
			}
			set
			{
				SetProperty(ref _StrBakcImgBandeja_Align,value, nameof(StrBakcImgBandeja_Align));
			}
		}

		/// <summary>
		/// Bit_Items_Titulo_Activado is stored on its own, and StrCssClassTitle keeps its value
		/// whether the flag is on or off.
		/// </summary>
		public Boolean Bit_Items_Titulo_Activado
		{
			get
			{
				return _Bit_Items_Titulo_Activado;
			}
			set
			{
				SetProperty(ref _Bit_Items_Titulo_Activado,value, nameof(Bit_Items_Titulo_Activado));
			}
		}

		/// <summary>
		/// The CSS class names are free strings stored as given; none is validated or combined
		/// here, and the Alterna variants are separate values, not derived from the main ones.
		/// </summary>
		public String StrCssClassImage
		{
			get
			{
				return _StrCssClassImage;
			}
			set
			{
				SetProperty(ref _StrCssClassImage,value, nameof(StrCssClassImage));
			}
		}

		public String StrCssClassTitle
		{
			get
			{
				return _StrCssClassTitle;
			}
			set
			{
				SetProperty(ref _StrCssClassTitle,value, nameof(StrCssClassTitle));
			}
		}

		public String StrCssClass
		{
			get
			{
				return _StrCssClass;
			}
			set
			{
				SetProperty(ref _StrCssClass,value, nameof(StrCssClass));
			}
		}

		public String StrCssClassFlag
		{
			get
			{
				return _StrCssClassFlag;
			}
			set
			{
				SetProperty(ref _StrCssClassFlag,value, nameof(StrCssClassFlag));
			}
		}

		/// <summary>
		/// StrcssClassContainer and StrcssClassImageContainer use a lowercase css, unlike the other
		/// names, so code that finds these properties by name through case-sensitive reflection
		/// must match that case.
		/// </summary>
		public String StrcssClassContainer
		{
			get
			{
				return _StrcssClassContainer;
			}
			set
			{
				SetProperty(ref _StrcssClassContainer,value, nameof(StrcssClassContainer));
			}
		}

		public String StrcssClassImageContainer
		{
			get
			{
				return _StrcssClassImageContainer;
			}
			set
			{
				SetProperty(ref _StrcssClassImageContainer,value, nameof(StrcssClassImageContainer));
			}
		}

		public String StrCssClassImageAlterna
		{
			get
			{
				return _StrCssClassImageAlterna;
			}
			set
			{
				SetProperty(ref _StrCssClassImageAlterna,value, nameof(StrCssClassImageAlterna));
			}
		}

		public String StrCssClassAlterna
		{
			get
			{
				return _StrCssClassAlterna;
			}
			set
			{
				SetProperty(ref _StrCssClassAlterna,value, nameof(StrCssClassAlterna));
			}
		}
	}
}
