/*
 * Hosts the main window: it exposes the tabs, the selected tab, the document definitions and the
 * task listener as dependency properties for binding. On load it maximizes itself, adds the user
 * to the title and creates MerlinTasksListener over the same Tabs collection, so tabs that tasks
 * open appear here. Each tab the handler creates becomes the selected one. The new-document
 * command does not open documents itself; it passes the chosen definition's guid to
 * TaskFuncs.PutTaskAsync as task data.
 */
#region Using Directives

using System;
using EvvaRex.BussinessObjects.Tasks;
using System.Diagnostics;
using System.IO;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Base;
using EvvaRex.Administrativo.Controls;
using EvvaRex.Helpers;
using EvvaRex.Infraestructure;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.Modelos.Shared.Enums;

#endregion

namespace EvvaRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Propiedades de dependencia

        /// <summary>
        /// Filled once in Window_Loaded from EngineFuncs.GetDocDefinitions.
        /// </summary>
        public ObservableCollection<EngineDocDefinition> DocDefinitions
        {
            get { return (ObservableCollection<EngineDocDefinition>)GetValue(DocDefinitionsProperty); }
            set { SetValue(DocDefinitionsProperty, value); }
        }
        public static readonly DependencyProperty DocDefinitionsProperty =
            DependencyProperty.Register("DocDefinitions", typeof(ObservableCollection<EngineDocDefinition>), typeof(MainWindow), new PropertyMetadata(null));

        public ObservableCollection<TabItem> Tabs
        {
            get { return (ObservableCollection<TabItem>)GetValue(TabsProperty); }
            set { SetValue(TabsProperty, value); }
        }
        /// <summary>
        /// The default collection in the metadata is one instance shared by every MainWindow that
        /// does not assign its own, and Window_Loaded hands that collection to the listener.
        /// </summary>
        public static readonly DependencyProperty TabsProperty =
            DependencyProperty.Register("Tabs", typeof(ObservableCollection<TabItem>), typeof(MainWindow),
            new PropertyMetadata(new ObservableCollection<TabItem>()));

        /// <summary>
        /// Set by TabHandler_TabCreated, so each tab the listener creates becomes the active tab.
        /// </summary>
        public TabItem SelectedTab
        {
            get { return (TabItem)GetValue(SelectedTabProperty); }
            set { SetValue(SelectedTabProperty, value); }
        }
        public static readonly DependencyProperty SelectedTabProperty =
            DependencyProperty.Register("SelectedTab", typeof(TabItem), typeof(MainWindow), new PropertyMetadata(null));

        public MerlinTasksListener MyTaskListener {
            get { return (MerlinTasksListener)GetValue(MyTaskListenerProperty); }
            set { SetValue(MyTaskListenerProperty, value); }
        }
        /// <summary>
        /// There is no default metadata, so MyTaskListener is null until Window_Loaded runs.
        /// </summary>
        public static readonly DependencyProperty MyTaskListenerProperty =
            DependencyProperty.Register("MyTaskListener", typeof(MerlinTasksListener), typeof(MainWindow));

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Inicializar los comandos
            Credentials.StartupPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // CanExecuteNewDocumment always returns true, so the command is never disabled.
            this.NewDocummentCommand = new DelegateCommand(this.ExecuteNewDocumment, this.CanExecuteNewDocumment, Key.Escape);
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Evento que se produce cuando la ventana es cargada
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Parámetros del evento Loaded</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
            this.WindowState = WindowState.Maximized;
            this.Title += $"  ({Credentials.usuario})";

            // Constructing the listener starts its polling timer, and Tabs is assigned twice with
            // the same collection, once through the constructor and once through the initializer.
            MyTaskListener = new MerlinTasksListener(this, Tabs) { Tabs = this.Tabs };

            // The handler is attached after construction; from then on, each tab the handler
            // creates is selected by TabHandler_TabCreated.
            MyTaskListener.TabHandler.TabCreated += this.TabHandler_TabCreated;

            this.DocDefinitions = new ObservableCollection<EngineDocDefinition>(EngineFuncs.GetDocDefinitions());
        }

        /// <summary>
        /// Evento que se produce cuando el evento TabCreated es producido
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Parámetros del evento TabCreated</param>
        private void TabHandler_TabCreated(object sender, TabCreatedEventArgs e)
        {
            // Makes the tab that was just created the selected tab.
            SelectedTab = e.Tab;
        }

        /// <summary>
        /// Ventana cargada
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Parámetros del evento Loaded</param>
        private void CameraControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Evento que se produce cuando cambia la selección del tab
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Parámetros del evento SelectionChanged</param>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
        #endregion

        #region Comandos

        //NEW DOCUMENTS

        public DelegateCommand NewDocummentCommand { get; set; }

        public bool CanExecuteNewDocumment(object p)
        {
            return true;
        }

        public async void ExecuteNewDocumment(object p)
        {
            // The "as" cast turns a null parameter, or any object that is not a definition, into
            // null, and then the command does nothing.
            EngineDocDefinition def = p as EngineDocDefinition;
            // The definition's guid is the only custom data item. Because the method is async
            // void, the command's caller does not wait for the task to be stored.
            if (def != null) await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_NewEngineDocument", new string[] { def.MyGuid }, 
                ((DapperContext)null).CloneOrDefault(),  DifundirAOtrasSessiones.PrimeraTodas);
        }



        #endregion

    }
}

namespace EvvaRex.Templates
{
    /// <summary>
    /// A plain holder for a parameter's name and description, with no behavior of its own.
    /// </summary>
    public class FlexParms
    {
        public string StrNombreParametro { get; set; }
        public string StrDescripcion { get; set; }
    }
}
