/*
 * Hosts a document search whose state lives in a BusquedaDocumentoControlVM, created as the
 * DataContext before the markup loads. Whenever Modulo, IdDocumentoSeleccionado or HolderGuid
 * changes, the new value is passed to the view model. A non-null Documento result is turned into a
 * selected id through its Key. That id then reaches the view model by the same path.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    public partial class BusquedaDocumentosControl : UserControl
    {
        public BusquedaDocumentosControl()
        {
            DataContext = new BusquedaDocumentoControlVM();
            InitializeComponent();
        }
        public static readonly DependencyProperty ModuloProperty =
            DependencyProperty.Register("Modulo", typeof(Modules), typeof(BusquedaDocumentosControl),
            new PropertyMetadata(OnModuloChanged));
        public Modules Modulo
        {
            get { return (Modules)GetValue(ModuloProperty); }
            set { SetValue(ModuloProperty, value); }
        }
        private static void OnModuloChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = (BusquedaDocumentosControl)d;
            var c = p.DataContext as BusquedaDocumentoControlVM;
            // c comes from as with no null check, so a DataContext of another type makes this
            // assignment throw. Assigning default(Modules) on a new control raises no callback and
            // leaves the view model's own value in place.
            c.ModuloAFiltrar = (Modules)e.NewValue;
        }

        public static readonly DependencyProperty IdDocumentoSeleccionadoProperty =
            DependencyProperty.Register("IdDocumentoSeleccionado", typeof(string), typeof(BusquedaDocumentosControl),
            new PropertyMetadata(OnIdDocumentoSeleccionadoChanged));



        public string IdDocumentoSeleccionado
        {
            get { return (string)GetValue(IdDocumentoSeleccionadoProperty); }
            set { SetValue(IdDocumentoSeleccionadoProperty, value); }
        }

        private static void OnIdDocumentoSeleccionadoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as BusquedaDocumentosControl;
            if (p != null)
            {
                // Unlike OnModuloChanged, this method and OnHolderGuidChanged skip silently when
                // the control or its view model is not of the expected type.
                var c = p.DataContext as BusquedaDocumentoControlVM;
                if (c != null)
                {
                    c.IdDocumentoSeleccionado = p.IdDocumentoSeleccionado;
                }
            }
        }
        public static readonly DependencyProperty DocumentoProperty =
             DependencyProperty.Register("Documento", typeof(SearchResults), typeof(BusquedaDocumentosControl),
             new PropertyMetadata(OnDocumentoChanged));

        public SearchResults Documento
        {
            get { return (SearchResults)GetValue(DocumentoProperty); }
            set { SetValue(DocumentoProperty, value); }
        }

        private static void OnDocumentoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                var p = d as BusquedaDocumentosControl;
                // Key must hold a string or null, or the cast throws. A null result leaves the
                // current selection in place. Setting the id here raises
                // OnIdDocumentoSeleccionadoChanged, which passes it to the view model.
                p.IdDocumentoSeleccionado = (string)((SearchResults)e.NewValue).Key;
            }
        }
        public static readonly DependencyProperty HolderGuidProperty =
            DependencyProperty.Register("HolderGuid", typeof(string), typeof(BusquedaDocumentosControl),
             new PropertyMetadata(OnHolderGuidChanged));

        public string HolderGuid
        {
            get { return (string)GetValue(HolderGuidProperty); }
            set { SetValue(HolderGuidProperty, value); }
        }

        private static void OnHolderGuidChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as BusquedaDocumentosControl;
            if (p != null)
            {
                var c = p.DataContext as BusquedaDocumentoControlVM;
                if (c != null)
                {
                    // The value is read back from the property instead of e.NewValue; both hold
                    // the same new value at this point.
                    c.HolderGuid = p.HolderGuid;
                }
            }
        }


    }
}
