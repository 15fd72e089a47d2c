/*
 * Holds one price list row as a bindable model: nine scalar properties backed by private fields,
 * each written through BaseModel's SetProperty, plus navigation members that point at related
 * rows. The navigation members carry sqlite-net's Ignore attribute, so only the scalar properties
 * take part in table mapping and the related objects must be filled in by other code. The
 * constructor starts every collection empty, while the two single references, the list type and
 * the currency, start null. ISearchable is met by two read-through properties over the id and the
 * name.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListasPrecios : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaListaPrecios).
        public object Key { get => IntIdLista; set { } }
        /// <summary>
        /// Reads StrNombreLista on each get, and the empty setter discards any assignment, so the
        /// displayed text changes only when StrNombreLista is set. Key, just above, does the same
        /// for IntIdLista and boxes the int into an object on each get.
        /// </summary>
        public string DisplayField { get => StrNombreLista; set { } }
       	private int _IntIdLista;
		
		/// <summary>
		/// Key returns this value, so changing the id also changes the key that a search reports
		/// for this row.
		/// </summary>
		public int IntIdLista
		{
			get { return  _IntIdLista; }
			set { SetProperty(ref  _IntIdLista, value); }
		}
       	private string _StrCodigoLista;
		
		public string StrCodigoLista
		{
			get { return  _StrCodigoLista; }
			set { SetProperty(ref  _StrCodigoLista, value); }
		}
       	private string _StrNombreLista;
		
		/// <summary>
		/// DisplayField is read from this property, so a null name makes DisplayField null as well.
		/// </summary>
		public string StrNombreLista
		{
			get { return  _StrNombreLista; }
			set { SetProperty(ref  _StrNombreLista, value); }
		}
       	private bool _BitListaSistema;
		
		public bool BitListaSistema
		{
			get { return  _BitListaSistema; }
			set { SetProperty(ref  _BitListaSistema, value); }
		}
       	private string _StrUsuarioCrea;
		
		public string StrUsuarioCrea
		{
			get { return  _StrUsuarioCrea; }
			set { SetProperty(ref  _StrUsuarioCrea, value); }
		}
       	private DateTime _DatFechaCrea;
		
		public DateTime DatFechaCrea
		{
			get { return  _DatFechaCrea; }
			set { SetProperty(ref  _DatFechaCrea, value); }
		}
       	private int _IntIdmoneda;
		
		/// <summary>
		/// Plain id column. Setting it does not load or replace Merlin_Monedas, and setting
		/// Merlin_Monedas does not update it, so the two are written independently.
		/// </summary>
		public int IntIdmoneda
		{
			get { return  _IntIdmoneda; }
			set { SetProperty(ref  _IntIdmoneda, value); }
		}
       	private int _IntIdTipoLista;
		
		/// <summary>
		/// Shares its name with IntIdTipoLista on Merlin_ListasPrecios_Tipos, but nothing here
		/// links this id to the Merlin_ListasPrecios_Tipos reference below. Setting one leaves the
		/// other unchanged.
		/// </summary>
		public int IntIdTipoLista
		{
			get { return  _IntIdTipoLista; }
			set { SetProperty(ref  _IntIdTipoLista, value); }
		}
       	private decimal _NumPorcentajeUtilidad;
		
		/// <summary>
		/// No range is checked here, so any decimal is stored as given, including zero and negative
		/// values.
		/// </summary>
		public decimal NumPorcentajeUtilidad
		{
			get { return  _NumPorcentajeUtilidad; }
			set { SetProperty(ref  _NumPorcentajeUtilidad, value); }
		}
    
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        /// <summary>
        /// The same attribute is repeated on each navigation member below. A new navigation
        /// property added without it would be picked up by sqlite-net's mapping as a column.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
		{
			get { return  _Merlin_Contratos; }
			set { SetProperty(ref  _Merlin_Contratos, value); }
		}
    
        /// <summary>
        /// A second collection with the same element type as Merlin_Contratos. The constructor
        /// gives each its own instance, so items added to one never appear in the other.
        /// </summary>
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos1;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos1
		{
			get { return  _Merlin_Contratos1; }
			set { SetProperty(ref  _Merlin_Contratos1, value); }
		}
    
        private ObservableCollection<Merlin_ListaPreciosdetalle> _Merlin_ListaPreciosdetalle;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ListaPreciosdetalle> Merlin_ListaPreciosdetalle
		{
			get { return  _Merlin_ListaPreciosdetalle; }
			set { SetProperty(ref  _Merlin_ListaPreciosdetalle, value); }
		}
    
        private ObservableCollection<merlin_ListaPreciosDetalle_Activa> _merlin_ListaPreciosDetalle_Activa;
        [SQLite.Ignore]
        public virtual ObservableCollection<merlin_ListaPreciosDetalle_Activa> merlin_ListaPreciosDetalle_Activa
		{
			get { return  _merlin_ListaPreciosDetalle_Activa; }
			set { SetProperty(ref  _merlin_ListaPreciosDetalle_Activa, value); }
		}
    
        /// <summary>
        /// Single reference, and the constructor does not set it, so it stays null until code
        /// assigns it, unlike the collections.
        /// </summary>
        private Merlin_ListasPrecios_Tipos _Merlin_ListasPrecios_Tipos;
        [SQLite.Ignore]
        public virtual Merlin_ListasPrecios_Tipos Merlin_ListasPrecios_Tipos
		{
			get { return  _Merlin_ListasPrecios_Tipos; }
			set { SetProperty(ref  _Merlin_ListasPrecios_Tipos, value); }
		}
    
        private Merlin_Monedas _Merlin_Monedas;
        [SQLite.Ignore]
        public virtual Merlin_Monedas Merlin_Monedas
		{
			get { return  _Merlin_Monedas; }
			set { SetProperty(ref  _Merlin_Monedas, value); }
		}
    
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
		{
			get { return  _Merlin_MovimientoDocumentosFacturacion_Enc; }
			set { SetProperty(ref  _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
		}
    
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
		{
			get { return  _Merlin_Movimientos; }
			set { SetProperty(ref  _Merlin_Movimientos, value); }
		}
    
        private ObservableCollection<Merlin_vehiculos_MaestroVehiculos> _Merlin_vehiculos_MaestroVehiculos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_vehiculos_MaestroVehiculos> Merlin_vehiculos_MaestroVehiculos
		{
			get { return  _Merlin_vehiculos_MaestroVehiculos; }
			set { SetProperty(ref  _Merlin_vehiculos_MaestroVehiculos, value); }
		}
    
        private ObservableCollection<Merlin_vehiculos_MaestroVehiculos> _Merlin_vehiculos_MaestroVehiculos1;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_vehiculos_MaestroVehiculos> Merlin_vehiculos_MaestroVehiculos1
		{
			get { return  _Merlin_vehiculos_MaestroVehiculos1; }
			set { SetProperty(ref  _Merlin_vehiculos_MaestroVehiculos1, value); }
		}
    
        private ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
		{
			get { return  _Merlin_Citas_Detalle; }
			set { SetProperty(ref  _Merlin_Citas_Detalle, value); }
		}
    
        private ObservableCollection<Merlin_Sectores> _Merlin_Sectores;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Sectores> Merlin_Sectores
		{
			get { return  _Merlin_Sectores; }
			set { SetProperty(ref  _Merlin_Sectores, value); }
		}
    
        private ObservableCollection<EvvaRex_PH_Inmuebles> _EvvaRex_PH_Inmuebles;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_PH_Inmuebles> EvvaRex_PH_Inmuebles
		{
			get { return  _EvvaRex_PH_Inmuebles; }
			set { SetProperty(ref  _EvvaRex_PH_Inmuebles, value); }
		}

        /// <summary>
        /// Creates a fresh empty collection for each of the eleven collection properties through
        /// their setters, so SetProperty runs for each one during construction.
        /// Merlin_ListasPrecios_Tipos and Merlin_Monedas are not touched and remain null.
        /// </summary>
        public Merlin_ListasPrecios()
        {
            this.Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_Contratos1 = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_ListaPreciosdetalle = new ObservableCollection<Merlin_ListaPreciosdetalle>();
            this.merlin_ListaPreciosDetalle_Activa = new ObservableCollection<merlin_ListaPreciosDetalle_Activa>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            this.Merlin_vehiculos_MaestroVehiculos = new ObservableCollection<Merlin_vehiculos_MaestroVehiculos>();
            this.Merlin_vehiculos_MaestroVehiculos1 = new ObservableCollection<Merlin_vehiculos_MaestroVehiculos>();
            this.Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
            this.Merlin_Sectores = new ObservableCollection<Merlin_Sectores>();
            this.EvvaRex_PH_Inmuebles = new ObservableCollection<EvvaRex_PH_Inmuebles>();
        }
    }
}
