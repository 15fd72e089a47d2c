/*
 * Holds one record keyed by IntIdCentroDeCostos: each scalar setter goes through
 * BaseModel.SetProperty, and the navigation properties are marked with SQLite-net's [Ignore], so
 * they are left out of the table mapping. The constructor gives every collection property an empty
 * ObservableCollection, so callers can add to them without a null check. The single reference,
 * Merlin_ParametrosEmpresa_UnidadesDeNegocio, is not set and starts null. The class also
 * implements ISearchable by forwarding Key and DisplayField to the id and the name, so search code
 * reads those two without depending on this type.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_CentrosDeCosto : BaseModel, ISearchable
    {
        /// <summary>
        /// The nine collections are assigned through their public setters, so the first empty
        /// collections pass through SetProperty in the same way as any later replacement. A
        /// collection set here stays in place until some caller assigns another one, and the
        /// setters accept null.
        /// </summary>
        public Merlin_ParametrosEmpresa_CentrosDeCosto()
        {
            this.Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_INV_Bodegas = new ObservableCollection<Merlin_INV_Bodegas>();
            this.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            this.Merlin_Movimientos_Novedades = new ObservableCollection<Merlin_Movimientos_Novedades>();
            this.Merlin_Movimientos_Pedidos = new ObservableCollection<Merlin_Movimientos_Pedidos>();
            this.Merlin_vehiculos_MaestroVehiculos = new ObservableCollection<Merlin_vehiculos_MaestroVehiculos>();
            this.Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>();
            this.Merlin_LotesContabilizados_Detalle = new ObservableCollection<Merlin_LotesContabilizados_Detalle>();
            this.EvvaRex_Contabilidad_Detalle = new ObservableCollection<EvvaRex_Contabilidad_Detalle>();

        }

        /// <summary>
        /// The non-nullable ints and DateTime read their defaults (0 and DateTime.MinValue) until
        /// they are assigned, so a new instance reports id 0 rather than "no id".
        /// </summary>
        private int _IntIdCentroDeCostos;
        /// <summary>
        /// A null value means no business-unit id is stored. This id and the
        /// Merlin_ParametrosEmpresa_UnidadesDeNegocio reference are separate fields, and neither
        /// setter touches the other, so callers must keep the two in step themselves.
        /// </summary>
        private int? _IntIdUnidadDeNegocio;
        private string _StrNombreCentroDeCostos;
        private DateTime _DatFechaCrea;
        private string _StrUsuarioCrea;
        /// <summary>
        /// Unlike DatFechaCrea, this date is nullable, so a null value distinguishes "never set"
        /// from any real date.
        /// </summary>
        private DateTime? _DatFechaModifica;
        private string _StrUsuarioModifica;
        private string _StrCodigoCentroDeCostos;
        /// <summary>
        /// Despite its Int prefix, this is a nullable decimal, so it holds fractional values such
        /// as 12.5, and null when no percentage is set.
        /// </summary>
        private decimal? _IntPorcentajeCifAsignado;
        /// <summary>
        /// The collection fields start null, and the constructor fills them. Any code that bypasses
        /// the constructor, or assigns null later, leaves them null.
        /// </summary>
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        private ObservableCollection<Merlin_INV_Bodegas> _Merlin_INV_Bodegas;
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        private ObservableCollection<Merlin_Movimientos_Novedades> _Merlin_Movimientos_Novedades;
        private ObservableCollection<Merlin_Movimientos_Pedidos> _Merlin_Movimientos_Pedidos;
        private ObservableCollection<Merlin_vehiculos_MaestroVehiculos> _Merlin_vehiculos_MaestroVehiculos;
        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;
        private Merlin_ParametrosEmpresa_UnidadesDeNegocio _Merlin_ParametrosEmpresa_UnidadesDeNegocio;
        private ObservableCollection<Merlin_LotesContabilizados_Detalle> _Merlin_LotesContabilizados_Detalle;
        private ObservableCollection<EvvaRex_Contabilidad_Detalle> _EvvaRex_Contabilidad_Detalle;

        /// <summary>
        /// Key returns this value boxed as object.
        /// </summary>
        public int IntIdCentroDeCostos
        {
            get { return _IntIdCentroDeCostos; }
            set { SetProperty(ref _IntIdCentroDeCostos, value); }
        }

        public int? IntIdUnidadDeNegocio
        {
            get { return _IntIdUnidadDeNegocio; }
            set { SetProperty(ref _IntIdUnidadDeNegocio, value); }
        }

        /// <summary>
        /// DisplayField returns this string as it is, so a null name gives a null display text.
        /// </summary>
        public string StrNombreCentroDeCostos
        {
            get { return _StrNombreCentroDeCostos; }
            set { SetProperty(ref _StrNombreCentroDeCostos, value); }
        }

        // ISearchable: the key and text of the cost-centre search (KeyField and SearchField of BusqCentrosCostos).
        public object Key { get => IntIdCentroDeCostos; set { } }
        /// <summary>
        /// Both setters are empty, so assigning Key or DisplayField is silently discarded; change
        /// IntIdCentroDeCostos or StrNombreCentroDeCostos instead. Because Key is a boxed int, two
        /// rows with id 5 give `a.Key == b.Key` as false (reference comparison) but
        /// `a.Key.Equals(b.Key)` as true.
        /// </summary>
        public string DisplayField { get => StrNombreCentroDeCostos; set { } }

        public DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set { SetProperty(ref _DatFechaCrea, value); }
        }

        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }

        public DateTime? DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set { SetProperty(ref _DatFechaModifica, value); }
        }

        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set { SetProperty(ref _StrUsuarioModifica, value); }
        }

        public string StrCodigoCentroDeCostos
        {
            get { return _StrCodigoCentroDeCostos; }
            set { SetProperty(ref _StrCodigoCentroDeCostos, value); }
        }

        public decimal? IntPorcentajeCifAsignado
        {
            get { return _IntPorcentajeCifAsignado; }
            set { SetProperty(ref _IntPorcentajeCifAsignado, value); }
        }

        /// <summary>
        /// [Ignore] tells SQLite-net to skip this property, so no column is created, read or
        /// written for it. The collection has to be filled by other code after a row is loaded.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get { return _Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_INV_Bodegas> Merlin_INV_Bodegas
        {
            get { return _Merlin_INV_Bodegas; }
            set { SetProperty(ref _Merlin_INV_Bodegas, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
            get { return _Merlin_Movimientos; }
            set { SetProperty(ref _Merlin_Movimientos, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades> Merlin_Movimientos_Novedades
        {
            get { return _Merlin_Movimientos_Novedades; }
            set { SetProperty(ref _Merlin_Movimientos_Novedades, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos> Merlin_Movimientos_Pedidos
        {
            get { return _Merlin_Movimientos_Pedidos; }
            set { SetProperty(ref _Merlin_Movimientos_Pedidos, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_vehiculos_MaestroVehiculos> Merlin_vehiculos_MaestroVehiculos
        {
            get { return _Merlin_vehiculos_MaestroVehiculos; }
            set { SetProperty(ref _Merlin_vehiculos_MaestroVehiculos, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion
        {
            get { return _Merlin_Movimientos_Produccion; }
            set { SetProperty(ref _Merlin_Movimientos_Produccion, value); }
        }

        /// <summary>
        /// This is the only navigation property that the constructor does not initialise, so it
        /// stays null until code assigns it. It is also excluded from SQLite-net mapping.
        /// </summary>
        [Ignore]
        public virtual Merlin_ParametrosEmpresa_UnidadesDeNegocio Merlin_ParametrosEmpresa_UnidadesDeNegocio
        {
            get { return _Merlin_ParametrosEmpresa_UnidadesDeNegocio; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa_UnidadesDeNegocio, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_LotesContabilizados_Detalle> Merlin_LotesContabilizados_Detalle
        {
            get { return _Merlin_LotesContabilizados_Detalle; }
            set { SetProperty(ref _Merlin_LotesContabilizados_Detalle, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_Contabilidad_Detalle> EvvaRex_Contabilidad_Detalle
        {
            get { return _EvvaRex_Contabilidad_Detalle; }
            set { SetProperty(ref _EvvaRex_Contabilidad_Detalle, value); }
        }
    }
}
