/*
 * Describes a category with an integer id, a description, a ledger account string and an optional
 * useful-life amount with its own optional unit id, plus two child collections. The constructor
 * fills both collections with empty ObservableCollection instances. sqlite-net ignores the
 * collections, so their contents come only from code that loads or adds items.
 */
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
 

namespace EvvaRex.Modelos.Shared.Transaccional
{ 
	public class Merlin_AF_TiposDeActivos : BaseModel
	{
		/// <summary>
		/// Both collections start empty rather than null, so items can be added to a new instance
		/// at once; a later assignment through the setter can still replace either one with null.
		/// </summary>
		public Merlin_AF_TiposDeActivos()
		{
			Merlin_AF_ActivosFijos = new ObservableCollection<Merlin_AF_ActivosFijos>();
			Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
		}

		private Int32 _IntIdTipoActivo;
		private String _StrDescripcion;
		private String _StrCuentaContable;
		/// <summary>
		/// NumValorVidaUtil and IntIdumVidaUtil are separate nullable values, and nothing here
		/// requires both to be set together, so a category may hold an amount with no unit id or
		/// the reverse.
		/// </summary>
		private Decimal? _NumValorVidaUtil;
		private Int32? _IntIdumVidaUtil;
		private ObservableCollection<Merlin_AF_ActivosFijos> _Merlin_AF_ActivosFijos;
		private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;

		public Int32 IntIdTipoActivo
		{
			get
			{
				return _IntIdTipoActivo;
			}
			set
			{
				SetProperty(ref _IntIdTipoActivo,value, nameof(IntIdTipoActivo));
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

		public String StrCuentaContable
		{
			get
			{
				return _StrCuentaContable;
			}
			set
			{
				SetProperty(ref _StrCuentaContable,value, nameof(StrCuentaContable));
			}
		}

		public Decimal? NumValorVidaUtil
		{
			get
			{
				return _NumValorVidaUtil;
			}
			set
			{
				SetProperty(ref _NumValorVidaUtil,value, nameof(NumValorVidaUtil));
			}
		}

		public Int32? IntIdumVidaUtil
		{
			get
			{
				return _IntIdumVidaUtil;
			}
			set
			{
				SetProperty(ref _IntIdumVidaUtil,value, nameof(IntIdumVidaUtil));
			}
		}

		[Ignore]
		public virtual ObservableCollection<Merlin_AF_ActivosFijos> Merlin_AF_ActivosFijos
		{
			get
			{
				return _Merlin_AF_ActivosFijos;
			}
			set
			{
				SetProperty(ref _Merlin_AF_ActivosFijos,value, nameof(Merlin_AF_ActivosFijos));
			}
		}

		[Ignore]
		public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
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
