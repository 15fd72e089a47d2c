/*
 * Holds one order line (a Pedidos movement detail) as a bindable model. Most values sit in private
 * fields whose setters call BaseModel's SetProperty, while a few flags, costs and collections are
 * plain auto-properties that skip it. Related records (price concepts, unit of measure, header,
 * reservations, kit components, box ids, taxes, serials, lots and rental info) hang off the line
 * as objects and collections, and those marked [Ignore] are left out of SQLite-net's table
 * mapping. Taxes live in Merlin_Movimientos_Pedidos_Impuestos and are reached through Impuestos,
 * NewImpuesto and RemoveImpuesto; the Impuestos getter reads that collection without a null check,
 * so it relies on the constructor having created it. NewImpuesto copies the line's document,
 * transaction and concept ids at the moment it is called, so those should be set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using SQLite;
using System.Linq;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    #region CustomFields|False|False|C# Class
    public class Merlin_Movimientos_Pedidos : BaseModel, IDetalleMovimiento, IControlable
    {
        #region UDT|CustomCodeSections|dtProperties|_Auxiliar

        /// <summary>
        /// Backing field for Auxiliar; in this class it is written only by the setter below, so
        /// every change goes through SetProperty.
        /// </summary>
        private DetalleMovimientoAuxiliar _Auxiliar;

        /// <summary>
        /// Plain auto-property holding a List rather than an ObservableCollection. The constructor
        /// does not create it, so it is null until something assigns it.
        /// </summary>
        public List<Merlin_BR_vw_Condiciones_x_Pedido> Merlin_BR_vw_Condiciones_x_Pedido { get; set; }
        /// <summary>
        /// This property is to guess the type when the behaviour of the repository doesn't produce one
        /// </summary>
        public Type TableType { get; set; }
        /// <summary>
        /// ModoDescuento through LastFieldAfectedByBehavior are auto-properties, so assigning them
        /// bypasses SetProperty, unlike the field-backed properties below. NumCuotas reads 0 and
        /// NumIdServicio reads null until set.
        /// </summary>
        public ModoDescuento ModoDescuento { get; set; }
        public decimal? NumIdServicio { get; set; }
        public short NumCuotas { get; set; }
        public string StrListaCiclos { get; set; }
        public string LastFieldAfectedByBehavior { get; set; }
        /// <summary>
        /// The getter returns the field as it is, and nothing here creates a
        /// DetalleMovimientoAuxiliar, so Auxiliar stays null until it is assigned.
        /// </summary>
        public DetalleMovimientoAuxiliar Auxiliar
        {
            get { return _Auxiliar; }

            set { SetProperty(ref _Auxiliar, value); }
        }

        #endregion CustomCodeSections|dtProperties|_Auxiliar

        #region UDT|CustomCodeSections|dtProperties|_SaldoCartera

        /// <summary>
        /// A non-nullable decimal, so a new line reads 0 here, and an unfilled balance cannot be
        /// told apart from a real zero balance.
        /// </summary>
        private decimal _SaldoCartera;

        /// <summary>
        /// Llenar manualmente antes de aplicar CC
        /// </summary>
        public decimal SaldoCartera
        {
            get { return _SaldoCartera; }

            set { SetProperty(ref _SaldoCartera, value); }
        }

        #endregion CustomCodeSections|dtProperties|_SaldoCartera

        #region UDT|CustomCodeSections|dtProperties|_PermitirValorCero

        /// <summary>
        /// Defaults to false on a new line; nothing in this class reads it.
        /// </summary>
        private bool _PermitirValorCero;

        public bool PermitirValorCero
        {
            get { return _PermitirValorCero; }

            set { SetProperty(ref _PermitirValorCero, value); }
        }

        #endregion CustomCodeSections|dtProperties|_PermitirValorCero

        #region UDT|CustomCodeSections|dtProperties|_IntIdDocumento

        /// <summary>
        /// The document id, document number and company id below are non-nullable, so a line that
        /// has not been given them reads 0 rather than null.
        /// </summary>
        private int _IntIdDocumento;

        public int IntIdDocumento
        {
            get { return _IntIdDocumento; }

            set { SetProperty(ref _IntIdDocumento, value); }
        }

        #endregion CustomCodeSections|dtProperties|_IntIdDocumento

        #region UDT|CustomCodeSections|dtProperties|_numDocumentonumero

        private decimal _numDocumentonumero;

        public decimal NumDocumentonumero
        {
            get { return _numDocumentonumero; }

            set { SetProperty(ref _numDocumentonumero, value); }
        }

        #endregion CustomCodeSections|dtProperties|_numDocumentonumero

        #region UDT|CustomCodeSections|dtProperties|_IntIdEmpresa

        private int _IntIdEmpresa;

        public int IntIdEmpresa
        {
            get { return _IntIdEmpresa; }

            set { SetProperty(ref _IntIdEmpresa, value); }
        }

        #endregion CustomCodeSections|dtProperties|_IntIdEmpresa

        #region UDT|CustomCodeSections|dtProperties|_NumIdEmpaque

        /// <summary>
        /// Nullable, so null means no packaging id was set, while 0 is a distinct stored value.
        /// </summary>
        private decimal? _NumIdEmpaque;

        public decimal? NumIdEmpaque
        {
            get { return _NumIdEmpaque; }

            set { SetProperty(ref _NumIdEmpaque, value); }
        }

        #endregion
        #region UDT|CustomCodeSections|dtProperties|_NumValorBruto

        /// <summary>
        /// NumValorBruto, SubTotal and ValorTotalImpuestos are stored values only. Nothing in this
        /// class derives SubTotal from the gross value or from the tax collection, so code that
        /// changes one must update the others itself.
        /// </summary>
        private decimal _NumValorBruto;

        public decimal NumValorBruto
        {
            get { return _NumValorBruto; }

            set { SetProperty(ref _NumValorBruto, value); }
        }

        #endregion CustomCodeSections|dtProperties|_NumValorBruto

        #region UDT|CustomCodeSections|dtProperties|_SubTotal

        private decimal _SubTotal;

        public decimal SubTotal
        {
            get { return _SubTotal; }

            set { SetProperty(ref _SubTotal, value); }
        }

        #endregion

        #region UDT|CustomCodeSections|dtProperties|_ValorTotalImpuestos

        /// <summary>
        /// Independent of the Merlin_Movimientos_Pedidos_Impuestos collection: adding or removing a
        /// tax through NewImpuesto or RemoveImpuesto leaves this total unchanged.
        /// </summary>
        private decimal _ValorTotalImpuestos;

        /// <summary>
        /// Ya se lo sumo al valor mov
        /// </summary>
        public decimal ValorTotalImpuestos
        {
            get { return _ValorTotalImpuestos; }

            set { SetProperty(ref _ValorTotalImpuestos, value); }
        }

        #endregion

        #region UDT|CustomCodeSections|dtProperties|_InvNegativo

        /// <summary>
        /// Plain flag through SetProperty; it defaults to false.
        /// </summary>
        private bool _InvNegativo;

        public bool InvNegativo
        {
            get { return _InvNegativo; }

            set { SetProperty(ref _InvNegativo, value); }
        }

        #endregion CustomCodeSections|dtProperties|_InvNegativo

        #region UDT|Unbound|BindedField|IntIdBodega

        /// <summary>
        /// The getter always returns null and the setter discards its value, so anything assigned
        /// here is lost and a read never reflects IntIdBodega.
        /// </summary>
        public int? IntIdBodegaPara
        {
            get { return null; }

            set { }
        }

        #endregion

        #region UDT|CustomCodeSections|PartialClass|OrigenMov

        /// <summary>
        /// Expression-bodied and fixed, so every instance reports OrigenDelMovimiento.Pedidos
        /// whatever its other fields hold.
        /// </summary>
        public OrigenDelMovimiento OrigenMov => OrigenDelMovimiento.Pedidos;

        #endregion CustomCodeSections|PartialClass|OrigenMov

        #region UDT|CustomCodeSections|dtProperties|_Merlin_Movimientos_Produccion

        /// <summary>
        /// The constructor does not create this collection, so it is null on a new line and callers
        /// must assign one before adding production movements.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;

        public ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion
        {
            get => _Merlin_Movimientos_Produccion;

            set => SetProperty(ref _Merlin_Movimientos_Produccion, value);
        }

        #endregion CustomCodeSections|dtProperties|_Merlin_Movimientos_Produccion

        #region UDT|CustomCodeSections|dtProperties|_UPCCode

        /// <summary>
        /// Stored as a string through SetProperty; nothing here checks its format or length.
        /// </summary>
        private string _UPCCode;

        public string UPCCode
        {
            get { return _UPCCode; }

            set { SetProperty(ref _UPCCode, value); }
        }

        #endregion CustomCodeSections|dtProperties|_UPCCode

        #region UDT|Unbound|Navigation|Merlin_INV_Bodegas

        /// <summary>
        /// An auto-property without [Ignore] or SetProperty. It is not kept in step with
        /// IntIdBodega, so setting one leaves the other as it was.
        /// </summary>
        public Merlin_INV_Bodegas Merlin_INV_Bodegas { get; set; }

        #endregion



        #region UDT|Unbound|Navigation|Merlin_Movimientos_Impuestos

        /// <summary>
        /// Merlin_Movimientos_Impuestos and Merlin_Movimientos_Novedades_Impuestos are
        /// auto-properties that start null. They are separate from
        /// Merlin_Movimientos_Pedidos_Impuestos, which is the only collection that Impuestos,
        /// NewImpuesto and RemoveImpuesto touch.
        /// </summary>
        public ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { get; set; }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_Movimientos_Novedades_Impuestos

        public ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> Merlin_Movimientos_Novedades_Impuestos { get; set; }

        #endregion

        #region UDT|CustomCodeSections|dtProperties|_Merlin_Movimientos_Seriales

        /// <summary>
        /// Starts null because the constructor does not create it, so code that adds serials must
        /// assign a collection first.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos_Seriales> _Merlin_Movimientos_Seriales;

        public ObservableCollection<Merlin_Movimientos_Seriales> Merlin_Movimientos_Seriales
        {
            get => _Merlin_Movimientos_Seriales;

            set => SetProperty(ref _Merlin_Movimientos_Seriales, value);
        }

        #endregion CustomCodeSections|dtProperties|_Merlin_Movimientos_Seriales

        #region UDT|CustomCodeSections|dtProperties|_Merlin_Movimientos_Info_Alquiler

        /// <summary>
        /// FechaEntregaAlquiler and FechaRecogidaAlquiler at the end read their dates from this
        /// object and yield null while it is null.
        /// </summary>
        private Merlin_Movimientos_Info_Alquiler _Merlin_Movimientos_Info_Alquiler;

        public Merlin_Movimientos_Info_Alquiler Merlin_Movimientos_Info_Alquiler
        {
            get => _Merlin_Movimientos_Info_Alquiler;

            set => SetProperty(ref _Merlin_Movimientos_Info_Alquiler, value);
        }

        #endregion CustomCodeSections|dtProperties|_Merlin_Movimientos_Info_Alquiler

        #region UDT|Unbound|BindedField|Impuestos

        /// <summary>
        /// Presents Merlin_Movimientos_Pedidos_Impuestos as IImpuestos. Reads and writes both build
        /// new collections rather than sharing the stored one.
        /// </summary>
        public ICollection<IImpuestos> Impuestos
        {
            // Cast and ToList produce a fresh List on every read. With 3 taxes stored, adding a
            // 4th to the returned list leaves the stored collection at 3. A null stored collection
            // makes Cast throw ArgumentNullException.
            get => Merlin_Movimientos_Pedidos_Impuestos.Cast<IImpuestos>().ToList();

            // Replaces the stored collection with a new ObservableCollection holding the given
            // items, so handlers attached to the old collection's CollectionChanged stop seeing
            // changes. A null value throws ArgumentNullException, and any item that is not a
            // Merlin_Movimientos_Pedidos_Impuestos throws InvalidCastException when ToList runs.
            set => Merlin_Movimientos_Pedidos_Impuestos =
                new ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos>(value.Cast<Merlin_Movimientos_Pedidos_Impuestos>().ToList());
        }

        /// <summary>
        /// Removes at most one tax per call, matched on NumIdConcepto_Impuesto rather than on
        /// object identity, so an equal copy of a stored tax also removes it.
        /// </summary>
        public void RemoveImpuesto(IImpuestos impuesto)
        {
            // With no collection there is nothing to remove, so the call does nothing instead of
            // throwing.
            if (Merlin_Movimientos_Pedidos_Impuestos != null)
            {
                // FirstOrDefault takes only the first match. If two stored taxes share
                // NumIdConcepto_Impuesto 7, one call removes the first, and a second call is
                // needed for the other.
                var imp = Merlin_Movimientos_Pedidos_Impuestos
                    .Where(x => x.NumIdConcepto_Impuesto == impuesto.NumIdConcepto_Impuesto).FirstOrDefault();
                // A concept with no match leaves the collection untouched; a real removal raises
                // the ObservableCollection's change notification.
                if (imp != null) Merlin_Movimientos_Pedidos_Impuestos.Remove(imp);
            }
        }

        /// <summary>
        /// Creates a tax tied to this line, adds it to Merlin_Movimientos_Pedidos_Impuestos and
        /// returns it typed as IImpuestos.
        /// </summary>
        public IImpuestos NewImpuesto()
        {
            // The document id, transaction id and concept are copied from the line as they are
            // now. If StrIdDocumento changes afterwards, taxes already created keep the old value.
            // New taxes start with IsSelected true.
            var imp = new Merlin_Movimientos_Pedidos_Impuestos
            {
                StrIdDocumento = this.StrIdDocumento,
                NumIdTransaccion = this.NumIdTransaccion,
                NumIdConcepto = this.NumIdConcepto,
                IsSelected = true
            };
            // Creates the collection when it has been set to null, so this method still works
            // after the Impuestos setter or another assignment has cleared it.
            Merlin_Movimientos_Pedidos_Impuestos = Merlin_Movimientos_Pedidos_Impuestos ?? new ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos>();
            Merlin_Movimientos_Pedidos_Impuestos.Add(imp);
            // Returns the same instance that was added, so edits the caller makes to it show up in
            // the stored collection.
            return imp;
        }

        
        #endregion

        #region UDT|CustomCodeSections|dtProperties|_Merlin_Tercero_Detalle

        /// <summary>
        /// Holds a Merlin_Contratos, not a detail type, despite the property name; it goes through
        /// SetProperty like the scalar fields.
        /// </summary>
        private Merlin_Contratos _Merlin_Tercero_Detalle;

        public Merlin_Contratos Merlin_Tercero_Detalle
        {
            get => _Merlin_Tercero_Detalle;

            set => SetProperty(ref _Merlin_Tercero_Detalle, value);
        }

        #endregion CustomCodeSections|dtProperties|_Merlin_Tercero_Detalle

        #region UDT|CustomCodeSections|dtProperties|_EvvaRex_inv_MovimientoLote

        /// <summary>
        /// Typed as ICollection and null on a new line. Any collection type can be assigned, and
        /// the constructor does not create one.
        /// </summary>
        private ICollection<EvvaRex_inv_MovimientoLote> _EvvaRex_inv_MovimientoLote;

        public ICollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote
        {
            get => _EvvaRex_inv_MovimientoLote;

            set => SetProperty(ref _EvvaRex_inv_MovimientoLote, value);
        }

        #endregion CustomCodeSections|dtProperties|_EvvaRex_inv_MovimientoLote

        #region UDT|CustomCodeSections|dtProperties|_CapturarInfoLotes

        /// <summary>
        /// Defaults to false; nothing in this class reads it or ties it to
        /// EvvaRex_inv_MovimientoLote.
        /// </summary>
        private bool _CapturarInfoLotes;

        public bool CapturarInfoLotes
        {
            get => _CapturarInfoLotes;

            set => SetProperty(ref _CapturarInfoLotes, value);
        }

        #endregion CustomCodeSections|dtProperties|_CapturarInfoLotes

        #region UDT|CustomCodeSections|dtProperties|_EstadoDetallesAdcionales

        private IDetalleMovimientoDetallesAdicionalStatus _EstadoDetallesAdcionales;

        public IDetalleMovimientoDetallesAdicionalStatus EstadoDetallesAdcionales
        {
            // The first read creates the status object, passing this line, and stores it straight
            // into the field, bypassing SetProperty. Later reads return that same instance, and
            // setting null makes the next read build a fresh one.
            get { if (_EstadoDetallesAdcionales == null) _EstadoDetallesAdcionales = new IDetalleMovimientoDetallesAdicionalStatus(this); return _EstadoDetallesAdcionales; }

            set => SetProperty(ref _EstadoDetallesAdcionales, value);
        }

        #endregion CustomCodeSections|dtProperties|_EstadoDetallesAdcionales

        #region UDT|CustomCodeSections|dtProperties|_ForzarValidacion

        private bool _ForzarValidacion;

        public bool ForzarValidacion
        {
            get => _ForzarValidacion;

            // Uses SetPropertyNocheckChange instead of SetProperty, so this flag gets whatever
            // different handling that base method applies, unlike every other field-backed
            // property here.
            set => SetPropertyNocheckChange(ref _ForzarValidacion, value);
        }

        #endregion CustomCodeSections|dtProperties|_ForzarValidacion

        #region UDT|CustomCodeSections|dtProperties|_CodigoConceptoEmpaque

        /// <summary>
        /// A string code kept next to the nullable NumIdConceptoEmpaque; this class does not keep
        /// the two in step.
        /// </summary>
        private string _CodigoConceptoEmpaque;

        public string CodigoConceptoEmpaque
        {
            get => _CodigoConceptoEmpaque;

            set => SetProperty(ref _CodigoConceptoEmpaque, value);
        }

        #endregion CustomCodeSections|dtProperties|_CodigoConceptoEmpaque

        #region UDT|CustomCodeSections|PartialClass|Constructor

        /// <summary>
        /// Creates these four collections empty so that Impuestos, NewImpuesto and code that adds
        /// to them do not hit null on a fresh line. The other collections on this class, such as
        /// Merlin_Movimientos_Seriales, Merlin_Movimientos_Produccion, Merlin_Movimientos_Impuestos
        /// and EvvaRex_inv_MovimientoLote, start out null.
        /// </summary>
        public Merlin_Movimientos_Pedidos()
        {
            this.Merlin_Movimientos_Pedidos_DetalleReserva = new ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva>();
            this.Merlin_Br_Platos_Comensal = new ObservableCollection<Merlin_Br_Platos_Comensal>();
            this.Merlin_Movimientos_Kit_Componentes_Pedidos = new ObservableCollection<Merlin_Movimientos_Kit_Componentes_Pedidos>();
            this.Merlin_Movimientos_Pedidos_CustBoxId = new ObservableCollection<Merlin_Movimientos_Pedidos_CustBoxId>();
            Merlin_Movimientos_Pedidos_Impuestos = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos>();
        }

        #endregion

        #region UDT|CustomCodeSections|dtProperties|_CustCode

        /// <summary>
        /// Stored through SetProperty; no lookup or check happens here.
        /// </summary>
        private string _CustCode;

        public string CustCode
        {
            get => _CustCode;

            set => SetProperty(ref _CustCode, value);
        }

        #endregion CustomCodeSections|dtProperties|_CustCode
        
        #region UDT|Unbound|dtProperties|_StrIdDocumento
        /// <summary>
        /// Copied into each tax by NewImpuesto at creation time; changing it later does not update
        /// taxes already in the collection.
        /// </summary>
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get => _StrIdDocumento;

            set => SetProperty(ref _StrIdDocumento, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdConcepto
        /// <summary>
        /// Also copied into new taxes by NewImpuesto; non-nullable, so a line with no concept reads
        /// 0.
        /// </summary>
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;

            set => SetProperty(ref _NumIdConcepto, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdTercero
        /// <summary>
        /// Nullable, so null marks a line with no third party, while NumIdContrato further down
        /// reads 0 when unset.
        /// </summary>
        private decimal? _NumIdTercero;
        public decimal? NumIdTercero
        {
            get => _NumIdTercero;

            set => SetProperty(ref _NumIdTercero, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdLista
        /// <summary>
        /// Non-nullable int, so an unassigned price list reads 0.
        /// </summary>
        private int _IntIdLista;
        public int IntIdLista
        {
            get => _IntIdLista;

            set => SetProperty(ref _IntIdLista, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdConceptoEmpaque
        /// <summary>
        /// Nullable companion to CodigoConceptoEmpaque and Merlin_ConceptosFacturacionEmpaque;
        /// setting the id does not load or clear that object.
        /// </summary>
        private decimal? _NumIdConceptoEmpaque;
        public decimal? NumIdConceptoEmpaque
        {
            get => _NumIdConceptoEmpaque;

            set => SetProperty(ref _NumIdConceptoEmpaque, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidadEmpaques
        /// <summary>
        /// NumCantidadEmpaques and NumCantidadPorEmpaque are stored independently. With 4 packs of
        /// 6, NumCantidad is not set to 24 by this class.
        /// </summary>
        private decimal _NumCantidadEmpaques;
        public decimal NumCantidadEmpaques
        {
            get => _NumCantidadEmpaques;

            set => SetProperty(ref _NumCantidadEmpaques, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdprecio
        /// <summary>
        /// Non-nullable decimal through SetProperty; reads 0 until assigned.
        /// </summary>
        private decimal _NumIdprecio;
        public decimal NumIdprecio
        {
            get => _NumIdprecio;

            set => SetProperty(ref _NumIdprecio, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumValorFacturacion
        /// <summary>
        /// Non-nullable, unlike NumValorFacturacionDigitado, which uses null to mean no value was
        /// typed in.
        /// </summary>
        private decimal _NumValorFacturacion;
        public decimal NumValorFacturacion
        {
            get => _NumValorFacturacion;

            set => SetProperty(ref _NumValorFacturacion, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidadPorEmpaque
        private decimal _NumCantidadPorEmpaque;
        public decimal NumCantidadPorEmpaque
        {
            get => _NumCantidadPorEmpaque;

            set => SetProperty(ref _NumCantidadPorEmpaque, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidad
        /// <summary>
        /// Non-nullable quantity; NumCantidadDigitada further down keeps a nullable typed-in
        /// quantity alongside it.
        /// </summary>
        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get => _NumCantidad;

            set => SetProperty(ref _NumCantidad, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdUM
        /// <summary>
        /// Nullable unit id. IntIdUM_Opc and NumCantidad_Opc below hold a second unit and quantity,
        /// and nothing here converts between them.
        /// </summary>
        private int? _IntIdUM;
        public int? IntIdUM
        {
            get => _IntIdUM;

            set => SetProperty(ref _IntIdUM, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdTransaccion
        /// <summary>
        /// Copied into new taxes by NewImpuesto, so it should be set before taxes are created.
        /// </summary>
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get => _NumIdTransaccion;

            set => SetProperty(ref _NumIdTransaccion, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_StrObservacionConcepto
        private string _StrObservacionConcepto;
        public string StrObservacionConcepto
        {
            get => _StrObservacionConcepto;

            set => SetProperty(ref _StrObservacionConcepto, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumValor
        /// <summary>
        /// Stored separately from NumValorBruto, SubTotal and NumValorMonedaTrans; none of them is
        /// derived from another here.
        /// </summary>
        private decimal _NumValor;
        public decimal NumValor
        {
            get => _NumValor;

            set => SetProperty(ref _NumValor, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdEstadoItem
        /// <summary>
        /// Nullable short, so null is distinct from a state of 0.
        /// </summary>
        private short? _IntIdEstadoItem;
        public short? IntIdEstadoItem
        {
            get => _IntIdEstadoItem;

            set => SetProperty(ref _IntIdEstadoItem, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntObsequio
        /// <summary>
        /// Stored as a decimal through SetProperty, separate from NumCantidadObsequio.
        /// </summary>
        private decimal _IntObsequio;
        public decimal IntObsequio
        {
            get => _IntObsequio;

            set => SetProperty(ref _IntObsequio, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumPorcentajeDescuento
        /// <summary>
        /// Nullable percentage. This class never applies it to NumValorDescuentoComercial or any
        /// value, so the discount amount must be set by the caller.
        /// </summary>
        private decimal? _NumPorcentajeDescuento;
        public decimal? NumPorcentajeDescuento
        {
            get => _NumPorcentajeDescuento;

            set => SetProperty(ref _NumPorcentajeDescuento, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntStatus
        /// <summary>
        /// Non-nullable short status; reads 0 on a new line.
        /// </summary>
        private short _IntStatus;
        public short IntStatus
        {
            get => _IntStatus;

            set => SetProperty(ref _IntStatus, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCostoUnitaro
        /// <summary>
        /// Unit and total cost are stored separately. Setting NumCostoUnitaro to 10 with
        /// NumCantidad 3 leaves NumCostoTotal at whatever was last assigned, not 30.
        /// </summary>
        private decimal _NumCostoUnitaro;
        public decimal NumCostoUnitaro
        {
            get => _NumCostoUnitaro;

            set => SetProperty(ref _NumCostoUnitaro, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCostoTotal
        private decimal _NumCostoTotal;
        public decimal NumCostoTotal
        {
            get => _NumCostoTotal;

            set => SetProperty(ref _NumCostoTotal, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdDiagnostico
        /// <summary>
        /// Nullable id; null when the line has none.
        /// </summary>
        private decimal? _NumIdDiagnostico;
        public decimal? NumIdDiagnostico
        {
            get => _NumIdDiagnostico;

            set => SetProperty(ref _NumIdDiagnostico, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumValorDescuentoComercial
        /// <summary>
        /// The discount value is stored here, and its nullable base is kept in
        /// NumBaseDescuentoComercial; neither is derived from the other.
        /// </summary>
        private decimal _NumValorDescuentoComercial;
        public decimal NumValorDescuentoComercial
        {
            get => _NumValorDescuentoComercial;

            set => SetProperty(ref _NumValorDescuentoComercial, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumValorMonedaTrans
        /// <summary>
        /// Stored independently of NumValor; no currency conversion happens in this class.
        /// </summary>
        private decimal _NumValorMonedaTrans;
        public decimal NumValorMonedaTrans
        {
            get => _NumValorMonedaTrans;

            set => SetProperty(ref _NumValorMonedaTrans, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidadPeriodosAlquiler
        /// <summary>
        /// Nullable period count; the rental dates themselves come from
        /// Merlin_Movimientos_Info_Alquiler.
        /// </summary>
        private decimal? _NumCantidadPeriodosAlquiler;
        public decimal? NumCantidadPeriodosAlquiler
        {
            get => _NumCantidadPeriodosAlquiler;

            set => SetProperty(ref _NumCantidadPeriodosAlquiler, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_StrIdDocumentoCausacion
        /// <summary>
        /// String document id stored through SetProperty; not linked to StrIdDocumento.
        /// </summary>
        private string _StrIdDocumentoCausacion;
        public string StrIdDocumentoCausacion
        {
            get => _StrIdDocumentoCausacion;

            set => SetProperty(ref _StrIdDocumentoCausacion, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidadDespachada
        /// <summary>
        /// Dispatched and lost or broken quantities are stored apart from NumCantidad; nothing here
        /// checks that they stay within it.
        /// </summary>
        private decimal _NumCantidadDespachada;
        public decimal NumCantidadDespachada
        {
            get => _NumCantidadDespachada;

            set => SetProperty(ref _NumCantidadDespachada, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidadPerdidasRupturas
        private decimal _NumCantidadPerdidasRupturas;
        public decimal NumCantidadPerdidasRupturas
        {
            get => _NumCantidadPerdidasRupturas;

            set => SetProperty(ref _NumCantidadPerdidasRupturas, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_BitGenerarOPAlvender
        /// <summary>
        /// Defaults to false on a new line.
        /// </summary>
        private bool _BitGenerarOPAlvender;
        public bool BitGenerarOPAlvender
        {
            get => _BitGenerarOPAlvender;

            set => SetProperty(ref _BitGenerarOPAlvender, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdtransaccionParent
        /// <summary>
        /// Nullable transaction id; it is not tied to the Merlin_Movimientos_Pedidos1 or
        /// Merlin_Movimientos_Pedidos2 references further down.
        /// </summary>
        private decimal? _NumIdtransaccionParent;
        public decimal? NumIdtransaccionParent
        {
            get => _NumIdtransaccionParent;

            set => SetProperty(ref _NumIdtransaccionParent, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdBodega
        /// <summary>
        /// Holds the actual warehouse id, unlike IntIdBodegaPara, which always reads null.
        /// </summary>
        private int? _IntIdBodega;
        public int? IntIdBodega
        {
            get => _IntIdBodega;

            set => SetProperty(ref _IntIdBodega, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdTiempo
        /// <summary>
        /// Nullable int; null when unset.
        /// </summary>
        private int? _IntIdTiempo;
        public int? IntIdTiempo
        {
            get => _IntIdTiempo;

            set => SetProperty(ref _IntIdTiempo, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumValorFacturacionDigitado
        /// <summary>
        /// Null means no typed-in billing value, which keeps it distinct from a typed 0.
        /// </summary>
        private decimal? _NumValorFacturacionDigitado;
        public decimal? NumValorFacturacionDigitado
        {
            get => _NumValorFacturacionDigitado;

            set => SetProperty(ref _NumValorFacturacionDigitado, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_GramaMovimientoId
        /// <summary>
        /// Nullable decimal id stored through SetProperty.
        /// </summary>
        private decimal? _GramaMovimientoId;
        public decimal? GramaMovimientoId
        {
            get => _GramaMovimientoId;

            set => SetProperty(ref _GramaMovimientoId, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdMovimientoInv
        /// <summary>
        /// Nullable inventory movement id; null until assigned.
        /// </summary>
        private int? _IntIdMovimientoInv;
        public int? IntIdMovimientoInv
        {
            get => _IntIdMovimientoInv;

            set => SetProperty(ref _IntIdMovimientoInv, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdTerceroVendedor
        /// <summary>
        /// Nullable seller id, separate from NumIdTercero.
        /// </summary>
        private decimal? _NumIdTerceroVendedor;
        public decimal? NumIdTerceroVendedor
        {
            get => _NumIdTerceroVendedor;

            set => SetProperty(ref _NumIdTerceroVendedor, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_GrupoEmpaque
        /// <summary>
        /// Nullable group number; null when the line is in no group.
        /// </summary>
        private int? _GrupoEmpaque;
        public int? GrupoEmpaque
        {
            get => _GrupoEmpaque;

            set => SetProperty(ref _GrupoEmpaque, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_DetalleAdicional
        /// <summary>
        /// Free text; nothing checks its length here.
        /// </summary>
        private string _DetalleAdicional;
        public string DetalleAdicional
        {
            get => _DetalleAdicional;

            set => SetProperty(ref _DetalleAdicional, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_PO
        private string _PO;
        public string PO
        {
            get => _PO;

            set => SetProperty(ref _PO, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_SP
        private string _SP;
        public string SP
        {
            get => _SP;

            set => SetProperty(ref _SP, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_OrdenCliente
        /// <summary>
        /// Stored as given; no format check in this class.
        /// </summary>
        private string _OrdenCliente;
        public string OrdenCliente
        {
            get => _OrdenCliente;

            set => SetProperty(ref _OrdenCliente, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdProyectoCliente
        /// <summary>
        /// Nullable project id; null when unset.
        /// </summary>
        private decimal? _NumIdProyectoCliente;
        public decimal? NumIdProyectoCliente
        {
            get => _NumIdProyectoCliente;

            set => SetProperty(ref _NumIdProyectoCliente, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdUM_Opc
        private int? _IntIdUM_Opc;
        public int? IntIdUM_Opc
        {
            get => _IntIdUM_Opc;

            set => SetProperty(ref _IntIdUM_Opc, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidad_Opc
        private decimal? _NumCantidad_Opc;
        public decimal? NumCantidad_Opc
        {
            get => _NumCantidad_Opc;

            set => SetProperty(ref _NumCantidad_Opc, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdConceptoTransaccional
        /// <summary>
        /// Nullable int id stored through SetProperty.
        /// </summary>
        private int? _IntIdConceptoTransaccional;
        public int? IntIdConceptoTransaccional
        {
            get => _IntIdConceptoTransaccional;

            set => SetProperty(ref _IntIdConceptoTransaccional, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_StrUsuarioGenera
        /// <summary>
        /// Creating user and creation date are plain stored values; this class fills neither
        /// automatically.
        /// </summary>
        private string _StrUsuarioGenera;
        public string StrUsuarioGenera
        {
            get => _StrUsuarioGenera;

            set => SetProperty(ref _StrUsuarioGenera, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_DatFechaGenera
        /// <summary>
        /// Non-nullable DateTime, so it reads default(DateTime), which is DateTime.MinValue, until
        /// assigned.
        /// </summary>
        private DateTime _DatFechaGenera;
        public DateTime DatFechaGenera
        {
            get => _DatFechaGenera;

            set => SetProperty(ref _DatFechaGenera, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_StrIdCr_Db
        private string _StrIdCr_Db;
        public string StrIdCr_Db
        {
            get => _StrIdCr_Db;

            set => SetProperty(ref _StrIdCr_Db, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_StrIdDocumentoCruce
        /// <summary>
        /// The cross document and its original are two independent fields; setting one does not
        /// copy into the other.
        /// </summary>
        private string _StrIdDocumentoCruce;
        public string StrIdDocumentoCruce
        {
            get => _StrIdDocumentoCruce;

            set => SetProperty(ref _StrIdDocumentoCruce, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_StrIdDocumentoCruceOriginal
        private string _StrIdDocumentoCruceOriginal;
        public string StrIdDocumentoCruceOriginal
        {
            get => _StrIdDocumentoCruceOriginal;

            set => SetProperty(ref _StrIdDocumentoCruceOriginal, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntTipoRegistro
        /// <summary>
        /// Non-nullable ints, so record type and module read 0 when unset.
        /// </summary>
        private int _IntTipoRegistro;
        public int IntTipoRegistro
        {
            get => _IntTipoRegistro;

            set => SetProperty(ref _IntTipoRegistro, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdModulo
        private int _IntIdModulo;
        public int IntIdModulo
        {
            get => _IntIdModulo;

            set => SetProperty(ref _IntIdModulo, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IdProduccion
        /// <summary>
        /// String id, separate from the Merlin_Movimientos_Produccion collection.
        /// </summary>
        private string _IdProduccion;
        public string IdProduccion
        {
            get => _IdProduccion;

            set => SetProperty(ref _IdProduccion, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_FirstCustBoxId
        /// <summary>
        /// Not derived from Merlin_Movimientos_Pedidos_CustBoxId, so adding box ids to that
        /// collection leaves this value unchanged.
        /// </summary>
        private int? _FirstCustBoxId;
        public int? FirstCustBoxId
        {
            get => _FirstCustBoxId;

            set => SetProperty(ref _FirstCustBoxId, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidadDigitada
        /// <summary>
        /// Nullable typed-in and rejected quantities, kept apart from NumCantidad.
        /// </summary>
        private decimal? _NumCantidadDigitada;
        public decimal? NumCantidadDigitada
        {
            get => _NumCantidadDigitada;

            set => SetProperty(ref _NumCantidadDigitada, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidadRechazada
        private decimal? _NumCantidadRechazada;
        public decimal? NumCantidadRechazada
        {
            get => _NumCantidadRechazada;

            set => SetProperty(ref _NumCantidadRechazada, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_DocumentoReferencia
        private string _DocumentoReferencia;
        public string DocumentoReferencia
        {
            get => _DocumentoReferencia;

            set => SetProperty(ref _DocumentoReferencia, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_RegistroConfirmado
        /// <summary>
        /// Defaults to false on a new line.
        /// </summary>
        private bool _RegistroConfirmado;
        public bool RegistroConfirmado
        {
            get => _RegistroConfirmado;

            set => SetProperty(ref _RegistroConfirmado, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IntIdCentroDeCostos
        /// <summary>
        /// Nullable id, set independently of the Merlin_ParametrosEmpresa_CentrosDeCosto object.
        /// </summary>
        private int? _IntIdCentroDeCostos;
        public int? IntIdCentroDeCostos
        {
            get => _IntIdCentroDeCostos;

            set => SetProperty(ref _IntIdCentroDeCostos, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_Version
        /// <summary>
        /// Stored through SetProperty, unlike VersionImpresion, which is an [Ignore] auto-property.
        /// </summary>
        private int _Version;
        public int Version
        {
            get => _Version;

            set => SetProperty(ref _Version, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_StrIdDocumentoPresupuesto
        /// <summary>
        /// String document id stored through SetProperty.
        /// </summary>
        private string _StrIdDocumentoPresupuesto;
        public string StrIdDocumentoPresupuesto
        {
            get => _StrIdDocumentoPresupuesto;

            set => SetProperty(ref _StrIdDocumentoPresupuesto, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdContrato
        /// <summary>
        /// Non-nullable, so a line without a contract reads 0; Merlin_Tercero_Detalle is not loaded
        /// from it here.
        /// </summary>
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get => _NumIdContrato;

            set => SetProperty(ref _NumIdContrato, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_IdDoc
        /// <summary>
        /// Nullable decimal id; null when unset.
        /// </summary>
        private decimal? _IdDoc;
        public decimal? IdDoc
        {
            get => _IdDoc;

            set => SetProperty(ref _IdDoc, value);
        }

        #endregion
        #region UDT|Unbound|dtProperties|_Aiu_A
        /// <summary>
        /// Aiu_A, Aiu_I and Aiu_U are three independent non-nullable decimals that read 0 until
        /// set; nothing here combines them.
        /// </summary>
        private decimal _Aiu_A;
        public decimal Aiu_A
        {
            get => _Aiu_A;

            set => SetProperty(ref _Aiu_A, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_Aiu_I
        private decimal _Aiu_I;
        public decimal Aiu_I
        {
            get => _Aiu_I;

            set => SetProperty(ref _Aiu_I, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_Aiu_U
        private decimal _Aiu_U;
        public decimal Aiu_U
        {
            get => _Aiu_U;

            set => SetProperty(ref _Aiu_U, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCantidadObsequio
        /// <summary>
        /// Non-nullable quantity, separate from IntObsequio.
        /// </summary>
        private decimal _NumCantidadObsequio;
        public decimal NumCantidadObsequio
        {
            get => _NumCantidadObsequio;

            set => SetProperty(ref _NumCantidadObsequio, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_StrIdDocumentoreferencia
        /// <summary>
        /// Differs from DocumentoReferencia only in its name; the two are stored separately and not
        /// synchronised.
        /// </summary>
        private string _StrIdDocumentoreferencia;
        public string StrIdDocumentoreferencia
        {
            get => _StrIdDocumentoreferencia;

            set => SetProperty(ref _StrIdDocumentoreferencia, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_ValorImpuestoDescontado
        /// <summary>
        /// Nullable, so null is distinct from a discounted tax of 0.
        /// </summary>
        private decimal? _ValorImpuestoDescontado;
        public decimal? ValorImpuestoDescontado
        {
            get => _ValorImpuestoDescontado;

            set => SetProperty(ref _ValorImpuestoDescontado, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_CantidadEnPromo
        /// <summary>
        /// Promo quantity and promo text are stored separately; nothing here checks CantidadEnPromo
        /// against NumCantidad.
        /// </summary>
        private decimal? _CantidadEnPromo;
        public decimal? CantidadEnPromo
        {
            get => _CantidadEnPromo;

            set => SetProperty(ref _CantidadEnPromo, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_InfoPromo
        private string _InfoPromo;
        public string InfoPromo
        {
            get => _InfoPromo;

            set => SetProperty(ref _InfoPromo, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_Importado
        /// <summary>
        /// Defaults to false on a new line.
        /// </summary>
        private bool _Importado;
        public bool Importado
        {
            get => _Importado;

            set => SetProperty(ref _Importado, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumCostoEstandar
        /// <summary>
        /// Nullable, unlike NumCostoUltimaCompra and NumCostoPromedio, which read 0 when unset.
        /// </summary>
        private decimal? _NumCostoEstandar;
        public decimal? NumCostoEstandar
        {
            get => _NumCostoEstandar;

            set => SetProperty(ref _NumCostoEstandar, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumBaseDescuentoComercial
        private decimal? _NumBaseDescuentoComercial;
        public decimal? NumBaseDescuentoComercial
        {
            get => _NumBaseDescuentoComercial;

            set => SetProperty(ref _NumBaseDescuentoComercial, value);
        }

        #endregion

        #region UDT|Unbound|dtProperties|_NumIdtransaccionreferencia
        /// <summary>
        /// Nullable reference transaction, separate from NumIdtransaccionParent.
        /// </summary>
        private decimal? _NumIdtransaccionreferencia;
        public decimal? NumIdtransaccionreferencia
        {
            get => _NumIdtransaccionreferencia;

            set => SetProperty(ref _NumIdtransaccionreferencia, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_ConceptosFacturacion
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        /// <summary>
        /// [Ignore] keeps SQLite-net from mapping this object as a column. The property is virtual
        /// and set through SetProperty, and it is not loaded from NumIdConcepto here.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;

            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_ConceptosFacturacion_Empaque
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacionEmpaque;
        /// <summary>
        /// Same type as Merlin_ConceptosFacturacion but a separate field, so the line can hold a
        /// billing concept and a packaging concept at once.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionEmpaque
        {
            get => _Merlin_ConceptosFacturacionEmpaque;

            set => SetProperty(ref _Merlin_ConceptosFacturacionEmpaque, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_Movimientos_Pedidos_DetalleReserva
        private ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> _Merlin_Movimientos_Pedidos_DetalleReserva;
        /// <summary>
        /// Created empty by the constructor, so it is not null on a new line unless something later
        /// sets it to null.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> Merlin_Movimientos_Pedidos_DetalleReserva
        {
            get => _Merlin_Movimientos_Pedidos_DetalleReserva;

            set => SetProperty(ref _Merlin_Movimientos_Pedidos_DetalleReserva, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_Movimientos_Pedidos1
        private Merlin_Movimientos_Pedidos _Merlin_Movimientos_Pedidos1;
        /// <summary>
        /// References another object of this same type; this class never sets it itself.
        /// </summary>
        [Ignore]
        public virtual Merlin_Movimientos_Pedidos Merlin_Movimientos_Pedidos1
        {
            get => _Merlin_Movimientos_Pedidos1;

            set => SetProperty(ref _Merlin_Movimientos_Pedidos1, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_Movimientos_Pedidos2
        private Merlin_Movimientos_Pedidos _Merlin_Movimientos_Pedidos2;
        /// <summary>
        /// A second self-typed reference, independent of Merlin_Movimientos_Pedidos1.
        /// </summary>
        [Ignore]
        public virtual Merlin_Movimientos_Pedidos Merlin_Movimientos_Pedidos2
        {
            get => _Merlin_Movimientos_Pedidos2;

            set => SetProperty(ref _Merlin_Movimientos_Pedidos2, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_MovimientoDocumentos_Pedidos_Enc
        private Merlin_MovimientoDocumentos_Pedidos_Enc _Merlin_MovimientoDocumentos_Pedidos_Enc;
        /// <summary>
        /// The header object is ignored by SQLite-net and is not filled from StrIdDocumento here.
        /// </summary>
        [Ignore]
        public virtual Merlin_MovimientoDocumentos_Pedidos_Enc Merlin_MovimientoDocumentos_Pedidos_Enc
        {
            get => _Merlin_MovimientoDocumentos_Pedidos_Enc;

            set => SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_UnidadesDeMedida
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;
        /// <summary>
        /// Not kept in step with IntIdUM; setting the id leaves this object as it was.
        /// </summary>
        [Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida
        {
            get => _Merlin_UnidadesDeMedida;

            set => SetProperty(ref _Merlin_UnidadesDeMedida, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_Br_Platos_Comensal
        private ObservableCollection<Merlin_Br_Platos_Comensal> _Merlin_Br_Platos_Comensal;
        /// <summary>
        /// Created empty by the constructor, like the reservation, kit and box-id collections.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Br_Platos_Comensal> Merlin_Br_Platos_Comensal
        {
            get => _Merlin_Br_Platos_Comensal;

            set => SetProperty(ref _Merlin_Br_Platos_Comensal, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_INV_TipoMovimiento
        private Merlin_INV_TipoMovimiento _Merlin_INV_TipoMovimiento;
        /// <summary>
        /// An ignored navigation object with no matching id property in this class.
        /// </summary>
        [Ignore]
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento
        {
            get => _Merlin_INV_TipoMovimiento;

            set => SetProperty(ref _Merlin_INV_TipoMovimiento, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_Movimientos_Kit_Componentes_Pedidos
        private ObservableCollection<Merlin_Movimientos_Kit_Componentes_Pedidos> _Merlin_Movimientos_Kit_Componentes_Pedidos;
        /// <summary>
        /// Created empty by the constructor, so components can be added without a null check.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes_Pedidos> Merlin_Movimientos_Kit_Componentes_Pedidos
        {
            get => _Merlin_Movimientos_Kit_Componentes_Pedidos;

            set => SetProperty(ref _Merlin_Movimientos_Kit_Componentes_Pedidos, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_ParametrosEmpresa_CentrosDeCosto
        private Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;
        /// <summary>
        /// Not loaded from IntIdCentroDeCostos here.
        /// </summary>
        [Ignore]
        public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto
        {
            get => _Merlin_ParametrosEmpresa_CentrosDeCosto;

            set => SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_Movimientos_Pedidos_CustBoxId
        private ObservableCollection<Merlin_Movimientos_Pedidos_CustBoxId> _Merlin_Movimientos_Pedidos_CustBoxId;
        /// <summary>
        /// Created empty by the constructor; FirstCustBoxId is not updated when items are added.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos_CustBoxId> Merlin_Movimientos_Pedidos_CustBoxId
        {
            get => _Merlin_Movimientos_Pedidos_CustBoxId;

            set => SetProperty(ref _Merlin_Movimientos_Pedidos_CustBoxId, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_Movimientos_Pedidos_Impuestos
        private ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos> _Merlin_Movimientos_Pedidos_Impuestos;
        /// <summary>
        /// The stored tax collection behind Impuestos. Assigning here swaps the instance, so a list
        /// returned earlier by Impuestos no longer matches it. It is ignored by SQLite-net.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos> Merlin_Movimientos_Pedidos_Impuestos
        {
            get => _Merlin_Movimientos_Pedidos_Impuestos;

            set => SetProperty(ref _Merlin_Movimientos_Pedidos_Impuestos, value);
        }

        #endregion

        #region UDT|Unbound|Navigation|Merlin_ListaPreciosdetalle

        private Merlin_ListaPreciosdetalle _Merlin_ListaPreciosdetalle;
        /// <summary>
        /// Ignored by SQLite-net and not loaded from IntIdLista or NumIdprecio here.
        /// </summary>
        [Ignore]
        public virtual Merlin_ListaPreciosdetalle Merlin_ListaPreciosdetalle
        {
            get => _Merlin_ListaPreciosdetalle;

            set => SetProperty(ref _Merlin_ListaPreciosdetalle, value);
        }

        #endregion
        #region UDT|Unbound|Navigation|Merlin_Citas_Encabezado
        private Merlin_Citas_Encabezado _Merlin_Citas_Encabezado;
        /// <summary>
        /// Ignored navigation object set through SetProperty; nothing here fills it.
        /// </summary>
        [Ignore]
        public virtual Merlin_Citas_Encabezado Merlin_Citas_Encabezado
        {
            get => _Merlin_Citas_Encabezado;

            set => SetProperty(ref _Merlin_Citas_Encabezado, value);
        }

        #endregion
    #endregion CustomFields|False|False|C# Class

        /// <summary>
        /// The four nature defaults are auto-property initializers, so every new line starts
        /// Credito or Debito as shown until a caller changes them.
        /// </summary>
        public TipoCreditoDebito AnticiposDefaultNatCr { get; set; } = TipoCreditoDebito.Credito;
        public TipoCreditoDebito AnticiposDefaultNatDb { get; set; } = TipoCreditoDebito.Debito;
        public TipoCreditoDebito IngresosDefaultNatCr { get; set; } = TipoCreditoDebito.Credito;
        public TipoCreditoDebito EgresosDefaultNatDb { get; set; } = TipoCreditoDebito.Debito;
        /// <summary>
        /// Plain auto-properties: assigning these costs and ids bypasses SetProperty, and the costs
        /// read 0 until set.
        /// </summary>
        public decimal NumCostoUltimaCompra { get; set; }
        public decimal NumCostoPromedio { get; set; }
        public decimal NumId { get; set; }
        public decimal NumIdTransaccionSistema { get; set; }
        /// <summary>
        /// Nullable percentage that this class never applies to any value.
        /// </summary>
        public decimal? NumPorcentajeImpoconsumo { get; set; }
        public decimal NumPrueba1 { get; set; }
        /// <summary>
        /// Plain auto-property; it is null on a new line.
        /// </summary>
        public string StrValornocontable { get; set; }
        /// <summary>Version under which the line was printed (read with the order lines, not stored).</summary>
        [Ignore]
        public int VersionImpresion { get; set; }

        /// <summary>
        /// Rental dates of the line: the estimated delivery to the customer and the estimated pickup
        /// back (Merlin_Movimientos_Info_Alquiler); null when the line has none.
        /// </summary>
        [Ignore]
        public DateTime? FechaEntregaAlquiler => Merlin_Movimientos_Info_Alquiler?.FechaSalidaEstimada is DateTime f && f != default ? f : (DateTime?)null;
        /// <summary>
        /// A missing rental object, a null date, or a date equal to default(DateTime) all give
        /// null. If the rental info exists but FechaReingresoEstimada was never set, this returns
        /// null rather than DateTime.MinValue.
        /// </summary>
        [Ignore]
        public DateTime? FechaRecogidaAlquiler => Merlin_Movimientos_Info_Alquiler?.FechaReingresoEstimada is DateTime f && f != default ? f : (DateTime?)null;
}
}
