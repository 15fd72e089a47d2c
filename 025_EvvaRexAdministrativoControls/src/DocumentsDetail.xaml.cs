/*
 * A WPF user control that edits the detail lines of a transactional document in a DataGrid,
 * configured by the InteractiveDocumentsBO given in GestorInteractivo. Setting that property feeds
 * its ValidarDetalleBehavior into the item search filters, column visibility and headers, and the
 * choice of which collection backs the grid; setting Flags afterwards rebuilds grouping on that
 * collection. Four search helpers built in the constructor raise SelectedItemChanged, and their
 * handlers write the choice into the grid's current or selected line, then move focus back to the
 * row kept in _LastSelectedIndex and on to a column found through a fixed name-to-position map.
 * Key handling starts cell edits and passes the last key to the search control when it loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Busquedas;
using EvvaRex.Recursos.Controles;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Recursos.Styles;
using TipoBodega = EvvaRex.Modelos.Shared.Enums.TipoBodega;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Interaction logic for DocumentsDetail.xaml
    /// </summary>
    public partial class DocumentsDetail : UserControl
    {
        /// <summary>
        /// Taken from Credentials.Db in the constructor and handed to all four search helpers; the
        /// selection handlers below query GestorInteractivo.Db instead.
        /// </summary>
        public EvvaRexEntities OwnContext { get; set; }

        public DocumentsDetail()
        {
            InitializeComponent();
            // Assigned before the helpers are built because each of them receives it.
            OwnContext = Credentials.Db;

            // The initial type filter is a one-element array holding the enum's default value;
            // GestorInteractivoChanged later passes the allowed types through ProcesarTiposDeItem.
            BusqItems = new BusquedaItems(OwnContext, new TipoDeItem[1]);
            BusqItems.SelectedItemChanged += BusqItems_SelectedItemChanged;

            BusqBodega = new BusquedaBodega(OwnContext, TipoBodega.SoloBodega);
            BusqBodega.SelectedItemChanged += BusqBodega_SelectedItemChanged;

            BusqTerceroDetalle = new BusquedaTerceros(OwnContext, RolDelTercero.AsNONE);
            BusqTerceroDetalle.SelectedItemChanged += BusqTerceroDetalle_SelectedItemChanged;

            BusquedaCentrosCostos = new BusqCentrosCostos(OwnContext);
            BusquedaCentrosCostos.SelectedItemChanged += BusquedaCentrosCostos_SelectedItemChanged;

            // A default object given in PropertyMetadata is shared by every instance of the
            // control, so assigning here gives each control its own helper.
            CustBoxIdHelper = new CustBoxIdControlVM();
        }

        #region Dependency properties
        public static readonly DependencyProperty UserSelectedItemProperty = DependencyProperty.Register("UserSelectedItem",
            typeof(IDetalleMovimiento), typeof(DocumentsDetail), new PropertyMetadata(new PropertyChangedCallback(UserSelectedItemChanged)));
        public IDetalleMovimiento UserSelectedItem
        {
            get { return (IDetalleMovimiento)this.GetValue(UserSelectedItemProperty); }
            set { this.SetValue(UserSelectedItemProperty, value); }
        }
        /// <summary>
        /// Acts only when the new value's runtime type is exactly Merlin_Movimientos_Pedidos; null,
        /// other types and subclasses leave CustBoxIdHelper.Registro unchanged.
        /// </summary>
        private static void UserSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DocumentsDetail us = d as DocumentsDetail;
            if (e.NewValue != null)
                if (e.NewValue.GetType() == typeof(Merlin_Movimientos_Pedidos))
                    us.CustBoxIdHelper.Registro = e.NewValue as Merlin_Movimientos_Pedidos;
        }

        public static readonly DependencyProperty GestorInteractivoProperty = DependencyProperty.Register("GestorInteractivo",
            typeof(InteractiveDocumentsBO), typeof(DocumentsDetail), new PropertyMetadata(new PropertyChangedCallback(GestorInteractivoChanged)));
        public InteractiveDocumentsBO GestorInteractivo
        {
            get { return (InteractiveDocumentsBO)this.GetValue(GestorInteractivoProperty); }
            set { this.SetValue(GestorInteractivoProperty, value); }
        }
        /// <summary>
        /// Runs only for a non-null manager: pushes allowed tags and item types into the item
        /// search, applies the visual flags, then clears UserSelectedItem. A null
        /// EtiquetasPermitidasItem leaves Tags null via the null-conditional.
        /// </summary>
        private static void GestorInteractivoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tm = (DocumentsDetail)d;
            if (tm.GestorInteractivo != null)
            {
                tm.BusqItems.Tags = tm.GestorInteractivo.ValidarDetalleBehavior.EtiquetasPermitidasItem?.Select(t => new Modelos.Shared.Transaccional.EvvaRex_Tags { IdTag = (int)t }).ToArray();
                tm.BusqItems.ProcesarTiposDeItem(tm.GestorInteractivo.ValidarDetalleBehavior.TipoItemPermitidos);
                tm.ProcesarBanderasVisuales(tm.GestorInteractivo.ValidarDetalleBehavior.DetGuiFlags);
                tm.UserSelectedItem = null;
            }
        }
        /// <summary>
        /// Applies column visibility and headers, picks the grid's source, and stores the flags
        /// last. Throws for an undefined movement origin, which leaves the grid source and Flags as
        /// they were.
        /// </summary>
        private void ProcesarBanderasVisuales(DetalleFlags flags)
        {
            ColumnaGrupoEmpaque.Visibility = flags.CapturarGrupoEmpaque ? Visibility.Visible : Visibility.Hidden;
            ColumnaCodigoDelCliente.Visibility = flags.CapturarCustCode ? Visibility.Visible : Visibility.Hidden;
            ColumnaTerceroDetalle.Visibility = flags.CapturarTerceroDetalle ? Visibility.Visible : Visibility.Hidden;
            ColumnaDocumentoReferencia.Visibility = flags.CapturarDocumentoReferencia ? Visibility.Visible : Visibility.Hidden;
            ColumnaTipoEmpaque.Visibility = flags.CapturarBoxType ? Visibility.Visible : Visibility.Hidden;
            ColumnaCantidadEmpaques.Visibility = flags.CapturarCantidadEmpaques ? Visibility.Visible : Visibility.Hidden;
            ColumnaCantidadXEmpaque.Visibility = flags.CapturarCantidadXEmpaque ? Visibility.Visible : Visibility.Hidden;
            ColumnaCantidad2.Visibility = flags.CapturarCantidad2 ? Visibility.Visible : Visibility.Hidden;
            ColumnaCantidadRechazada.Visibility = flags.CapturarCantidadRechazada ? Visibility.Visible : Visibility.Hidden;
            ColumnaCostoUnitario.Visibility = flags.MostrarCostoUnitario ? Visibility.Visible : Visibility.Hidden;
            ColumnaBodega.Visibility = flags.CapturarBodega ? Visibility.Visible : Visibility.Hidden;
            // Unlike the other columns, cost centers follow the module parameters rather than the
            // flags; a null ModuleParms hides the column.
            ColumnaCCostos.Visibility = GestorInteractivo.Config.ModuleParms == null ? Visibility.Hidden : GestorInteractivo.Config.ModuleParms.BitCapturaCentrosDeCostos ? Visibility.Visible : Visibility.Hidden;

            // The quantity column is editable only while CapturarCantidadXEmpaque is off.
            if (flags.CapturarCantidadXEmpaque) ColumnaCantidad.IsReadOnly = true; else ColumnaCantidad.IsReadOnly = false;

            // Hiding price also hides taxes and total; a later type that allows prices shows
            // them again.
            if (!flags.CapturarPrecioVenta)
            {
                ColumnaValorUnitario.Visibility = Visibility.Hidden;
                ColumnaImpuestos.Visibility = Visibility.Hidden;
                ColumnaValorTotal.Visibility = Visibility.Hidden;
            }
            else
            {
                ColumnaValorUnitario.Visibility = Visibility.Visible;
                ColumnaImpuestos.Visibility = Visibility.Visible;
                ColumnaValorTotal.Visibility = Visibility.Visible;
            }


            // Each origin gets a new ListCollectionView over its own collection, so grouping from
            // an earlier view is not carried over. An origin value not listed here keeps whatever
            // DetalleInteractivoForGrouping already held.
            switch (flags.OrigenMovimiento)
            {
                case OrigenDelMovimiento.No_Definido: throw new EvvaRexException(string.Format(Errores.DOCUMENTO_OrigenMovimientoSinEspecificar, GestorInteractivo.DocType.ToString()));
                case OrigenDelMovimiento.SeleccionLibre: GestorInteractivo.DetalleInteractivoForGrouping = new ListCollectionView(GestorInteractivo.DetalleInteractivo); break;
                case OrigenDelMovimiento.Pedidos: GestorInteractivo.DetalleInteractivoForGrouping = new ListCollectionView(GestorInteractivo.DetalleInteractivoPedidos); break;
                case OrigenDelMovimiento.Remisiones: GestorInteractivo.DetalleInteractivoForGrouping = new ListCollectionView(GestorInteractivo.DetalleInteractivoRemisiones); break;
            }

            // The grid must be bound to the same view that FlagsChanged regroups, or grouping
            // would not show.
            GridDetalle.ItemsSource = GestorInteractivo.DetalleInteractivoForGrouping;
            ColumnaCantidad.Header = flags.AliasCantidad;
            ColumnaCantidad2.Header = flags.AliasCantidad2;
            ColumnaBodega.Header = flags.AliasBodega;

            // Must come after the switch, because FlagsChanged reads
            // DetalleInteractivoForGrouping. If the value equals the current Flags, WPF raises no
            // change callback and grouping is not rebuilt.
            Flags = flags;
        }

        public static readonly DependencyProperty CustBoxIdHelperProperty = DependencyProperty.Register("CustBoxIdHelper",
            typeof(CustBoxIdControlVM), typeof(DocumentsDetail), new PropertyMetadata(new CustBoxIdControlVM()));
        public CustBoxIdControlVM CustBoxIdHelper
        {
            get { return (CustBoxIdControlVM)this.GetValue(CustBoxIdHelperProperty); }
            set { this.SetValue(CustBoxIdHelperProperty, value); }
        }

        public static readonly DependencyProperty FlagsProperty = DependencyProperty.Register("Flags", 
            typeof(DetalleFlags), typeof(DocumentsDetail), new PropertyMetadata(new PropertyChangedCallback(FlagsChanged)));
        public DetalleFlags Flags
        {
            get { return (DetalleFlags)this.GetValue(FlagsProperty); }
            set { this.SetValue(FlagsProperty, value); }
        }
        /// <summary>
        /// Clears every group description and adds one PropertyGroupDescription for the property
        /// named in Flags.GroupDescription; an empty or null name leaves the view ungrouped. The
        /// callback assumes GestorInteractivo and its view are already set.
        /// </summary>
        private static void FlagsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tm = (DocumentsDetail)d;
            var source = tm.GestorInteractivo.DetalleInteractivoForGrouping;

            if (source.GroupDescriptions.Count > 0)
            {
                // ToList copies the descriptions first so removing them does not change the
                // collection being enumerated.
                foreach (var existentDescription in source.GroupDescriptions.ToList())
                {
                    source.GroupDescriptions.Remove(existentDescription);
                }
            }


            if (!string.IsNullOrEmpty(tm.Flags.GroupDescription))
            {
                source.GroupDescriptions.Add(new PropertyGroupDescription(tm.Flags.GroupDescription));
            }


        }





        /// <summary>
        /// Holds the last non-negative value given to LastSelectedIndex, so a cleared selection
        /// (-1) does not lose the row the handlers return to. Example: 4 then -1 leaves 4.
        /// </summary>
        public int _LastSelectedIndex { get; set; }
        public static readonly DependencyProperty LastSelectedIndexProperty = DependencyProperty.Register("LastSelectedIndex",
            typeof(int), typeof(DocumentsDetail), new PropertyMetadata(new PropertyChangedCallback(DetailSelectedIndexChanged)));
        public int LastSelectedIndex
        {
            get { return (int)this.GetValue(LastSelectedIndexProperty); }
            set { this.SetValue(LastSelectedIndexProperty, value); }
        }
        private static void DetailSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tm = (DocumentsDetail)d;
            if ((int)e.NewValue > -1) tm._LastSelectedIndex = (int)e.NewValue;
        }
        #endregion
        /// <summary>
        /// A negative column index, as returned for an unknown name, skips focusing entirely. The
        /// row index is not checked, so an out-of-range row throws; the search handlers run this
        /// inside try blocks.
        /// </summary>
        public void SelectCellByIndex(DataGrid dataGrid, int rowIndex, int columnIndex)
        {
            if (columnIndex < 0) return;

            dataGrid.Focus();
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[rowIndex], dataGrid.Columns[columnIndex]);
        }

        public static readonly DependencyProperty BusqTerceroDetalleProperty = DependencyProperty.Register("BusqTerceroDetalle", typeof(BusquedaTerceros), typeof(DocumentsDetail));
        public BusquedaTerceros BusqTerceroDetalle
        {
            get { return (BusquedaTerceros)this.GetValue(BusqTerceroDetalleProperty); }
            set { this.SetValue(BusqTerceroDetalleProperty, value); }
        }

        /// <summary>
        /// Copies the chosen contract's id, loads that contract from GestorInteractivo.Db onto the
        /// selected line, reselects the remembered row and focuses the reference-document cell if
        /// that is captured, else the item cell. Any exception, such as no selected line or a
        /// non-contract selection, ends the handler silently.
        /// </summary>
        private void BusqTerceroDetalle_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var item = (IDetalleMovimiento)GridDetalle.SelectedItem;
                var tercero = (e.SelectedItem as Merlin_Contratos).NumIdContrato;
                
                item.Merlin_Tercero_Detalle = GestorInteractivo.Db.Merlin_Contratos.Where(x => x.NumIdContrato == tercero).FirstOrDefault();

                GridDetalle.SelectedIndex = _LastSelectedIndex;

                if (Flags.CapturarDocumentoReferencia) SelectCellByIndex(GridDetalle, _LastSelectedIndex, GetColumnIndexByName("ColumnaDocumentoReferencia"));
                else SelectCellByIndex(GridDetalle, _LastSelectedIndex, GetColumnIndexByName("ColumnaItem"));
            }
            catch (Exception)
            { }
        }

        public static readonly DependencyProperty BusqItemsProperty = DependencyProperty.Register("BusqItems", typeof(BusquedaItems), typeof(DocumentsDetail));
        public BusquedaItems BusqItems
        {
            get { return (BusquedaItems)this.GetValue(BusqItemsProperty); }
            set { this.SetValue(BusqItemsProperty, value); }
        }

        private void BusqItems_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {

            // The first call commits the cell in edit, the second the row, so the line is no
            // longer being edited when the search result is applied.
            GridDetalle.CommitEdit();
            GridDetalle.CommitEdit();

            try
            {
                // Uses CurrentItem, unlike the other handlers, which use SelectedItem.
                var itemMovimiento = (IDetalleMovimiento)GridDetalle.CurrentItem;

                // Clears the previous detail validation and search errors before merging the search
                // helper's own validation state, so stale errors from an earlier item do not stay on the line.
                itemMovimiento.EstadoValidar.Clean(GrupoInconsistencias.ValidacionDetalle);
                itemMovimiento.EstadoValidar.Clean(GrupoInconsistencias.Busqueda);
                itemMovimiento.EstadoValidar.JoinSimple(BusqItems.EstadoValidar, GrupoInconsistencias.Busqueda);

                // A null selection leaves NumIdConcepto as it was, though the validation groups
                // above are still refreshed.
                if (e.SelectedItem != null) itemMovimiento.NumIdConcepto = (e.SelectedItem as Merlin_ConceptosFacturacion).NumIdConcepto;

                GridDetalle.SelectedIndex = _LastSelectedIndex;
                // Focus goes next to the box-type cell when box type is captured, otherwise
                // straight to quantity.
                if (Flags.CapturarBoxType) SelectCellByIndex(GridDetalle, _LastSelectedIndex, GetColumnIndexByName("ColumnaTipoEmpaque"));
                else SelectCellByIndex(GridDetalle, _LastSelectedIndex, GetColumnIndexByName("ColumnaCantidad"));
            }
            catch (Exception b)
            {
                // The message is only stored in a local; the line keeps whatever changes were made
                // before the exception.
                string error = b.Message;
            }
        }

        public static readonly DependencyProperty BusqBodegaProperty = DependencyProperty.Register("BusqBodega", typeof(BusquedaBodega), typeof(DocumentsDetail));
        public BusquedaBodega BusqBodega
        {
            get { return (BusquedaBodega)this.GetValue(BusqBodegaProperty); }
            set { this.SetValue(BusqBodegaProperty, value); }
        }

        /// <summary>
        /// Writes only the warehouse id onto the selected line; unlike the other handlers it
        /// neither reselects the row nor moves focus, and exceptions are swallowed.
        /// </summary>
        private void BusqBodega_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var item = (IDetalleMovimiento)GridDetalle.SelectedItem;
                item.IntIdBodega = (e.SelectedItem as Merlin_INV_Bodegas).IntIdBodega;
            }
            catch (Exception)
            { }
        }

        public static readonly DependencyProperty BusquedaCentrosCostosProperty = DependencyProperty.Register("BusquedaCentrosCostos", typeof(BusqCentrosCostos), typeof(DocumentsDetail));
        public BusqCentrosCostos BusquedaCentrosCostos
        {
            get { return (BusqCentrosCostos)this.GetValue(BusquedaCentrosCostosProperty); }
            set { this.SetValue(BusquedaCentrosCostosProperty, value); }
        }

        /// <summary>
        /// Sets both the cost-center id and the matching entity loaded from GestorInteractivo.Db,
        /// then reselects the remembered row without moving to a cell.
        /// </summary>
        private void BusquedaCentrosCostos_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var item = (IDetalleMovimiento)GridDetalle.SelectedItem;
                var ccostos = (e.SelectedItem as Merlin_ParametrosEmpresa_CentrosDeCosto).IntIdCentroDeCostos;

                item.IntIdCentroDeCostos = ccostos;
                item.Merlin_ParametrosEmpresa_CentrosDeCosto = GestorInteractivo.Db.Merlin_ParametrosEmpresa_CentrosDeCosto.Where(x => x.IntIdCentroDeCostos == ccostos).FirstOrDefault();
                GridDetalle.SelectedIndex = _LastSelectedIndex;
            }
            catch (Exception ex)
            {
                // On failure the error is recorded as an inconsistency on the selected line,
                // labelled with the document module's description; with no selected line nothing
                // is recorded.
                var item = (IDetalleMovimiento)GridDetalle.SelectedItem;
                if (item != null) item.EstadoValidar.AddInconsistencia(GestorInteractivo.DocManager.Doc.Merlin_Modulos.StrDescripcion, "", ex);
            }
        }

        /// <summary>
        /// Only publishes the selected line through DeletedItem; this control does not remove it.
        /// Choosing the same line twice sets an equal value, so WPF raises no property change the
        /// second time.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = (IDetalleMovimiento)GridDetalle.SelectedItem;
                DeletedItem = item;
            }
            catch (Exception) { }
        }

        public static readonly DependencyProperty DeletedItemProperty = DependencyProperty.Register("DeletedItem", typeof(IDetalleMovimiento), typeof(DocumentsDetail));
        public IDetalleMovimiento DeletedItem
        {
            get { return (IDetalleMovimiento)this.GetValue(DeletedItemProperty); }
            set { this.SetValue(DeletedItemProperty, value); }
        }

        /// <summary>
        /// Right Ctrl moves selection one row down and focuses column 3 (ColumnaCodigoDelCliente in
        /// the map below), passing _LastSelectedIndex rather than newIdx as the row. Example: 5
        /// rows, at row 2 gives newIdx 3 ≤ 4 and moves; at row 4 gives 5 &gt; 4, so nothing moves
        /// but the key is still consumed.
        /// </summary>
        private void GridDetalle_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.RightCtrl)
            {

                var newIdx = _LastSelectedIndex + 1;
                if (newIdx <= GridDetalle.Items.Count - 1)
                {
                    GridDetalle.SelectedIndex = newIdx;
                    SelectCellByIndex(GridDetalle, _LastSelectedIndex, 3);
                }
                e.Handled = true;
            }

            // Any key outside the function-key group, Right Ctrl included, is remembered and
            // starts editing the current cell, so SearchControl_Loaded can hand that key on.
            if (!Recursos.Controles.Keys.IsInKeysGroup(e.Key, IsInKeyGroup.TeclasFuncionales))
            {
                LastKeyPreview = e.Key;
                GridDetalle.BeginEdit(e);
            }

        }

        private Key LastKeyPreview { get; set; }
        public List<DgColumn> Columns { get; set; }
        /// <summary>
        /// Builds the name-to-position map once, then returns the index for a name or -1 when
        /// absent. Positions are fixed and count hidden columns too, so they must match the column
        /// order declared in the XAML.
        /// </summary>
        private int GetColumnIndexByName(string name)
        {
            if (Columns == null)
            {

                Columns = new List<DgColumn>()
                {
                       new DgColumn("ImagenEstadoRegistro",0),
                       new DgColumn("DeleteButton",1),
                       new DgColumn("ColumnaGrupoEmpaque",2),
                       new DgColumn("ColumnaCodigoDelCliente",3),
                       new DgColumn("ColumnaTerceroDetalle",4),
                       new DgColumn("ColumnaDocumentoReferencia",5),
                       new DgColumn("ColumnaItem",6),
                       new DgColumn("ColumnaUnidadDemedida",7),
                       new DgColumn("ColumnaTipoEmpaque",8),
                       new DgColumn("ColumnaCantidadEmpaques",9),
                       new DgColumn("ColumnaCantidadXEmpaque",10),
                       new DgColumn("ColumnaCantidad",11),
                       new DgColumn("ColumnaCantidad2",12),
                       new DgColumn("ColumnaCantidadRechazada",13),
                       new DgColumn("ColumnaValorUnitario",14),
                       new DgColumn("ColumnaCostoUnitario",15),
                       new DgColumn("ColumnaImpuestos",16),
                       new DgColumn("ColumnaValorTotal",17),
                       new DgColumn("ColumnaBodega",18),
                       new DgColumn("ColumnaCCostos",19)

                };
            }


            var result = -1;
            var item = Columns.Where(x => x.Name == name).FirstOrDefault();
            if (item != null) result = item.Index;
            return result;
        }

        private void TextBlock_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Focus moves to the loaded search control inside this control's focus scope with
        /// select-on-entry suppressed, and the flag is restored afterwards. The key that began the
        /// edit is handed over through the static TeclaAbsorvidaEnGrid; a sender that is not a
        /// Search only toggles the flag.
        /// </summary>
        private void SearchControl_Loaded(object sender, RoutedEventArgs e)
        {
            SelectOnEntry.AvoidSelectOnEntry = true;
            var s = sender as Recursos.Controles.Controls.Search;
            if (s != null)
            {
                Recursos.Controles.Controls.Search.TeclaAbsorvidaEnGrid = LastKeyPreview;
                FocusManager.SetFocusedElement(this, s);
            }
            SelectOnEntry.AvoidSelectOnEntry = false;
        }
    }
}
