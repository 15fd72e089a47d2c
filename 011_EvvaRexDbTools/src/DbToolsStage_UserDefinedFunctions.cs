/*
 * Synchronises non-system user-defined functions from a source database into a target database at
 * database level, with no parent table. Compare sorts the functions by name into ones to drop,
 * ones to create and ones to check by script. UpdateTarget later turns each entry of ChangesList
 * into T-SQL and runs it on the target server. Both methods return unstarted Tasks, and the
 * comparison has to complete before the update.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.DbTools
{
    public class DbToolsStage_UserDefinedFunctions : SyncStageBase
    {
        public DbToolsStage_UserDefinedFunctions(DbToolsConnectionObjects conn, IProgreso progreso)
        {
            Init(conn, "Funciones");
            SyncState.Progreso = progreso;
        }

        public override Task Compare()
        {
            return new Task(() => {
                base.Compare();
                ConnectionObject.SourceDb.UserDefinedFunctions.Refresh();
                ConnectionObject.TargetDb.UserDefinedFunctions.Refresh();
                // System functions are filtered out on both sides, so built-in objects are never
                // proposed for change.
                List<UserDefinedFunction> sourceObjs = ConnectionObject.SourceDb.UserDefinedFunctions.Cast<UserDefinedFunction>().Where(x => !(x.IsSystemObject)).ToList();
                List<UserDefinedFunction> targetObjs = ConnectionObject.TargetDb.UserDefinedFunctions.Cast<UserDefinedFunction>().Where(x => !(x.IsSystemObject)).ToList();

                List<string> sourceNames = sourceObjs.Select(x => x.Name).ToList();
                List<string> targetNames = targetObjs.Select(x => x.Name).ToList();
                // Name is the only key, so functions with the same name in different schemas count
                // as one. For example, source f1 and f2 and target f2 and f3 give f3 to drop, f1
                // to create and f2 to compare.
                List<UserDefinedFunction> objectsForDelete = targetObjs.Where(x => !(sourceNames.Contains(x.Name))).ToList();
                List<UserDefinedFunction> objectsForCreate = sourceObjs.Where(x => !(targetNames.Contains(x.Name))).ToList();

                // The count comes from the source list, which matches the one progress call per
                // source function in the loop below.
                SyncState.CantidadObjetosAnalizar = sourceObjs.Count();

                foreach (UserDefinedFunction SMOObject in objectsForDelete)
                {
                    // The parent argument is null because functions belong to the database, not to
                    // a table.
                    AddToCambiosList(null, SMOObject, DbOperation.Delete, DbObjectTypes.UserDefinedFunction);
                }
                foreach (UserDefinedFunction SMOObject in objectsForCreate)
                {
                    AddToCambiosList(null, SMOObject, DbOperation.Add, DbObjectTypes.UserDefinedFunction);
                }
                foreach (UserDefinedFunction SMOObject in sourceObjs)
                {
                    UserDefinedFunction targetObj = targetObjs.Where(x => x.Name == SMOObject.Name).FirstOrDefault();
                    if (targetObj != null)
                        CompareSqlSmoObjectScripts(SMOObject, targetObj, DbObjectTypes.UserDefinedFunction);
                    SyncState.Comparando(SMOObject, DbObjectTypes.UserDefinedFunction);
                }
                Log.AddMessage(StageName + ", Comparar finalizado", StageName);
                SyncState.StopWorking(WorkType.Preparation);
            });
        }

        public override Task UpdateTarget()
        {
            return new Task(() => {
                base.UpdateTarget();
                foreach (DbObjectToModify dbObject in ChangesList)
                {
                    GenerateUserDefinedFunction(dbObject);
                }
                Log.AddMessage(StageName + ", Actualizar finalizado", StageName);
                SyncState.StopWorking(WorkType.Working);
            });
        }

        /// <summary>
        /// Scripts one change and runs it on the target. A failure marks only this entry as Error,
        /// records the exception as an inconsistency, and lets UpdateTarget continue with the next
        /// entry.
        /// </summary>
        private void GenerateUserDefinedFunction(DbObjectToModify dbObject)
        {
            UserDefinedFunction Source = (UserDefinedFunction)dbObject.Objeto;
            StringCollection tSqlCreateSP = new StringCollection { ContextScript(false) };


            try
            {
                if (dbObject.Operacion == DbOperation.Delete)
                {
                    // A drop is scripted from the target's own function, found by name. If that
                    // function no longer exists, only the context script is executed.
                    UserDefinedFunction targetObj = ConnectionObject.TargetDb.UserDefinedFunctions.Cast<UserDefinedFunction>().Where(x => x.Name == Source.Name).FirstOrDefault();
                    if (targetObj != null)
                    {
                        Scripter scripter = new Scripter(ConnectionObject.TargetServer);
                        scripter.Options.IncludeIfNotExists = true;
                        scripter.Options.ScriptDrops = true;
                        UrnCollection urns = new UrnCollection();
                        urns.Add(targetObj.Urn);

                        IEnumerable<string> scripts = scripter.EnumScriptWithList(urns);
                        AddToScriptCollection(tSqlCreateSP, scripts);

                    }
                }
                else
                {
                    // Every other operation is scripted from the source server, so the target
                    // receives the source definition.
                    Scripter scripter = new Scripter(ConnectionObject.SourceServer);
                    scripter.Options.IncludeIfNotExists = true;
                    scripter.Options.ScriptDrops = true;
                    UrnCollection urns = new UrnCollection();
                    urns.Add(Source.Urn);
                    // ScriptDrops is still on: the drop script.
                    IEnumerable<string> dropScripts = scripter.EnumScriptWithList(urns);

                    scripter.Options.ScriptDrops = false;
                    UrnCollection createUrns = new UrnCollection();
                    createUrns.Add(Source.Urn);
                    // ScriptDrops is off: the create script.
                    IEnumerable<string> createScripts = scripter.EnumScriptWithList(createUrns);

                    // Add and Modify run the drop and then the create, so an existing function is
                    // replaced. The IncludeIfNotExists guard lets the drop pass when the function
                    // is absent.
                    if (dbObject.Operacion == DbOperation.Add || dbObject.Operacion == DbOperation.Modify)
                    {
                        AddToScriptCollection(tSqlCreateSP, dropScripts);
                        AddToScriptCollection(tSqlCreateSP, createScripts);
                    }
                    else
                        AddToScriptCollection(tSqlCreateSP, dropScripts);


                }

                // ExecuteNonQuery sends every collected script, with the context script first.
                // Finished is set only when the call returns without an exception.
                ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(tSqlCreateSP);
                dbObject.EstadoTarea = DbEstadoTarea.Finished;
                SyncState.Actualizando(Source, DbObjectTypes.UserDefinedFunction);
            }
            catch (Exception ex)
            {
                Log.AddMessage("Sincronizar", "GenerateUserDefinedFunction(" + dbObject.ObjectName + ")", ex, StageName);
                dbObject.UpdateError = ex;
                dbObject.EstadoValidar.AddInconsistencia("", "", ex);
                dbObject.EstadoTarea = DbEstadoTarea.Error;
            }


        }

    }
}
