/*
 * Code-behind for a WPF user control whose DataGrid GrdDetalle edits document detail rows, where
 * each row's item is picked through a BusquedaItems search that the constructor builds over
 * Credentials.Db for TipoDeItem.Bien. When the search reports a selection, the current row takes
 * on the search's Default-group validation state. For a non-null pick, the row also gets the
 * concept id and a quantity of 1, and focus then moves to column index 4. A non-directional key
 * pressed on the grid is stored and starts edit mode, and when a Search control then loads, that
 * key is passed to Search.TeclaAbsorvidaEnGrid and focus moves to the control. EditarItemEnLinea
 * chooses whether ColumnaItem or DescripcionItem is shown.
 */
using EvvaRex.Administrativo.Controls;
using EvvaRex.BussinessObjects;
using EvvaRex.Common;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Busquedas;
using EvvaRex.Recursos.Controles;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Recursos.Lenguaje;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Administrativo.Controls
{
    public partial class DocumentsDetailSimple : UserControl
    {
        /// <summary>
        /// Registered without a change callback, so setting it only stores the value for bindings.
        /// </summary>
        public readonly static DependencyProperty GestorDocumentoProperty =
          DependencyProperty.Register("GestorDocumento", typeof(InteractiveDocumentsBO), typeof(DocumentsDetailSimple), new PropertyMetadata(null));

        public static readonly DependencyProperty EditarItemEnLineaProperty = DependencyProperty.Register("EditarItemEnLinea",
       typeof(bool?), typeof(DocumentsDetailSimple), new PropertyMetadata(null, OnEditarItemEnlineaChanged));

        public static readonly DependencyProperty BusqItemsProperty = DependencyProperty.Register("BusqItems", typeof(BusquedaItems), typeof(DocumentsDetailSimple), new PropertyMetadata(null));

        public DocumentsDetailSimple()
        {
            this.InitializeComponent();
            BusqItems = new BusquedaItems(Modelos.Transaccional.Credentials.Db, TipoDeItem.Bien);
            BusqItems.SelectedItemChanged += BusqItems_SelectedItemChanged;
            // Going from the null default to false raises OnEditarItemEnlineaChanged, so the
            // control starts with ColumnaItem collapsed and DescripcionItem visible.
            if (EditarItemEnLinea == null) EditarItemEnLinea = false;
        }

        public InteractiveDocumentsBO GestorDocumento
        {
            get { return (InteractiveDocumentsBO)GetValue(GestorDocumentoProperty); }
            set { SetValue(GestorDocumentoProperty, value); }
        }


        public bool? EditarItemEnLinea
        {
            get { return (bool?)GetValue(EditarItemEnLineaProperty); }
            set { SetValue(EditarItemEnLineaProperty, value); }
        }

        /// <summary>
        /// True shows ColumnaItem and hides DescripcionItem, and false does the reverse, so after
        /// each change only one of the two is visible.
        /// </summary>
        private static void OnEditarItemEnlineaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as DocumentsDetailSimple;
            if (control != null)
            {
                if (control.EditarItemEnLinea.Value)
                {
                    control.ColumnaItem.Visibility = Visibility.Visible;
                    control.DescripcionItem.Visibility = Visibility.Collapsed;
                }
                else
                {
                    control.ColumnaItem.Visibility = Visibility.Collapsed;
                    control.DescripcionItem.Visibility = Visibility.Visible;
                }
            }
        }

        public BusquedaItems BusqItems
        {
            get { return (BusquedaItems)GetValue(BusqItemsProperty); }
            set { SetValue(BusqItemsProperty, value); }
        }

        private void BusqItems_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // The cast throws if the grid's current item is not an IDetalleMovimiento.
            var docDetail = (IDetalleMovimiento)GrdDetalle.CurrentItem;
            // The Default group is cleaned before the search's state is joined in, and both steps
            // run even when the selection becomes null.
            docDetail.EstadoValidar.Clean(Modelos.Shared.Base.GrupoInconsistencias.Default);
            docDetail.EstadoValidar.JoinSimple(BusqItems.EstadoValidar, EvvaRex.Modelos.Shared.Base.GrupoInconsistencias.Default);

            if (e.SelectedItem != null)
            {
                // Only NumIdConcepto is copied from the selected Merlin_ConceptosFacturacion onto
                // the row.
                docDetail.NumIdConcepto = ((Merlin_ConceptosFacturacion)e.SelectedItem).NumIdConcepto;
                docDetail.NumCantidad = 1;
                // The row comes from SelectedIndex, so with the row at index 2 selected, the
                // current cell becomes row 2, column index 4.
                SelectCellByIndex(GrdDetalle, GrdDetalle.SelectedIndex, 4);
            }
        }


        private void SelectCellByIndex(DataGrid dataGrid, int rowIndex, int columnIndex)
        {
            // A negative column index leaves focus and the current cell unchanged.
            if (columnIndex < 0)
                return;
            dataGrid.Focus();
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[rowIndex], dataGrid.Columns[columnIndex]);
        }

        /// <summary>
        /// Holds the last non-directional key seen by the grid, which SearchControl_Loaded reads
        /// later.
        /// </summary>
        private Key LastKeyPreview { get; set; }

        private void GrdDetalle_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Directional keys keep normal grid navigation, while any other key is recorded and
            // starts editing the current cell with that key's event.
            if (!Keys.IsInKeysGroup(e.Key, IsInKeyGroup.Directional))
            {
                LastKeyPreview = e.Key;
                GrdDetalle.BeginEdit(e);
            }
        }

        private void SearchControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag is true only while focus is being moved, and it is reset to false at the
            // end even when the sender is not a Search.
            Recursos.Styles.SelectOnEntry.AvoidSelectOnEntry = true;
            Recursos.Controles.Controls.Search schema = sender as Recursos.Controles.Controls.Search;
            if (schema != null)
            {
                Search.TeclaAbsorvidaEnGrid = LastKeyPreview;
                FocusManager.SetFocusedElement(this, schema);
            }
            Recursos.Styles.SelectOnEntry.AvoidSelectOnEntry = false;
        }
    }
}
