/*
 * Synchronizes stored procedures, excluding system objects, from a source SQL Server database to a
 * target through SMO. Compare matches the two procedure lists by name: target-only procedures are
 * recorded as deletes, source-only ones as adds, and those present in both go to the base script
 * comparison. UpdateTarget walks ChangesList and, for each entry, builds a SQL batch scripted by
 * SMO and runs it on the target server. Both methods return tasks that have not been started.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.SqlServer.Management.Smo;

using EvvaRex.Modelos;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.DbTools
{
    public class DbToolsStage_StoredProcedure : SyncStageBase
    {
        public DbToolsStage_StoredProcedure(DbToolsConnectionObjects conn, IProgreso progreso)
        {
            Init(conn, "Procedimientos Alm.");

            this.SyncState.Progreso = progreso;
        }

        override public Task Compare()
        {
            // The task is created but never started here, so the caller must start it or the
            // comparison never runs.
            Task t = new Task(() =>
            {
                // Ejecute primero para actualizar todos wl tema
                base.Compare();

                // Refresca los procedimientos source y target
                ConnectionObject.SourceDb.StoredProcedures.Refresh();
                // Refresh reloads the collections from the servers, so procedures created or
                // dropped since the last load are seen.
                ConnectionObject.TargetDb.StoredProcedures.Refresh();
                // Todos los procedimientos source
                var TablasSource = ConnectionObject.SourceDb.StoredProcedures.Cast<StoredProcedure>().Where(x => !x.IsSystemObject).ToList();
                // Todos los procedimientos target
                var TablasTarget = ConnectionObject.TargetDb.StoredProcedures.Cast<StoredProcedure>().Where(x => !x.IsSystemObject).ToList();

                // Solo los nombres source
                List<string> SourceNames = TablasSource.Select(x => x.Name).ToList();
                // Solo los nombres target
                List<string> TargetNames = TablasTarget.Select(x => x.Name).ToList();

                // Procedimientos que solo existen en target
                var soloTarget = TablasTarget.Where(x => !SourceNames.Contains(x.Name)).ToList();
                // Procedimientos que solo existen en source
                var soloSource = TablasSource.Where(x => !TargetNames.Contains(x.Name)).ToList();

                // Only source procedures are counted, so target-only procedures that will be
                // deleted are not part of this total.
                SyncState.CantidadObjetosAnalizar = TablasSource.Count();

                // Borrado en target de los procedimientos que solo existen en target
                foreach (var writer in soloTarget)
                {
                    // The target procedure is passed as the object, with null in the first
                    // position, and GenerateStoredProcedure later reads its name to find it in the
                    // target.
                    AddToCambiosList(null, writer, DbOperation.Delete, DbObjectTypes.StoredProcedure);
                }

                // Agregar en target los procedimientos que solo existen en source
                foreach (var writer in soloSource)
                {
                    AddToCambiosList(null, writer, DbOperation.Add, DbObjectTypes.StoredProcedure);
                }

                // Comparar los que existen en ambas bases
                foreach (var writer in TablasSource)
                {
                    // Matching uses C# string equality on Name, which has no schema and is
                    // case-sensitive. Two procedures with the same name in different schemas are
                    // treated as the same, while names that differ only in case are treated as
                    // different.
                    var writerOtherDB = TablasTarget.Where(x => x.Name == writer.Name).FirstOrDefault();

                    if (writerOtherDB != null)
                        CompareSqlSmoObjectScripts(writer, writerOtherDB, DbObjectTypes.StoredProcedure);

                    // Progress is reported for every source procedure, whether or not it had a
                    // target counterpart.
                    SyncState.Comparando(writer, DbObjectTypes.StoredProcedure);
                }

                Log.AddMessage($"{StageName}. Comparar finalizado", StageName);
                SyncState.StopWorking(WorkType.Preparation);
            });

            return t;
        }

        override public Task UpdateTarget()
        {
            // Like Compare, this returns an unstarted task, and the base step runs inside it
            // before the change loop.
            Task t = new Task(() =>
            {
                base.UpdateTarget();

                // Actualizar la base target
                foreach (var objeto in ChangesList)
                {
                    GenerateStoredProcedure(objeto);
                }

                Log.AddMessage($"{StageName}. Actualizar finalizado", StageName);
                SyncState.StopWorking(WorkType.Working);
            });

            return t;
        }

        private void GenerateStoredProcedure(DbObjectToModify dbObject)
        {
            StoredProcedure source = (StoredProcedure)dbObject.Objeto;
            // Every batch begins with the context script, and the scripts appended below run after
            // it in a single ExecuteNonQuery call.
            StringCollection sqls = new StringCollection() { ContextScript(false) };

            try
            {
                if (dbObject.Operacion == DbOperation.Delete)
                {
                    //Borrar en target el procedimiento que solo existe en target
                    var t = ConnectionObject.TargetDb.StoredProcedures.Cast<StoredProcedure>().Where(x => x.Name == source.Name).FirstOrDefault();
                    // If the procedure is already gone from the target, only the context script is
                    // executed and the entry is still marked Finished.
                    if (t != null)
                    {
                        Scripter scripter = new Scripter(ConnectionObject.TargetServer);
                        // Combining IncludeIfNotExists with ScriptDrops wraps the DROP in an
                        // existence check, so the drop does not fail when the object is absent.
                        scripter.Options.IncludeIfNotExists = true;
                        scripter.Options.ScriptDrops = true;
                        UrnCollection URNCollection = new UrnCollection();
                        URNCollection.Add(t.Urn);
                        IEnumerable<string> sc = scripter.EnumScriptWithList(URNCollection);
                        AddToScriptCollection(sqls, sc);
                    }
                }
                else
                {
                    //Crear en target el procedimiento que solo existe en source
                    Scripter scripter_Source = new Scripter(ConnectionObject.SourceServer);
                    scripter_Source.Options.IncludeIfNotExists = true;
                    scripter_Source.Options.ScriptDrops = true;
                    UrnCollection URNCollection_Source = new UrnCollection();
                    URNCollection_Source.Add(source.Urn);
                    IEnumerable<string> scDrop_Source = scripter_Source.EnumScriptWithList(URNCollection_Source);

                    // The same URN collection is scripted a second time with drops turned off,
                    // which yields the CREATE script from the source definition.
                    scripter_Source.Options.ScriptDrops = false;
                    IEnumerable<string> scCreate_Source = scripter_Source.EnumScriptWithList(URNCollection_Source);

                    // Add and Modify both drop and then recreate. For an Add, the guarded drop
                    // finds nothing in the target, so only the create takes effect. Any other
                    // operation appends only the drop.
                    if (dbObject.Operacion == DbOperation.Add || dbObject.Operacion == DbOperation.Modify)
                    {
                        AddToScriptCollection(sqls, scDrop_Source);
                        AddToScriptCollection(sqls, scCreate_Source);
                    }
                    else
                        AddToScriptCollection(sqls, scDrop_Source);
                }


                ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sqls);

                dbObject.EstadoTarea = DbEstadoTarea.Finished;

                SyncState.Actualizando(source, DbObjectTypes.StoredProcedure);
            }
            catch (Exception ex)
            {
                // The exception is recorded on the entry rather than rethrown, so UpdateTarget's
                // loop continues with the next change.
                Log.AddMessage("Sincronizar", $"GenerateStoredProcedure({dbObject.ObjectName})", ex, StageName);

                dbObject.UpdateError = ex;
                dbObject.EstadoValidar.AddInconsistencia("", "", ex, default(TipoInconsistencia), default(GrupoInconsistencias));
                dbObject.EstadoTarea = DbEstadoTarea.Error;
            }
        }
    }
}
