/*
 * Describes one transactional concept: an int id and description, two accounting-account strings,
 * a short IntIdTipoTransaccion, a set of bool flags such as BitTransaccionCredito,
 * BitNoCalcularImpuestos and BitTransaccionCaja, and audit fields. It implements ISearchable by
 * exposing the id as Key and the description as DisplayField, and both are read live from those
 * properties. A single Merlin_ConceptosTransaccionales_Tipos reference and five
 * ObservableCollections of contracts, billing document headers and company parameters are excluded
 * from the sqlite-net mapping. The constructor creates the five collections empty and leaves the
 * type reference null.
 */
using EvvaRex.Common.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosTransaccionales : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaConceptosTrans).
        public object Key { get => IntIdConceptoTransaccional; set { } }
        /// <summary>
        /// DisplayField, like Key, is computed from its underlying property on every read. The
        /// setter discards whatever is assigned, so a search component that sets either one changes
        /// nothing, and the next read still returns the model's current value.
        /// </summary>
        public string DisplayField { get => StrDescripcionConceptoTransaccional; set { } }
        /// <summary>
        /// Only the five collections are created here. Merlin_ConceptosTransaccionales_Tipos stays
        /// null until it is assigned.
        /// </summary>
        public Merlin_ConceptosTransaccionales()
        {
            this.Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_Contratos1 = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.Merlin_ParametrosEmpresa = new ObservableCollection<Merlin_ParametrosEmpresa>();
            this.Merlin_ParametrosEmpresa1 = new ObservableCollection<Merlin_ParametrosEmpresa>();
        }

        /// <summary>
        /// Through Key, this int reaches callers boxed as object. A search that compares keys with
        /// Equals must therefore pass an int: a boxed 5L or 5m is not equal to a boxed 5.
        /// </summary>
        private int _IntIdConceptoTransaccional;
        public int IntIdConceptoTransaccional
        {
            get { return _IntIdConceptoTransaccional; }
            set { SetProperty(ref _IntIdConceptoTransaccional, value); }
        }

        private string _StrDescripcionConceptoTransaccional;
        public string StrDescripcionConceptoTransaccional
        {
            get { return _StrDescripcionConceptoTransaccional; }
            set { SetProperty(ref _StrDescripcionConceptoTransaccional, value); }
        }

        /// <summary>
        /// Stored as text, with no format check in this setter. StrCuentaContableDiferido further
        /// down is handled the same way.
        /// </summary>
        private string _StrCuentaContable;
        public string StrCuentaContable
        {
            get { return _StrCuentaContable; }
            set { SetProperty(ref _StrCuentaContable, value); }
        }

        private DateTime _DatFechaCrea;
        public System.DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set { SetProperty(ref _DatFechaCrea, value); }
        }

        /// <summary>
        /// StrusuarioCrea and StrusuarioModifica are spelled with a lower-case u, while the sibling
        /// models use StrUsuarioCrea and StrUsuarioModifica. Code that copies audit fields by
        /// property name has to map these two by hand.
        /// </summary>
        private string _StrusuarioCrea;
        public string StrusuarioCrea
        {
            get { return _StrusuarioCrea; }
            set { SetProperty(ref _StrusuarioCrea, value); }
        }

        private Nullable<System.DateTime> _DatFechaModifica;
        public Nullable<System.DateTime> DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set { SetProperty(ref _DatFechaModifica, value); }
        }

        private string _StrusuarioModifica;
        public string StrusuarioModifica
        {
            get { return _StrusuarioModifica; }
            set { SetProperty(ref _StrusuarioModifica, value); }
        }

        /// <summary>
        /// A short, like IntIdTipoTransaccion on Merlin_ConceptosTransaccionales_Tipos. Assigning
        /// the Tipos reference below does not update this id, and setting the id does not load that
        /// reference.
        /// </summary>
        private short _IntIdTipoTransaccion;
        public short IntIdTipoTransaccion
        {
            get { return _IntIdTipoTransaccion; }
            set { SetProperty(ref _IntIdTipoTransaccion, value); }
        }

        /// <summary>
        /// Every bool flag defaults to false, so a concept built in code has all its flags off
        /// until each one is set.
        /// </summary>
        private bool _BitTransaccionDelSistema;
        public bool BitTransaccionDelSistema
        {
            get { return _BitTransaccionDelSistema; }
            set { SetProperty(ref _BitTransaccionDelSistema, value); }
        }

        private bool _BitTransaccionCredito;
        public bool BitTransaccionCredito
        {
            get { return _BitTransaccionCredito; }
            set { SetProperty(ref _BitTransaccionCredito, value); }
        }

        private bool _BitUsarEnCuadreCaja;
        public bool BitUsarEnCuadreCaja
        {
            get { return _BitUsarEnCuadreCaja; }
            set { SetProperty(ref _BitUsarEnCuadreCaja, value); }
        }

        private bool _BitDefaultOtrosIngEgr;
        public bool BitDefaultOtrosIngEgr
        {
            get { return _BitDefaultOtrosIngEgr; }
            set { SetProperty(ref _BitDefaultOtrosIngEgr, value); }
        }

        private bool _BitNoCalcularImpuestos;
        public bool BitNoCalcularImpuestos
        {
            get { return _BitNoCalcularImpuestos; }
            set { SetProperty(ref _BitNoCalcularImpuestos, value); }
        }

        private bool _BitDefaultAnticipos;
        public bool BitDefaultAnticipos
        {
            get { return _BitDefaultAnticipos; }
            set { SetProperty(ref _BitDefaultAnticipos, value); }
        }

        private bool _BitDefaultPagos;
        public bool BitDefaultPagos
        {
            get { return _BitDefaultPagos; }
            set { SetProperty(ref _BitDefaultPagos, value); }
        }

        private bool _BitDefaultRecaudos;
        public bool BitDefaultRecaudos
        {
            get { return _BitDefaultRecaudos; }
            set { SetProperty(ref _BitDefaultRecaudos, value); }
        }

        private string _StrCuentaContableDiferido;
        public string StrCuentaContableDiferido
        {
            get { return _StrCuentaContableDiferido; }
            set { SetProperty(ref _StrCuentaContableDiferido, value); }
        }

        /// <summary>
        /// This flag has no Bit prefix, but it is a bool stored through SetProperty in the same way
        /// as the others.
        /// </summary>
        private bool _BienesAdquiridosBeneficioCI;
        public bool BienesAdquiridosBeneficioCI
        {
            get { return _BienesAdquiridosBeneficioCI; }
            set { SetProperty(ref _BienesAdquiridosBeneficioCI, value); }
        }
        /// <summary>
        /// Reference to the type row. Because it is marked SQLite.Ignore, a plain sqlite-net table
        /// load leaves it null.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_ConceptosTransaccionales_Tipos Merlin_ConceptosTransaccionales_Tipos
        {
            get { return _Merlin_ConceptosTransaccionales_Tipos; }
            set { SetProperty(ref _Merlin_ConceptosTransaccionales_Tipos, value); }
        }

        private Merlin_ConceptosTransaccionales_Tipos _Merlin_ConceptosTransaccionales_Tipos;
        /// <summary>
        /// Merlin_Contratos and Merlin_Contratos1 hold the same element type and differ only by
        /// suffix, so code that fills them must choose by name.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get { return _Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }

        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos1
        {
            get { return _Merlin_Contratos1; }
            set { SetProperty(ref _Merlin_Contratos1, value); }
        }

        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos1;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        /// <summary>
        /// Like the two contract collections, Merlin_ParametrosEmpresa and
        /// Merlin_ParametrosEmpresa1 share one element type and are told apart only by suffix.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa
        {
            get { return _Merlin_ParametrosEmpresa; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa, value); }
        }

        private ObservableCollection<Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa1
        {
            get { return _Merlin_ParametrosEmpresa1; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa1, value); }
        }

        private ObservableCollection<Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa1;
        /// <summary>
        /// These two flags come after the navigation properties, but unlike those they carry no
        /// SQLite.Ignore. sqlite-net therefore maps them as columns, like the other flags.
        /// </summary>
        private bool _BitTransaccionCaja;
        public bool BitTransaccionCaja { get => _BitTransaccionCaja; set => SetProperty(ref _BitTransaccionCaja, value); }
        private bool _BitTransaccionCruza;
        public bool BitTransaccionCruza { get => _BitTransaccionCruza; set => SetProperty(ref _BitTransaccionCruza, value); }
    }
}
