/*
 * A WPF user control that exposes a totals object and a flags value as dependency properties, so
 * its XAML and its host can bind to them; the constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DocsInterfaces;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para DocumentsTotal.xaml
    /// </summary>
    public partial class DocumentsTotal : UserControl
    {
        /// <summary>
        /// The Dependency Property for the totals object
        /// </summary>
        public static readonly DependencyProperty TotalsObjectProperty =
            DependencyProperty.Register("TotalsObject", typeof(TotalesDocumento), typeof(DocumentsTotal));

        /// <summary>
        /// The wrapper only forwards to GetValue/SetValue; WPF bindings set the dependency property
        /// directly, so logic placed here would not run for bound values.
        /// </summary>
        public TotalesDocumento TotalsObject
        {
            get => (TotalesDocumento)GetValue(TotalsObjectProperty);
            set => SetValue(TotalsObjectProperty, value);
        }

        /// <summary>
        /// The Dependency Property
        /// </summary>
        public static readonly DependencyProperty GuiFlagsProperty =
            DependencyProperty.Register("GuiFlags", typeof(TotalesFlags), typeof(DocumentsTotal));

        /// <summary>
        /// Same wrapper pattern as TotalsObject.
        /// </summary>
        public TotalesFlags GuiFlags
        {
            get => (TotalesFlags)GetValue(GuiFlagsProperty);
            set => SetValue(GuiFlagsProperty, value);
        }

        public DocumentsTotal()
        {
            // Loads the XAML; named elements are only usable after this call.
            InitializeComponent();
        }
    }
}
