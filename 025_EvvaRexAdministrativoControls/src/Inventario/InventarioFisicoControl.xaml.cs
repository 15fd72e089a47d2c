/*
 * Connects a physical-inventory tab to its helper and count engine, so that changes raised by the
 * engine move keyboard focus and the counts grid selection. The constructor hooks the helper's
 * PropertyChanged. Each time the helper's InventarioActivo is set to a non-null engine, that
 * engine's PropertyChanged is hooked as well, and its handler reacts to the focus flags and to the
 * current detail record. The other handlers keep data entry moving from cost to item and select
 * field text on focus so that typing replaces it.
 */
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Common;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace EvvaRex.Administrativo.Controls.Inventario
{
    /// <summary>
    /// Lógica de interacción para InventarioFisicoControl.xaml
    /// </summary>
    public partial class InventarioFisicoControl : ItabControlBase
    {
        public InventarioFisicoControl()
        {
            this.InitializeComponent();

            // The DataContext is checked only once, right after InitializeComponent; if it is not
            // an InvFisicoGuiHelper at that point, no engine events are ever received.
            if (base.DataContext is InvFisicoGuiHelper invGuiHelper)
            {
                invGuiHelper.PropertyChanged += G_PropertyChanged;

            }



        }

       

        private void G_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InvFisicoGuiHelper helper = sender as InvFisicoGuiHelper;
            if (helper != null)
            {
                // Each new engine assigned to InventarioActivo is subscribed here, so focus and
                // grid updates follow whichever engine is current.
                if (e.PropertyName == nameof(helper.InventarioActivo))
                {
                    if (helper.InventarioActivo != null)
                    {
                        helper.InventarioActivo.PropertyChanged += InventarioActivo_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Estecontrol se suscribe a los cambios del motor
        /// principal del inventario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InventarioActivo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            EngineInventarioFisico invFisica = sender as EngineInventarioFisico;
            if (invFisica != null)
            {
                // A focus request acts only when the flag changed to true; a change to false is
                // ignored.
                if (e.PropertyName == nameof(invFisica.SetfocusCantidad) &&
                    invFisica.SetfocusCantidad == true)
                {
                    TxtCantidad.Focus();
                }

                if (e.PropertyName == nameof(invFisica.SetfocusItemConteo) &&
                   invFisica.SetfocusItemConteo == true)
                {
                    QsrItemConteon.Focus();
                }

                if (e.PropertyName == nameof(invFisica.RegistroActualDetalle))
                {

                    // When the record is not among the grid items, the last row is used. For
                    // example, with 5 rows and index -1, row 4 is selected and scrolled into view.
                    // With no rows there is nothing to select, so the handler returns.
                    int index = DGrdConteos.Items.IndexOf(invFisica.RegistroActualDetalle);
                    if (index == -1 && DGrdConteos.Items.Count == 0)
                        return;
                    DGrdConteos.SelectedIndex = index == -1 ? DGrdConteos.Items.Count - 1 : index;
                    DGrdConteos.ScrollIntoView(index == -1 ? DGrdConteos.Items[DGrdConteos.Items.Count - 1] : invFisica.RegistroActualDetalle);

                }



            }
        }



        /// <summary>
        /// Only the tab header is set here; nothing is awaited.
        /// </summary>
        public override async Task Init(object[] Parms)
        {

            Header = Labels.INVENTARIO_InventarioFisico;
        }




        private void TxtCosto_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            
            // Placing the item search right after cost in tab order sends Tab from cost to the
            // item field.
            QsrItemConteon.TabIndex = TxtCosto.TabIndex + 1;
            TxtCosto.SelectAll();
        }

        private void TxtCantidad_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TxtCantidad.SelectAll();
        }

        /// <summary>
        /// Leaving the cost field always returns focus to the item search, ready for the next
        /// count.
        /// </summary>
        private void TxtCosto_LostFocus(object sender, RoutedEventArgs e)
        {
            QsrItemConteon.Focus();
        }

        private void DGrdConteos_AddingNewItem(object sender, AddingNewItemEventArgs e)
        {
            if (sender is DataGrid dgrd)
            {
                // The newly added row is taken to be the last item, and it is selected and
                // scrolled into view.
                dgrd.SelectedIndex = dgrd.Items.Count - 1;
                dgrd.ScrollIntoView(dgrd.Items[dgrd.Items.Count - 1]);
            }
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is DataGrid dg)
            {
                if (dg.SelectedItem != null)
                {
                    // The layout pass runs before scrolling so that ScrollIntoView works against
                    // the grid's current layout.
                    dg.UpdateLayout();
                    dg.ScrollIntoView(dg.SelectedItem);
                }
                
            }
        }
    }
}
