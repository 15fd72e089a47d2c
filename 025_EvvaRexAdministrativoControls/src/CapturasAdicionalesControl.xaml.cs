/*
 * Builds a panel of extra capture controls from the `Capturas` list. Setting the list clears the
 * `GrdCapturasAdicionales` grid. For each entry, the code creates a control by reflection from its
 * assembly and control names, gives it that entry's connector, and puts it in the grid's centre
 * cell. When the control becomes visible, the first entry whose connector has `ShowGui` set sizes
 * the grid's margin and centre rows and columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para CapturasAdicionalesControl.xaml
    /// </summary>
    public partial class CapturasAdicionalesControl : UserControl
    {
        /// <summary>
        /// The change callback runs only when a new list is assigned, so adding or removing items
        /// in the same list instance does not rebuild the grid.
        /// </summary>
        public static readonly DependencyProperty CapturasProperty =
    DependencyProperty.Register("Capturas", typeof(List<EvvaRex.Common.Interfaces.ICapturaAdicional>), typeof(CapturasAdicionalesControl), new PropertyMetadata(OnCapturasChanged));
        public List<EvvaRex.Common.Interfaces.ICapturaAdicional> Capturas
        {
            set { SetValue(CapturasProperty, value); }
            get { return (List<EvvaRex.Common.Interfaces.ICapturaAdicional>)GetValue(CapturasProperty); }
        }

        private static void OnCapturasChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CapturasAdicionalesControl thisControl = d as CapturasAdicionalesControl;
            List<EvvaRex.Common.Interfaces.ICapturaAdicional> capturas = thisControl.Capturas;
            thisControl.GrdCapturasAdicionales.Children.Clear();
            if (capturas == null)
                return;
            string pAssembly = string.Empty;
            System.Reflection.Assembly loadedAssembly = null;
            foreach (EvvaRex.Common.Interfaces.ICapturaAdicional captura in capturas)
            {
                string cAssembly = captura.Assembly;
                // The assembly is loaded again only when its name differs from the previous
                // item's, so neighbouring entries from the same assembly share one load.
                if (cAssembly != pAssembly)
                {
                    loadedAssembly = System.Reflection.Assembly.Load(cAssembly);
                    pAssembly = cAssembly;
                }
                
                // The type name is the assembly name, a dot, then `Control`, so "A.B" with "C"
                // gives "A.B.C". `Unwrap` yields the created object, and the cast throws if that
                // type does not implement `IConectable`.
                EvvaRex.Common.Interfaces.IConectable instance = (EvvaRex.Common.Interfaces.IConectable)System.Activator.CreateInstance(cAssembly, cAssembly + "." + captura.Control).Unwrap();
                instance.Connector = captura.Connector;
                thisControl.InsertCaptura(instance, captura);


            }

        }
        private void InsertCaptura(EvvaRex.Common.Interfaces.IConectable instance,EvvaRex.Common.Interfaces.ICapturaAdicional captura)
        {
            Grid envase = GrdCapturasAdicionales;
            FrameworkElement fe = (FrameworkElement)instance;
            // The centre cell (column 1, row 1) holds the capture, and the outer rows and columns
            // act as margins sized in the visibility handler.
            Grid.SetColumn(fe,1);
            Grid.SetRow(fe, 1);
            GrdCapturasAdicionales.Children.Add(fe);

        }


        /// <summary>
        /// Values containing "*" or "Auto" are converted as given. Any other value is trimmed and
        /// gets "*" appended, so " 2 " becomes the proportional length 2*. A null value throws at
        /// `Contains`.
        /// </summary>
        private static GridLength GrdLength(string length)
        {
           

            var c=new GridLengthConverter();
            if(length.Contains("*") || length.Contains("Auto"))
                return (GridLength)c.ConvertFrom(length);
            else
                return (GridLength)c.ConvertFrom(length.Trim()+"*");

        }

        public CapturasAdicionalesControl()
        {
            InitializeComponent();
        }

       
        private void Grid_GotFocus(object sender, RoutedEventArgs e)
        {
            foreach(var c in Capturas)
            {
                if (c.Connector.ShowGui)
                {
                }
                
            }

        }

        private void ThisCapturasAdicionales_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the first connector with `ShowGui` set supplies the layout, and if none has it,
            // the grid sizes stay unchanged.
            if (ThisCapturasAdicionales.Visibility == Visibility.Visible && Capturas != null)
            {
                foreach (var c in Capturas)
                {
                    if (c.Connector.ShowGui)
                    {

                        // Indexes 0 to 2 require the grid to define at least three columns and
                        // three rows.
                        GrdCapturasAdicionales.ColumnDefinitions[0].Width = GrdLength(c.LeftMargin);
                        GrdCapturasAdicionales.ColumnDefinitions[1].Width = GrdLength(c.Width);
                        GrdCapturasAdicionales.ColumnDefinitions[2].Width = GrdLength(c.RigthMargin);


                        GrdCapturasAdicionales.RowDefinitions[0].Height = GrdLength(c.TopMargin);
                        GrdCapturasAdicionales.RowDefinitions[1].Height = GrdLength(c.Heigth);
                        GrdCapturasAdicionales.RowDefinitions[2].Height = GrdLength(c.BottomMargin);
                        break;
                    }
                }
                return;
            }
        }
    }
}
