/*
 * Holds one detail row of a Merlin_ListasPrecios list for one concept, as a bindable model. It
 * carries three ids, an activation date, billing values with and without taxes, a tax amount, a
 * percentage, a regular price and audit fields. Four more values at the top sit outside the
 * table-field region, but they have no [SQLite.Ignore], so sqlite-net maps them like the rest.
 * Nothing in the class computes one value from another; each amount is whatever the caller last
 * set. The four related collections start empty and the two single references start null.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListaPreciosdetalle : BaseModel, IShortCut
    {
        #region PrimaryKeys
        /// <summary>
        /// NumIdPrecio, IntIdlista and NumIdConcepto form the row's key. IntIdlista is an int while
        /// the other two are decimal, so comparisons against other rows must use the matching
        /// numeric type for each.
        /// </summary>
        private decimal _NumIdPrecio;
        private int _IntIdlista;
        private decimal _NumIdConcepto;
        #endregion

        /// <summary>
        /// PrecioSugerido, ImpuestosEstimados and Status are plain bindable values that read 0 or
        /// null until a caller sets them. The class fills none of them.
        /// </summary>
        private decimal _PrecioSugerido;
        public decimal PrecioSugerido
        {
            get
            {
                return _PrecioSugerido;
            }
            set
            {
                SetProperty(ref _PrecioSugerido, value);
            }
        }

        private decimal _ImpuestosEstimados;
        public decimal ImpuestosEstimados
        {
            get
            {
                return _ImpuestosEstimados;
            }
            set
            {
                SetProperty(ref _ImpuestosEstimados, value);
            }
        }

        private string _Status;
        public string Status
        {
            get
            {
                return _Status;
            }
            set
            {
                SetProperty(ref _Status, value);
            }
        }

        /// <summary>
        /// A plain bindable string that is null until set. The class implements IShortCut, yet
        /// nothing here builds ShortCut from the other fields.
        /// </summary>
        private string _ShortCut;
        public string ShortCut
        {
            get
            {
                return _ShortCut;
            }
            set
            {
                SetProperty(ref _ShortCut, value);
            }
        }

        #region Campos Tablas
        public decimal NumIdPrecio
        {
            get
            {
                return _NumIdPrecio;
            }
            set
            {
                SetProperty(ref _NumIdPrecio, value);
            }
        }

        public int IntIdlista
        {
            get
            {
                return _IntIdlista;
            }
            set
            {
                SetProperty(ref _IntIdlista, value);
            }
        }

        public decimal NumIdConcepto
        {
            get
            {
                return _NumIdConcepto;
            }
            set
            {
                SetProperty(ref _NumIdConcepto, value);
            }
        }

        /// <summary>
        /// Non-nullable, so a row that never set it reads DateTime.MinValue. Unlike
        /// DatFechaModifica, it cannot hold "no date".
        /// </summary>
        private DateTime _DatFechaActivacion;
        public DateTime DatFechaActivacion
        {
            get
            {
                return _DatFechaActivacion;
            }
            set
            {
                SetProperty(ref _DatFechaActivacion, value);
            }
        }

        private decimal _NumValorFacturacion;
        public decimal NumValorFacturacion
        {
            get
            {
                return _NumValorFacturacion;
            }
            set
            {
                SetProperty(ref _NumValorFacturacion, value);
            }
        }

        private string _StrUsuariocrea;
        public string StrUsuariocrea
        {
            get
            {
                return _StrUsuariocrea;
            }
            set
            {
                SetProperty(ref _StrUsuariocrea, value);
            }
        }

        private DateTime _DatFechacrea;
        public DateTime DatFechacrea
        {
            get
            {
                return _DatFechacrea;
            }
            set
            {
                SetProperty(ref _DatFechacrea, value);
            }
        }

        private string _StrusuarioModifica;
        public string StrusuarioModifica
        {
            get
            {
                return _StrusuarioModifica;
            }
            set
            {
                SetProperty(ref _StrusuarioModifica, value);
            }
        }

        private Nullable<DateTime> _DatFechaModifica;
        public Nullable<DateTime> DatFechaModifica
        {
            get
            {
                return _DatFechaModifica;
            }
            set
            {
                SetProperty(ref _DatFechaModifica, value);
            }
        }

        /// <summary>
        /// The class never reads this flag, so it does not decide between NumValorFacturacion and
        /// NumValorfacturacionAntesImpuestos. Code that needs it must check it itself.
        /// </summary>
        private bool _BitImpuestosIncluidos;
        public bool BitImpuestosIncluidos
        {
            get
            {
                return _BitImpuestosIncluidos;
            }
            set
            {
                SetProperty(ref _BitImpuestosIncluidos, value);
            }
        }

        /// <summary>
        /// Independent of NumValorFacturacion and NumValorImpuestos. Setting one leaves the others
        /// unchanged, so keeping the three consistent is up to the code that assigns them.
        /// </summary>
        private decimal _NumValorfacturacionAntesImpuestos;
        public decimal NumValorfacturacionAntesImpuestos
        {
            get
            {
                return _NumValorfacturacionAntesImpuestos;
            }
            set
            {
                SetProperty(ref _NumValorfacturacionAntesImpuestos, value);
            }
        }

        private decimal _NumValorImpuestos;
        public decimal NumValorImpuestos
        {
            get
            {
                return _NumValorImpuestos;
            }
            set
            {
                SetProperty(ref _NumValorImpuestos, value);
            }
        }

        /// <summary>
        /// A plain decimal with no scale enforced. Whether 25 or 0.25 is stored here is decided by
        /// the caller.
        /// </summary>
        private decimal _NumPorcentajeUtilidad;
        public decimal NumPorcentajeUtilidad
        {
            get
            {
                return _NumPorcentajeUtilidad;
            }
            set
            {
                SetProperty(ref _NumPorcentajeUtilidad, value);
            }
        }

        private decimal _PrecioRegular;
        public decimal PrecioRegular
        {
            get
            {
                return _PrecioRegular;
            }
            set
            {
                SetProperty(ref _PrecioRegular, value);
            }
        }
        #endregion

        #region EntitiesReferences
        /// <summary>
        /// Skipped by sqlite-net and not kept in step with NumIdConcepto. It is null until
        /// assigned, since the constructor leaves it out.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get
            {
                return _Merlin_ConceptosFacturacion;
            }
            set
            {
                SetProperty(ref _Merlin_ConceptosFacturacion, value);
            }
        }

        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
            get
            {
                return _Merlin_Movimientos;
            }
            set
            {
                SetProperty(ref _Merlin_Movimientos, value);
            }
        }

        private ObservableCollection<Merlin_Movimientos_Novedades> _Merlin_Movimientos_Novedades;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades> Merlin_Movimientos_Novedades
        {
            get
            {
                return _Merlin_Movimientos_Novedades;
            }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Novedades, value);
            }
        }

        private ObservableCollection<Merlin_Movimientos_Pedidos> _Merlin_Movimientos_Pedidos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos> Merlin_Movimientos_Pedidos
        {
            get
            {
                return _Merlin_Movimientos_Pedidos;
            }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Pedidos, value);
            }
        }

        /// <summary>
        /// Like the other three collections here, it is created empty by the constructor. Replacing
        /// it through the setter swaps the instance held by this row.
        /// </summary>
        private ObservableCollection<merlin_ListaPreciosDetalle_Activa> _merlin_ListaPreciosDetalle_Activa;
        [SQLite.Ignore]
        public virtual ObservableCollection<merlin_ListaPreciosDetalle_Activa> merlin_ListaPreciosDetalle_Activa
        {
            get
            {
                return _merlin_ListaPreciosDetalle_Activa;
            }
            set
            {
                SetProperty(ref _merlin_ListaPreciosDetalle_Activa, value);
            }
        }

        /// <summary>
        /// Also ignored by sqlite-net, not synced with IntIdlista, and null until set.
        /// </summary>
        private Merlin_ListasPrecios _Merlin_ListasPrecios;
        [SQLite.Ignore]
        public virtual Merlin_ListasPrecios Merlin_ListasPrecios
        {
            get
            {
                return _Merlin_ListasPrecios;
            }
            set
            {
                SetProperty(ref _Merlin_ListasPrecios, value);
            }
        }

        #endregion

        #region EntitiesCollections
        #endregion

        /// <summary>
        /// Creates the four collection properties as empty lists through their setters, so
        /// SetProperty runs for each. Merlin_ConceptosFacturacion and Merlin_ListasPrecios are left
        /// null.
        /// </summary>
        public Merlin_ListaPreciosdetalle()
        {
            this.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            this.Merlin_Movimientos_Novedades = new ObservableCollection<Merlin_Movimientos_Novedades>();
            this.Merlin_Movimientos_Pedidos = new ObservableCollection<Merlin_Movimientos_Pedidos>();
            this.merlin_ListaPreciosDetalle_Activa = new ObservableCollection<merlin_ListaPreciosDetalle_Activa>();
        }

    }

}
