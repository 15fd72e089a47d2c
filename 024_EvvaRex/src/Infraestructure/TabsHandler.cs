using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Administrativo.Controls;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Common.Interfaces;

namespace EvvaRex.Infraestructure
{
    /// <summary>
    /// Keeps the tabs of the main window: the menu tab, a tab for each task launched in a tab (an ITabControl of
    /// the task's assembly and route, initialised with the task's data) and the closing of a tab when its
    /// control sends CloseTabPanel with its TabGuid.
    /// </summary>
    public class TabsHandler
    {
        public TabsHandler(ObservableCollection<TabItem> tabs)
        {
            Tabs = tabs;
            EvvaRex.Modelos.Transaccional.Messaging.Messenger.Default.Register<GenericMessage>(this, MsgEventTypes.CloseTabPanel, CloseTab);
        }

        public ObservableCollection<TabItem> Tabs { get; }

        public Window AppDesktop { get; set; }

        public event TabCreatedHandler TabCreated;

        /// <summary>
        /// Adds the menu tab unless one is open, giving the menu its MainMenuVM.
        /// </summary>
        public async Task CheckMenuTab(Menu menu)
        {
            if (Tabs.Any(x => x.Content is Menu)) return;
            menu.DataContext = new MainMenuVM();
            await AddTab(menu, null);
        }

        /// <summary>
        /// Creates the control that the task names (the task type's assembly, else the task's) and opens it in a tab.
        /// </summary>
        public async Task<TabItem> AddTab(Merlin_Tasks_TaskType taskType, Merlin_Tasks task, string route, string[] customData)
        {
            var assembly = Assembly.Load(string.IsNullOrWhiteSpace(taskType.TaskAssembly) ? task.Ensamblado : taskType.TaskAssembly);
            var control = (ITabControl)Activator.CreateInstance(assembly.GetType(route, true));
            return await AddTab(control, customData);
        }

        public async Task<TabItem> AddTab(ITabControl control, object[] parms)
        {
            await control.Init(parms);
            var tab = new TabItem { Header = control.Header, Content = control };
            Tabs.Add(tab);
            TabCreated?.Invoke(this, new TabCreatedEventArgs(tab));
            return tab;
        }

        void CloseTab(GenericMessage msg)
        {
            var tab = Tabs.FirstOrDefault(x => x.Content is ITabControl c && c.TabGuid == msg.IdDocumento);
            if (tab != null && ((ITabControl)tab.Content).CanClose()) Tabs.Remove(tab);
        }
    }
}
