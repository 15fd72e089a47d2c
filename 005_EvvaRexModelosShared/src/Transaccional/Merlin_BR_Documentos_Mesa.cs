/*
 * Ties a table, by IntIdMesa, to a document by its string id StrIdDocumento, together with a
 * workstation name and a print-state string. It also carries references to the table and to the
 * document header, and sqlite-net mapping excludes both of them.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_BR_Documentos_Mesa : BaseModel
	{
		private Int32 _IntIdMesa;
		/// <summary>
		/// The document key is a String while the table key is Int32, so any lookup against
		/// document records has to compare the same string form.
		/// </summary>
		private String _StrIdDocumento;
		private String _Dummie;
		private String _EstacionDeTrabajo;
		private String _StrComandaPrintEstado;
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

		public String StrIdDocumento
		{
			get
			{
				return _StrIdDocumento;
			}
			set
			{
				SetProperty(ref _StrIdDocumento,value, nameof(StrIdDocumento));
			}
		}

		public String Dummie
		{
			get
			{
				return _Dummie;
			}
			set
			{
				SetProperty(ref _Dummie,value, nameof(Dummie));
			}
		}

		public String EstacionDeTrabajo
		{
			get
			{
				return _EstacionDeTrabajo;
			}
			set
			{
				SetProperty(ref _EstacionDeTrabajo,value, nameof(EstacionDeTrabajo));
			}
		}

		public String StrComandaPrintEstado
		{
			get
			{
				return _StrComandaPrintEstado;
			}
			set
			{
				SetProperty(ref _StrComandaPrintEstado,value, nameof(StrComandaPrintEstado));
			}
		}

		/// <summary>
		/// These references are filled only by code that loads related data; a row read from SQLite
		/// leaves both null.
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
