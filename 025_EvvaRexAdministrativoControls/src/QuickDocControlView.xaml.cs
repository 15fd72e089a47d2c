/*
 * Provides a view whose dependency properties let a host set CallerGuid, Module, IdTercero,
 * IdVendedor, IdItem and MostrarCaja from XAML or bindings. Each of these six properties has a
 * change callback that copies the new value into the QuickDocControlVM held in the control's
 * DataContext. The view model is therefore updated one property at a time as the host changes
 * them. A value is copied only when it actually changes and the DataContext is already that view
 * model at that moment. The visibility property has no callback and stays on the control.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.Modelos.Shared.Enums;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para QuickDocControlView.xaml
    /// </summary>
    public partial class QuickDocControlView : UserControl
    {
        //CallerGuid
        public static readonly DependencyProperty CallerGuidProperty = DependencyProperty.Register("CallerGuid", typeof(string), typeof(QuickDocControlView), new PropertyMetadata(null, OnCallerGuidChanged));
        public string CallerGuid 
        {
            get
            {
                return ((string)GetValue(CallerGuidProperty));
            }
            set
            {
                SetValue(CallerGuidProperty, value);
            }
        }

        /// <summary>
        /// This runs only when the effective value changes, and it reads the new value back through
        /// the CLR getter. If the DataContext is not a QuickDocControlVM at that moment (for
        /// example, still null), the value is not forwarded, and nothing here copies it across
        /// later.
        /// </summary>
        private static void OnCallerGuidChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is QuickDocControlView Control)
            {
                if (Control.DataContext is QuickDocControlVM model)
                {
                    model.CallerGuid = Control.CallerGuid;
                }
            }
        }

        //Module
        public static readonly DependencyProperty ModuleProperty = DependencyProperty.Register("Module", typeof(Modules), typeof(QuickDocControlView), new PropertyMetadata(Modules.Main, OnModuleChanged));
        /// <summary>
        /// The default is Modules.Main. Setting Module to Modules.Main on a new control does not
        /// change the value, so no callback runs and the view model keeps its own Module.
        /// </summary>
        public Modules Module
        {
            get
            {
                return ((Modules)GetValue(ModuleProperty));
            }
            set
            {
                SetValue(ModuleProperty, value);
            }
        }

        private static void OnModuleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is QuickDocControlView Control)
            {
                if (Control.DataContext is QuickDocControlVM model)
                {
                    model.Module = Control.Module;
                }
            }
        }

        //IdTercero
        public static readonly DependencyProperty IdTerceroProperty = DependencyProperty.Register("IdTercero", typeof(decimal), typeof(QuickDocControlView), new PropertyMetadata(decimal.Zero, OnTerceroChanGed));
        /// <summary>
        /// The default is decimal.Zero. For example, changing IdTercero from 0 to 15 calls
        /// OnTerceroChanGed, which sets model.IdTercero to 15. Binding it to 0 on a new control
        /// leaves the view model untouched because the value did not change.
        /// </summary>
        public decimal IdTercero
        {
            get
            {
                return ((decimal)GetValue(IdTerceroProperty));
            }
            set
            {
                SetValue(IdTerceroProperty, value);
            }
        }

        private static void OnTerceroChanGed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is QuickDocControlView Control)
            {
                if (Control.DataContext is QuickDocControlVM model)
                {
                    model.IdTercero = Control.IdTercero;
                }
            }
        }

        //IdVendedor
        public static readonly DependencyProperty IdVendedorProperty = DependencyProperty.Register("IdVendedor", typeof(decimal), typeof(QuickDocControlView), new PropertyMetadata(decimal.Zero, OnIdVendedorChanged));
        /// <summary>
        /// This follows the same rule as IdTercero: a change away from the 0 default is pushed to
        /// model.IdVendedor only while the DataContext is a QuickDocControlVM.
        /// </summary>
        public decimal IdVendedor
        {
            get
            {
                return ((decimal)GetValue(IdVendedorProperty));
            }
            set
            {
                SetValue(IdVendedorProperty, value);
            }
        }

        private static void OnIdVendedorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is QuickDocControlView Control)
            {
                if (Control.DataContext is QuickDocControlVM model)
                {
                    model.IdVendedor = Control.IdVendedor;
                }
            }
        }

        //IdItem
        public static readonly DependencyProperty IdItemProperty = DependencyProperty.Register("IdItem", typeof(decimal), typeof(QuickDocControlView), new PropertyMetadata(decimal.Zero, OnItemChanged));
        /// <summary>
        /// A value set before the DataContext becomes a QuickDocControlVM stays only on the
        /// control, because this callback fires on change and not when the DataContext changes.
        /// </summary>
        public decimal IdItem
        {
            get
            {
                return ((decimal)GetValue(IdItemProperty));
            }
            set
            {
                SetValue(IdItemProperty, value);
            }
        }

        private static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is QuickDocControlView Control)
            {
                if (Control.DataContext is QuickDocControlVM model)
                {
                    model.IdItem = Control.IdItem;
                }
            }
        }

        //MostrarCaja
        public static readonly DependencyProperty MostrarCajaProperty = DependencyProperty.Register("MostrarCaja", typeof(bool), typeof(QuickDocControlView), new PropertyMetadata(false, OnMostrarCajaChanged));
        /// <summary>
        /// The default is false, so only a change to true, or back to false afterwards, reaches
        /// model.MostrarCaja.
        /// </summary>
        public bool MostrarCaja
        {
            get
            {
                return ((bool)GetValue(MostrarCajaProperty));
            }
            set
            {
                SetValue(MostrarCajaProperty, value);
            }
        }

        private static void OnMostrarCajaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is QuickDocControlView Control)
            {
                if (Control.DataContext is QuickDocControlVM model)
                {
                    model.MostrarCaja = Control.MostrarCaja;
                }
            }
        }

        //visibility
        public static readonly DependencyProperty visibilityProperty = DependencyProperty.Register(
            nameof(visibility),
            typeof(Visibility),
            typeof(QuickDocControlView),
            new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Its lower-case name makes this a separate property from UIElement.Visibility, so setting
        /// it does not hide the control by itself. It also has no callback, so the view model never
        /// receives it; any effect depends on what binds to it.
        /// </summary>
        public Visibility visibility
        {
            get
            {
                return (Visibility)GetValue(visibilityProperty);
            }
            set
            {
                SetValue(visibilityProperty, value);
            }
        }

        public QuickDocControlView()
        {
            InitializeComponent();
        }


    }
}
