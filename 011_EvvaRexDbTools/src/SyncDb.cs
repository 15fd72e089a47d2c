/*
 * Runs a schema and data sync from a source SQL Server database to a target one. The Conectar
 * overloads store connection values. StagesPlan builds the stage list, giving each stage its own
 * connection object. Compare runs the enabled stages' comparisons in parallel, and Upgrade then
 * chains their UpdateTarget tasks one after another. Changes that stages report arrive through
 * CollectionChanged and go into a concurrent bag and an observable list. When changes end in
 * Error, Upgrade nests another Compare and Upgrade cycle for only the failing stages. Compare and
 * Upgrade return unstarted tasks, so callers must Start Compare first and Upgrade after it
 * completes.
 */
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.DbTools
{
	public class SyncDb : BaseModel
	{
		/// <summary>
		/// Receives the stage (null for messages about the whole run), a text and a state; it is
		/// invoked directly on the thread running Upgrade, with no marshalling.
		/// </summary>
		public Action<ISyncStage, string, DbEstadoTarea> UpdateCallback { get; set; }

		/// <summary>
		/// List order matters: BuildUpdateFlow chains UpdateTarget tasks in this order.
		/// </summary>
		private AsyncObservableCollection<ISyncStage> _Stages;
		/// <summary>
		/// Collects every change reported from any stage thread; GetChangesWithState reads it to
		/// decide retries, and CleanStages replaces it with an empty bag each cycle.
		/// </summary>
		private ConcurrentBag<DbObjectToModify> _ChangesListThreadSafe;
		/// <summary>
		/// Display list filled through AddChangeThreadSafe; the same instance appears at most once
		/// because of the Contains check.
		/// </summary>
		private AsyncObservableCollection<DbObjectToModify> _ChangesList;
		private AsyncObservableCollection<DbToolsDatabase> _DbCandidatas;
		private bool _CanAutoUpdate;
		private bool _Proccesing;
		/// <summary>
		/// Number of retry cycles allowed after the first; with the default 2, Upgrade runs at most
		/// three times per sequence because UpdateTryCount goes 1, 2, 3 and the retry needs
		/// UpdateTryCount &lt;= 2.
		/// </summary>
		private int _MaxUpdateTryCount;
		/// <summary>
		/// Incremented at the start of each Upgrade and read by Compare to number the cycle it
		/// logs.
		/// </summary>
		private int _UpdateTryCount;
		private LogUpdate _Log;

		public SyncDb()
		{
			// Inicializar el logger si no está inicializado
			if (Serilog.Log.Logger == null || Serilog.Log.Logger.GetType().Name == "SilentLogger")
			{
				// Runs only when Serilog still has its default silent logger, so a logger
				// configured by the host is left in place.
				ServiceLogger.LoadLogger(null);
			}

			// Listening to its own notifications lets the handler attach to a ConnectionObject
			// when a "ConnectionObject" change is raised.
			PropertyChanged += SyncDb_PropertyChanged;

			DbCandidatas = new AsyncObservableCollection<DbToolsDatabase>();
			// Default retry limit; see _MaxUpdateTryCount.
			MaxUpdateTryCount = 2;
			_ChangesListThreadSafe = new ConcurrentBag<DbObjectToModify>();
			_ChangesList = new AsyncObservableCollection<DbObjectToModify>();

			Serilog.Log.Logger.Debug("SyncDb inicializado correctamente");
		}

		private void SyncDb_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ConnectionObject")
			{
				// Hooks the current connection object so a TargetDb change can reset the stages.
				ConnectionObject.PropertyChanged += ConnectionObject_PropertyChanged;
			}
		}

		private void ConnectionObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "TargetDb")
			{
				// A different target database makes every stage's earlier comparison meaningless,
				// so each stage is cleaned.
				foreach (var stage in Stages)
				{
					stage.Clean();
				}
			}
		}

		public AsyncObservableCollection<ISyncStage> Stages
		{
			get { return _Stages; }
			set
			{
				SetProperty(ref _Stages, value, nameof(Stages));
			}
		}

		public DbToolsConnectionObjects ConnectionObject { get; set; }

		public AsyncObservableCollection<DbObjectToModify> ChangesList
		{
			get
			{
				// Recreated lazily because the private setter accepts null.
				if (_ChangesList == null)
					_ChangesList = new AsyncObservableCollection<DbObjectToModify>();
				return _ChangesList;
			}
			private set
			{
				SetProperty(ref _ChangesList, value, nameof(ChangesList));
			}
		}

		private void AddChangeThreadSafe(DbObjectToModify change)
		{
			// Null changes are dropped before they reach either collection.
			if (change == null) return;
			// Added to the bag at once so retry decisions see it even before the posted add below
			// runs on the context's thread.
			_ChangesListThreadSafe.Add(change);
			// Usar SynchronizationContext si está disponible; si no, agregar directamente.
			SynchronizationContext ctx = SynchronizationContext.Current;
			if (ctx != null)
			{
				// Post is asynchronous: the add runs later on the context's thread, and Contains
				// keeps a re-reported instance from appearing twice.
				ctx.Post(_ =>
				{
					if (!ChangesList.Contains(change)) ChangesList.Add(change);
				}, null);
			}
			else
			{
				// Stages compare in parallel, so without a context the adds are made one at a time.
				lock (ChangesList)
					if (!ChangesList.Contains(change)) ChangesList.Add(change);
			}
		}

		private IEnumerable<DbObjectToModify> GetChangesWithState(DbEstadoTarea estado)
		{
			// Returns a lazy filter over the bag as it is when enumerated; callers that need a
			// stable set call ToList, and a null bag yields an empty sequence.
			return _ChangesListThreadSafe?.Where(x => x.EstadoTarea == estado) ?? Enumerable.Empty<DbObjectToModify>();
		}

		public bool AutoSync { get; set; }

		public AsyncObservableCollection<DbToolsDatabase> DbCandidatas
		{
			get { return _DbCandidatas; }
			set { SetProperty(ref _DbCandidatas, value, nameof(DbCandidatas)); }
		}

		public bool CanAutoUpdate
		{
			get { return _CanAutoUpdate; }
			set { SetProperty(ref _CanAutoUpdate, value, nameof(CanAutoUpdate)); }
		}

		public bool Proccesing
		{
			get { return _Proccesing; }
			set { SetProperty(ref _Proccesing, value, nameof(Proccesing)); }
		}

		public int MaxUpdateTryCount
		{
			get { return _MaxUpdateTryCount; }
			set { SetProperty(ref _MaxUpdateTryCount, value, nameof(MaxUpdateTryCount)); }
		}

		public int UpdateTryCount
		{
			get { return _UpdateTryCount; }
			set { SetProperty(ref _UpdateTryCount, value, nameof(UpdateTryCount)); }
		}

		public string ServerSource { get; set; }
		public string ServerTarget { get; set; }
		public string UserSource { get; set; }
		public string UserTarget { get; set; }
		public string PasswordSource { get; set; }
		public string PasswordTarget { get; set; }
		public string DataBaseSource { get; set; }
		public string DataBaseTarget { get; set; }

		public LogUpdate Log
		{
			get
			{
				if (_Log == null) _Log = new LogUpdate();
				return _Log;
			}
			set { _Log = value; }
		}

		/// <summary>
		/// Log entry for the current cycle, replaced by each Compare call; stages and SafeWaitAll
		/// write their messages into it.
		/// </summary>
		public LogDbUpdateInfo LogActual { get; set; }

		public async Task Sync()
		{
			// Compare is cold, so it is started here before being awaited; Upgrade is created only
			// after Compare finishes.
			var tCompare = Compare();
			tCompare.Start();
			await tCompare;
			var tUpgrade = Upgrade();
			tUpgrade.Start();
			await tUpgrade;
		}

		public Task Compare()
		{
			// Computed when Compare is called, before Upgrade increments UpdateTryCount: the first
			// call logs Ciclo 1, and a retry issued after UpdateTryCount became 1 logs Ciclo 2.
			var tmpTry = UpdateTryCount + 1;
			LogActual = new LogDbUpdateInfo() { DbName = DataBaseTarget, Ciclo = tmpTry };
			// Set outside the task so an Upgrade created right after Compare already writes into
			// this cycle's entry.
			Log.AddNewDbUpdate(LogActual);

			// Compare returns a cold task: the caller must Start it. Sync starts it before
			// awaiting it.
			var tarea = new Task((Action)delegate
			{
				Serilog.Log.Logger.Information("Compare iniciado - DB: {Database}, Intento: {Try}/{MaxTry}",
					DataBaseTarget, tmpTry, MaxUpdateTryCount + 1);

				Proccesing = true;

				// Limpiar cambios previos y estados sin eliminar stages para mantener la configurada
				CleanStages();

				LogActual.AddMessage($"Comparar Iniciado intento {tmpTry} de {MaxUpdateTryCount + 1}", "Comparar");

				var CompareTasks = new List<Task>();

				// Only stages with Sync set are compared; on a retry, Upgrade has left only the
				// failing stages enabled. ToList takes a snapshot before the loop.
				foreach (var stage in Stages.Where(x => x.Sync).ToList())
				{
					stage.Log = LogActual;
					var tStage = stage.Compare();
					// A stage may return a running or a cold task, and only a cold one is started,
					// since calling Start on a started task throws InvalidOperationException.
					if (tStage.Status == TaskStatus.Created) tStage.Start();
					CompareTasks.Add(tStage);
				}

				var arrayTasks = CompareTasks.ToArray();
				// Blocks this task's thread until every comparison ends; a faulted stage makes
				// SafeWaitAll rethrow, which faults the Compare task.
				SafeWaitAll(arrayTasks, "Compare");

				LogActual.AddMessage($"Comparar Finalizado intento {tmpTry} de {MaxUpdateTryCount + 1}", "Comparar");

				Serilog.Log.Logger.Information("Compare finalizado - DB: {Database}, Cambios detectados: {Count}",
					DataBaseTarget, _ChangesListThreadSafe?.Count ?? 0);

				Proccesing = false;
			});

			return tarea;
		}

		private void ReportarEstadoActualizacion(ISyncStage stage, string text, DbEstadoTarea estadoTarea)
		{
			// Does nothing when no callback is set.
			UpdateCallback?.Invoke(stage, text, estadoTarea);
		}

		public void CleanStages()
		{
			// A fresh bag plus the cleared list means changes from the previous cycle no longer
			// count toward retry decisions.
			_ChangesListThreadSafe = new ConcurrentBag<DbObjectToModify>();
			ChangesList.Clear();
			if (Stages != null)
			{
				foreach (var ts in Stages)
				{
					// Conservar la configuración del stage (Sync) pero resetear estado de ejecución
					ts.SyncState.ResetState(ResetStateType.All);
				}
			}
		}

		public Task Upgrade()
		{
			var tarea = new Task((Action)delegate
			{
				Serilog.Log.Logger.Information("Upgrade iniciado - DB: {Database}, UpdateTryCount: {Try}", DataBaseTarget, UpdateTryCount);

				Proccesing = true;
				// Incremented before the retry check: on the first pass it becomes 1, and with
				// MaxUpdateTryCount 2 errors cause a retry; on the third pass it becomes 3 and the
				// loop stops.
				UpdateTryCount++;
				ReportarEstadoActualizacion(null, "Actualizar iniciado", DbEstadoTarea.Nothing);

				// In the returned list, only the first task is left for this method to start; each
				// later task is started by its predecessor's continuation.
				var Actualizar = BuildUpdateFlow();

				if (Actualizar.Count > 0)
				{
					// Starting the head sets the whole chain in motion.
					Actualizar.First().Start();
					// Waits for every chained task, not only the last one.
					SafeWaitAll(Actualizar.ToArray(), "Upgrade-Main");
				}

				// ToList fixes the bag's content, so the log line and the retry check below see
				// the same errors.
				var errorsBeforeRetry = GetChangesWithState(DbEstadoTarea.Error).ToList();
				if (errorsBeforeRetry.Any())
				{
					Serilog.Log.Logger.Warning("Errores detectados: {ErrorCount}, Reintentará: {WillRetry}",
						errorsBeforeRetry.Count, !AutoSync && UpdateTryCount <= MaxUpdateTryCount);
				}

				// A retry needs three things: at least one change in Error, AutoSync off, and
				// tries left.
				if (errorsBeforeRetry.Any() && !AutoSync && UpdateTryCount <= MaxUpdateTryCount)
				{
					// Snapshot so the loop reads a fixed set while it flips Sync flags.
					var stagesSnapshot = Stages?.ToList() ?? new List<ISyncStage>();
					foreach (var stage in stagesSnapshot)
					{
						if (stage?.ChangesList == null) continue;

						// Each stage's own list decides whether that stage takes part in the
						// retry.
						var errors = stage.ChangesList.Where(x => x.EstadoTarea == DbEstadoTarea.Error).ToList();
						if (errors.Any())
						{
							var tmpErrors = string.Empty;
							foreach (var error in errors)
							{
								// Error states are concatenated with no separator into one
								// callback text per stage.
								tmpErrors += $"{error.EstadoValidar?.ToString() ?? "[null]"}";
							}

							ReportarEstadoActualizacion(stage, tmpErrors, DbEstadoTarea.Error);
							// The failing stage stays enabled, so the nested Compare and
							// BuildUpdateFlow include it.
							stage.Sync = true;
						}
						else
						{
							// Stages without errors are disabled, so the retry skips them.
							stage.Sync = false;
						}
					}

					// Stages are found by exact StageName text; if no name matches, the lookup
					// returns null and no stage is forced below.
					var indexStage = stagesSnapshot.Where(x => x?.StageName == "Indices y relaciones").FirstOrDefault();
					var TablesStage = stagesSnapshot.Where(x => x?.StageName == "Tablas y Columnas").FirstOrDefault();
					if (TablesStage != null && indexStage != null && TablesStage.ReRunRelatedStage)
					{
						Serilog.Log.Logger.Information("Forzando ejecución de RelationIndexes por cambios en TablesColumns");
						// The index stage reruns when the tables stage asks for it, even if the
						// index stage itself had no errors.
						indexStage.Sync = true;
					}

					// The nested cycle: Upgrade is started by a continuation on Compare, which
					// runs however Compare ended. This outer task then blocks until both finish,
					// so it completes only after every retry.
					var tCompare = Compare();
					var tUpgrade = Upgrade();
					tCompare.ContinueWith((a) =>
					{
						tUpgrade.Start();
					});
					// The continuation is attached before Compare starts, so Upgrade cannot miss
					// Compare's completion.
					tCompare.Start();
					SafeWaitAll(new[] { tCompare, tUpgrade }, "Upgrade-Retry");
				}
				else
				{
					Serilog.Log.Logger.Information("Upgrade finalizado - DB: {Database}", DataBaseTarget);
					// Proccesing is cleared only on the path that does not retry; the innermost
					// Upgrade of a retry sequence clears it.
					Proccesing = false;
				}
			});

			return tarea;
		}

		private List<Task> BuildUpdateFlow()
		{
			var Actualizar = new List<Task>();
			Task lastTask = null;

			// Walks the stages in list order, which fixes the order of updates.
			foreach (var item in Stages)
			{
				if (item.Sync)
				{
					// OnlyOnce stages update only while Runs is 0; InitialAndIfErrorHappens stages
					// update on every pass; any other mode falls to the else branch.
					if ((item.StageRunMode == RunMode.OnlyOnce && item.Runs == 0)
						|| (item.StageRunMode == RunMode.InitialAndIfErrorHappens))
					{
						ReportarEstadoActualizacion(item, "Actualizar Iniciado", DbEstadoTarea.Nothing);

						// Encadenar tareas de forma robusta
						if (lastTask == null)
						{
							// The head task is left unstarted; Upgrade starts it.
							lastTask = item.UpdateTarget();
						}
						else
						{
							// UpdateTarget must return an unstarted task here, because the
							// continuation below calls Start on it.
							var nextTask = item.UpdateTarget();
							// The next stage starts when the previous one ends, whatever its
							// outcome.
							lastTask.ContinueWith((a) =>
							{
								nextTask.Start();
							});
							lastTask = nextTask;
						}
						Actualizar.Add(lastTask);

						// A stage with nothing to update shows full progress at once.
						if (item.SyncState.CantidadObjetosActualizar == 0) item.SyncState.ProgresoActualizar = 100;
						// Runs is counted when the stage is planned, not when its update finishes,
						// so an OnlyOnce stage is skipped on retries.
						item.Runs++;
					}
					else
					{
						// Enabled stages skipped by their run mode are shown as complete.
						item.SyncState.ProgresoActualizar = 100;
						item.SyncState.ProgresoComparar = 100;
					}
				}
			}

			return Actualizar;
		}

		public EstadoProceso Conectar()
		{
			// Takes all eight values from the static DbToolsCredentials, which the second
			// AutoUpdate fills first.
			return Conectar(DbToolsCredentials.ServidorOrigen, DbToolsCredentials.UsuarioOrigen, DbToolsCredentials.ClaveOrigen, DbToolsCredentials.BaseDeDatosOrigen, DbToolsCredentials.ServidorDestino, DbToolsCredentials.UsuarioDestino, DbToolsCredentials.ClaveDestino, DbToolsCredentials.BaseDeDatosDestino);
		}

		/// <summary>
		/// Conectar con autenticación SQL Server (usuario/password)
		/// </summary>
		public EstadoProceso Conectar(string Srv, string Usu, string Pwd, string DBOrigenName, string SrvD, string UsuD, string PwdD, string DBDestinoName)
		{
			// Only stores the values; no connection is opened until GetConnectionObject.
			ServerSource = Srv;
			UserSource = Usu;
			PasswordSource = Pwd;
			DataBaseSource = DBOrigenName;

			ServerTarget = SrvD;
			UserTarget = UsuD;
			PasswordTarget = PwdD;
			DataBaseTarget = DBDestinoName;

			return CheckConnectionParms();
		}

		/// <summary>
		/// Conectar con Windows Authentication (integratedSecurity=true)
		/// </summary>
		public EstadoProceso Conectar(string Srv, string Usu, string DBOrigenName, string DBDestinoName)
		{
			// Windows Authentication - sin password
			ServerSource = Srv;
			UserSource = Usu;
			// An empty password later makes ConectarServidor use integrated security; source and
			// target share the server and user.
			PasswordSource = string.Empty;
			DataBaseSource = DBOrigenName;

			ServerTarget = Srv;
			UserTarget = Usu;
			PasswordTarget = string.Empty;
			DataBaseTarget = DBDestinoName;

			return CheckConnectionParms();
		}

		/// <summary>
		/// Conectar con un solo servidor y password (misma contraseña para origen y destino)
		/// </summary>
		public EstadoProceso Conectar(string Srv, string Usu, string pwd, string DBOrigenName, string DBDestinoName)
		{
			// Source and target share server, user and password and differ only in database name.
			ServerSource = Srv;
			UserSource = Usu;
			PasswordSource = pwd;
			DataBaseSource = DBOrigenName;

			ServerTarget = Srv;
			UserTarget = Usu;
			PasswordTarget = pwd;
			DataBaseTarget = DBDestinoName;

			return CheckConnectionParms();
		}

		private EstadoProceso CheckConnectionParms()
		{

			EstadoProceso _estado = new EstadoProceso();
			// Checks only for null, so empty strings pass; the Windows overload relies on this
			// with its empty passwords.
			if (ServerSource != null && UserSource != null && PasswordSource != null && DataBaseSource != null
				&& ServerTarget != null && UserTarget != null && PasswordTarget != null && DataBaseTarget != null)
			{
				return _estado;
			}
			else
			{
				_estado.AddInconsistencia("Actualizar base de datos", "Datos de conexion incompletos");
				return _estado;
			}
		}

		public DbToolsConnectionObjects GetConnectionObject()
		{
			Serilog.Log.Logger.Debug("GetConnectionObject: Iniciando - Server={Server}, Source={Source}, Target={Target}", 
				ServerSource, DataBaseSource, DataBaseTarget);
			
			DbToolsConnectionObjects _oco = new DbToolsConnectionObjects();
			// Missing parameters stop everything below, and the object is returned with that
			// inconsistency.
			_oco.EstadoValidar.Join(CheckConnectionParms());
			if (!_oco.EstadoValidar.TieneInconsistencias)
			{
				EstadoProceso estadoCSource = new EstadoProceso(ServerSource);
				EstadoProceso estadoCTarget = new EstadoProceso(ServerTarget);

				try
				{
					Serilog.Log.Logger.Debug("GetConnectionObject: Conectando a servidor origen: {Server}", ServerSource);
					// ConectarServidor returns null on failure and replaces estadoCSource with its
					// own state; GetDatabase then returns null, adding a second inconsistency.
					_oco.SourceServer = ConectarServidor(ServerSource, UserSource, PasswordSource, out estadoCSource);
					
					_oco.SourceDb = GetDatabase(_oco.SourceServer, DataBaseSource);
					if (_oco.SourceDb == null)
					{
						Serilog.Log.Logger.Error("GetConnectionObject: No existe la base de datos origen: {Database}", DataBaseSource);
						estadoCSource.AddInconsistencia("Actualizar base de datos", $" No existe la base de datos origen: {DataBaseSource} ");
					}

					Serilog.Log.Logger.Debug("GetConnectionObject: Conectando a servidor destino: {Server}", ServerTarget);
					_oco.TargetServer = ConectarServidor(ServerTarget, UserTarget, PasswordTarget, out estadoCTarget);
					_oco.TargetDb = GetDatabase(_oco.TargetServer, DataBaseTarget);
					if (_oco.TargetDb == null)
					{
						Serilog.Log.Logger.Error("GetConnectionObject: No existe la base de datos destino: {Database}", DataBaseTarget);
						estadoCTarget.AddInconsistencia("Actualizar base de datos", $" No existe la base de datos destino: {DataBaseTarget} ");
					}

					// Both states are joined only after both servers are tried; an exception
					// midway skips these joins and goes to the catch.
					_oco.EstadoValidar.Join(estadoCSource);
					_oco.EstadoValidar.Join(estadoCTarget);
				}
				catch (Exception ex)
				{
					Serilog.Log.Logger.Error(ex, "GetConnectionObject: Error al conectar con SMO");
					// An exception is recorded on estadoCSource, which is then joined into
					// _oco.EstadoValidar.
					estadoCSource.AddInconsistencia("Actualizar base de datos", Errors.GENERAL_ErrorAlConectarSMO.Descripcion, ex);
					_oco.EstadoValidar.Join(estadoCSource);
				}

				// Context objects are created only when both servers connected and both databases
				// were found.
				if (!_oco.EstadoValidar.TieneInconsistencias)
				{
					Serilog.Log.Logger.Debug("GetConnectionObject: Creando contextos Dapper...");
					_oco.SourceContext = Cx.GetFromServerData(ServerSource, DataBaseSource, UserSource, PasswordSource);
					_oco.TargetContext = Cx.GetFromServerData(ServerTarget, DataBaseTarget, UserTarget, PasswordTarget);
					Serilog.Log.Logger.Information("GetConnectionObject: Conexión establecida exitosamente: {Source} -> {Target}", DataBaseSource, DataBaseTarget);
				}
				else
				{
					Serilog.Log.Logger.Warning("GetConnectionObject: Conexión con inconsistencias: {@Estado}", _oco.EstadoValidar);
				}
			}
			else
			{
				Serilog.Log.Logger.Warning("GetConnectionObject: Parámetros de conexión incompletos");
			}

			// Always returns an object; callers must check EstadoValidar before using its members.
			return _oco;
		}

		private Database GetDatabase(Server sourceServer, string dBOrigenName)
		{
			if (sourceServer != null)
			{
				// Scans every database on the server and compares names with exact, case-sensitive
				// string equality; null if none matches.
				var SourceDb = (from Database db in sourceServer.Databases.Cast<Database>().ToList()
								where db.Name == dBOrigenName
								select db).FirstOrDefault();
				return SourceDb;
			}
			else return null;
		}

		public Server ConectarServidor(string Srv, string Usu, string Pwd, out EstadoProceso estadoP)
		{
			var estado = new EstadoProceso(Srv);
			// Assigned before the try so the caller gets a state on both the success and the
			// failure path.
			estadoP = estado;
			try
			{
				Server SRV = new Server();
				ServerConnection SC = NewConnection(Srv, Usu, Pwd);
				// MARS lets several result sets be open on the one connection.
				SRV.ConnectionContext.MultipleActiveResultSets = true;

				// Determine whether integrated authentication is needed.
				if (string.IsNullOrEmpty(Pwd) || string.IsNullOrWhiteSpace(Pwd))
					SRV.ConnectionContext.LoginSecure = true;
				else
				{
					// A password with content selects SQL login; a null, empty or blank password
					// such as "  " selects integrated security instead.
					SRV.ConnectionContext.LoginSecure = false;
					SRV.ConnectionContext.Login = Usu;
					SRV.ConnectionContext.Password = Pwd;
					SRV.ConnectionContext.ConnectAsUserPassword = Pwd;
				}

				SRV.ConnectionContext.ServerInstance = Srv;
				SRV.ConnectionContext.ConnectAsUserName = Usu;

				// The connection is opened only here, after every setting is in place.
				SRV.ConnectionContext.Connect();
				Serilog.Log.Logger.Debug("ConectarServidor: Conectado exitosamente a {Server} (MARS habilitado)", Srv);

				return SRV;
			}
			catch (Exception ex)
			{
				Serilog.Log.Logger.Error(ex, "ConectarServidor: Error al conectar a {Server}", Srv);
				estado.AddInconsistencia("Actualizar base de datos", Errors.GENERAL_ErrorAlConectarSMO.Descripcion, ex);
			}
			// Reached only after the catch, so failure yields null plus the recorded
			// inconsistency.
			return null;
		}

		public static ServerConnection NewConnection(string Instance, string user, string password)
		{
			return new ServerConnection(Instance, user, password);
		}

		/// <summary>
		/// Actualización automática (orden de parámetros: server, usuario, password, db1, db2)
		/// </summary>
		public EstadoProceso AutoUpdate(string server, string usu, string pwd, string sourceDb, string targetDb)
		{
			Serilog.Log.Logger.Information("AutoUpdate iniciado - Server: {Server}, Source: {Source} -> Target: {Target}",
				server, sourceDb, targetDb);

			// A new progress object is handed to the stages this run builds.
			ProgresoTarea CopyOfProgreso = new ProgresoTarea();
			// Five-argument overload: one server and one set of credentials for both databases.
			var r = Conectar(server, usu, pwd, sourceDb, targetDb);
			
			if (!r.TieneInconsistencias)
			{
				// Null makes StagesPlan build new stages, each with its own connections.
				StagesPlan(null, CopyOfProgreso);
				var tCompare = Compare();
				var tUpgrade = Upgrade();
				tCompare.ContinueWith((a) =>
				{
					tUpgrade.Start();
				});
				tCompare.Start();
				// Blocks the caller; a fault in either task is rethrown from here as
				// AggregateException.
				SafeWaitAll(new[] { tCompare, tUpgrade }, "AutoUpdate");

				if (Stages != null)
				{
					// Stages left disabled after retries are shown as complete.
					foreach (var item in Stages.Where(x => x != null ? !x.Sync : false).ToList())
					{
						if (item?.SyncState != null)
						{
							item.SyncState.ProgresoActualizar = 100;
							item.SyncState.ProgresoComparar = 100;
						}
					}
				}

				Serilog.Log.Logger.Information("AutoUpdate finalizado - Errores: {ErrorCount}",
					GetChangesWithState(DbEstadoTarea.Error).Count());
			}
			else
			{
				Serilog.Log.Logger.Error("AutoUpdate falló en conexión: {Inconsistencias}", r.ToString());
			}

			// r reflects only the connection parameter check; sync errors are logged but not added
			// to it.
			return r;
		}

		/// <summary>
		/// This overload returns an unstarted task, so the caller must Start it. Invalid
		/// credentials or connection failures fault the task.
		/// </summary>
		public Task AutoUpdate(IProgreso progreso, string sourceServer, string sourceDb, string sourceUser, string sourcePassword, string targetServer, string targetDb, string targetUser, string targetPassword)
		{
			// Everything runs inside the task, including writing the static credentials, so
			// nothing happens until the caller starts it.
			var tarea = new Task((Action)delegate
			{
				// The credentials are stored statically so the parameterless Conectar below can
				// read them back.
				DbToolsCredentials.ServidorOrigen = sourceServer;
				DbToolsCredentials.BaseDeDatosOrigen = sourceDb;
				DbToolsCredentials.UsuarioOrigen = sourceUser;
				DbToolsCredentials.ClaveOrigen = sourcePassword;
				DbToolsCredentials.ServidorDestino = targetServer;
				DbToolsCredentials.BaseDeDatosDestino = targetDb;
				DbToolsCredentials.UsuarioDestino = targetUser;
				DbToolsCredentials.ClaveDestino = targetPassword;

				// The cast selects the string constructor overload.
				EstadoProceso _e = new EstadoProceso((string)null);

				if (DbToolsCredentials.IsValid())
				{
					_e.Join(Conectar());
					if (!_e.TieneInconsistencias)
					{
						StagesPlan(null, progreso);
						var tCompare = Compare();
						var tUpgrade = Upgrade();
						tCompare.ContinueWith((a) =>
						{
							tUpgrade.Start();
						});
						tCompare.Start();
						SafeWaitAll(new[] { tCompare, tUpgrade }, "AutoUpdate-Full");

						if (Stages != null)
						{
							foreach (var item in Stages.Where(x => x != null ? !x.Sync : false).ToList())
							{
								if (item?.SyncState != null)
								{
									item.SyncState.ProgresoActualizar = 100;
									item.SyncState.ProgresoComparar = 100;
								}
							}
						}
					}
					else _e.AddInconsistencia("", "La conexion no es válida o no esta completamente configurada");
				}
				else _e.AddInconsistencia("", "La conexion no es válida o no esta completamente configurada");

				// Throwing faults the task, so the caller sees the message when it waits on or
				// awaits it.
				if (_e.TieneInconsistencias) throw new InvalidOperationException(_e.ToString());
			});
			return tarea;
		}

		public void StagesPlan(AsyncObservableCollection<ISyncStage> stages, IProgreso progreso)
		{
			if (stages == null)
			{
				Serilog.Log.Logger.Debug("StagesPlan: Creando stages con conexiones independientes para paralelismo...");

				// CRÍTICO: Cada stage necesita su PROPIA conexión SMO para trabajar en paralelo
				var connObj = GetConnectionObject();
				EstadoValidar.Join(connObj);

				Stages = new AsyncObservableCollection<ISyncStage>
			{
				new DbToolsStage_BackUpRestore(GetConnectionObject(), progreso),
				new DbToolsStage_ScriptsPrevios(GetConnectionObject(), progreso),
				new DbToolsStage_Tables(GetConnectionObject(), progreso),
				new DbToolsStage_Scripts(GetConnectionObject(), progreso),
				new DbToolsStage_Data(GetConnectionObject(), progreso),
				new DbToolsStage_RelationsIndexes(GetConnectionObject(), progreso),
				new DbToolsStage_UserDefinedFunctions(GetConnectionObject(), progreso),
				new DbToolsStage_Views(GetConnectionObject(), progreso),
				new DbToolsStage_Triggers(GetConnectionObject(), progreso),
				new DbToolsStage_StoredProcedure(GetConnectionObject(), progreso)
			};

				Serilog.Log.Logger.Information("StagesPlan: {Count} stages creados con conexiones independientes", Stages?.Count ?? 0);
			}
			else
			{
				Stages = stages;
				Serilog.Log.Logger.Information("StagesPlan: Stages proporcionados externamente: {Count}", Stages?.Count ?? 0);
			}

			// Applies to built and supplied stages alike; LogActual may still be null here, and
			// Compare sets each stage's Log again anyway.
			foreach (var item in Stages)
			{
				if (AutoSync) item.Sync = true;
				item.Log = LogActual;
				// This subscription is the only path by which stage changes reach the bag and
				// ChangesList.
				item.ChangesList.CollectionChanged += ChangesList_CollectionChanged;
				Serilog.Log.Logger.Debug("StagesPlan: Stage configurado - {StageName}", item.StageName);
			}
		}

		private void ChangesList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Only additions are handled; removals and resets carry no new items.
			if (e.NewItems == null) return;
			var changes = e.NewItems.Cast<DbObjectToModify>().ToList();
			LogActual?.AddChanges(changes);
			foreach (var change in changes)
			{
				AddChangeThreadSafe(change);
			}
		}

		public async Task LoadCandidatesDb(UpdateSettings updsettings)
		{
			// The database list is read on the calling thread; the per-database scan below runs on
			// a background task.
			var AllDb = ConnectionObject.TargetServer.Databases.Cast<Database>().ToList();
			DbCandidatas = new AsyncObservableCollection<DbToolsDatabase>();
			await Task.Factory.StartNew(delegate
			 {
				 foreach (var db in AllDb)
				 {
					 // A database qualifies only if it has a table and column whose names match
					 // the settings exactly.
					 var tableIn = db.Tables.Cast<Table>().Where(x => x.Name == updsettings.TableName).FirstOrDefault();
					 if (tableIn != null)
					 {
						 var ColumnIn = tableIn.Columns.Cast<Column>().Where(x => x.Name == updsettings.ColumnName).FirstOrDefault();
						 if (ColumnIn != null) DbCandidatas.Add(new DbToolsDatabase() { DataBase = db });
					 }
				 }
				 foreach (var item in DbCandidatas)
				 {
					 // Each candidate notifies Db_PropertyChanged so selections update
					 // CanAutoUpdate.
					 item.PropertyChanged += Db_PropertyChanged;
				 }
				 // Reset because a freshly loaded list has nothing selected yet.
				 CanAutoUpdate = false;
			 });
		}

		private void Db_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// True when at least one candidate is selected.
			CanAutoUpdate = DbCandidatas.Where(x => x.IsSelected).ToList().Count() > 0;
		}

		public void CloseConnections()
		{
			if (Stages != null)
			{
				Stages.ToList().ForEach(stage =>
				{
					// Each stage holds its own connection object, so each is closed separately.
					stage.ConnectionObject.CloseConnections();
				});
			}
		}

		public EstadoProceso RemoveDataBase(string server, string usu, string pwd, string dbName)
		{
			bool Result = false;
			EstadoProceso response = new EstadoProceso(Result);
			// Replaces the initial response; the same name is used for source and target on one
			// server.
			response = Conectar(server, usu, pwd, dbName, dbName);
			if (!response.TieneInconsistencias)
			{
				try
				{
					DbToolsConnectionObjects cc = GetConnectionObject();
					Database db = cc.SourceServer.Databases[dbName];
					// Sessions are killed on each server where the database exists before the
					// drop.
					if (db != null) cc.SourceServer.KillAllProcesses(dbName);
					db = cc.TargetServer.Databases[dbName];
					if (db != null) cc.TargetServer.KillAllProcesses(dbName);
					// A new Database object bound to the source server is refreshed from the
					// server and then dropped; any failure is recorded with the database name.
					Database d = new Database(cc.SourceServer, dbName);
					d.Refresh();
					d.Drop();
				}
				catch (Exception ex)
				{
					response.AddInconsistencia("", dbName, ex);
				}
			}
			return response;
		}

		private void SafeWaitAll(Task[] tasks, string context)
		{
			// Validación robusta de tareas
			if (tasks == null || tasks.Length == 0)
			{
				// An empty or null array is logged and skipped instead of passed to Task.WaitAll.
				LogActual?.AddMessage($"⚠️ No hay tareas para esperar en: {context}", context);
				Serilog.Log.Logger?.Warning("SafeWaitAll: No hay tareas en {Context}", context);
				return;
			}

			// Filtrar tareas null (esto es crítico)
			var validTasks = tasks.Where(t => t != null).ToArray();
			// Nulls are removed because Task.WaitAll throws ArgumentException on a null element.
			if (validTasks.Length == 0)
			{
				LogActual?.AddMessage($"⚠️ Todas las tareas son null en: {context}", context);
				Serilog.Log.Logger?.Warning("SafeWaitAll: Todas las tareas son null en {Context}", context);
				return;
			}

			LogActual?.AddMessage($"⏳ Esperando {validTasks.Length} tarea(s) en: {context}", context);
			Serilog.Log.Logger?.Debug("SafeWaitAll: Esperando {Count} tarea(s) en {Context}", validTasks.Length, context);

			var stopwatch = Stopwatch.StartNew();

			try
			{
				// WaitAll waits for every task and throws AggregateException if any faulted or was
				// canceled.
				Task.WaitAll(validTasks);
				stopwatch.Stop();

				LogActual?.AddMessage($"✅ {validTasks.Length} tarea(s) completadas en {stopwatch.ElapsedMilliseconds}ms - {context}", context);
				Serilog.Log.Logger?.Information("SafeWaitAll: {Count} tarea(s) completadas en {Duration}ms - {Context}",
					validTasks.Length, stopwatch.ElapsedMilliseconds, context);
			}
			catch (AggregateException ae)
			{
				stopwatch.Stop();
				LogActual?.AddMessage($"❌ AggregateException en {context}. Total errores: {ae.InnerExceptions.Count}", context);
				Serilog.Log.Logger?.Error("SafeWaitAll: AggregateException en {Context}. Total errores: {Count}",
					context, ae.InnerExceptions.Count);

				// Registrar todos los errores internos
				int errorNum = 1;
				foreach (var inner in ae.InnerExceptions)
				{
					var stackStr = inner.StackTrace ?? string.Empty;
					// The stack is cut to 200 characters for the cycle log; Serilog receives the
					// full exception.
					var truncStack = stackStr.Length > 200
						? stackStr.Substring(0, 200) + "..."
						: stackStr;

					LogActual?.AddMessage($"  ❌ Error #{errorNum}: {inner.GetType().Name} - {inner.Message}\n     Stack: {truncStack}", context);
					Serilog.Log.Logger?.Error(inner, "SafeWaitAll: Error #{Index} en {Context}", errorNum, context);
					errorNum++;
				}

				// Rethrown after logging, so the task that called SafeWaitAll faults too.
				throw;
			}
			catch (IndexOutOfRangeException ioex)
			{
				stopwatch.Stop();
				LogActual?.AddMessage($"❌ IndexOutOfRangeException en {context}:\n   Mensaje: {ioex.Message}\n   Stack: {ioex.StackTrace}", context);
				Serilog.Log.Logger?.Error(ioex, "SafeWaitAll: IndexOutOfRangeException en {Context}", context);
				// Logged with its full stack and rethrown, like the other cases.
				throw;
			}
			catch (Exception ex)
			{
				stopwatch.Stop();
				LogActual?.AddMessage($"❌ Exception en {context}:\n   Tipo: {ex.GetType().Name}\n   Mensaje: {ex.Message}\n   Stack: {ex.StackTrace}", context);
				Serilog.Log.Logger?.Error(ex, "SafeWaitAll: Exception en {Context}", context);
				// Any other exception is logged and rethrown unchanged.
				throw;
			}
		}
	}
}
