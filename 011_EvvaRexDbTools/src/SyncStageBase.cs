/*
 * Provides the shared machinery for one database synchronization stage built on SQL Server
 * Management Objects: derived stages compare a source database with a target and queue differences
 * to apply later. Init wires the connection, creates the change list and progress state, builds
 * default scripting options and loads the exclusion list, and it must run first because
 * AddToCambiosList and GetTables read Exceptions. Comparisons script objects from both servers,
 * strip noise and record mismatches in ChangesList through AddToCambiosList. The update phase
 * reports each object back with SetObjectAsUpgraded or SetObjectAsError, which update counters in
 * SyncState. Helpers build table creation scripts, identity-insert toggles and USE statements, and
 * flatten script collections into text.
 */
using EvvaRex.Modelos.Shared.Base;
using Microsoft.Data.SqlClient;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Collections;
using Microsoft.SqlServer.Management.Smo;
using System.Text.RegularExpressions;
namespace EvvaRex.DbTools
{
    /// <summary>
    /// Base stage whose Compare and UpdateTarget are virtual; derived stages call them to mark the
    /// phase and progress, then do their own scripting with the helpers below.
    /// </summary>
    public class SyncStageBase : BaseModelPrimario, ISyncStage
    {   
        /// <summary>
        /// Objects that must never be queued for change; filled by LoadExceptions and consulted by
        /// AddToCambiosList and GetTables.
        /// </summary>
        private ObservableCollection<DbObjectToModify> _Exceptions;
        public ObservableCollection<DbObjectToModify> Exceptions
        {
            get
            {
                return this._Exceptions;
            }

            set
            {
                SetProperty(ref _Exceptions, value);
            }
        }

        private DbToolsConnectionObjects _ConnectionObject;
        public DbToolsConnectionObjects ConnectionObject
        {
            get
            {
                return this._ConnectionObject;
            }

            set
            {
                SetProperty(ref _ConnectionObject, value);
            }
        }

        private DbToolsEstadoSincronizacion _SyncState;
        public DbToolsEstadoSincronizacion SyncState
        {
            get
            {
                return this._SyncState;
            }

            set
            {
                SetProperty(ref _SyncState, value);
            }
        }

        /// <summary>
        /// Queue of objects that differ between source and target; recreated by Init and Clean,
        /// appended only through AddToCambiosList.
        /// </summary>
        private AsyncObservableCollection<DbObjectToModify> _ChangesList;
         public AsyncObservableCollection<DbObjectToModify> ChangesList
        {
            get
            {
                return this._ChangesList;
            }

            set
            {
                SetProperty(ref _ChangesList, value);
            }
        }

        private string _StageName;
        public string StageName
        {
            get
            {
                return this._StageName;
            }

            set
            {
                SetProperty(ref _StageName, value);
            }
        }
         /// <summary>
         /// Init resets this to the same default, so a value set before Init does not survive it.
         /// </summary>
         public virtual RunMode StageRunMode { get; set; } = RunMode.InitialAndIfErrorHappens;
        private bool _Sync;
        public bool Sync
        {
            get
            {
                return this._Sync;
            }

            set
            {
                SetProperty(ref _Sync, value);
            }
        }

        private LogDbUpdateInfo _Log;
        public LogDbUpdateInfo Log
        {
            get
            {
                // Created on first read, so Compare and UpdateTarget can log even when no log was
                // assigned.
                if (_Log == null)
                    _Log = new LogDbUpdateInfo();
                return _Log;


            }

            set


            {
                _Log = value;
            }
        }

        private string _SpecificObjectName;
        public string SpecificObjectName
        {
            get => _SpecificObjectName;
            set => SetProperty(ref _SpecificObjectName, value);
        }

        public SyncStageBase() {
            
        }

        public int Runs { get; set; }

        /// <summary>
        /// Resets only the run counter and the change queue; SyncState, Exceptions and the
        /// scripting options are kept for the next run.
        /// </summary>
        public void Clean() {
            Runs = 0;
            ChangesList = new AsyncObservableCollection<DbObjectToModify>();
        
        }
        public bool ReRunRelatedStage { get; set; }

        /// <summary>
        /// The order matters: ChangesList and SyncState exist before any comparison, and
        /// LoadExceptions needs ConnectionObject set first to reach SourceDb.
        /// </summary>
        public void Init(DbToolsConnectionObjects conn , string stageName)
        {
            ConnectionObject = conn;
            StageName = stageName;
            ChangesList = new AsyncObservableCollection<DbObjectToModify>();
            SyncState = new DbToolsEstadoSincronizacion();
            // Builds the shared ScriptingOptions that CreateTableScript later reuses and adjusts.
            SetSCRPOptions();
            LoadExceptions();
            StageRunMode = RunMode.InitialAndIfErrorHappens;
        }

        /// <summary>
        /// Marks the stage as preparing, logs the start and sets progress to 10% with a compare
        /// caption when a progress object exists; it returns null, not a task, so overrides supply
        /// the real comparison.
        /// </summary>
        public virtual Task Compare()
        {
            SyncState.StartWorking(WorkType.Preparation);
            Log.AddMessage(StageName + ". Comparar iniciado", StageName);
            // Progreso may be absent, so the progress fields are only written when it exists.
            if (this.SyncState.Progreso != null) {
                this.SyncState.Progreso.Porcentaje = 10;
                this.SyncState.Progreso.Descripcion = $"Comparar: {StageName}";
            }
            return null;
        }

        /// <summary>
        /// Same pattern as Compare but for the apply phase: switches SyncState to Working and sets
        /// progress to 10% with an update caption.
        /// </summary>
        public virtual Task UpdateTarget()
        {
            SyncState.StartWorking(WorkType.Working);
            Log.AddMessage(StageName + ". Actualizar iniciado", StageName);
            if (this.SyncState.Progreso != null) {
                this.SyncState.Progreso.Porcentaje = 10;
                this.SyncState.Progreso.Descripcion = $"Actualizar: {StageName}";
            }
            return null;
        }

        /// <summary>
        /// Builds the change entry and decides whether it is queued; the entry is returned whether
        /// or not it was added, so callers can still attach scripts or errors to an excluded
        /// object.
        /// </summary>
        public DbObjectToModify AddToCambiosList(object Parent, object Objeto, DbOperation operacion, DbObjectTypes TipoObjeto)
        {
            bool Add = true;
            DbObjectToModify tmpObject = new DbObjectToModify { 
                ObjetoParent = Parent, 
                Objeto = Objeto, 
                Operacion = operacion, 
                EstadoTarea = DbEstadoTarea.Added };
            string objName = this.ObjectName(Objeto, TipoObjeto);

            // First test: the exact same object reference appears in Exceptions.
            Add = Exceptions.Where(x => x.Objeto == Objeto).FirstOrDefault() == null;

            // For stored procedures the reference test is replaced by a name test against excluded
            // procedures, so a procedure with an excluded name is skipped even when it comes from
            // another database collection.
            if (TipoObjeto == DbObjectTypes.StoredProcedure)
            {
                string SpName = ((StoredProcedure)Objeto).Name; 
                List<DbObjectToModify> lstSps = Exceptions.Where(x => x.TipoObjeto == DbObjectTypes.StoredProcedure).ToList();
                Add = lstSps.Where(x => ((StoredProcedure)x.Objeto).Name == SpName).ToList().Count() == 0;
            }

            // A column is skipped when its parent table is excluded by name; this again overrides
            // the earlier result, and the parent must be a Table or the cast throws.
            if (Parent != null && TipoObjeto == DbObjectTypes.Column)
            {
                string ParentName = ((Table)Parent).Name;
                Add = Exceptions.Where(x => x.TipoObjeto == DbObjectTypes.Table && ((Table)x.Objeto).Name == ParentName).FirstOrDefault() == null;
            }

            // Only queued entries are marked for upgrade, get their name and type, and raise the
            // count of objects to update; a skipped entry keeps its default type and an empty
            // name.
            if (Add)
            {
                tmpObject.MarkForUpgrade = true;
                tmpObject.ObjectName = ObjectName(Objeto, TipoObjeto);
                tmpObject.TipoObjeto = TipoObjeto;
                ChangesList.Add(tmpObject);
                this.SyncState.CantidadObjetosActualizar++;
            }
            return tmpObject;
        }

        /// <summary>
        /// Produces the key used to find an entry later in SetObjectAsError and
        /// SetObjectAsUpgraded, so a caller must pass the same name format.
        /// </summary>
        public string ObjectName(object objeto, DbObjectTypes tipo)
        {
            string strRetorno = string.Empty;
            switch (tipo)
            {
                // Data entries are keyed by the table name.
                case DbObjectTypes.Data:
                    strRetorno = ((Table)objeto).Name ?? "";
                    break;
                case DbObjectTypes.Column:
                    strRetorno = ((Column)objeto).Name ?? "";
                    break;
                // Default, PrimaryKey and Unique produce an empty string, so entries of these
                // types all share the same empty key.
                case DbObjectTypes.Default:
                    break;
                case DbObjectTypes.ForeignKey:
                    strRetorno = ((ForeignKey)objeto).Name ?? "";
                    break;
                case DbObjectTypes.UserDefinedFunction:
                    strRetorno  = ((UserDefinedFunction)objeto).Name;
                    break;
                // Indexes and triggers are qualified by their parent table, e.g. index IX_A on
                // table Clientes gives "Clientes.IX_A"; the parent must be a Table or the cast
                // throws.
                case DbObjectTypes.Index:
                    Table TbInd = (Table)((Index)objeto).Parent;
                    strRetorno = TbInd.Name + "." + ((Index)objeto).Name;
                    break;
                case DbObjectTypes.PrimaryKey:
                    break;
                case DbObjectTypes.StoredProcedure:
                    strRetorno = ((StoredProcedure)objeto).Name;
                    break;
                case DbObjectTypes.Table:
                    strRetorno = ((Table)objeto).Name;
                    break;
                  case DbObjectTypes.Trigger:
                    Table TbT = (Table)((Trigger)objeto).Parent;
                    strRetorno = TbT.Name + "." + ((Trigger)objeto).Name;
                    break;
                case DbObjectTypes.View:
                    strRetorno = ((View)objeto).Name;
                    break;
                case DbObjectTypes.Unique:
                    break;
                case DbObjectTypes.Script:
                    strRetorno = ((Scripts)objeto).Name;
                    break;
            }
            return strRetorno;
        }

        /// <summary>
        /// Returns the USE statement prefixed to generated scripts, e.g. a target database named
        /// Ventas gives "USE [Ventas]".
        /// </summary>
        public string ContextScript(bool arch = false) {
            // With arch set, the database name is read from the first column of the first row of a
            // parameter table queried on the target server instead of the target database itself.
            if (arch)
            {
                SqlDataReader dataReader;

                dataReader =  this.ConnectionObject.TargetServer.ConnectionContext.ExecuteReader("select StrNombreBDatosArchivos from Merlin_ParametrosEmpresa ");   
                dataReader.Read();
                object dataReaderValue = dataReader[0];
                dataReader.Close();

                return string.Format("USE [{0}]", dataReaderValue);
            }
            return "USE [" + ConnectionObject.TargetDb.Name + "]";
            
        }
        /// <summary>
        /// Marks the first queued entry with this type and key as failed; the processed counter
        /// rises here too, so it counts finished work whether it succeeded or not.
        /// </summary>
        public void SetObjectAsError(string name, DbObjectTypes Tipo)
        {
            var obj = ChangesList.Where(x => x.TipoObjeto == Tipo && x.ObjectName == name).FirstOrDefault();
            if (obj != null) {
                obj.EstadoTarea = DbEstadoTarea.Error;
                SyncState.CantidadObjetosActualizados++;
            }
        }
        /// <summary>
        /// Marks the first matching entry as finished; a name with no match changes nothing,
        /// including the counter.
        /// </summary>
        public void SetObjectAsUpgraded(string name, DbObjectTypes Tipo)
        {
            var obj = ChangesList.Where(x => x.TipoObjeto == Tipo && x.ObjectName == name).FirstOrDefault();
            if (obj != null)
            {
                obj.EstadoTarea = DbEstadoTarea.Finished;
                SyncState.CantidadObjetosActualizados++;
            }
        }

        private ScriptingOptions scrpOptions;
        public ScriptingOptions GetScrpOptions()
        {
            return scrpOptions;
        }
        public void SetScrpOptions(ScriptingOptions value)
        {
            scrpOptions=value;
        }
        /// <summary>
        /// Default options: no system objects, all declarative integrity, clustered indexes and
        /// if-not-exists guards; the database context flag ends false because the later assignment
        /// wins, and ContextScript supplies the USE line instead.
        /// </summary>
        private void SetSCRPOptions()
        {
            SetScrpOptions(new ScriptingOptions());
            GetScrpOptions().AllowSystemObjects = false;
            GetScrpOptions().DriAll = true;
            GetScrpOptions().ClusteredIndexes = true;
            GetScrpOptions().IncludeDatabaseContext = true;
            GetScrpOptions().IncludeIfNotExists = true;
            GetScrpOptions().IncludeDatabaseContext = false;

        }

        /// <summary>
        /// Builds the list of source objects to leave alone; on every path of this base method
        /// Exceptions ends non-null, which AddToCambiosList and GetTables rely on.
        /// </summary>
        public virtual void LoadExceptions()
        {
            // Without a source database nothing can be looked up, so the method only ensures an
            // empty list and returns.
            if (ConnectionObject?.SourceDb == null)
            {
                Serilog.Log.Logger.Warning("LoadExceptions: ConnectionObject.SourceDb es null. No se pueden cargar excepciones para {StageName}", StageName);
                if (Exceptions == null)
                    Exceptions = new ObservableCollection<DbObjectToModify>();
                return;
            }

            try
            {
                // Refreshing makes the lookups below see the current set of tables and procedures.
                this.ConnectionObject.SourceDb.Tables.Refresh();
                this.ConnectionObject.SourceDb.StoredProcedures.Refresh();

                // Each lookup yields null when the object does not exist in the source, and
                // AddException ignores nulls, so absent names simply add nothing.
                AddException(null, this.ConnectionObject.SourceDb.Tables.Cast<Table>().Where(x => (x).Name == "sysdiagrams").FirstOrDefault() as object, DbObjectTypes.Table);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_addtosourcecontrol").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_addtosourcecontrol_u").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_checkinobject").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_checkinobject_u").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_checkoutobject").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_checkoutobject_u").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_displayoaerror").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_displayoaerror_u").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_getpropertiesbyid_vcs_u").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_isundersourcecontrol").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_isundersourcecontrol_u").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_validateloginparams").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_validateloginparams_u").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_vcsenabled").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_verstamp006").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_whocheckedout").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => (x).Name == "dt_whocheckedout_u").FirstOrDefault(), DbObjectTypes.StoredProcedure);
                AddException(null, this.ConnectionObject.SourceDb.Tables.Cast<Table>().Where(x => (x).Name == "Auto_Interfase_Contable_iLta").FirstOrDefault(), DbObjectTypes.Table);

                Serilog.Log.Logger.Debug("LoadExceptions: {Count} excepciones cargadas para {StageName}", Exceptions?.Count ?? 0, StageName);
            }
            catch (Exception ex)
            {
                // A failure while refreshing or searching is logged and leaves whatever exceptions
                // were already added, or an empty list.
                Serilog.Log.Logger.Error(ex, "LoadExceptions: Error cargando excepciones para {StageName}", StageName);
                if (Exceptions == null)
                    Exceptions = new ObservableCollection<DbObjectToModify>();
            }
        }

        /// <summary>
        /// Creates the list lazily and stores each found object with its key from ObjectName, so
        /// exceptions can be matched by reference or by name.
        /// </summary>
        private void AddException(object Parent,object Objeto, DbObjectTypes Tipo)
        {
            if (Exceptions == null)
                Exceptions = new ObservableCollection<DbObjectToModify>();

            if (Objeto != null)
            {
                Exceptions.Add(new DbObjectToModify
                {
                    ObjetoParent = Parent,
                    Objeto = Objeto,
                    ObjectName = ObjectName(Objeto, Tipo),
                    TipoObjeto = Tipo
                });
            }
        }

        /// <summary>
        /// Refreshes the collection first so a table created earlier in the run can be found;
        /// returns null when no table has that name.
        /// </summary>
        public Table GetTable (Database Db ,string Name) {
            Db.Tables.Refresh();
            return Db.Tables.Cast<Table>().Where(x => x.Name == Name).FirstOrDefault();
        }

        /// <summary>
        /// Returns every table of the database except those whose names are excluded, so an
        /// exception found in the source also hides a same-named table in the target.
        /// </summary>
        public List<Table> GetTables(Database Db)
        {
            Db.Tables.Refresh();
            List<string> LstExeptionNames = Exceptions.Where(x => x.TipoObjeto == DbObjectTypes.Table).Select(s => ((Table)s.Objeto).Name).ToList();
            List<Table> lstRet = Db.Tables.Cast<Table>().Where(x => !LstExeptionNames.Contains(x.Name)).ToList();
            return lstRet;
        }

        /// <summary>
        /// Only the exact bracketed dbo form is rewritten, e.g. "[dbo].[Clientes]" becomes
        /// "[dbo].[Tmp_Clientes]"; other schemas or unbracketed names stay unchanged.
        /// </summary>
        public string ReplaceWithTempName(string script, string name)
        {
            string ReplaceScript = string.Empty;
            ReplaceScript = script.Replace("[dbo].[" + name + "]", "[dbo].[" + ChangeTableNameToTemporalName(name) + "]");
            return ReplaceScript;
        }

        public string ChangeTableNameToTemporalName(string Name)
        {
            return "Tmp_" + Name;
        }

        /// <summary>
        /// Scripts the same-named source table, not the passed object, so the target table only
        /// supplies the name; if the source has no such table the result holds just the USE line.
        /// </summary>
        public StringCollection CreateTableScript(Table TableToCreate, bool TransformToTmpTable = false, bool justCreate = false)
        {
            StringCollection CreteScript = new StringCollection();
            CreteScript.Add(ContextScript());			
			Table SourceTable = this.ConnectionObject.SourceDb.Tables.Cast<Table>().Where(x => x.Name == TableToCreate.Name).FirstOrDefault();
            if (SourceTable != null)
            {
                // The scripter's Options is the same instance held in scrpOptions, so the settings
                // below stay in effect for later callers of GetScrpOptions.
                Scripter ScriptTable = new Scripter(ConnectionObject.SourceServer) { Options = GetScrpOptions() };
                ScriptTable.Options.IncludeIfNotExists = true;
                ScriptTable.Options.DriAll = false;
                ScriptTable.Options.DriAllConstraints = false;
                // With justCreate the script carries only the bare table; otherwise defaults and
                // foreign keys are included, while keys, indexes and other constraints are always
                // left out.
                ScriptTable.Options.DriDefaults = !justCreate;
                ScriptTable.Options.DriForeignKeys = !justCreate;
                ScriptTable.Options.DriIndexes = false;
                ScriptTable.Options.DriPrimaryKey = false;
                ScriptTable.Options.ScriptDrops = false;
                ScriptTable.Options.NoCommandTerminator = false;
                ScriptTable.Options.NoCollation = true;            
                UrnCollection urns = new UrnCollection();

                urns.Add(SourceTable.Urn);
                foreach (string item in ScriptTable.Script(urns))
                {
                    // Each statement is optionally retargeted to the Tmp_ table name and then
                    // stripped of COLLATE clauses before being added.
                    string script =  TransformToTmpTable ? ReplaceWithTempName(item, SourceTable.Name) : item;
					CreteScript.Add(fc(script));
                }
            }
            return CreteScript;
        }

        /// <summary>
        /// Adds a toggle only when the table has an identity column, e.g. "SET IDENTITY_INSERT
        /// dbo.Clientes ON"; tables without one get nothing.
        /// </summary>
        public void IdentityInsertScript(Table table, StringCollection scriptlist, IdentityInsertOptions options)
        {
            bool IdTable = table.Columns.Cast<Column>().Where(x => x.Identity == true).Count() > 0;
            string ReplaceScript = string.Empty;
            if (IdTable)
            {
                if (options == IdentityInsertOptions.AddON)
                    scriptlist.Add("SET IDENTITY_INSERT " + table.Schema + "." + table.Name + " ON");
                else
                    scriptlist.Add("SET IDENTITY_INSERT " + table.Schema + "." + table.Name + " OFF");
            }
        }

        /// <summary>
        /// Equal only when both collections have the same count and every position holds an
        /// identical string, e.g. ["A","B"] against ["A","C"] stops at index 1 with false.
        /// </summary>
        public async Task<bool> CompareScriptCollections(StringCollection Source, StringCollection Target)
        {
            bool iguales = Source.Count == Target.Count;
            await Task.Factory.StartNew(() =>
            {
                if (iguales)
                {
                    for (int i = 0; i < Source.Count; i++)
                    {
                        if (Source[i] != Target[i])
                        {
                            iguales = false;
                            break;
                        }
                    }
                }
            });
            return iguales;
        }

        /// <summary>
        /// Both sides are cleaned first, so statements that differ only by the removed padding line
        /// compare as equal; the comparison is by position and exact text.
        /// </summary>
        public bool CompareScriptCollections(IEnumerable<string> Source, IEnumerable<string> Target)
        {
            //Limpiar Scripts
            List<string> SourceToCompare = CleanScript(Target);
            List<string> TargetToCompare = CleanScript(Source);

            bool iguales = SourceToCompare.Count() == TargetToCompare.Count();
            if (iguales)
            {
                for (int i = 0; i < SourceToCompare.Count(); i++)
                {
                    if (SourceToCompare.ElementAt(i) != TargetToCompare.ElementAt(i))
                    {
                        iguales = false;
                        break;
                    }
                }
            }
            return iguales;
        }

        /// <summary>
        /// Works on a copy and iterates a second copy, so removing entries does not disturb the
        /// loop; every entry exactly equal to the padding statement with its line break is removed.
        /// </summary>
        private List<string> CleanScript(IEnumerable<string> ScriptList)
        {
            List<string> scriptToClean = ScriptList.ToList();
            foreach (string str in scriptToClean.ToList())
            {
                if (str == "SET ANSI_PADDING ON\r\n")
                    scriptToClean.Remove(str);
                else
                    str.Replace("\r\n", "");
            }
            return scriptToClean;
        }

        /// <summary>
        /// Appends in order without checking for duplicates.
        /// </summary>
        public void AddToScriptCollection(StringCollection ScriptDestino, StringCollection ScriptToAdd)
        {
            foreach (string str in ScriptToAdd)
            {
                ScriptDestino.Add(str);
            }
        }

        public void AddToScriptCollection(StringCollection ScriptDestino, IEnumerable<string> ScriptToAdd)
        {
            foreach (string str in ScriptToAdd)
            {
                ScriptDestino.Add(str);
            }
        }

        /// <summary>
        /// When the target object exists, scripts it and the source object with the same options
        /// and queues a Modify entry holding both scripts if they differ; a null target records
        /// nothing here.
        /// </summary>
        public void CompareSqlSmoObjectScripts(SqlSmoObject SmoSource, SqlSmoObject SmoTarget, DbObjectTypes Type)
        {
            if (SmoTarget != null)
            {
                try
                {
                    // One options instance is shared by both scripters, so both sides are scripted
                    // identically and differences come from the objects themselves.
                    ScriptingOptions Scr = new ScriptingOptions
                    { AnsiPadding = false,
                        AllowSystemObjects =false,
                        DriChecks = true,
                        DriWithNoCheck = true };
                    Scripter Scp = new Scripter(ConnectionObject.SourceServer), ScpT = new Scripter(ConnectionObject.TargetServer);
                    Scp.Options = Scr;
                    ScpT.Options = Scr;
                     IEnumerable<string> ScriptSource =  Scp.EnumScript(new UrnCollection { SmoSource.Urn });
                    IEnumerable<string> ScriptTarget =   ScpT.EnumScript(new UrnCollection { SmoTarget.Urn });

                    if (!CompareScriptCollections(ScriptSource, ScriptTarget))
                    {
                        DbObjectToModify tmpobj = AddToCambiosList(null, SmoSource, DbOperation.Modify, Type);
                        tmpobj.TargetScript = IEnumToString(ScriptTarget);
                        tmpobj.SourceScript = IEnumToString(ScriptSource);
                    }
                }
                catch (Exception ex)
                {
                    // Any scripting or comparison failure still queues the object as a Modify
                    // entry, marked as Error and carrying the exception.
                    DbObjectToModify tmpobj = AddToCambiosList(null, SmoSource, DbOperation.Modify, Type);
                    tmpobj.UpdateError = ex;
                    tmpobj.EstadoTarea = DbEstadoTarea.Error;
                    
                }
            }
        }

        /// <summary>
        /// Appends each line followed by a carriage return and line feed, e.g. ["A","B"] gives
        /// "A\r\nB\r\n", trailing break included.
        /// </summary>
        public string IEnumToString(IEnumerable<string> IEnum) {
            string retVal = string.Empty;
            foreach (string sc in IEnum)
            {
                retVal += sc + "\r\n";                
            }
            return retVal;
        }

        /// <summary>
        /// Same joining as IEnumToString, for StringCollection input.
        /// </summary>
        public string StringCollectionToString(StringCollection coll)
        {
            string retVal = string.Empty;
            foreach (string sc in coll)
            {
                retVal += sc + "\r\n";
            }
            return retVal;
        }
        /// <summary>
        /// Removes every COLLATE clause, case-insensitively, in both bare and bracketed forms, e.g.
        /// "Nombre varchar(50) COLLATE Modern_Spanish_CI_AS NOT NULL" becomes "Nombre varchar(50)
        /// NOT NULL"; null, empty or blank input is returned as given.
        /// </summary>
        internal static string fc(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input;

            return Regex.Replace(
                input,
                @"\bCOLLATE\s+(?:\[[^\]]+\]|\S+)",
                string.Empty,
                RegexOptions.IgnoreCase
            );
        }
    }
}
