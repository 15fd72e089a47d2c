/*
 * Adapts a document-detail grid to the document loaded in an EngineGuiHelper. Setting the
 * GuiHelper dependency property subscribes the control to the helper's PropertyChanged event. Each
 * later "Document" notification then re-reads the document's detail flags, company configuration
 * and header module to decide which grid columns show, which are read-only and whether the delete
 * button appears. The grid also blocks editing of read-only rows, can be refreshed from a button,
 * and moves keyboard focus to an item text box when it becomes visible.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Common;
using System.Windows.Input;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Lógica de interacción para EngineDetail.xaml
    /// </summary>
    public partial class EngineDetail : UserControl
    {
        public EngineDetail()
        {
            InitializeComponent();
        }

        #region [ GuiHelper DEPENDENCY PROPERTY ]

        /// <summary>
        /// Defaults to null, and OnGuiHelperChanged runs whenever a new value is assigned.
        /// </summary>
        public static readonly DependencyProperty GuiHelperProperty =
              DependencyProperty.Register("GuiHelper",
                                      typeof(EngineGuiHelper),
                                      typeof(EngineDetail),
                                      new PropertyMetadata(null, OnGuiHelperChanged));

        public EngineGuiHelper GuiHelper
        {
            get { return (EngineGuiHelper)GetValue(GuiHelperProperty); }
            set { SetValue(GuiHelperProperty, value); }
        }

        /// <summary>
        /// Subscribes only when the new value is non-null, so the grid stays in its XAML layout
        /// until a helper is assigned and raises "Document".
        /// </summary>
        static void OnGuiHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var eng = d as EngineDetail;
            if (eng != null)
            {
                if (eng.GuiHelper != null)
                {
                    eng.GuiHelper.PropertyChanged += eng.GuiHelper_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Ignores every property except "Document". Reaching into Document, Config and Header
        /// needs all of them to be non-null when the event fires.
        /// </summary>
        void GuiHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Document")
            {
                var behaviors = GuiHelper.Document.DetailFlags;

                ColumnaGrupoEmpaque.Visibility = BoolToVis(behaviors.CapturarGrupoEmpaque);
                ColumnaCodigoDelCliente.Visibility = BoolToVis(behaviors.CapturarCustCode);
                ColumnaTerceroDetalle.Visibility = BoolToVis(behaviors.CapturarTerceroDetalle);
                ColumnaDocumentoReferencia.Visibility = BoolToVis(behaviors.CapturarDocumentoReferencia);
                ColumnaTipoEmpaque.Visibility = BoolToVis(behaviors.CapturarBoxType);
                ColumnaCantidadEmpaques.Visibility = BoolToVis(behaviors.CapturarCantidadEmpaques);
                ColumnaCantidadXEmpaque.Visibility = BoolToVis(behaviors.CapturarCantidadXEmpaque);
                ColumnaCantidad2.Visibility = BoolToVis(behaviors.CapturarCantidad2);
                ColumnaCantidadRechazada.Visibility = BoolToVis(behaviors.CapturarCantidadRechazada);
                ColumnaCostoUnitario.Visibility = BoolToVis(behaviors.MostrarCostoUnitario);
                ColumnaBodega.Visibility = BoolToVis(behaviors.CapturarBodega);
                // Cost-centre visibility comes from the company-per-module parameters, not from
                // the detail flags.
                ColumnaCCostos.Visibility = BoolToVis(GuiHelper.Document.Config.ParametrosEmpresa_X_Modulo.BitCapturaCentrosDeCostos);
                // Both discount columns need two things at once: the module must calculate
                // discounts and the company must allow them.
                ColumnaDescuentoPorcentaje.Visibility = BoolToVis(GuiHelper.Document.Header.Merlin_Modulos.DocMgr_CalculaDescuentos && GuiHelper.Document.Config.ParametrosDyP.EmpresaPermiteDescuentos);
                ColumnaDescuentoValor.Visibility = BoolToVis(GuiHelper.Document.Header.Merlin_Modulos.DocMgr_CalculaDescuentos && GuiHelper.Document.Config.ParametrosDyP.EmpresaPermiteDescuentos);
                // The discount value is never typed here, even when its column is visible.
                ColumnaDescuentoValor.IsReadOnly = true;

                // Quantity becomes read-only whenever quantity per package is captured.
                ColumnaCantidad.IsReadOnly = behaviors.CapturarCantidadXEmpaque;
                ColumnaCantidad.Visibility = BoolToVis(behaviors.MostrarColumnaCantidad);
                ColumnaUnidadDemedida.Visibility = BoolToVis(behaviors.MostrarColumnaCantidad);
                ColumnaSaldoCartera.Visibility = BoolToVis(behaviors.MostrarColumnaSaldo);

                // Reset on every document change, so the total is editable only if the
                // CapturarValorTotal branch below turns it back on.
                ColumnaValorTotal.IsReadOnly = true;

                // Unit price, taxes and total are switched together by the sale-price flag.
                if (!behaviors.CapturarPrecioVenta)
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

                // Runs after the price block, so it overrides it. With CapturarPrecioVenta false
                // and CapturarValorTotal true, unit price stays hidden while taxes and an editable
                // total are shown.
                if (behaviors.CapturarValorTotal)
                {
                    ColumnaValorTotal.Visibility = Visibility.Visible;
                    ColumnaImpuestos.Visibility = Visibility.Visible;
                    ColumnaValorTotal.IsReadOnly = false;
                }

                // Rows can be deleted only while the document can still be modified.
                DeleteButton.Visibility = BoolToVis(GuiHelper.Document.CanBeModified);


                // When the balance column is shown, the unit-value header is relabelled as a note
                // value.
                if (behaviors.MostrarColumnaSaldo)
                    ColumnaValorUnitario.Header = Labels.GENERAL_ValorNota;

                // A star width of 3 gives the item column three shares of the width left over for
                // star-sized columns.
                ColumnaItem.Width = new DataGridLength(3, DataGridLengthUnitType.Star);
            }
        }

        /// <summary>
        /// Maps false to Hidden, never to Collapsed.
        /// </summary>
        private Visibility BoolToVis(bool b)
        {
            return b ? Visibility.Visible : Visibility.Hidden;
        }


        #region HandlersParaLosCasosDeCrearItemsDesdeAfuera
        private void DgrdDetalle_InitializingNewItem(object sender, InitializingNewItemEventArgs e)
        {

        }
        #endregion


        /// <summary>
        /// Re-reads the grid's items from their source. Any exception thrown by the refresh is
        /// caught and discarded.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //Cuando aprieto el botón refresh

            try
            {
                DgrdDetalle.Items.Refresh();
            }
            catch (Exception)
            {
            }
        }

        #endregion


        private void QuickSearchControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {

            }
        }

        /// <summary>
        /// Focus is queued at Render priority, so it runs later on the dispatcher instead of inside
        /// the visibility-change callback.
        /// </summary>
        private void TxtItem_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox t = sender as TextBox;

            if (t != null)
            {
                if (t.Visibility == Visibility.Visible)
                {
                    Dispatcher.BeginInvoke((Action)(() => { Keyboard.Focus(t); }), System.Windows.Threading.DispatcherPriority.Render);
                }
            }
        }

        /// <summary>
        /// Casts each row item to IDetalleMovimiento, so any item that does not implement it throws
        /// here instead of being edited.
        /// </summary>
        private void DgrdDetalle_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (((IDetalleMovimiento)e.Row.Item).IsReadOnly)
            {
                e.Cancel = true;
            }
        }
    }
}
