/*
 * Edits the header of a billing movement document in a WPF user control. It builds search helpers
 * and exposes them as dependency properties for XAML binding, then copies each helper's selection
 * into HeaderObject or into GestorInteractivo. Helpers that only need Credentials.Db are built in
 * the constructor. The third-party, seller and ship-to helpers wait until GestorInteractivo is
 * assigned, because they query its DocManager.Db. Assigning HeaderObject or dbContext re-filters
 * the helpers by the header's module and contract, and while GestorInteractivo.LoadingDoc is set,
 * the header's contract is pushed into the third-party search.
 */
namespace EvvaRex.Administrativo.Controls
{
    using EvvaRex.BussinessObjects;
    using EvvaRex.Modelos.SearchHelper;
    using EvvaRex.Modelos.Shared.Enums;
    using TipoBodega = EvvaRex.Modelos.Shared.Enums.TipoBodega;
    using SentidoMovinventario = EvvaRex.Modelos.Shared.Enums.SentidoMovinventario;
    using EvvaRex.Modelos.Transaccional;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DocumentsHeader.xaml
    /// </summary>
    public partial class DocumentsHeader : UserControl
    {
        public event HeaderChangedHandler HeaderChanged;

        /// <summary>
        /// Uses a null-conditional invoke, so raising with no subscribers does nothing; derived
        /// controls can override it to act before or instead of the event.
        /// </summary>
        protected virtual void OnHeaderChanged(HeaderChangedEventArgs e)
        {
            HeaderChanged?.Invoke(this, e);
        }

        public DocumentsHeader()
        {
            InitializeComponent();
            // Init must follow InitializeComponent, because ShowHideOtherOptions looks up XAML
            // resources and sets the style of MostrarOcultarOpcionales, which exist only after the
            // XAML is loaded.
            Init();

        }

        private void Init()
        {
            // Every helper built here and in ReasignarFiltros queries through OwnContext, not
            // through the dbContext dependency property.
            OwnContext = Credentials.Db;
            // Set to Visible only so that the toggle on the next line flips it, which starts the
            // control with optional fields Collapsed and the "ImageButtonDown" style.
            HeaderOptionalFieldsIsVisible = Visibility.Visible;
            ShowHideOtherOptions();
            InitInventarios();
            BusqMonedas = new BusquedaMonedas(OwnContext);
            BusqConceptoTrans = new BusquedaConceptosTrans(OwnContext, default(Modules));
            // Concepts start with default(Modules) and document types with Facturacion;
            // ReasignarFiltros later narrows both to the header's own module.
            BusqTipoDocumento = new BusquedaTiposDocumentos(OwnContext, Modelos.Shared.Enums.Modules.Facturacion);
            BusqListaPrecios = new BusquedaListaPrecios(OwnContext, TiposListaPrecios.Ninguna);

            BusqMonedas.SelectedItemChanged += BusqMonedas_SelectedItemChanged;
            BusqTipoDocumento.SelectedItemChanged += BusqTipoDocumento_SelectedItemChanged;
            BusqConceptoTrans.SelectedItemChanged += BusqConceptoTrans_SelectedItemChanged;
            BusqListaPrecios.SelectedItemChanged += BusqListaPrecios_SelectedItemChanged;
        }

        /// <summary>
        /// Reads the id from the helper's Lista rather than from e.SelectedItem, so a cleared
        /// selection or a null Lista writes null into IntIdListaPrecios instead of keeping the old
        /// value.
        /// </summary>
        private void BusqListaPrecios_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (HeaderObject != null)
                HeaderObject.IntIdListaPrecios = BusqListaPrecios?.Lista?.IntIdLista;
        }

        public InteractiveDocumentsBO GestorInteractivo
        {
            get { return (InteractiveDocumentsBO)GetValue(GestorInteractivoProperty); }
            set { SetValue(GestorInteractivoProperty, value); }
        }

        public static readonly DependencyProperty GestorInteractivoProperty = DependencyProperty.Register("GestorInteractivo",
            typeof(InteractiveDocumentsBO),
            typeof(DocumentsHeader),
            new PropertyMetadata(GestorInteractivoChanged));


        /// <summary>
        /// Only a non-null value runs IniTerceros, and clearing GestorInteractivo keeps the
        /// existing helpers. Each non-null assignment subscribes the three third-party handlers
        /// again.
        /// </summary>
        private static void GestorInteractivoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (DocumentsHeader)d;
            if (ctrl.GestorInteractivo != null)
                ctrl.IniTerceros();
        }

        /// <summary>
        /// A null selection is ignored, so clearing the concept search leaves the previous concept
        /// id in the header.
        /// </summary>
        private void BusqConceptoTrans_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (HeaderObject != null && e.SelectedItem != null)
                HeaderObject.IntIdConceptoTransaccional = ((Merlin_ConceptosTransaccionales)e.SelectedItem).IntIdConceptoTransaccional;
        }

        /// <summary>
        /// The header check only gates the call; the chosen document type goes to
        /// GestorInteractivo.AsignarTipoDocParaConfirmar and is not written to HeaderObject here,
        /// so GestorInteractivo must already be set.
        /// </summary>
        private void BusqTipoDocumento_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (HeaderObject != null && e.SelectedItem != null)
            {
                GestorInteractivo.AsignarTipoDocParaConfirmar(((Merlin_TiposDocumentos)e.SelectedItem).IntIdDocumento);
            }
        }

        /// <summary>
        /// As with concepts, a null selection keeps the current currency id.
        /// </summary>
        private void BusqMonedas_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (HeaderObject != null && e.SelectedItem != null)
                HeaderObject.IntIdmoneda = ((Merlin_Monedas)e.SelectedItem).IntIdMoneda;
        }

        /// <summary>
        /// Encabezado del documento
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc HeaderObject
        {
            get { return (Merlin_MovimientoDocumentosFacturacion_Enc)GetValue(HeaderObjectProperty); }
            set { SetValue(HeaderObjectProperty, value); }
        }

        public static readonly DependencyProperty HeaderObjectProperty =
            DependencyProperty.Register("HeaderObject", typeof(Merlin_MovimientoDocumentosFacturacion_Enc), typeof(DocumentsHeader), new PropertyMetadata(HeaderObjectChanged));

        /// <summary>
        /// Filters are reapplied first, then, only while a document is loading, the header's
        /// contract is selected in BusqTercero. BusqTercero_SelectedItemChanged checks LoadingDoc,
        /// so a selection made during loading does not overwrite GestorInteractivo.Tercero.
        /// </summary>
        private static void HeaderObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (DocumentsHeader)d;
            if (ctrl.HeaderObject != null)
            {
                ctrl.ReasignarFiltros();

                if (ctrl.GestorInteractivo != null)
                {
                    if (ctrl.GestorInteractivo.LoadingDoc)
                    {
                        // Needs BusqTercero, built by IniTerceros when GestorInteractivo was
                        // assigned, and a loaded Merlin_Contratos on the header; the string is
                        // passed through to SelectItem as its second argument.
                        ctrl.BusqTercero.SelectItem(ctrl.HeaderObject.Merlin_Contratos.NumIdContrato, "HeaderObjectChanged");
                    }
                }
            }
        }

        public EvvaRexEntities dbContext
        {
            get { return (EvvaRexEntities)GetValue(dbContextProperty); }
            set { SetValue(dbContextProperty, value); }
        }

        public static readonly DependencyProperty dbContextProperty =
            DependencyProperty.Register("dbContext", typeof(EvvaRexEntities), typeof(DocumentsHeader), new PropertyMetadata(OndbContextChanged));


        /// <summary>
        /// A change only reapplies the filters once a header exists; the filters themselves keep
        /// querying OwnContext.
        /// </summary>
        private static void OndbContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (DocumentsHeader)d;
            if (ctrl.HeaderObject != null)
                ctrl.ReasignarFiltros();
        }

        public EvvaRexEntities OwnContext { get; set; }

        /// <summary>
        /// Creates any helper that is still null, then narrows each one to the current header.
        /// Busqproyecto is created only here, and the first time it is created with the header's
        /// contract. ProcesarTercero runs on every call, so a later header with another
        /// NumIdContrato retargets the same helper. Does nothing without a header.
        /// </summary>
        public void ReasignarFiltros()
        {
            if (HeaderObject != null)
            {
                if (BusqMonedas == null)
                    BusqMonedas = new BusquedaMonedas(OwnContext);
                if (BusqTipoDocumento == null)
                    BusqTipoDocumento = new BusquedaTiposDocumentos(OwnContext, default(Modules));

                if (BusqConceptoTrans == null)
                    BusqConceptoTrans = new BusquedaConceptosTrans(OwnContext, default(Modules));
                if (BusqListaPrecios == null)
                    BusqListaPrecios = new BusquedaListaPrecios(OwnContext, TiposListaPrecios.Ninguna);
                if (Busqproyecto == null)
                    Busqproyecto = new BusquedaProyectoCliente(OwnContext, HeaderObject.NumIdContrato);

                // Document types get the numeric IntIdModulo cast to Modules, while concepts and
                // price lists get the Merlin_Modulos entity, so both the id and the navigation
                // property must be populated.
                BusqTipoDocumento.ProcesarModulo((Modules)HeaderObject.IntIdModulo);
                BusqConceptoTrans.ProcesarModulo(HeaderObject.Merlin_Modulos);
                BusqListaPrecios.ProcesarModulo(HeaderObject.Merlin_Modulos);

                Busqproyecto.ProcesarTercero(HeaderObject.NumIdContrato);
            }
        }

        /// <summary>
        /// Indica si la búsqueda de terceros está deshabilitada
        /// </summary>
        public bool DisableBusqTercero
        {
            get => (bool)GetValue(DisableBusqTerceroProperty);
            set => SetValue(DisableBusqTerceroProperty, value);
        }

        /// <summary>
        /// Objeto para manejar la busqueda de terceros
        /// </summary>
        public BusquedaTerceros BusqTercero
        {
            get { return (BusquedaTerceros)GetValue(BusqTerceroProperty); }
            set { SetValue(BusqTerceroProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so it defaults to false until IniTerceros or a selection
        /// sets it.
        /// </summary>
        public static readonly DependencyProperty DisableBusqTerceroProperty =
        DependencyProperty.Register("DisableBusqTercero", typeof(bool), typeof(DocumentsHeader));

        public static readonly DependencyProperty BusqTerceroProperty =
            DependencyProperty.Register("BusqTercero", typeof(BusquedaTerceros), typeof(DocumentsHeader));

        /// <summary>
        /// Clearing the selection always clears GestorInteractivo.Tercero. A non-null selection
        /// sets Tercero only outside document loading, but sets DisableBusqTercero in both cases;
        /// only IniTerceros sets it back to false. GestorInteractivo must be non-null here.
        /// </summary>
        private void BusqTercero_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
            {
                GestorInteractivo.Tercero = null;
            }
            else
            {
                if (!GestorInteractivo.LoadingDoc)
                    GestorInteractivo.Tercero = (Merlin_Contratos)e.SelectedItem;

                DisableBusqTercero = true;
            }
        }


        /// <summary>
        /// Objeto para manejar la busqueda de vendedores
        /// </summary>
        public BusquedaTerceros BusqVendedor
        {
            get { return (BusquedaTerceros)GetValue(BusqVendedorProperty); }
            set { SetValue(BusqVendedorProperty, value); }
        }

        public static readonly DependencyProperty BusqVendedorProperty =
            DependencyProperty.Register("BusqVendedor", typeof(BusquedaTerceros), typeof(DocumentsHeader));

        /// <summary>
        /// A null selection is ignored, so the header keeps the last seller's NumIdContrato.
        /// </summary>
        private void BusqVendedor_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (HeaderObject != null && e.SelectedItem != null)
            {
                Merlin_Contratos tercero = (Merlin_Contratos)e.SelectedItem;
                HeaderObject.NumIdTerceroVendedor = tercero.NumIdContrato;
            }
        }


        /// <summary>
        /// Objeto para manejar la busqueda de terceros ShipTo
        /// </summary>
        public BusquedaTerceros BusqShipTo
        {
            get { return (BusquedaTerceros)GetValue(BusqShipToProperty); }
            set { SetValue(BusqShipToProperty, value); }
        }

        public static readonly DependencyProperty BusqShipToProperty =
            DependencyProperty.Register("BusqShipTo", typeof(BusquedaTerceros), typeof(DocumentsHeader));

        /// <summary>
        /// Like the seller handler, but fills NumIdContratoShipTo; a null selection keeps the
        /// previous value.
        /// </summary>
        private void BusqShipTo_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (HeaderObject != null && e.SelectedItem != null)
            {
                Merlin_Contratos tercero = (Merlin_Contratos)e.SelectedItem;
                HeaderObject.NumIdContratoShipTo = tercero.NumIdContrato;
            }
        }

        /// <summary>
        /// Roles permitidos para la busqueda del control
        /// </summary>
        public RolDelTercero[] RolesPermitidosTercero
        {
            get { return (RolDelTercero[])GetValue(RolesPermitidosTerceroProperty); }
            set { SetValue(RolesPermitidosTerceroProperty, value); }
        }

        public static readonly DependencyProperty RolesPermitidosTerceroProperty =
        DependencyProperty.Register("RolesPermitidosTercero", typeof(RolDelTercero[]), typeof(DocumentsHeader), new PropertyMetadata(OnRolesTerceroChanged));

        /// <summary>
        /// Reapplies the role filter on every new array; the filter is applied in place and does
        /// not rebuild BusqTercero.
        /// </summary>
        private static void OnRolesTerceroChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (DocumentsHeader)d;
            if (ctrl != null)
                ctrl.AplicarRolesTercero();
        }

        /// <summary>
        /// Without BusqTercero it returns, and IniTerceros calls it again right after creating the
        /// helper. For example, roles {A, B} whose ProcearRol gives "x" and "y" yield "(x or y)".
        /// If B gives "", the result is "" and every third party shows. An empty array also gives
        /// "".
        /// </summary>
        private void AplicarRolesTercero()
        {
            if (BusqTercero == null || RolesPermitidosTercero == null)
                return;
            // ProcearRol overwrites WhereAdicional, so, as BusquedaTerceros' roles constructor does,
            // each role's filter is taken from an empty one and the filters are joined with " or ";
            // a role with no filter lets every third party through.
            var rolesBusqueda = string.Empty;
            var sinFiltro = false;
            foreach (RolDelTercero rol in RolesPermitidosTercero)
            {
                BusqTercero.WhereAdicional = string.Empty;
                var found = BusqTercero.ProcearRol(rol);
                if (string.IsNullOrEmpty(found))
                    sinFiltro = true;
                else if (string.IsNullOrEmpty(rolesBusqueda))
                    rolesBusqueda = found;
                else
                    rolesBusqueda += " or " + found;
            }
            BusqTercero.WhereAdicional = sinFiltro || rolesBusqueda.Length == 0 ? string.Empty : $"({rolesBusqueda})";
        }

        /// <summary>
        /// Each helper is built only when null, so instances supplied by binding are kept. All
        /// three query GestorInteractivo.DocManager.Db rather than OwnContext.
        /// </summary>
        private void IniTerceros()
        {
            if (BusqTercero == null)
            {
                // Built with the single Tercero role, then AplicarRolesTercero replaces its filter
                // with RolesPermitidosTercero when that array is set.
                BusqTercero = new BusquedaTerceros(GestorInteractivo.DocManager.Db, RolDelTercero.Tercero);
                AplicarRolesTercero();
            }

            if (BusqVendedor == null)
                BusqVendedor = new BusquedaTerceros(GestorInteractivo.DocManager.Db, RolDelTercero.Vendedor);

            // Ship-to also uses the Tercero role but is not affected by RolesPermitidosTercero,
            // which only filters BusqTercero.
            if (BusqShipTo == null)
                BusqShipTo = new BusquedaTerceros(GestorInteractivo.DocManager.Db, RolDelTercero.Tercero);

            // Re-enables the third-party search, undoing the lock set by
            // BusqTercero_SelectedItemChanged after a previous selection.
            DisableBusqTercero = false;
            BusqTercero.SelectedItemChanged += BusqTercero_SelectedItemChanged;
            BusqVendedor.SelectedItemChanged += BusqVendedor_SelectedItemChanged;
            BusqShipTo.SelectedItemChanged += BusqShipTo_SelectedItemChanged;
        }

        /// <summary>
        /// Objeto para búsqueda de monedas
        /// </summary>
        public BusquedaMonedas BusqMonedas
        {
            get { return (BusquedaMonedas)GetValue(BusqMonedasProperty); }
            set { SetValue(BusqMonedasProperty, value); }
        }

        public static readonly DependencyProperty BusqMonedasProperty =
            DependencyProperty.Register("BusqMonedas", typeof(BusquedaMonedas), typeof(DocumentsHeader));



        /// <summary>
        /// Objeto para busqueda de tipos de documentos
        /// </summary>
        public BusquedaTiposDocumentos BusqTipoDocumento
        {
            get { return (BusquedaTiposDocumentos)GetValue(BusqTipoDocumentoProperty); }
            set { SetValue(BusqTipoDocumentoProperty, value); }
        }

        public static readonly DependencyProperty BusqTipoDocumentoProperty =
            DependencyProperty.Register("BusqTipoDocumento", typeof(BusquedaTiposDocumentos), typeof(DocumentsHeader));



        /// <summary>
        /// Objeto para busqueda de conceptos transaccionales
        /// </summary>
        public BusquedaConceptosTrans BusqConceptoTrans
        {
            get { return (BusquedaConceptosTrans)GetValue(BusqConceptoTransProperty); }
            set { SetValue(BusqConceptoTransProperty, value); }
        }

        public static readonly DependencyProperty BusqConceptoTransProperty =
            DependencyProperty.Register("BusqConceptoTrans", typeof(BusquedaConceptosTrans), typeof(DocumentsHeader));


        /// <summary>
        /// Objeto para busqueda de lista de precios
        /// </summary>
        public BusquedaListaPrecios BusqListaPrecios
        {
            get { return (BusquedaListaPrecios)GetValue(BusqListaPreciosProperty); }
            set { SetValue(BusqListaPreciosProperty, value); }
        }

        public static readonly DependencyProperty BusqListaPreciosProperty =
            DependencyProperty.Register("BusqListaPrecios", typeof(BusquedaListaPrecios), typeof(DocumentsHeader));

        public BusquedaProyectoCliente Busqproyecto
        {
            get { return (BusquedaProyectoCliente)GetValue(BusqproyectoProperty); }
            set { SetValue(BusqproyectoProperty, value); }
        }

        public static readonly DependencyProperty BusqproyectoProperty =
           DependencyProperty.Register("Busqproyecto", typeof(BusquedaProyectoCliente), typeof(DocumentsHeader));


        public Visibility ShowErrors
        {
            get { return (Visibility)GetValue(ShowErrorsProperty); }
            set { SetValue(ShowErrorsProperty, value); }
        }

        /// <summary>
        /// Defaults to Visible, so errors show unless a binding collapses them.
        /// </summary>
        public static readonly DependencyProperty ShowErrorsProperty =
        DependencyProperty.Register("ShowErrors", typeof(Visibility), typeof(DocumentsHeader), new PropertyMetadata(Visibility.Visible));



        public BusquedaBodega BusqBodega
        {
            get { return (BusquedaBodega)GetValue(BusqBodegaProperty); }
            set { SetValue(BusqBodegaProperty, value); }
        }

        public static readonly DependencyProperty BusqBodegaProperty =
       DependencyProperty.Register("BusqBodega", typeof(BusquedaBodega), typeof(DocumentsHeader));

        /// <summary>
        /// Stores the warehouse on GestorInteractivo as a default rather than on the header. Null
        /// selections are ignored, and GestorInteractivo must exist before a warehouse is picked.
        /// </summary>
        private void BusqBodega_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
                GestorInteractivo.BodegaPredeterminada = (Merlin_INV_Bodegas)e.SelectedItem;
        }

        public BusquedaTipoMovimientoInv BusqTipoMovInventario
        {
            get { return (BusquedaTipoMovimientoInv)GetValue(BusqTipoMovInventarioProperty); }
            set { SetValue(BusqTipoMovInventarioProperty, value); }
        }

        public static readonly DependencyProperty BusqTipoMovInventarioProperty =
             DependencyProperty.Register("BusqTipoMovInventario", typeof(BusquedaTipoMovimientoInv), typeof(DocumentsHeader));

        /// <summary>
        /// Same pattern as the warehouse handler: a non-null movement type becomes
        /// GestorInteractivo's default, and null keeps the previous one.
        /// </summary>
        private void BusqTipoMovInventario_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
                GestorInteractivo.TipoMovimientoInvPredeterminado = (Merlin_INV_TipoMovimiento)e.SelectedItem;
        }

        /// <summary>
        /// Runs from the constructor before GestorInteractivo exists. This works because the
        /// handlers dereference it only when a selection happens. Warehouses are limited to
        /// TipoBodega.Cliente and movement types to InvCliente.
        /// </summary>
        private void InitInventarios()
        {
            if (BusqBodega == null)
                BusqBodega = new BusquedaBodega(OwnContext, TipoBodega.Cliente);

            if (BusqTipoMovInventario == null)
                BusqTipoMovInventario = new BusquedaTipoMovimientoInv(OwnContext, SentidoMovinventario.InvCliente);

            BusqBodega.SelectedItemChanged += BusqBodega_SelectedItemChanged;
            BusqTipoMovInventario.SelectedItemChanged += BusqTipoMovInventario_SelectedItemChanged;
        }

        public Visibility HeaderOptionalFieldsIsVisible
        {
            get { return (Visibility)GetValue(HeaderOptionalFieldsIsVisibleProperty); }
            set { SetValue(HeaderOptionalFieldsIsVisibleProperty, value); }
        }

        /// <summary>
        /// No metadata is given, so the default is Visibility's zero value, Visible, which Init
        /// also sets explicitly before toggling.
        /// </summary>
        public static readonly DependencyProperty HeaderOptionalFieldsIsVisibleProperty =
        DependencyProperty.Register("HeaderOptionalFieldsIsVisible", typeof(Visibility), typeof(DocumentsHeader));


        private void MostrarOcultarOpcionales_Click(object sender, RoutedEventArgs e)
        {
            ShowHideOtherOptions();
        }

        public bool Bussy { get; set; }

        /// <summary>
        /// Flips the visibility, then picks the arrow style from the new state. For example,
        /// Visible becomes Collapsed and "ImageButtonDown" is applied. FindResource throws if the
        /// key is absent, and the `as` cast leaves the button with a null style if the resource is
        /// not a Style.
        /// </summary>
        private void ShowHideOtherOptions()
        {
            if (HeaderOptionalFieldsIsVisible == Visibility.Visible)
                HeaderOptionalFieldsIsVisible = Visibility.Collapsed;
            else
                HeaderOptionalFieldsIsVisible = Visibility.Visible;

            String resourceName = (HeaderOptionalFieldsIsVisible == Visibility.Visible) ? "ImageButtonUp" : "ImageButtonDown";
            var stlye = this.FindResource(resourceName) as Style;
            MostrarOcultarOpcionales.Style = stlye;
        }
    }
}
