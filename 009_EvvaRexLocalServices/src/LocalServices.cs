/*
 * Runs as a Windows service that raises its own process priority, switches the shared
 * infrastructure to service mode, opens an event log and then waits 15 seconds before it tests the
 * certificate and loads customer info. Only if both of those succeed does StartTasks wire the
 * agent coordinator callbacks and create three repeating timers: certificate renewal (first after
 * 15 s, then hourly), update checks (first after 35 s, then scheduled for a preferred time of day)
 * and workers (first after 25 s, then every 1.5 s). Each repeating handler stops its own timer
 * while it works and restarts it afterwards, so runs of the same timer never overlap. OnStop only
 * cancels TaskCancelSource, whose token is passed only to the update check.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Agents;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Authentication;
using System.ServiceProcess;
using System.Threading;
using System.Timers;

namespace EvvaRex.LocalServices;

	public partial class LocalServices : ServiceBase
	{
		public LocalServices()
		{
			InitializeComponent();
		}

		public static EventLog EventLogStatic { get; set; } = null;

        public static string SourceLog { get; set; } = "EvvaRex";

        public static string UpdatesLogName { get; set; } = "EvvaRex Updates Log";

        public static string ServicesLogName { get; set; } = "EvvaRex Services";


        public DateTime NextCertCheckDate { get; set; }

		public System.Timers.Timer LicenceTimer { get; set; }

		public System.Timers.Timer StartTimer { get; set; }

		public System.Timers.Timer WorkersTimer { get; set; }

        public System.Timers.Timer UpdateTimer { get; set; }

		public Updates UpdatesObject { get; set; }


        public LicencingCustomerInfo CustomerInfo { get; set; }

        public CancellationTokenSource TaskCancelSource { get; set; } = new CancellationTokenSource();


        /// <summary>
        /// Runs the same start path without the service control manager; OnStart never reads args,
        /// so null is accepted.
        /// </summary>
        public void OnDebug()
		{
			this.OnStart(null);
		}

		protected override void OnStart(string[] args)
		{
			Process currentProcess = Process.GetCurrentProcess();
			currentProcess.PriorityClass = ProcessPriorityClass.RealTime;

			EvvaRex.WebApi.Service.Infraestructure.Mode = EvvaRex.WebApi.Service.InfraestructureMode.Service;

			// Must come before any WriteEntry call, because it replaces LogEventesHandler and
			// publishes it through EventLogStatic.
			CreateLog();
			LogEventesHandler.WriteEntry("Servicios EvvaRex - Iniciado " + FechasHelper.ToANSI(DateTime.Now), EventLogEntryType.Information);

			StartTimer = new System.Timers.Timer(15 * 1000);
			StartTimer.Elapsed += StartTimer_Elapsed;
			StartTimer.Start();
		}

		private async void StartTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Guardar logs en BaseDirectory
			var logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
			EvvaRex.Modelos.Shared.Logging.ServiceLogger.LoadLogger(logPath);
			string errorInfo = "Iniciando";

			// The timer auto-resets, so stopping it here makes this a single run instead of
			// repeating every 15 s while the certificate test is awaited.
			StartTimer.Stop();

            try
			{
                // errorInfo names the step in progress, so the error entry shows whether the
                // certificate test or the customer lookup failed.
                errorInfo = "Infraestructure.TestCertificate()";
                await EvvaRex.WebApi.Service.Infraestructure.TestCertificate();

                errorInfo = "Infraestructure.GetCustomerInfo()";
                this.CustomerInfo = EvvaRex.WebApi.Service.Infraestructure.GetCustomerInfo();
			}
			catch(Exception ex)
			{
				this.LogEventesHandler.WriteEntry("Error iniciando servicio " + FechasHelper.ToANSI(DateTime.Now) +
					" \n " + errorInfo + ".\n" + ex.Message + "\n" + ex.StackTrace, EventLogEntryType.Error);
				// Returning here leaves no timer running, so no further work is scheduled.
				return;
			}

			StartTasks();
		}

		protected override void OnStop()
		{
            this.TaskCancelSource.Cancel();
        }

		private void StartTasks()
		{
			AgentCoordinator.WriteScheduleLog = (message, isError) =>
			{
				// Entries are dropped if EventLogStatic is still null; isError chooses between
				// Error and Warning entries.
				LocalServices.EventLogStatic?.WriteEntry(message, isError
					? System.Diagnostics.EventLogEntryType.Error
					: System.Diagnostics.EventLogEntryType.Warning);
			};
			AgentCoordinator.NotifySchedule = WorkersFuncs.NotifyAgentScheduleAsync;

			var msgrGuid = Funcs.MessengerGuid;

			this.LicenceTimer = new System.Timers.Timer(15 * 1000);
			LicenceTimer.Elapsed += LicenceTimer_Elapsed;
			LicenceTimer.Start();

			this.UpdateTimer = new System.Timers.Timer(35 * 1000);
			this.UpdateTimer.Elapsed += UpdateTimer_Elapsed;
			this.UpdateTimer.Start();

			WorkersTimer = new System.Timers.Timer(25 * 1000);
			WorkersTimer.Elapsed += WorkersTimer_Elapsed;
			WorkersTimer.Start();
		}

		private async void WorkersTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			WorkersTimer.Stop();
			// Later runs are spaced 1.5 s apart, counted from the end of the previous run because
			// the timer restarts only after the await.
			WorkersTimer.Interval = 1500;
			try
			{
				await WorkersFuncs.CallWorkers(null);
			}
			catch (Exception ex)
			{
				LogEventesHandler.WriteEntry(ex.Message, EventLogEntryType.Error);
			}
			WorkersTimer.Start();
		}

		private void CreateLog()
		{
			LogEventesHandler = new EventLog();
			if (!EventLog.SourceExists(SourceLog))
			{
				EventLog.CreateEventSource(SourceLog, UpdatesLogName);
			}
			LogEventesHandler.Source = SourceLog;
			LogEventesHandler.Log = UpdatesLogName;
            // Makes the handler reachable from the static coordinator callback set in StartTasks.
            EventLogStatic = this.LogEventesHandler;
		}

		
        private void UpdateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
			VerificarActualizacion();
        }

        private async void LicenceTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				LicenceTimer.Stop();
				
				await EvvaRex.WebApi.Service.Infraestructure.RenewCertAsync();

				// After a successful renewal, the next one runs an hour later; after a failure the
				// interval is unchanged, so the first failure is retried after 15 s.
				LicenceTimer.Interval = 1000 * 60 * 60;
				LicenceTimer.Start();
			}
			catch(Exception ex)
			{
				LicenceTimer.Start();
				LogEventesHandler.WriteEntry(ex.Message, EventLogEntryType.Error);
			}
		}
		
		private void VerificarActualizacion()
		{
			try
			{
				UpdateTimer.Stop();

				UpdatesObject = new Updates();
				var task = UpdatesObject.CheckForupdate(CustomerInfo, this.TaskCancelSource.Token);
				// A ContinueWith with default options runs whether the check succeeds, faults or
				// is cancelled, so the timer is always restarted there.
				task.ContinueWith(OnCheckUpdatesCompleted);
				task.Start();


			}
			catch (Exception ex)
			{
				LogEventesHandler.WriteEntry(ex.Message, EventLogEntryType.Error);
				// If the check cannot be set up, the timer restarts with its previous interval.
				UpdateTimer.Start();
			}

		}

		private void OnCheckUpdatesCompleted(System.Threading.Tasks.Task obj)
		{
			try
			{
				var currentTime = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
				var updateTimeSpan = UpdatesObject.UpdateStatus.HoraPreferidaActualizar;
				// For example, with a preferred time of 03:00 at 22:00, diff is −19 h, so the
				// interval becomes (86400 − 68400) s = 5 h, which lands at 03:00 the next day.
				var diff = updateTimeSpan.Subtract(currentTime);


				// A diff of exactly zero falls into the tomorrow branch, which gives a full 24 h.
				if (diff.TotalSeconds > 0)
					UpdateTimer.Interval = diff.TotalSeconds * 1000; // actualizar hoy
				else
				{
					UpdateTimer.Interval = (60 * 60 * 24 + diff.TotalSeconds) * 1000; // actualizar mañana
				}
			}
			catch (Exception ex)
			{
				// If the preferred time cannot be read, the check is retried in one minute.
				this.UpdateTimer.Interval = 1 * 60 * 1000;
				LogEventesHandler.WriteEntry(ex.Message, EventLogEntryType.Error);
			}
			UpdateTimer.Start();
		}

	}
