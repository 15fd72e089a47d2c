/*
 * Holds one warehouse row as a bindable model. Every field and related-entity property writes
 * through BaseModel's SetProperty. The class also serves the shared search as an ISearchable whose
 * key and display text are read directly from IntIdBodega and StrNombreBodega. The related
 * entities and the search parameters carry [SQLite.Ignore], so sqlite-net neither makes columns
 * for them nor loads them with a row. The constructor gives each related collection an empty list
 * so callers can add to it at once, while the single related references start null.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_INV_Bodegas : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaBodega).
        public object Key { get => IntIdBodega; set { } }
        /// <summary>
        /// Returns StrNombreBodega as it stands, which is null while no name is set, and discards
        /// writes. Neither this property nor Key calls SetProperty itself.
        /// </summary>
        public string DisplayField { get => StrNombreBodega; set { } }
        /// <summary>
        /// Null until assigned, since nothing in this class creates it. The Ignore attribute on the
        /// property keeps it out of the SQLite table.
        /// </summary>
        private IEasySearchParms _QuickSearchParms;
        [SQLite.Ignore]
        public IEasySearchParms QuickSearchParms
        {
            get => _QuickSearchParms;
            set => SetProperty(ref _QuickSearchParms, value);
        }

        #region PrimaryKeys
        /// <summary>
        /// IntIdEmpresa and IntIdBodega are grouped as the row's key. Key uses IntIdBodega alone,
        /// so two rows from different companies that share an IntIdBodega of 7 expose equal Key
        /// values.
        /// </summary>
        private int _IntIdEmpresa;
        private int _IntIdBodega;
        #endregion

        #region Campos Tablas
        public int IntIdEmpresa
        {
            get
            {
                return _IntIdEmpresa;
            }
            set
            {
                // Every setter in the class follows this pattern. It hands the backing field by
                // reference to BaseModel's SetProperty instead of assigning it directly, so the
                // base class's write handling applies to each property.
                SetProperty(ref _IntIdEmpresa, value);
            }
        }

        public int IntIdBodega
        {
            get
            {
                return _IntIdBodega;
            }
            set
            {
                SetProperty(ref _IntIdBodega, value);
            }
        }

        private string _StrCodigoBodega;
        public string StrCodigoBodega
        {
            get
            {
                return _StrCodigoBodega;
            }
            set
            {
                SetProperty(ref _StrCodigoBodega, value);
            }
        }

        private string _StrNombreBodega;
        public string StrNombreBodega
        {
            get
            {
                return _StrNombreBodega;
            }
            set
            {
                SetProperty(ref _StrNombreBodega, value);
            }
        }

        private string _StrusuarioCrea;
        public string StrusuarioCrea
        {
            get
            {
                return _StrusuarioCrea;
            }
            set
            {
                SetProperty(ref _StrusuarioCrea, value);
            }
        }

        /// <summary>
        /// A non-nullable DateTime, so a row that never set it reads DateTime.MinValue rather than
        /// null.
        /// </summary>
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

        private string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get
            {
                return _StrUsuarioModifica;
            }
            set
            {
                SetProperty(ref _StrUsuarioModifica, value);
            }
        }

        /// <summary>
        /// Nullable, unlike DatFechacrea, so HasValue tells whether a modification time is present.
        /// The paired StrUsuarioModifica is a plain string that may be null.
        /// </summary>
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
        /// BitNoPermitirNegativos and BitPermitirNegativosAutorizados are independent booleans. The
        /// model lets both be true or both be false and ties neither to the other.
        /// </summary>
        private bool _BitNoPermitirNegativos;
        public bool BitNoPermitirNegativos
        {
            get
            {
                return _BitNoPermitirNegativos;
            }
            set
            {
                SetProperty(ref _BitNoPermitirNegativos, value);
            }
        }

        private bool _BitPermitirNegativosAutorizados;
        public bool BitPermitirNegativosAutorizados
        {
            get
            {
                return _BitPermitirNegativosAutorizados;
            }
            set
            {
                SetProperty(ref _BitPermitirNegativosAutorizados, value);
            }
        }

        /// <summary>
        /// Nullable id that has a matching reference, Merlin_ParametrosEmpresa_CentrosDeCosto,
        /// further down. The model keeps the two apart, so setting one leaves the other as it was.
        /// </summary>
        private Nullable<int> _IntIdCentroDeCostos;
        public Nullable<int> IntIdCentroDeCostos
        {
            get
            {
                return _IntIdCentroDeCostos;
            }
            set
            {
                SetProperty(ref _IntIdCentroDeCostos, value);
            }
        }

        /// <summary>
        /// Nullable decimal, so a row may carry no value at all. Null and zero are distinct here:
        /// HasValue is false for null and true for 0.
        /// </summary>
        private Nullable<decimal> _NumIdTerceroRelacionado;
        public Nullable<decimal> NumIdTerceroRelacionado
        {
            get
            {
                return _NumIdTerceroRelacionado;
            }
            set
            {
                SetProperty(ref _NumIdTerceroRelacionado, value);
            }
        }

        private bool _BitConsignacion;
        public bool BitConsignacion
        {
            get
            {
                return _BitConsignacion;
            }
            set
            {
                SetProperty(ref _BitConsignacion, value);
            }
        }

        /// <summary>
        /// Non-nullable int that reads 0 when unset. The Merlin_Inv_Bodegas_Tipos reference below
        /// is not kept in step with it.
        /// </summary>
        private int _IntIdTipoBodega;
        public int IntIdTipoBodega
        {
            get
            {
                return _IntIdTipoBodega;
            }
            set
            {
                SetProperty(ref _IntIdTipoBodega, value);
            }
        }
        #endregion

        #region EntitiesReferences
        /// <summary>
        /// Assigning a new collection through a setter like this one swaps the instance. Any code
        /// still holding the old list keeps the old one and sees none of the items added to the new
        /// one.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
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

        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get
            {
                return _Merlin_Contratos;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos, value);
            }
        }

        /// <summary>
        /// Second list with the same element type as Merlin_Contratos. Only the suffix tells the
        /// two apart, so code must pick between them by name.
        /// </summary>
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos1;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos1
        {
            get
            {
                return _Merlin_Contratos1;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos1, value);
            }
        }

        /// <summary>
        /// A single Merlin_Contratos reference rather than a list. The constructor does not create
        /// it, so it reads null until set.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos2;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos2
        {
            get
            {
                return _Merlin_Contratos2;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos2, value);
            }
        }

        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get
            {
                return _Merlin_MovimientoDocumentosFacturacion_Enc;
            }
            set
            {
                SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
            }
        }

        /// <summary>
        /// Single reference beside the Merlin_ParametrosEmpresa1 list of the same type. Only the
        /// list is created in the constructor.
        /// </summary>
        private Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;
        [SQLite.Ignore]
        public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
        {
            get
            {
                return _Merlin_ParametrosEmpresa;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa, value);
            }
        }

        private ObservableCollection<Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa1;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa1
        {
            get
            {
                return _Merlin_ParametrosEmpresa1;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa1, value);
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

        /// <summary>
        /// Second list of Merlin_Movimientos next to the one above. As with the Merlin_Contratos
        /// pair, only the suffix distinguishes them.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos1;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos1
        {
            get
            {
                return _Merlin_Movimientos1;
            }
            set
            {
                SetProperty(ref _Merlin_Movimientos1, value);
            }
        }

        /// <summary>
        /// Null until assigned and independent of IntIdTipoBodega; changing either does not update
        /// the other.
        /// </summary>
        private Merlin_Inv_Bodegas_Tipos _Merlin_Inv_Bodegas_Tipos;
        [SQLite.Ignore]
        public virtual Merlin_Inv_Bodegas_Tipos Merlin_Inv_Bodegas_Tipos
        {
            get
            {
                return _Merlin_Inv_Bodegas_Tipos;
            }
            set
            {
                SetProperty(ref _Merlin_Inv_Bodegas_Tipos, value);
            }
        }

        private ObservableCollection<Merlin_Inv_InventarioFisico_Enc> _Merlin_Inv_InventarioFisico_Enc;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Inv_InventarioFisico_Enc> Merlin_Inv_InventarioFisico_Enc
        {
            get
            {
                return _Merlin_Inv_InventarioFisico_Enc;
            }
            set
            {
                SetProperty(ref _Merlin_Inv_InventarioFisico_Enc, value);
            }
        }

        private ObservableCollection<Merlin_INV_MaestroInventarios> _Merlin_INV_MaestroInventarios;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_INV_MaestroInventarios> Merlin_INV_MaestroInventarios
        {
            get
            {
                return _Merlin_INV_MaestroInventarios;
            }
            set
            {
                SetProperty(ref _Merlin_INV_MaestroInventarios, value);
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

        private ObservableCollection<EvvaRex_inv_MaestroInventarioLotes> _EvvaRex_inv_MaestroInventarioLotes;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_inv_MaestroInventarioLotes> EvvaRex_inv_MaestroInventarioLotes
        {
            get
            {
                return _EvvaRex_inv_MaestroInventarioLotes;
            }
            set
            {
                SetProperty(ref _EvvaRex_inv_MaestroInventarioLotes, value);
            }
        }

        private ObservableCollection<EvvaRex_inv_MovimientoLote> _EvvaRex_inv_MovimientoLote;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote
        {
            get
            {
                return _EvvaRex_inv_MovimientoLote;
            }
            set
            {
                SetProperty(ref _EvvaRex_inv_MovimientoLote, value);
            }
        }

        private ObservableCollection<Merlin_Movimientos_Kit_Componentes> _Merlin_Movimientos_Kit_Componentes;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes> Merlin_Movimientos_Kit_Componentes
        {
            get
            {
                return _Merlin_Movimientos_Kit_Componentes;
            }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Kit_Componentes, value);
            }
        }

        private ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> _Merlin_Movimientos_Kit_Componentes_Novedades;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> Merlin_Movimientos_Kit_Componentes_Novedades
        {
            get
            {
                return _Merlin_Movimientos_Kit_Componentes_Novedades;
            }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Kit_Componentes_Novedades, value);
            }
        }

        /// <summary>
        /// Reference counterpart of IntIdCentroDeCostos. It is null until assigned, and the class
        /// does not keep the two in step.
        /// </summary>
        private Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;
        [SQLite.Ignore]
        public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto
        {
            get
            {
                return _Merlin_ParametrosEmpresa_CentrosDeCosto;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value);
            }
        }

        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion
        {
            get
            {
                return _Merlin_Movimientos_Produccion;
            }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Produccion, value);
            }
        }

        #endregion

        #region EntitiesCollections
        #endregion

        /// <summary>
        /// Gives each of the fifteen collection properties an empty ObservableCollection, so
        /// callers can add items without a null check. The four single references,
        /// Merlin_Contratos2, Merlin_ParametrosEmpresa, Merlin_Inv_Bodegas_Tipos and
        /// Merlin_ParametrosEmpresa_CentrosDeCosto, are left null. Each assignment goes through its
        /// property setter, so SetProperty already runs during construction. An instance that
        /// sqlite-net creates through this constructor therefore also starts with these empty
        /// lists.
        /// </summary>
        public Merlin_INV_Bodegas()
        {
            this.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
            this.Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_Contratos1 = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.Merlin_ParametrosEmpresa1 = new ObservableCollection<Merlin_ParametrosEmpresa>();
            this.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            this.Merlin_Movimientos1 = new ObservableCollection<Merlin_Movimientos>();
            this.Merlin_Inv_InventarioFisico_Enc = new ObservableCollection<Merlin_Inv_InventarioFisico_Enc>();
            this.Merlin_INV_MaestroInventarios = new ObservableCollection<Merlin_INV_MaestroInventarios>();
            this.Merlin_Movimientos_Novedades = new ObservableCollection<Merlin_Movimientos_Novedades>();
            this.EvvaRex_inv_MaestroInventarioLotes = new ObservableCollection<EvvaRex_inv_MaestroInventarioLotes>();
            this.EvvaRex_inv_MovimientoLote = new ObservableCollection<EvvaRex_inv_MovimientoLote>();
            this.Merlin_Movimientos_Kit_Componentes = new ObservableCollection<Merlin_Movimientos_Kit_Componentes>();
            this.Merlin_Movimientos_Kit_Componentes_Novedades = new ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades>();
            this.Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>();
        }

    }

}
