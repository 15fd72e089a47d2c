/*
 * Links a billing concept to a CEN with a message text. NumIdConcepto and IntIdCen hold the ids,
 * and Merlin_BR_CEN and Merlin_ConceptosFacturacion hold the matching objects when code loads
 * them. Merlin_BR_CEN keeps a collection of this type, which gives each CEN its own list of
 * messages.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_BR_ConceptosFacturacion_MensajesCen : BaseModel
	{
		private Int32 _IntIdMensaje;
		private Decimal _NumIdConcepto;
		private Int16 _IntIdCen;
		private String _StrMensajeCen;
		private Merlin_BR_CEN _Merlin_BR_CEN;
		private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

		public Int32 IntIdMensaje
		{
			get
			{
				return _IntIdMensaje;
			}
			set
			{
				SetProperty(ref _IntIdMensaje,value, nameof(IntIdMensaje));
			}
		}

		public Decimal NumIdConcepto
		{
			get
			{
				return _NumIdConcepto;
			}
			set
			{
				SetProperty(ref _NumIdConcepto,value, nameof(NumIdConcepto));
			}
		}

		public Int16 IntIdCen
		{
			get
			{
				return _IntIdCen;
			}
			set
			{
				SetProperty(ref _IntIdCen,value, nameof(IntIdCen));
			}
		}

		public String StrMensajeCen
		{
			get
			{
				return _StrMensajeCen;
			}
			set
			{
				SetProperty(ref _StrMensajeCen,value, nameof(StrMensajeCen));
			}
		}

		/// <summary>
		/// Both references are skipped by sqlite-net and are not tied to the id fields. Setting one
		/// does not update IntIdCen or NumIdConcepto, so the two sides have to be kept consistent
		/// by hand.
		/// </summary>
		[Ignore]
		public virtual Merlin_BR_CEN Merlin_BR_CEN
		{
			get
			{
				return _Merlin_BR_CEN;
			}
			set
			{
				SetProperty(ref _Merlin_BR_CEN,value, nameof(Merlin_BR_CEN));
			}
		}

		[Ignore]
		public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
		{
			get
			{
				return _Merlin_ConceptosFacturacion;
			}
			set
			{
				SetProperty(ref _Merlin_ConceptosFacturacion,value, nameof(Merlin_ConceptosFacturacion));
			}
		}
	}
}
