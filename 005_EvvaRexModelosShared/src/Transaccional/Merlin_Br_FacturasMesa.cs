/*
 * Links a diner on a table, by IntIdMesa and IntIdComensal, to an invoice document by its string
 * id. It holds references to the document header and to the table, and sqlite-net skips both. It
 * uses the same pairing of IntIdMesa and IntIdComensal as Merlin_BR_ComensalesMesa.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_Br_FacturasMesa : BaseModel
	{
		private Int32 _IntIdMesa;
		private Int32 _IntIdComensal;
		private String _StrIdDocumentoFactura;
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
		private Merlin_BR_Mesas _Merlin_BR_Mesas;

		public Int32 IntIdMesa
		{
			get
			{
				return _IntIdMesa;
			}
			set
			{
				SetProperty(ref _IntIdMesa,value, nameof(IntIdMesa));
			}
		}

		public Int32 IntIdComensal
		{
			get
			{
				return _IntIdComensal;
			}
			set
			{
				SetProperty(ref _IntIdComensal,value, nameof(IntIdComensal));
			}
		}

		public String StrIdDocumentoFactura
		{
			get
			{
				return _StrIdDocumentoFactura;
			}
			set
			{
				SetProperty(ref _StrIdDocumentoFactura,value, nameof(StrIdDocumentoFactura));
			}
		}

		/// <summary>
		/// Neither reference is derived from StrIdDocumentoFactura or IntIdMesa, so rows read from
		/// SQLite leave both null until code loads them.
		/// </summary>
		[Ignore]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
		{
			get
			{
				return _Merlin_MovimientoDocumentosFacturacion_Enc;
			}
			set
			{
				SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc,value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc));
			}
		}

		[Ignore]
		public virtual Merlin_BR_Mesas Merlin_BR_Mesas
		{
			get
			{
				return _Merlin_BR_Mesas;
			}
			set
			{
				SetProperty(ref _Merlin_BR_Mesas,value, nameof(Merlin_BR_Mesas));
			}
		}
	}
}
