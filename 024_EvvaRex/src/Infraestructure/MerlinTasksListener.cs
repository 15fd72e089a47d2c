/*
 * Polls for pending tasks on the WPF dispatcher and launches each one as a tab, as a window owned
 * by the main window, or as an object created by reflection. The constructor that takes the main
 * window builds the tab handler, loads the task types and starts a 1.5-second timer. Each tick
 * runs SeekForTasks and then polls the messenger, renewing the subscription from time to time.
 * SeekForTasks fills the shared Tasks list from the database plus LocalTasks, which Listened fills
 * from incoming messages, and LaunchTasks then walks that list. Task strings take the form
 * "route;arg1,arg2", and a leading "~" marks work that opens no window.
 */
using System;
using EvvaRex.BussinessObjects.Tasks;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Administrativo.Controls;
using EvvaRex.Tools;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using EvvaRex.Helpers;
using System.Threading;
using System.Threading.Tasks;
using System.Data.Entity;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRexException = EvvaRex.Modelos.Shared.EvvaRexException;
using static EvvaRex.Tools.Dapper.Cx;


namespace EvvaRex.Infraestructure
{
    public class MerlinTasksListener : EvvaRexViewModelBase
    {
        ObservableCollection<TabItem> _Tabs;
        public ObservableCollection<TabItem> Tabs
        {
            get { return _Tabs; }
            set { SetProperty(ref _Tabs, value); }
        }

        public TabsHandler TabHandler { get; set; }

        AsyncObservableCollection<Merlin_Tasks_TaskType> _TaskTypes;

        /// <summary>
        /// Gets or sets the TaskTypes for the local machines (authorised)
        /// </summary>
        public AsyncObservableCollection<Merlin_Tasks_TaskType> TaskTypes
        {
            get { return _TaskTypes; }
            set { SetProperty(ref _TaskTypes, value); }
        }

        /// <summary>
        /// Taken from Credentials.Db; its connection string also builds the Dapper contexts opened
        /// for each fetch and each delete.
        /// </summary>
        EvvaRexEntities Db;

        readonly MerlinAuxTasks AuxTasks;
        /// <summary>
        /// Overwritten on every SeekForTasks pass and read by LaunchTasks, so LaunchTasks only sees
        /// the most recently fetched batch.
        /// </summary>
        List<Merlin_Tasks> Tasks;

        /// <summary>
        /// Owner of every form a task opens, and the window that is maximized, brought forward or
        /// minimized around each launch.
        /// </summary>
        Window appDesktop = null;

        /// <summary>
        /// Holds tasks that arrive by message until the next SeekForTasks pass moves them into
        /// Tasks.
        /// </summary>
        public List<Merlin_Tasks> LocalTasks { get; set; }
        /// <summary>
        /// Sets only LocalTasks: no timer starts and TabHandler, AuxTasks and appDesktop stay
        /// unset, so nothing is polled or launched through this instance.
        /// </summary>
        public MerlinTasksListener() {
            LocalTasks = new List<Merlin_Tasks>();
        }

        public override void Register(string oName = null)
        {
            // Registers under a fixed name whatever oName is passed, then subscribes to task
            // request messages.
            base.Register("MerlinTasksListener");
            this.Register(MsgEventTypes.MerlinTaskRequestEvent);
        }

        /// <summary>
        /// Because this is async void, the sender does not wait for the refresh to finish.
        /// </summary>
        public override async void Listened(GenericMessage msg)
        {
            if (msg.MessageType == MsgEventTypes.MerlinMenuPermissionsChanged)
            {
                await ParametrosEmpresa.Refresh();
            }
            if(msg.MessageType == MsgEventTypes.MerlinTaskRequestEvent)
            {
                // The message value must be a Merlin_Tasks; it is queued so that it launches on
                // the next pass together with the database tasks.
                this.LocalTasks.Add((Merlin_Tasks)msg.Value);
            }
        }


        public MerlinTasksListener(Window mainWindow, ObservableCollection<TabItem> tabs)
        {
            LocalTasks = new List<Merlin_Tasks>();
            appDesktop = mainWindow;
            // The counter must exceed this value, so renewal fires on tick 91, which is about
            // every 136.5 seconds at the 1.5-second interval.
            StepsToRenewSuscription = 90;
            Tabs = tabs;
            AuxTasks = new MerlinAuxTasks();
            TabHandler = new TabsHandler(tabs) { AppDesktop = mainWindow };
            // A failure here is swallowed and leaves TaskTypes null; SeekForTasks then retries the
            // load on the next tick.
            try
            {
                Db = Credentials.Db;
                TaskTypes = new AsyncObservableCollection<Merlin_Tasks_TaskType>(Db.Merlin_Tasks_TaskType.ToList());
            }
            catch(Exception)
            {
            }
            // Messenger errors inside the tick are counted in ErrorCounter and recorded on
            // EstadoValidar, and the timer keeps running.
            var dt = new SmartDispatcherTimer
            {
                IsReentrant = false,
                Interval = TimeSpan.FromSeconds(1.5),
                TickTask = async () =>
                {
                    await SeekForTasks();
                    try
                    {
                        await MessengerHelper.ListenMyMessages();
                        // Pre-increment with a reset to 0: ticks 1 to 90 only listen, and tick 91
                        // renews, cleans and starts the count again.
                        if (++StepsRuned > this.StepsToRenewSuscription)
                        {
                            await MessengerHelper.RenewSuscription();
                            await MessengerHelper.CleanMessenger();
                            StepsRuned = 0;
                        }
                    }
                    catch(Exception e)
                    {
                        ErrorCounter++;
                        this.EstadoValidar.AddInconsistencia("", "", e);
                    }
                }
            };
            dt.Start();
        }

        /// <summary>
        /// Ensures that the menu tab is created only once per listener.
        /// </summary>
        private bool MenuCreado { get; set; }

        public int StepsToRenewSuscription { get; set; }

        public int StepsRuned { get; set; }

        public int ErrorCounter { get; set; }

        public async Task SeekForTasks()
        {
            if(!MenuCreado){
                // The flag is set before the await, so a pass that starts while CheckMenuTab is
                // still running does not create a second menu.
                MenuCreado = true;
                await TabHandler.CheckMenuTab(new Menu());
            }
            // TryEnter returns at once when another pass holds the lock on this instance, so that
            // pass is skipped rather than queued.
            if (!Monitor.TryEnter(this)) return;
            try
            {
                if (TaskTypes == null)
                {
                    Db = Credentials.Db;
                    TaskTypes = new AsyncObservableCollection<Merlin_Tasks_TaskType>(Db.Merlin_Tasks_TaskType.ToList());
                }
                // Both the machine and the user keys are lowercased before they are passed to
                // GetMyTasks.
                var machineName = ParametrosEmpresa.EstacionDeTrabajo.ToLower();
                var userName = Credentials.usuario.ToLower();
                using (var dpCx = Db.Database.Connection.ConnectionString.DapperContextFromEfFactory())
                {
                    Tasks = await TaskFuncs.GetMyTasks(userName, machineName, dpCx);
                    // Message-queued tasks go after the database tasks, and LocalTasks is then
                    // replaced so that the same tasks are not launched again on the next pass.
                    Tasks.AddRange(LocalTasks?.ToList());
                    LocalTasks = new List<Merlin_Tasks>();


                    // LaunchTasks runs while the lock is still held, so no other pass fetches
                    // tasks until every launch in this batch has been tried.
                    if (Tasks.Count > 0) await LaunchTasks();
                }
            }
            catch (ArgumentNullException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (System.Data.Entity.Core.EntityException e)
            {
                var error = new EvvaRexException("", e);
                MessageBox.Show( $"{error.Message}, {Recursos.Lenguaje.Errores.MerlinTasksError}, {Recursos.Lenguaje.Errores.PregunteASoporte}");
                // An entity failure is treated as fatal and closes the application, whereas an
                // ArgumentNullException only shows its message.
                App.Current.Shutdown();
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each task has its own try block, so a failing task shows a message box and the loop
        /// moves on to the next one.
        /// </summary>
        public async Task LaunchTasks()
        {
            foreach (var t in Tasks)
            {
                try
                {
                    // For "Ns.Form;5,NULL", TaskRoute is "Ns.Form" and CustomData is {"5", null};
                    // with no ";" or with more than one, CustomData stays null.
                    var TaskParts = t.Tarea.Split(';');
                    var TaskRoute = TaskParts[0];
                    string[]  CustomData;
                    if (TaskParts.Count() == 2)
                    {
                        CustomData = TaskParts[1].Split(',');
                        for (int i = 0; i < CustomData.Count(); i++)
                        {
                            if (CustomData[i].ToLower() == "null") CustomData[i] = null;
                        }

                    }
                    else
                    {
                        CustomData = null;
                    }

                    //We delete there so in case WPF crashes, task is not enqueued again!
                    if (t.TaskId < 99999)
                    {
                        using (var dpCx = Db.Database.Connection.ConnectionString.DapperContextFromEfFactory())
                        {
                            await dpCx.DeleteAsync(t);
                        }
                    }
                    var IsWindowtask = true;
                    // For "~A.B", Substring(1, 3) gives "A.B". TaskRoute was captured before the
                    // tilde was stripped, so the TaskTypes lookup below uses the route with the
                    // tilde.
                    if (t.Tarea.Substring(0, 1) == "~")
                    {
                        IsWindowtask = false;
                        t.Tarea = t.Tarea.Substring(1, t.Tarea.Trim().Length - 1);
                        TaskParts[0] = TaskParts[0].Substring(1, TaskParts[0].Trim().Length - 1);

                    }

                    // When no type matches, TaskType is null and the next line throws; the general
                    // catch then reports it in a message box.
                    var TaskType = TaskTypes.Where(x => x.TaskRoute == TaskRoute).FirstOrDefault();

                    if (TaskType.LaunchInTab)
                    {
                        await TabHandler.AddTab(TaskType, t, TaskParts[0], CustomData);
                        continue;

                    }


                    // If the type name is not found, myType is null and Activator.CreateInstance
                    // throws ArgumentNullException, which is reported through its own catch.
                    var assembly = Assembly.Load(t.Ensamblado);
                    var myType = assembly.GetType(TaskParts[0]);
                    if (IsWindowtask)
                    {
                        Window myForm;
                        if (CustomData != null)
                        {
                            // A first argument of "Credentials.Db" swaps in the live context as
                            // the only constructor argument. Otherwise the string array becomes
                            // the object[] argument list, so each entry is a separate constructor
                            // argument.
                            if (CustomData[0] == "Credentials.Db")
                                myForm = (Window)Activator.CreateInstance(myType, Credentials.Db);
                            else
                                myForm = (Window)Activator.CreateInstance(myType, CustomData);
                        }
                        else
                            myForm = (Window)Activator.CreateInstance(myType);

                        appDesktop.WindowState = WindowState.Maximized;
                        // Topmost is switched on briefly so the main window and its new owned form
                        // come to the front, then switched off so the main window does not stay
                        // above other applications.
                        appDesktop.Topmost = true;
                        myForm.Owner = appDesktop;
                        myForm.ShowInTaskbar = false;
                        myForm.ShowActivated = true;
                        myForm.Show();
                        myForm.Activate();
                        appDesktop.Topmost = false;
                    }
                    else {
                        // MerlinAuxTasks reuses the single AuxTasks instance and gets the whole
                        // Tarea string, tilde removed, with its arguments. For any other type,
                        // constructing the object is the whole action.
                        if(myType == typeof(MerlinAuxTasks)){
                            var val = (MerlinAuxTasks)AuxTasks;
                            val.MerlinAuxTasksManager(t.Tarea, CustomData);
                            appDesktop.WindowState = WindowState.Minimized;
                        }
                        else
                            Activator.CreateInstance(myType, CustomData);
                    }
                    // ReSharper disable once RedundantAssignment
                    CustomData = null;
                }
                catch (System.IO.FileNotFoundException e)
                {
                    // This catch handles an assembly file that cannot be found; missing types and
                    // unknown routes reach the later handlers.
                    MessageBox.Show("No se puede abrir: " + t.Tarea + ", " + e.Message + ", " + e.ToString());
                }
                catch (ArgumentNullException e)
                {
                    MessageBox.Show("No se puede ejecutar: " + t.Tarea + ", " + e.Message + ", " + e.ToString());
                }
                catch (Exception e)
                {
                    MessageBox.Show("No se puede ejecutar: " + t.Tarea + ", " + e.Message + ", " + e.ToString());
                }
            }
        }


    }
}
