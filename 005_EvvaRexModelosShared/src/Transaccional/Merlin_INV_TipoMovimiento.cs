/*
 * Describes one inventory movement type as a bindable model. Its scalar columns are the id, code,
 * description, audit stamps, direction, default flags and accounting account, and each is written
 * through BaseModel.SetProperty. It also holds nine collections of related records, which
 * sqlite-net skips because of SQLite.Ignore. It meets ISearchable by exposing the id as Key and
 * the description as DisplayField; both are read-only in effect, because their setters throw the
 * value away. NumSigno turns StrSentido into a +1/-1 multiplier. IntIdBodega and IntAno carry a
 * warehouse and a year alongside the type without being mapped to columns.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_INV_TipoMovimiento : BaseModel
, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaTipoMovimientoInv).
        public object Key { get => IntIdMovimientoInv; set { } }
        /// <summary>
        /// DisplayField reads StrDescripcionMovimientoInv each time, so it follows the current
        /// description and is null until one is set.
        /// </summary>
        public string DisplayField { get => StrDescripcionMovimientoInv; set { } }
        /// <summary>
        /// Each getter reads its backing field directly, and each setter writes it only through
        /// SetProperty. Assigning a field directly would skip whatever SetProperty does.
        /// </summary>
        private int _IntIdMovimientoInv;
        private string _StrCodigoMovimientoInv;
        private string _StrDescripcionMovimientoInv;
        private string _StrUsuarioCrea;
        private DateTime _DatFechaCrea;
        private string _StrUsuarioModifica;
        private Nullable<DateTime> _DatFechaModifica;
        private string _StrSentido;
        private Nullable<bool> _BitPorDefectoDescorche;
        private Nullable<bool> _BitPorDefectoConsumoProduccion;
        private string _CuentaContable;
        private ObservableCollection<Merlin_Modulos> _Merlin_Modulos;
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        private ObservableCollection<Merlin_Movimientos_Pedidos> _Merlin_Movimientos_Pedidos;
        private ObservableCollection<Merlin_Movimientos_Novedades> _Merlin_Movimientos_Novedades;
        private ObservableCollection<EvvaRex_inv_MovimientoLote> _EvvaRex_inv_MovimientoLote;
        private ObservableCollection<Merlin_Movimientos_Kit_Componentes> _Merlin_Movimientos_Kit_Componentes;
        private ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> _Merlin_Movimientos_Kit_Componentes_Novedades;
        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;
        private ObservableCollection<Merlin_Movimientos_Seriales> _Merlin_Movimientos_Seriales;

        /// <summary>
        /// Creates an empty collection for each of the nine relations, so navigation code can call
        /// Add or iterate without null checks. A property setter can still replace any of them with
        /// another instance or with null.
        /// </summary>
        public Merlin_INV_TipoMovimiento()
        {
            this.Merlin_Modulos = new ObservableCollection<Merlin_Modulos>();
            this.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            this.Merlin_Movimientos_Pedidos = new ObservableCollection<Merlin_Movimientos_Pedidos>();
            this.Merlin_Movimientos_Novedades = new ObservableCollection<Merlin_Movimientos_Novedades>();
            this.EvvaRex_inv_MovimientoLote = new ObservableCollection<EvvaRex_inv_MovimientoLote>();
            this.Merlin_Movimientos_Kit_Componentes = new ObservableCollection<Merlin_Movimientos_Kit_Componentes>();
            this.Merlin_Movimientos_Kit_Componentes_Novedades = new ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades>();
            this.Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>();
            this.Merlin_Movimientos_Seriales = new ObservableCollection<Merlin_Movimientos_Seriales>();
        }


        /// <summary>
        /// Primary identifier. It also backs Key, so changing it changes the key that searches
        /// return.
        /// </summary>
        public int IntIdMovimientoInv
        {
            get
            {
                return _IntIdMovimientoInv;
            }

            set
            {
                SetProperty<int>(ref this._IntIdMovimientoInv, value, "IntIdMovimientoInv");
            }
        }


        /// <summary>
        /// Code of the movement type, kept apart from the numeric id; nothing here makes it unique.
        /// </summary>
        public string StrCodigoMovimientoInv
        {
            get
            {
                return _StrCodigoMovimientoInv;
            }

            set
            {
                SetProperty<string>(ref this._StrCodigoMovimientoInv, value, "StrCodigoMovimientoInv");
            }
        }


        /// <summary>
        /// Description that searches show through DisplayField.
        /// </summary>
        public string StrDescripcionMovimientoInv
        {
            get
            {
                return _StrDescripcionMovimientoInv;
            }

            set
            {
                SetProperty<string>(ref this._StrDescripcionMovimientoInv, value, "StrDescripcionMovimientoInv");
            }
        }


        /// <summary>
        /// Creation audit pair; StrUsuarioModifica and DatFechaModifica below record the last
        /// change.
        /// </summary>
        public string StrUsuarioCrea
        {
            get
            {
                return _StrUsuarioCrea;
            }

            set
            {
                SetProperty<string>(ref this._StrUsuarioCrea, value, "StrUsuarioCrea");
            }
        }


        /// <summary>
        /// Non-nullable, so an unset creation date reads as DateTime.MinValue. DatFechaModifica
        /// stays null until a change is recorded.
        /// </summary>
        public DateTime DatFechaCrea
        {
            get
            {
                return _DatFechaCrea;
            }

            set
            {
                SetProperty<DateTime>(ref this._DatFechaCrea, value, "DatFechaCrea");
            }
        }


        public string StrUsuarioModifica
        {
            get
            {
                return _StrUsuarioModifica;
            }

            set
            {
                SetProperty<string>(ref this._StrUsuarioModifica, value, "StrUsuarioModifica");
            }
        }


        public Nullable<DateTime> DatFechaModifica
        {
            get
            {
                return _DatFechaModifica;
            }

            set
            {
                SetProperty<Nullable<DateTime>>(ref this._DatFechaModifica, value, "DatFechaModifica");
            }
        }


        /// <summary>
        /// Direction code read by NumSigno. The comparison there is exact and case-sensitive, so
        /// "i", " I" and null all give -1, the same as an outgoing type.
        /// </summary>
        public string StrSentido
        {
            get
            {
                return _StrSentido;
            }

            set
            {
                SetProperty<string>(ref this._StrSentido, value, "StrSentido");
            }
        }


        /// <summary>
        /// These flags are nullable, so null is a third state apart from false. Code testing them
        /// must decide how null counts, for example by using == true or GetValueOrDefault().
        /// </summary>
        public Nullable<bool> BitPorDefectoDescorche
        {
            get
            {
                return _BitPorDefectoDescorche;
            }

            set
            {
                SetProperty<Nullable<bool>>(ref this._BitPorDefectoDescorche, value, "BitPorDefectoDescorche");
            }
        }


        public Nullable<bool> BitPorDefectoConsumoProduccion
        {
            get
            {
                return _BitPorDefectoConsumoProduccion;
            }

            set
            {
                SetProperty<Nullable<bool>>(ref this._BitPorDefectoConsumoProduccion, value, "BitPorDefectoConsumoProduccion");
            }
        }


        /// <summary>
        /// Accounting account kept as free text; no format is checked here.
        /// </summary>
        public string CuentaContable
        {
            get
            {
                return _CuentaContable;
            }

            set
            {
                SetProperty<string>(ref this._CuentaContable, value, "CuentaContable");
            }
        }


        /// <summary>
        /// The relation collections below carry SQLite.Ignore, so sqlite-net maps no column for
        /// them and does not load or save them. They hold only what code puts into them.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Modulos> Merlin_Modulos
        {
            get
            {
                return _Merlin_Modulos;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Modulos>>(ref this._Merlin_Modulos, value, "Merlin_Modulos");
            }
        }


        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
            get
            {
                return _Merlin_Movimientos;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Movimientos>>(ref this._Merlin_Movimientos, value, "Merlin_Movimientos");
            }
        }


        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos> Merlin_Movimientos_Pedidos
        {
            get
            {
                return _Merlin_Movimientos_Pedidos;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Movimientos_Pedidos>>(ref this._Merlin_Movimientos_Pedidos, value, "Merlin_Movimientos_Pedidos");
            }
        }


        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades> Merlin_Movimientos_Novedades
        {
            get
            {
                return _Merlin_Movimientos_Novedades;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Movimientos_Novedades>>(ref this._Merlin_Movimientos_Novedades, value, "Merlin_Movimientos_Novedades");
            }
        }


        /// <summary>
        /// The only relation here whose type name starts with EvvaRex instead of Merlin. The
        /// property name matches its type, so renaming one means updating the name string passed to
        /// SetProperty.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote
        {
            get
            {
                return _EvvaRex_inv_MovimientoLote;
            }

            set
            {
                SetProperty<ObservableCollection<EvvaRex_inv_MovimientoLote>>(ref this._EvvaRex_inv_MovimientoLote, value, "EvvaRex_inv_MovimientoLote");
            }
        }


        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes> Merlin_Movimientos_Kit_Componentes
        {
            get
            {
                return _Merlin_Movimientos_Kit_Componentes;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Movimientos_Kit_Componentes>>(ref this._Merlin_Movimientos_Kit_Componentes, value, "Merlin_Movimientos_Kit_Componentes");
            }
        }


        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> Merlin_Movimientos_Kit_Componentes_Novedades
        {
            get
            {
                return _Merlin_Movimientos_Kit_Componentes_Novedades;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades>>(ref this._Merlin_Movimientos_Kit_Componentes_Novedades, value, "Merlin_Movimientos_Kit_Componentes_Novedades");
            }
        }


        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion
        {
            get
            {
                return _Merlin_Movimientos_Produccion;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Movimientos_Produccion>>(ref this._Merlin_Movimientos_Produccion, value, "Merlin_Movimientos_Produccion");
            }
        }


        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Seriales> Merlin_Movimientos_Seriales
        {
            get
            {
                return _Merlin_Movimientos_Seriales;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Movimientos_Seriales>>(ref this._Merlin_Movimientos_Seriales, value, "Merlin_Movimientos_Seriales");
            }
        }
        /// <summary>
        /// These two flags call the SetProperty overload without a property-name argument, unlike
        /// the properties above. They are plain bool, so they start false, and they are mapped as
        /// columns because they lack SQLite.Ignore.
        /// </summary>
        private bool _BooValidaPrecioVentaVsPrecioCompra;
        public bool BooValidaPrecioVentaVsPrecioCompra { get => _BooValidaPrecioVentaVsPrecioCompra; set => SetProperty(ref _BooValidaPrecioVentaVsPrecioCompra, value); }
        private bool _BooImpactaDiferido;
        public bool BooImpactaDiferido { get => _BooImpactaDiferido; set => SetProperty(ref _BooImpactaDiferido, value); }

        /// <summary>
        /// 1 for an incoming movement (StrSentido "I"), -1 for an outgoing one.
        /// </summary>
        [SQLite.Ignore]
        public int NumSigno => StrSentido == "I" ? 1 : -1;
        /// <summary>
        /// Warehouse and year the movement type is used with where a setting (as the production
        /// parameters) names both; not stored.
        /// </summary>
        [SQLite.Ignore]
        public int IntIdBodega { get => _IntIdBodega; set => SetProperty(ref _IntIdBodega, value); }
        private int _IntIdBodega;
        /// <summary>
        /// IntIdBodega and IntAno both start at 0, and nothing here marks them as assigned. A
        /// caller has to treat 0 as not set and assign them again after any reload, since they are
        /// not columns.
        /// </summary>
        [SQLite.Ignore]
        public int IntAno { get => _IntAno; set => SetProperty(ref _IntAno, value); }
        private int _IntAno;
    }

}
