/*
 * Holds one product class row: its id, code, description, creator, control and costing flags, up
 * to four optional classification-criterion type ids, and related objects. Every property setter
 * passes its value through SetProperty from BaseModel. Properties marked with SQLite's
 * IgnoreAttribute stay in memory only: the related type objects and both line collections. The
 * SQLite-net mapping treats the other properties as columns. Lines can live in two distinct
 * collections, Lineas created on first read and Merlin_ConceptosFacturacion_Lineas created in the
 * constructor, and nothing here copies items between them.
 */
using EvvaRex.Common.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosFacturacion_Clases : BaseModel, ISearchable
	{
	    // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaClases).
	    public object Key { get => NumIdClaseProducto; set { } }
	    /// <summary>
	    /// Like Key above, this setter discards its value, so assigning either property changes
	    /// nothing; to change what a search shows, set NumIdClaseProducto or StrDescripcion
	    /// instead.
	    /// </summary>
	    public string DisplayField { get => StrDescripcion; set { } }
		/// <summary>
		/// Backing field for Lineas; it stays null until the getter first runs or a value is set.
		/// </summary>
		private AsyncObservableCollection<Merlin_ConceptosFacturacion_Lineas> _Lineas;		
		[IgnoreAttribute]
		public AsyncObservableCollection<Merlin_ConceptosFacturacion_Lineas> Lineas
		{
			// Lazy creation means the getter never returns null: a null field is replaced by a new
			// empty collection on read. Assigning null through the setter therefore only means the
			// next read hands out a fresh, empty collection. This creation is a plain assignment
			// and does not go through SetProperty.
			get
			{
				_Lineas = _Lineas == null ? new AsyncObservableCollection<Merlin_ConceptosFacturacion_Lineas>() : _Lineas;
				return _Lineas;
			}
			set
			{
				SetProperty(ref _Lineas, value);
			}
		}

		/// <summary>
		/// Assigns through the property setter, so SetProperty already runs during construction;
		/// the collection made here is a different instance from the one Lineas returns.
		/// </summary>
		public Merlin_ConceptosFacturacion_Clases()
		{ 
			this.Merlin_ConceptosFacturacion_Lineas = new ObservableCollection<Merlin_ConceptosFacturacion_Lineas>();
		}

		/// <summary>
		/// Value types start at their defaults (0, false, DateTime.MinValue), while strings,
		/// related objects and the second line collection start as null until set.
		/// </summary>
		private decimal _NumIdClaseProducto;
		private string _StrCodigoClase;
		private string _StrDescripcion;
		private string _StrUsuarioCrea;
		private DateTime _DatfechaCrea;
		private short _IntModocontrol;
		private bool _BitCalculoAutomaticoDeStock;
		private bool _BitGeneracionAutomaticaPedidos;
		private short _IntMetodoCostos;
		private bool _BitCalculoAutomaticoCapacidad;
		private bool _BitAsignacionAutomaticaderecursos;
		private bool _BitControlInventario;
		private bool _BitControlrecursos;
		private bool _BitSinControl;
		/// <summary>
		/// Each of the four criterion type ids may be null. IntCantidadCriteriosClasificac is a
		/// separately stored value, and nothing in this class recounts it when one of these ids
		/// changes.
		/// </summary>
		private short? _IntIdTipoCriterioClasificacion1;
		private short? _IntIdTipoCriterioClasificacion2;
		private short? _IntIdTipoCriterioClasificacion3;
		private short? _IntIdTipoCriterioClasificacion4;
		private short _IntCantidadCriteriosClasificac;
		private bool _BitControlOtrosConceptosIngresoEgreso;
		private bool _Bit_AF_EsActivoFijo;
		/// <summary>
		/// These four related type objects are not loaded from, or matched against, the four ids
		/// above by this class.
		/// </summary>
		private Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos;
		private Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos1;
		private Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos2;
		private Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos3;
		private ObservableCollection<Merlin_ConceptosFacturacion_Lineas> _Merlin_ConceptosFacturacion_Lineas;

		public decimal NumIdClaseProducto
		{
			get { return _NumIdClaseProducto; }
			set { SetProperty(ref _NumIdClaseProducto, value); }
		}

		public string StrCodigoClase
		{
			get { return _StrCodigoClase; }
			set { SetProperty(ref _StrCodigoClase, value); }
		}

		public string StrDescripcion
		{
			get { return _StrDescripcion; }
			set { SetProperty(ref _StrDescripcion, value); }
		}

		public string StrUsuarioCrea
		{
			get { return _StrUsuarioCrea; }
			set { SetProperty(ref _StrUsuarioCrea, value); }
		}

		public DateTime DatfechaCrea
		{
			get { return _DatfechaCrea; }
			set { SetProperty(ref _DatfechaCrea, value); }
		}

		public short IntModocontrol
		{
			get { return _IntModocontrol; }
			set { SetProperty(ref _IntModocontrol, value); }
		}

		public bool BitCalculoAutomaticoDeStock
		{
			get { return _BitCalculoAutomaticoDeStock; }
			set { SetProperty(ref _BitCalculoAutomaticoDeStock, value); }
		}

		public bool BitGeneracionAutomaticaPedidos
		{
			get { return _BitGeneracionAutomaticaPedidos; }
			set { SetProperty(ref _BitGeneracionAutomaticaPedidos, value); }
		}

		public short IntMetodoCostos
		{
			get { return _IntMetodoCostos; }
			set { SetProperty(ref _IntMetodoCostos, value); }
		}

		public bool BitCalculoAutomaticoCapacidad
		{
			get { return _BitCalculoAutomaticoCapacidad; }
			set { SetProperty(ref _BitCalculoAutomaticoCapacidad, value); }
		}

		public bool BitAsignacionAutomaticaderecursos
		{
			get { return _BitAsignacionAutomaticaderecursos; }
			set { SetProperty(ref _BitAsignacionAutomaticaderecursos, value); }
		}

		public bool BitControlInventario
		{
			get { return _BitControlInventario; }
			set { SetProperty(ref _BitControlInventario, value); }
		}

		public bool BitControlrecursos
		{
			get { return _BitControlrecursos; }
			set { SetProperty(ref _BitControlrecursos, value); }
		}

		public bool BitSinControl
		{
			get { return _BitSinControl; }
			set { SetProperty(ref _BitSinControl, value); }
		}

		public short? IntIdTipoCriterioClasificacion1
		{
			get { return _IntIdTipoCriterioClasificacion1; }
			set { SetProperty(ref _IntIdTipoCriterioClasificacion1, value); }
		}

		public short? IntIdTipoCriterioClasificacion2
		{
			get { return _IntIdTipoCriterioClasificacion2; }
			set { SetProperty(ref _IntIdTipoCriterioClasificacion2, value); }
		}

		public short? IntIdTipoCriterioClasificacion3
		{
			get { return _IntIdTipoCriterioClasificacion3; }
			set { SetProperty(ref _IntIdTipoCriterioClasificacion3, value); }
		}

		public short? IntIdTipoCriterioClasificacion4
		{
			get { return _IntIdTipoCriterioClasificacion4; }
			set { SetProperty(ref _IntIdTipoCriterioClasificacion4, value); }
		}

		public short IntCantidadCriteriosClasificac
		{
			get { return _IntCantidadCriteriosClasificac; }
			set { SetProperty(ref _IntCantidadCriteriosClasificac, value); }
		}

		public bool BitControlOtrosConceptosIngresoEgreso
		{
			get { return _BitControlOtrosConceptosIngresoEgreso; }
			set { SetProperty(ref _BitControlOtrosConceptosIngresoEgreso, value); }
		}

		public bool Bit_AF_EsActivoFijo
		{
			get { return _Bit_AF_EsActivoFijo; }
			set { SetProperty(ref _Bit_AF_EsActivoFijo, value); }
		}

		/// <summary>
		/// Kept out of the SQLite table, so it holds only what a caller assigns and is not filled
		/// from IntIdTipoCriterioClasificacion1.
		/// </summary>
		[IgnoreAttribute]
		public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos
		{
			get { return _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos; }
			set { SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos, value); }
		}

		[IgnoreAttribute]
		public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos1
		{
			get { return _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos1; }
			set { SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos1, value); }
		}

		[IgnoreAttribute]
		public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos2
		{
			get { return _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos2; }
			set { SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos2, value); }
		}

		[IgnoreAttribute]
		public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos3
		{
			get { return _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos3; }
			set { SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos3, value); }
		}

		/// <summary>
		/// Also kept out of the SQLite table. It starts as the empty collection from the
		/// constructor, and a later set replaces the whole instance rather than its items.
		/// </summary>
		[IgnoreAttribute]
		public virtual ObservableCollection<Merlin_ConceptosFacturacion_Lineas> Merlin_ConceptosFacturacion_Lineas
		{
			get { return _Merlin_ConceptosFacturacion_Lineas; }
			set { SetProperty(ref _Merlin_ConceptosFacturacion_Lineas, value); }
		}
	}
}
