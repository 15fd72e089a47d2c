/*
 * Menu tab whose buttons pick tasks from a MainMenuVM found in the DataContext. The click handler
 * matches a button's Tag to a task id. Loading fetches the task list only if it is still missing.
 * The toolbar button launches a fixed settings task. Each handler does nothing unless the
 * DataContext is a MainMenuVM.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Administrativo;
using EvvaRex.Common;
using EvvaRex.Common.API;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles.Controls;

namespace EvvaRex
{
    /// <summary>
    /// Lógica de interacción para Menu.xaml
    /// </summary>
    public partial class Menu : ItabControlBase
    {


        public Menu()
        {
            InitializeComponent();
        }

        public override async Task Init(object[] Parms)
        {
            this.Header = "Menu";
        }

        /// <summary>
        /// Always answers false, so this tab reports that it cannot be closed.
        /// </summary>
        public override bool CanClose()
        {
            return false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as MainMenuVM;
            if (dataContext != null)
            {
                var pointer = e.OriginalSource;
                var btn = pointer as Button;
                if (btn != null)
                {
                    dataContext.SelectedTask = null;
                    // The Tag is unboxed as an int and compared with IntIdApp; if no task matches,
                    // SelectedTask stays null.
                    var item = dataContext.Tasks.Where(x => x.IntIdApp == (int)btn.Tag).FirstOrDefault();
                    dataContext.SelectedTask = item;
                }
            }
        }

        private async void MnuCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            var tmp = this.DataContext;
            var dataContext = tmp as MainMenuVM;
            if (dataContext != null)
            {
                // The options load only while Tasks is null, so later Loaded events reuse the
                // list.
                if (dataContext.Tasks == null)
                    await dataContext.ActualizarOpciones();
            }

        }

        private async void ToolBarButton_Click(object sender, RoutedEventArgs e)
        {
            var tmp = this.DataContext;
            var dataContext = tmp as MainMenuVM;
            if (dataContext != null)
            {
                // Launches the task by its key string and passes no parameters.
                await dataContext.LaunchTask("ADMINISTRATIVO_WS_Settings", null);
            }
        }
    }
}
