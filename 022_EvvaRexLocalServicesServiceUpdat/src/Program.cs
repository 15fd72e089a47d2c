/*
 * Runs as a Windows service that performs one update and then stops itself. OnStart creates the
 * event log and starts a 25-second timer, and it keeps the start parameters in Args. When the
 * timer fires, the handler uses those four values in order: it stops the named service, copies the
 * source folder tree over the target, deletes a file and starts the service again. Errors go to
 * the event log. Whatever happens, the service then stops itself.
 */
using EvvaRex.LocalServices.ServiceUpdate;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;

namespace EvvaRex.LocalServices.ServiceUpdate
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new UpdateLocalService()
            };
            ServiceBase.Run(ServicesToRun);
        }
    }

    internal class UpdateLocalService : ServiceBase
    {
        /// <summary>
        /// Created in InitializeComponent but replaced by CreateLog in OnStart, so every entry
        /// written from the timer uses the source and log set there.
        /// </summary>
        private System.Diagnostics.EventLog LogEvents;

        private System.ComponentModel.IContainer components = null;

        private enum HandleServiceMode
        {
            Start,
            Stop
        }


        public UpdateLocalService()
        {
            InitializeComponent();
        }

        #region PRoperties

        /// <summary>
        /// Set from the start parameters, and used only when there are exactly four: service name,
        /// source folder, target folder and a file to delete, in that order.
        /// </summary>
        public string[] Args { get; set; }

        public System.Timers.Timer UpdateTimer { get; set; }

        public string SourceLog { get; set; } = "EvvaRex";
        public string ServicesLogName { get; set; } = "EvvaRex Updates Log";
        #endregion



        private void InitializeComponent()
        {
            this.LogEvents = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.LogEvents)).BeginInit();
            this.ServiceName = "EvvaRexUpdateService";
            ((System.ComponentModel.ISupportInitialize)(this.LogEvents)).EndInit();
        }

        protected override void OnStart(string[] args)
        {
            CreateLog();
            // Args is assigned right after Start, well before the first tick 25 seconds later.
            UpdateTimer = new System.Timers.Timer(25000);
            UpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(UpdateTimer_Elapsed);
            UpdateTimer.Start();
            this.Args = args;

        }

        private void UpdateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping the timer first keeps it from firing again while a slow update is still
            // running.
            UpdateTimer.Stop();
            try
            {
                if ((Args != null) && (Args.Length == 4))
                {
                    LogEvents.WriteEntry("Actualizando servicios locales " + Args[0] + ", " + Args[1] + " ");
                    // Order matters: the service is stopped before its files are overwritten, then
                    // started only after the copy and delete finish. An exception in any step is
                    // logged and the service is started again.
                    HandleService(HandleServiceMode.Stop, Args[0]);
                    using (ServiceController stopped = new ServiceController(Args[0]))
                    {
                        // No timeout is given, so this blocks until the service reports Stopped,
                        // and copying never starts while it may still hold its files.
                        stopped.WaitForStatus(ServiceControllerStatus.Stopped);
                    }
                    MoveFolder(Args[1], Args[2]);
                    File.Delete(Args[3]);
                    HandleService(HandleServiceMode.Start, Args[0]);
                }
            }
            catch (Exception ex)
            {
                LogEvents.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                try
                {
                    if ((Args != null) && (Args.Length == 4))
                        HandleService(HandleServiceMode.Start, Args[0]);
                }
                catch (Exception restartEx)
                {
                    LogEvents.WriteEntry(restartEx.ToString(), EventLogEntryType.Error);
                }
            }

            // Always reached, so the updater ends itself after one attempt,
            // whether or not it updated anything.
            HandleService(HandleServiceMode.Stop, "EvvaRexUpdateService");

        }

        protected override void OnStop()
        {
        }

        private void HandleService(HandleServiceMode mode, string svcName)
        {

            // Status is read once. Start acts only on Stopped, and Stop acts on any other state,
            // so a running service asked to start or a stopped one asked to stop is left alone.
            using (ServiceController sc = new ServiceController(svcName))
            {
                var status = sc.Status;
                if (mode == HandleServiceMode.Start)
                    if (status == ServiceControllerStatus.Stopped)
                        sc.Start();
                if (mode == HandleServiceMode.Stop)
                    if (status != ServiceControllerStatus.Stopped)
                        sc.Stop();
            }
        }

        /// <summary>
        /// Copies recursively and leaves the source in place. Each target file is deleted first
        /// because File.Copy without overwrite throws when the file exists, while File.Delete
        /// ignores a missing file. A target directory is created only when its source folder holds
        /// files or a deeper folder does.
        /// </summary>
        public void MoveFolder(string sourceFolder, string targetFolder)
        {
            string[] childDirectories = Directory.GetDirectories(sourceFolder);
            string[] fileNames = Directory.GetFiles(sourceFolder);
            foreach (string fileName in fileNames)
            {
                string name = Path.GetFileName(fileName);
                if (!Directory.Exists(targetFolder)) Directory.CreateDirectory(targetFolder);
                string sourceFile = Path.Combine(sourceFolder, name);
                string destFile = Path.Combine(targetFolder, name);
                File.Delete(destFile);
                File.Copy(sourceFile, destFile);
            }

            if (childDirectories.Count() > 0)
            {
                foreach (string childDirPath in childDirectories)
                {
                    // Rebuilds the child path from its last segment so the same name maps under
                    // targetFolder, for example source\bin to target\bin.
                    string name = Path.GetFileName(childDirPath);
                    string sourceDir = Path.Combine(sourceFolder, name);
                    string destDir = Path.Combine(targetFolder, name);
                    MoveFolder(sourceDir, destDir);
                }
            }

        }


        private void CreateLog()
        {
            LogEvents = new EventLog();

            // CreateEventSource may only be called for a source that is not yet registered, so
            // later starts reuse the registration.
            if (!EventLog.SourceExists(SourceLog))
            {
                EventLog.CreateEventSource(SourceLog, ServicesLogName);
            }
            LogEvents.Source = SourceLog;
            LogEvents.Log = ServicesLogName;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
