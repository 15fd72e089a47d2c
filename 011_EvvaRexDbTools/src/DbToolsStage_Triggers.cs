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
    /// <summary>
    /// Synchronizes non-system triggers table by table; triggers on tables missing from the target
    /// are never recorded.
    /// </summary>
    public class DbToolsStage_Triggers : SyncStageBase
    {
        public DbToolsStage_Triggers(DbToolsConnectionObjects conn, IProgreso progreso)
        {
            Init(conn, "Triggers");
            this.SyncState.Progreso = progreso;
        }

        public override Task Compare()
        {
            // The task is returned unstarted; the caller must call Start or the comparison never
            // runs.
            return new Task((Action)(() =>
            {
                base.Compare();
                // Refreshing both table collections first keeps the SMO cache from reporting
                // tables added or dropped since the last load.
                ConnectionObject.SourceDb.Tables.Refresh();
                ConnectionObject.TargetDb.Tables.Refresh();
                List<Table> tables1 = GetTables(this.ConnectionObject.SourceDb);
                List<Table> table1 = GetTables(this.ConnectionObject.TargetDb);
                // The object count comes from the target table list, while progress is reported
                // once per source table, so the two counts can differ.
                SyncState.CantidadObjetosAnalizar = table1.Count();
                foreach (Table SMOObject in tables1)
                {
                    Table table2 = GetTable(this.ConnectionObject.TargetDb, SMOObject.Name);
                    SMOObject.Triggers.Refresh();
                    // When the target lacks the table, nothing is compared for it, but progress is
                    // still reported below.
                    table2?.Triggers.Refresh();
                    if (table2 != null)
                    {
                        List<Trigger> source1 = SMOObject.Triggers.Cast<Trigger>().Where<Trigger>((Func<Trigger, bool>)(x => !x.IsSystemObject)).ToList<Trigger>();
                        List<Trigger> target1 = table2.Triggers.Cast<Trigger>().Where<Trigger>((Func<Trigger, bool>)(x => !x.IsSystemObject)).ToList<Trigger>();
                        List<string> list1 = source1.Select<Trigger, string>((Func<Trigger, string>)(x => x.Name)).ToList<string>();
                        List<string> list2 = target1.Select<Trigger, string>((Func<Trigger, string>)(x => x.Name)).ToList<string>();
                        // Target triggers whose name has no match on the source side are recorded
                        // for deletion; matching is by exact name within the same table.
                        List<Trigger> list3 = target1.Where<Trigger>((Func<Trigger, bool>)(x => !list1.Contains(x.Name))).ToList<Trigger>();
                        // Source triggers absent from the target are recorded for addition, with
                        // the source table kept as parent.
                        List<Trigger> list4 = source1.Where<Trigger>((Func<Trigger, bool>)(x => !list2.Contains(x.Name))).ToList<Trigger>();
                        foreach (Trigger Objeto in list3)
                            this.AddToCambiosList((SqlSmoObject)SMOObject, (SqlSmoObject)Objeto, DbOperation.Delete, DbObjectTypes.Trigger);
                        foreach (Trigger Objeto in list4)
                            this.AddToCambiosList((SqlSmoObject)SMOObject, (SqlSmoObject)Objeto, DbOperation.Add, DbObjectTypes.Trigger);
                        foreach (Trigger trigger1 in source1)
                        {
                            // Only triggers present on both sides get a script comparison, so a
                            // trigger is never recorded as both added and changed.
                            Trigger trigger2 = target1.Where<Trigger>((Func<Trigger, bool>)(x => x.Name == trigger1.Name)).FirstOrDefault<Trigger>();
                            if (trigger2 != null)
                                this.CompareSqlSmoObjectScripts((SqlSmoObject)trigger1, (SqlSmoObject)trigger2, DbObjectTypes.Trigger);
                        }
                    }
                    this.SyncState.Comparando((SqlSmoObject)SMOObject, DbObjectTypes.Table);
                }
                Log.AddMessage(this.StageName + ". Comparar finalizado", this.StageName);
                this.SyncState.StopWorking(WorkType.Preparation);
            }));
        }

        public override Task UpdateTarget()
        {
            return new Task((Action)(() =>
            {
                base.UpdateTarget();
                // Changes are applied one by one in list order; a failing change is recorded on
                // its entry and the loop goes on.
                foreach (DbObjectToModify dbObject in (Collection<DbObjectToModify>)this.ChangesList)
                    this.GenerateUserDefinedFunction(dbObject);
                Log.AddMessage(this.StageName + ". Comparar finalizado", this.StageName);
                this.SyncState.StopWorking(WorkType.Working);
            }));
        }

        private void GenerateUserDefinedFunction(DbObjectToModify dbObject)
        {
            Trigger Source = (Trigger)dbObject.Objeto;
            // The context script comes first so every later statement runs in the intended
            // database.
            StringCollection stringCollection = new StringCollection()
            {
                this.ContextScript(false)
            };
            try
            {
                if (dbObject.Operacion == DbOperation.Delete)
                {
                    Table TSource = (Table)Source.Parent;
                    // The drop is scripted from the target copy, found through the parent table
                    // name taken from the source trigger.
                    Table table = ConnectionObject.TargetDb.Tables.Cast<Table>().Where<Table>((Func<Table, bool>)(x => x.Name == TSource.Name)).FirstOrDefault<Table>();
                    Trigger trigger = table.Triggers.Cast<Trigger>().Where<Trigger>((Func<Trigger, bool>)(x => x.Name == Source.Name)).FirstOrDefault<Trigger>();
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
                        // If the trigger is already gone, only the context script is executed.
                        this.AddToScriptCollection(stringCollection, scripts);
                    }
                }
                else
                {
                    // IncludeIfNotExists wraps each statement in an existence check, so a drop of
                    // a missing object and a create of an existing one do nothing.
                    Scripter scripter1 = new Scripter(this.ConnectionObject.SourceServer)
                    {
                        Options = {
              IncludeIfNotExists = true,
              ScriptDrops = true
            }
                    };
                    UrnCollection urns1 = new UrnCollection();
                    urns1.Add(Source.Urn);
                    IEnumerable<string> scripts1 = scripter1.EnumScriptWithList(urns1);
                    // The same scripter is reused with ScriptDrops turned off, so the second call
                    // yields the create script.
                    scripter1.Options.ScriptDrops = false;
                    UrnCollection urns2 = new UrnCollection();
                    urns2.Add(Source.Urn);
                    IEnumerable<string> scripts2 = scripter1.EnumScriptWithList(urns2);
                    if (dbObject.Operacion == DbOperation.Add || dbObject.Operacion == DbOperation.Modify)
                    {
                        // Drop comes before create so a changed trigger is replaced instead of
                        // colliding with the existing one.
                        this.AddToScriptCollection(stringCollection, scripts1);
                        this.AddToScriptCollection(stringCollection, scripts2);
                    }
                    else
                        this.AddToScriptCollection(stringCollection, scripts1);
                }
                // All collected statements are sent in one call to the target; any failure lands
                // in the catch below.
                this.ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(stringCollection);
                dbObject.EstadoTarea = DbEstadoTarea.Finished;
                this.SyncState.Actualizando((SqlSmoObject)Source, DbObjectTypes.Trigger);
            }
            catch (Exception ex)
            {
                // The exception is kept on the entry so the caller can see which object failed.
                Log.AddMessage("Sincronizar", "DbToolsStage_Triggers.GenerateUserDefinedFunction(" + dbObject.ObjectName + ")", ex, this.StageName);
                dbObject.UpdateError = ex;
                dbObject.EstadoTarea = DbEstadoTarea.Error;
            }
        }
    }
}
