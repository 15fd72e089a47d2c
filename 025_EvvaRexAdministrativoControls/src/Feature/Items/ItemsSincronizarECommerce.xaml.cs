/*
 * Code-behind for a user control whose constructor builds its XAML content, and whose checkbox
 * handler tests whether the DataContext is an ItemsSincronizarECommerceVM.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Administrativo.Controls.Feature.Items;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Lógica de interacción para ItemsSincronizarECommerce.xaml
    /// </summary>
    public partial class ItemsSincronizarECommerce : UserControl
    {
        public ItemsSincronizarECommerce()
        {
            InitializeComponent();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ItemsSincronizarECommerceVM vm)
            {
            }
        }
    }
}
