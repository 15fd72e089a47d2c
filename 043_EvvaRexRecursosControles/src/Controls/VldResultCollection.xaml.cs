/*
 * Shows validation results. VldResultCollection exposes a collection of InfoEstado entries and a
 * flag for extra information, while VldResultCollectionItem renders a single entry. Setting Info
 * on an item restyles TxtDescripcion according to its TipoInconsistencia and fills ExceptionText,
 * whose change callback keeps ExisteExcepcion in step. An item can toggle the exception text and
 * copy its details to the clipboard. Both classes offer a FixIt command that submits a
 * MerlinTaskInfo parameter through TaskFuncs.PutTaskAsync, and CustomFormat is a formatter that
 * returns the argument's ToString().
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Tasks;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for VldResultCollection.xaml
    /// </summary>
    public partial class VldResultCollection : UserControl
    {

        /// <summary>
        /// Bound command whose parameter decides whether anything happens; see ExecuteFixIt.
        /// </summary>
        public DelegateCommand FixItCommand { get; set; }
        // Using a DependencyProperty as the backing store for Inconsistencias.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty InconsistenciasProperty =
            DependencyProperty.Register("Inconsistencias", typeof(AsyncObservableCollection<InfoEstado>), typeof(VldResultCollection));

        /// <summary>
        /// Registered without metadata, so it defaults to null and no callback runs when it is
        /// replaced.
        /// </summary>
        public AsyncObservableCollection<InfoEstado> Inconsistencias
        {
            get { return (AsyncObservableCollection<InfoEstado>)GetValue(InconsistenciasProperty); }
            set { SetValue(InconsistenciasProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ShowAditionalInfo.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ShowAditionalInfoProperty =
            DependencyProperty.Register("ShowAditionalInfo", typeof(bool), typeof(VldResultCollection), new PropertyMetadata(false));

        /// <summary>
        /// Plain flag defaulting to false, with no change callback.
        /// </summary>
        public bool ShowAditionalInfo
        {
            get { return (bool)GetValue(ShowAditionalInfoProperty); }
            set { SetValue(ShowAditionalInfoProperty, value); }
        }


        public bool CanExecuteFixIt(object p)
        {
            return true;
        }
        /// <summary>
        /// Parameters other than a MerlinTaskInfo, including null, are ignored; being async void,
        /// the command returns at the first await and an exception from PutTaskAsync surfaces on
        /// the dispatcher rather than to the caller.
        /// </summary>
        public async void ExecuteFixIt(object p)
        {
            if (p is MerlinTaskInfo i) await TaskFuncs.PutTaskAsync(i, Cx.CloneOrDefault(null));
        }

        public VldResultCollection()
        {
            FixItCommand = new DelegateCommand(ExecuteFixIt, CanExecuteFixIt, System.Windows.Input.Key.Escape);
            InitializeComponent();
        }
    }
    public partial class VldResultCollectionItem : System.Windows.Controls.UserControl
    {
        public VldResultCollectionItem()
        {
            FixItCommand = new DelegateCommand(ExecuteFixIt, CanExecuteFixIt, System.Windows.Input.Key.Escape);
            InitializeComponent();
        }
        #region Propiedades
        #region FixIt
        public DelegateCommand FixItCommand { get; set; }
        public bool CanExecuteFixIt(object p)
        {
            return true;
        }
        /// <summary>
        /// Same behaviour as the collection's command, so a single item can submit its own task.
        /// </summary>
        public async void ExecuteFixIt(object p)
        {
            if (p is MerlinTaskInfo i) await TaskFuncs.PutTaskAsync(i, Cx.CloneOrDefault(null));
        }
        #endregion
        #region info estado
        // Using a DependencyProperty as the backing store for Info.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty InfoProperty =
            DependencyProperty.Register("Info", typeof(InfoEstado), typeof(VldResultCollectionItem), new PropertyMetadata(null, OnInfoChanged));

        public InfoEstado Info
        {
            get { return (InfoEstado)GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }

        /// <summary>
        /// Runs only when Info changes to a different value; a null Info leaves the previous
        /// styling as it was.
        /// </summary>
        private static void OnInfoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            VldResultCollectionItem control = d as VldResultCollectionItem;
            if (control != null && control.Info != null)
            {
                // Detalle, Operación and Integridad are emphasised with bold and a font one point
                // larger; the checks below are independent, so Operación also turns black and the
                // effects add up.
                if (control.Info.Tipo == TipoInconsistencia.Detalle || control.Info.Tipo == TipoInconsistencia.Operación || control.Info.Tipo == TipoInconsistencia.Integridad)
                {
                    control.TxtDescripcion.FontWeight = FontWeights.Bold;
                    control.TxtDescripcion.FontSize += 1;
                }
                // Setting ExceptionText fires OnExceptionTextChanged, which recomputes
                // ExisteExcepcion.
                control.ExceptionText = control.Info.Exception.GetExceptionInfoAsText();

                if (control.Info.Tipo == TipoInconsistencia.Operación)
                {
                    control.TxtDescripcion.Foreground = new SolidColorBrush(Colors.Black);
                }

                if (control.Info.Tipo == TipoInconsistencia.Warning)
                {
                    control.TxtDescripcion.Foreground = new SolidColorBrush(Colors.Black);
                }

                // Seguridad is the only type given UltraBold; Error and the emphasised group get
                // Bold.
                if (control.Info.Tipo == TipoInconsistencia.Seguridad)
                {
                    control.TxtDescripcion.FontWeight = FontWeights.UltraBold;
                }

                if (control.Info.Tipo == TipoInconsistencia.Error)
                {
                    control.TxtDescripcion.FontWeight = FontWeights.Bold;
                }

            }
        }
        #endregion Info estado
        #endregion Propiedades
        #region Excepción
        /// <summary>
        /// Visibility of the exception text; it starts Collapsed and is flipped by
        /// Button_ShowExceptionButton.
        /// </summary>
        public static readonly DependencyProperty MostrarTextoExepcionProperty =
          DependencyProperty.Register("MostrarTextoExepcion", typeof(Visibility), typeof(VldResultCollectionItem), new PropertyMetadata(Visibility.Collapsed));

        public Visibility MostrarTextoExepcion
        {
            get { return (Visibility)GetValue(MostrarTextoExepcionProperty); }
            set { SetValue(MostrarTextoExepcionProperty, value); }
        }


        // Using a DependencyProperty as the backing store for ExceptionText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ExceptionTextProperty =
            DependencyProperty.Register("ExceptionText", typeof(string), typeof(VldResultCollectionItem), new PropertyMetadata(null, OnExceptionTextChanged));

        public string ExceptionText
        {
            get { return GetValue(ExceptionTextProperty) as string; }
            set { SetValue(ExceptionTextProperty, value); }
        }

        /// <summary>
        /// ExisteExcepcion becomes true only when IsNullOrEmptyOrWhiteSpace reports false for the
        /// new text.
        /// </summary>
        private static void OnExceptionTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            VldResultCollectionItem control = d as VldResultCollectionItem;
            if (control != null)
            {
                control.ExisteExcepcion = !(control.ExceptionText.IsNullOrEmptyOrWhiteSpace());
            }
        }

        // Using a DependencyProperty as the backing store for ExisteExcepcion.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ExisteExcepcionProperty =
            DependencyProperty.Register("ExisteExcepcion", typeof(bool), typeof(VldResultCollectionItem), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to false, matching the null default of ExceptionText, and is kept current by
        /// OnExceptionTextChanged.
        /// </summary>
        public bool ExisteExcepcion
        {
            get { return (bool)GetValue(ExisteExcepcionProperty); }
            set { SetValue(ExisteExcepcionProperty, value); }
        }

        private void Button_ShowExceptionButton(object sender, RoutedEventArgs e)
        {
            MostrarTextoExepcion = MostrarTextoExepcion == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            // The button style follows the new state, InLineCollapse while the text is shown and
            // InLineExpand while hidden; FindResource throws if either key is not found.
            BtnExpandCollapseException.Style = MostrarTextoExepcion == Visibility.Visible ? (Style)this.FindResource("InLineCollapse") : (Style)this.FindResource("InLineExpand");
        }
        #endregion Excepción
        /// <summary>
        /// Copies the description, exception text and stack trace on separate lines; with no
        /// exception the null-conditional access leaves the last line empty.
        /// </summary>
        private void Button_ClipBoard(object sender, RoutedEventArgs e)
        {
            // Any exception, such as the clipboard being held by another process or a null Info,
            // is swallowed, so the click then simply has no effect.
            try
            {
                Clipboard.SetData(DataFormats.Text, Info.Descripcion + "\n" + Info.ExceptionText + "\n" + Info.Exception?.StackTrace);
            }
            catch (Exception)
            {
            }

        }
        #region Mouse
        /// <summary>
        /// The copy button is visible only while the pointer is over the grid.
        /// </summary>
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            BtnCopyToCLipBoard.Visibility = Visibility.Visible;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            BtnCopyToCLipBoard.Visibility = Visibility.Collapsed;
        }
        #endregion
    }


    public class CustomFormat : System.IFormatProvider, System.ICustomFormatter
    {
        private int DecimalPlaces = 0;
        public CustomFormat(int decimalPlaces)
        {
            DecimalPlaces = decimalPlaces;
        }

        public object GetFormat(System.Type FormatType)
        {
            if (FormatType == typeof(System.ICustomFormatter))

                return this;
            else
                return null;
        }
        public string Format(string format, object arg, System.IFormatProvider formatProvider)
        {
            // Only calls in which this very instance is the provider are handled; returning null
            // otherwise lets string.Format fall back to the argument's default formatting.
            if (!this.Equals(formatProvider))

                return null;
            else
            {
                if (string.IsNullOrEmpty(format))
                    format = "N";

                // The returned text is arg.ToString(), so a null argument throws
                // NullReferenceException here.
                string resultado = arg.ToString();
               
                return resultado;
            }
        }
    }
}
