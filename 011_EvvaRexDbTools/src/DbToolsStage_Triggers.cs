/*
 * Synchronises non-system table triggers from a source database to a target database through SQL
 * Server Management Objects. Compare walks the source tables, pairs each with the same-named
 * target table, and records which triggers to drop, which to create and which to check by script.
 * UpdateTarget then turns each entry of ChangesList into T-SQL and runs it on the target server.
 * Both methods return an unstarted Task that the caller has to start, and the comparison has to
 * finish before the update.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.DbTools
{
    public class DbToolsStage_Triggers : SyncStageBase
    {
        public DbToolsStage_Triggers(DbToolsConnectionObjects conn, IProgreso progreso)
        {
            Init(conn, "Triggers");
            this.SyncState.Progreso = progreso;
        }

        public override Task Compare()
        {
            // A new Task does not run by itself; nothing happens until the caller starts or
            // schedules the returned task.
            return new Task(() =>
            {
                base.Compare();
                // Refreshing both table collections first makes the lists below reflect the
                // databases as they are now, not SMO's cached view.
                ConnectionObject.SourceDb.Tables.Refresh();
                ConnectionObject.TargetDb.Tables.Refresh();
                List<Table> sourceTables = GetTables(this.ConnectionObject.SourceDb);
                List<Table> targetTables = GetTables(this.ConnectionObject.TargetDb);
                SyncState.CantidadObjetosAnalizar = targetTables.Count();
                foreach (Table SMOObject in sourceTables)
                {
                    Table targetTable = GetTable(this.ConnectionObject.TargetDb, SMOObject.Name);
                    SMOObject.Triggers.Refresh();
                    // The target table may be missing. In that case the null-conditional skips the
                    // refresh and the if below skips the trigger comparison, but progress is still
                    // reported for the source table.
                    targetTable?.Triggers.Refresh();
                    if (targetTable != null)
                    {
                        List<Trigger> sourceTriggers = SMOObject.Triggers.Cast<Trigger>().Where<Trigger>(x => !x.IsSystemObject).ToList<Trigger>();
                        List<Trigger> targetTriggers = targetTable.Triggers.Cast<Trigger>().Where<Trigger>(x => !x.IsSystemObject).ToList<Trigger>();
                        List<string> sourceNames = sourceTriggers.Select<Trigger, string>(x => x.Name).ToList<string>();
                        List<string> targetNames = targetTriggers.Select<Trigger, string>(x => x.Name).ToList<string>();
                        // Triggers are matched by name only. For example, source triggers A and B
                        // and target triggers B and C give C to delete, A to add, and B to compare
                        // by script.
                        List<Trigger> triggersToDelete = targetTriggers.Where<Trigger>(x => !sourceNames.Contains(x.Name)).ToList<Trigger>();
                        List<Trigger> triggersToAdd = sourceTriggers.Where<Trigger>(x => !targetNames.Contains(x.Name)).ToList<Trigger>();
                        // Delete entries carry the source table as parent but the target trigger
                        // as object. This is why GenerateTrigger finds the target table through
                        // the trigger's own Parent.
                        foreach (Trigger Objeto in triggersToDelete)
                            this.AddToCambiosList(SMOObject, Objeto, DbOperation.Delete, DbObjectTypes.Trigger);
                        foreach (Trigger Objeto in triggersToAdd)
                            this.AddToCambiosList(SMOObject, Objeto, DbOperation.Add, DbObjectTypes.Trigger);
                        foreach (Trigger sourceTrigger in sourceTriggers)
                        {
                            Trigger targetTrigger = targetTriggers.Where<Trigger>(x => x.Name == sourceTrigger.Name).FirstOrDefault<Trigger>();
                            if (targetTrigger != null)
                                this.CompareSqlSmoObjectScripts(sourceTrigger, targetTrigger, DbObjectTypes.Trigger);
                        }
                    }
                    this.SyncState.Comparando(SMOObject, DbObjectTypes.Table);
                }
                Log.AddMessage(this.StageName + ". Comparar finalizado", this.StageName);
                this.SyncState.StopWorking(WorkType.Preparation);
            });
        }

        public override Task UpdateTarget()
        {
            return new Task(() =>
            {
                base.UpdateTarget();
                foreach (DbObjectToModify dbObject in this.ChangesList)
                    this.GenerateTrigger(dbObject);
                Log.AddMessage(this.StageName + ". Comparar finalizado", this.StageName);
                this.SyncState.StopWorking(WorkType.Working);
            });
        }

        /// <summary>
        /// Builds one list of scripts for a single change and runs it on the target. A failure is
        /// logged and stored on the entry instead of stopping the loop in UpdateTarget, so later
        /// changes still run.
        /// </summary>
        private void GenerateTrigger(DbObjectToModify dbObject)
        {
            Trigger Source = (Trigger)dbObject.Objeto;
            // The context script is always the first element, so it runs ahead of any drop or
            // create statement.
            StringCollection stringCollection = new StringCollection()
            {
                this.ContextScript(false)
            };
            try
            {
                if (dbObject.Operacion == DbOperation.Delete)
                {
                    Table TSource = (Table)Source.Parent;
                    // The trigger is looked up again in the target database by table and trigger
                    // name. If it is already gone, no drop script is added and only the context
                    // script runs.
                    Table table = ConnectionObject.TargetDb.Tables.Cast<Table>().Where<Table>(x => x.Name == TSource.Name).FirstOrDefault<Table>();
                    Trigger trigger = table.Triggers.Cast<Trigger>().Where<Trigger>(x => x.Name == Source.Name).FirstOrDefault<Trigger>();
                    if (trigger != null)
                    {
                        Scripter scripter = new Scripter(this.ConnectionObject.TargetServer)
                        {
                            Options = {
                IncludeIfNotExists = true,
                ScriptDrops = true
              }
                        };
                        UrnCollection urns = new UrnCollection();
                        urns.Add(trigger.Urn);
                        IEnumerable<string> scripts = scripter.EnumScriptWithList(urns);
                        this.AddToScriptCollection(stringCollection, scripts);
                    }
                }
                else
                {
                    // Add and Modify are scripted from the source server. The same scripter first
                    // produces a guarded drop and, once ScriptDrops is switched off, the create
                    // script.
                    Scripter sourceScripter = new Scripter(this.ConnectionObject.SourceServer)
                    {
                        Options = {
              IncludeIfNotExists = true,
              ScriptDrops = true
            }
                    };
                    UrnCollection dropUrns = new UrnCollection();
                    dropUrns.Add(Source.Urn);
                    IEnumerable<string> dropScripts = sourceScripter.EnumScriptWithList(dropUrns);
                    sourceScripter.Options.ScriptDrops = false;
                    UrnCollection createUrns = new UrnCollection();
                    createUrns.Add(Source.Urn);
                    IEnumerable<string> createScripts = sourceScripter.EnumScriptWithList(createUrns);
                    // Dropping before creating lets an existing trigger with the same name be
                    // replaced, and the IncludeIfNotExists guard lets the drop pass when the
                    // trigger is absent. Any other operation gets only the drop.
                    if (dbObject.Operacion == DbOperation.Add || dbObject.Operacion == DbOperation.Modify)
                    {
                        this.AddToScriptCollection(stringCollection, dropScripts);
                        this.AddToScriptCollection(stringCollection, createScripts);
                    }
                    else
                        this.AddToScriptCollection(stringCollection, dropScripts);
                }
                this.ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(stringCollection);
                // The entry is marked Finished only when ExecuteNonQuery returns without an
                // exception.
                dbObject.EstadoTarea = DbEstadoTarea.Finished;
                this.SyncState.Actualizando(Source, DbObjectTypes.Trigger);
            }
            catch (Exception ex)
            {
                Log.AddMessage("Sincronizar", "DbToolsStage_Triggers.GenerateTrigger(" + dbObject.ObjectName + ")", ex, this.StageName);
                dbObject.UpdateError = ex;
                dbObject.EstadoTarea = DbEstadoTarea.Error;
            }
        }
    }
}
