/*
 * Shows a summarized portfolio balance and flags it with a red rounded border when the balance
 * reports inconsistencies. Setting Saldo moves the PropertyChanged subscription from the old
 * object to the new one and paints the border once. Later changes to ConInconsistencias on that
 * object repaint it without resetting Saldo. A button toggles a detail popup.
 */
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Common;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Cartera;
using EvvaRex.Modelos.Transaccional;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Lógica de interacción para SaldosCartera.xaml
    /// </summary>
    public partial class SaldosCartera : UserControl
    {
        public static readonly DependencyProperty SaldoProperty = DependencyProperty.Register("Saldo", typeof(SaldoCarteraResumido), typeof(SaldosCartera), new PropertyMetadata(null, OnSaldoChanged));

        public SaldosCartera()
        {
            InitializeComponent();            
        }

        public SaldoCarteraResumido Saldo
        {
            get { return (SaldoCarteraResumido)GetValue(SaldoProperty); }
            set { SetValue(SaldoProperty, value); }
        }

        static void OnSaldoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var s = d as SaldosCartera;
            if (s != null)
            {
                // Detaching from the previous balance first stops a replaced object from
                // repainting this control and keeping it referenced.
                var anterior = e.OldValue as SaldoCarteraResumido;
                if (anterior != null)
                    anterior.PropertyChanged -= s.Saldo_PropertyChanged;
                // At this point Saldo already holds e.NewValue, so a null assignment leaves the
                // control unsubscribed and returns before painting.
                if (s.Saldo == null)
                    return;
                s.Saldo.PropertyChanged += s.Saldo_PropertyChanged;
                s.EstablecerColor(s.Saldo);
            }
        }

        private void Saldo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var s = sender as SaldoCarteraResumido;
            if (s != null)
            {
                // Only this property name triggers a repaint; every other property change is
                // ignored. The sender is used rather than Saldo.
                if (e.PropertyName=="ConInconsistencias")
                {
                    EstablecerColor(s);
                }
            }
        }

        private void EstablecerColor(SaldoCarteraResumido s)
        {
            // For example, ConInconsistencias true gives a red brush and 0.8 thickness, while
            // false gives a transparent brush and 0 thickness. The corner radius is 5 either way.
            BrdSaldo.BorderBrush = s.ConInconsistencias ? new SolidColorBrush(Colors.Red) : new SolidColorBrush(Colors.Transparent);
            BrdSaldo.BorderThickness = s.ConInconsistencias ? new Thickness(0.8) : new Thickness(0);
            BrdSaldo.CornerRadius = new CornerRadius(5);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Each click flips the popup, so a second click closes what the first opened.
            PopDetalle.IsOpen = !PopDetalle.IsOpen;
        }
}


}
