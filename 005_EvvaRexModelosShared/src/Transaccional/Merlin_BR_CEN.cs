/*
 * Holds the settings of one CEN entry: a short integer id, code, name, printer and station
 * strings, colour and image strings, several on/off flags and an optional IntIdBodega. It also
 * holds two child collections that sqlite-net leaves out of the table, and the constructor gives
 * both of them empty instances. Every property is a plain stored value written through
 * BaseModel.SetProperty, and no flag here checks or changes another. Rules linking the flags to
 * the strings are left to the code that reads this record.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_BR_CEN : BaseModel
	{
		/// <summary>
		/// Both collections start empty, so message and group entries can be added to a new
		/// instance without a null check.
		/// </summary>
		public Merlin_BR_CEN()
		{
			Merlin_BR_ConceptosFacturacion_MensajesCen = new ObservableCollection<Merlin_BR_ConceptosFacturacion_MensajesCen>();
			Merlin_ConceptosFacturacion_Grupos = new ObservableCollection<Merlin_ConceptosFacturacion_Grupos>();
		}

		/// <summary>
		/// Int16 limits the id to -32768..32767.
		/// Merlin_BR_ConceptosFacturacion_MensajesCen.IntIdCen has the same type, so a value copied
		/// between them needs no conversion.
		/// </summary>
		private Int16 _IntIdCEN;
		private String _StrCodigoCEN;
		private String _StrNombreCEN;
		private String _StrImpresoraCEN;
		private String _StrEstacionWjoCEN;
		/// <summary>
		/// BitUseImpresora and BitUseEstacion are stored apart from StrImpresoraCEN and
		/// StrEstacionWjoCEN; a flag can be true while the matching string is null.
		/// </summary>
		private Boolean _BitUseImpresora;
		private Boolean _BitUseEstacion;
		private String _StrRGB_CEN;
		private String _StrLinkImage;
		private Boolean _BitTiqueteIndetificadorMesaTurno;
		private Boolean _BitParaControlDespachos;
		/// <summary>
		/// Nullable, so a CEN can have no IntIdBodega; a non-null value is not checked against any
		/// other record here.
		/// </summary>
		private Int32? _IntIdBodega;
		private Boolean _BitUsarImpresoraPos;
		private ObservableCollection<Merlin_BR_ConceptosFacturacion_MensajesCen> _Merlin_BR_ConceptosFacturacion_MensajesCen;
		private ObservableCollection<Merlin_ConceptosFacturacion_Grupos> _Merlin_ConceptosFacturacion_Grupos;

		public Int16 IntIdCEN
		{
			get
			{
				return _IntIdCEN;
			}
			set
			{
				SetProperty(ref _IntIdCEN,value, nameof(IntIdCEN));
			}
		}

		public String StrCodigoCEN
		{
			get
			{
				return _StrCodigoCEN;
			}
			set
			{
				SetProperty(ref _StrCodigoCEN,value, nameof(StrCodigoCEN));
			}
		}

		public String StrNombreCEN
		{
			get
			{
				return _StrNombreCEN;
			}
			set
			{
				SetProperty(ref _StrNombreCEN,value, nameof(StrNombreCEN));
			}
		}

		public String StrImpresoraCEN
		{
			get
			{
				return _StrImpresoraCEN;
			}
			set
			{
				SetProperty(ref _StrImpresoraCEN,value, nameof(StrImpresoraCEN));
			}
		}

		public String StrEstacionWjoCEN
		{
			get
			{
				return _StrEstacionWjoCEN;
			}
			set
			{
				SetProperty(ref _StrEstacionWjoCEN,value, nameof(StrEstacionWjoCEN));
			}
		}

		public Boolean BitUseImpresora
		{
			get
			{
				return _BitUseImpresora;
			}
			set
			{
				SetProperty(ref _BitUseImpresora,value, nameof(BitUseImpresora));
			}
		}

		public Boolean BitUseEstacion
		{
			get
			{
				return _BitUseEstacion;
			}
			set
			{
				SetProperty(ref _BitUseEstacion,value, nameof(BitUseEstacion));
			}
		}

		public String StrRGB_CEN
		{
			get
			{
				return _StrRGB_CEN;
			}
			set
			{
				SetProperty(ref _StrRGB_CEN,value, nameof(StrRGB_CEN));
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

		public Boolean BitTiqueteIndetificadorMesaTurno
		{
			get
			{
				return _BitTiqueteIndetificadorMesaTurno;
			}
			set
			{
				SetProperty(ref _BitTiqueteIndetificadorMesaTurno,value, nameof(BitTiqueteIndetificadorMesaTurno));
			}
		}

		public Boolean BitParaControlDespachos
		{
			get
			{
				return _BitParaControlDespachos;
			}
			set
			{
				SetProperty(ref _BitParaControlDespachos,value, nameof(BitParaControlDespachos));
			}
		}

		public Int32? IntIdBodega
		{
			get
			{
				return _IntIdBodega;
			}
			set
			{
				SetProperty(ref _IntIdBodega,value, nameof(IntIdBodega));
			}
		}

		public Boolean BitUsarImpresoraPos
		{
			get
			{
				return _BitUsarImpresoraPos;
			}
			set
			{
				SetProperty(ref _BitUsarImpresoraPos,value, nameof(BitUsarImpresoraPos));
			}
		}

		/// <summary>
		/// [Ignore] excludes both collections from the sqlite-net table, so writing a CEN through
		/// sqlite-net stores none of their items.
		/// </summary>
		[Ignore]
		public virtual ObservableCollection<Merlin_BR_ConceptosFacturacion_MensajesCen> Merlin_BR_ConceptosFacturacion_MensajesCen
		{
			get
			{
				return _Merlin_BR_ConceptosFacturacion_MensajesCen;
			}
			set
			{
				SetProperty(ref _Merlin_BR_ConceptosFacturacion_MensajesCen,value, nameof(Merlin_BR_ConceptosFacturacion_MensajesCen));
			}
		}

		[Ignore]
		public virtual ObservableCollection<Merlin_ConceptosFacturacion_Grupos> Merlin_ConceptosFacturacion_Grupos
		{
			get
			{
				return _Merlin_ConceptosFacturacion_Grupos;
			}
			set
			{
				SetProperty(ref _Merlin_ConceptosFacturacion_Grupos,value, nameof(Merlin_ConceptosFacturacion_Grupos));
			}
		}
	}
}
