/*
 * Compares the views of a source and a target SQL Server database through SMO, then scripts and
 * runs the changes on the target. Compare fills the base change list: target-only views are marked
 * for deletion, source-only views for addition, and matched pairs go to a script comparison.
 * UpdateTarget walks that list and GenerateViews runs one batch per entry on the target server.
 * Both public methods return tasks that are created but not started, so the caller must start
 * them.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.DbTools {


    public class DbToolsStage_Views : SyncStageBase {
        /// <summary>
        /// Passes the stage label to Init and keeps the progress reporter in the shared sync state
        /// used by the Comparando and Actualizando calls.
        /// </summary>
        public DbToolsStage_Views(DbToolsConnectionObjects conn, EvvaRex.Modelos.Shared.Base.IProgreso progreso) {
            Init(conn, "Vistas ");
            SyncState.Progreso = progreso;
        }

        public override Task Compare() {
            Task task = new Task(() => {
                base.Compare();
                // Both collections are refreshed so the comparison sees the current catalog
                // instead of objects SMO cached earlier.
                ConnectionObject.SourceDb.Views.Refresh();
                ConnectionObject.TargetDb.Views.Refresh();

               
                List<View> sourceViews, targetViews, deletedViews, newViews;
                // With a name set, at most one view per side is compared: the indexer is tried
                // first, then a case-insensitive scan, and system views are removed from the
                // result.
                if (!string.IsNullOrWhiteSpace(SpecificObjectName)) {
                    View sourceView = ConnectionObject.SourceDb.Views[SpecificObjectName];
                    if (sourceView == null) sourceView = ConnectionObject.SourceDb.Views.Cast<View>().FirstOrDefault(x => !x.IsSystemObject && x.Name.Equals(SpecificObjectName, StringComparison.OrdinalIgnoreCase));
                    if (sourceView?.IsSystemObject ?? false) sourceView = null;

                    View targetView = ConnectionObject.TargetDb.Views[SpecificObjectName];
                    if (targetView == null) targetView = ConnectionObject.TargetDb.Views.Cast<View>().FirstOrDefault(x => !x.IsSystemObject && x.Name.Equals(SpecificObjectName, StringComparison.OrdinalIgnoreCase));
                    if (targetView?.IsSystemObject ?? false) targetView = null;

                    sourceViews = sourceView != null ? new List<View> { sourceView } : new List<View>();
                    targetViews = targetView != null ? new List<View> { targetView } : new List<View>();
                } else {
                    sourceViews = ConnectionObject.SourceDb.Views.Cast<View>().Where(x => !x.IsSystemObject).ToList();
                    targetViews = ConnectionObject.TargetDb.Views.Cast<View>().Where(x => !x.IsSystemObject).ToList();
                }
                var SourceNames = sourceViews.Select(x => x.Name).ToList();
                var TargetNames = targetViews.Select(x => x.Name).ToList();

                // Lists are matched on Name with exact, case-sensitive comparison; for example
                // source {A, B} and target {B, C} mark C for deletion, A for addition and compare
                // only B.
                deletedViews = targetViews.Where(x => !SourceNames.Contains(x.Name)).ToList();
                newViews = sourceViews.Where(x => !TargetNames.Contains(x.Name)).ToList();

                // The progress total counts source views only, matching the one Comparando call
                // per source view below.
                SyncState.CantidadObjetosAnalizar = sourceViews.Count();

                foreach (var item in deletedViews) {
                    AddToCambiosList(null, item, DbOperation.Delete, DbObjectTypes.View);
                }
                foreach (var item in newViews) {
                    AddToCambiosList(null, item, DbOperation.Add, DbObjectTypes.View);
                }
                foreach (var view in sourceViews) {
                    View targetSP = targetViews.Where(x => x.Name == view.Name).FirstOrDefault();
                    if (targetSP != null) CompareSqlSmoObjectScripts(view, targetSP, DbObjectTypes.View);
                    SyncState.Comparando(view, DbObjectTypes.View);
                }

                Log.AddMessage(StageName + ", Comparar finalizado", StageName);
                SyncState.StopWorking(WorkType.Preparation);
            });
            return task;
        }




        public override Task UpdateTarget() {
            Task task = new Task(() => {
                base.UpdateTarget();

                foreach (DbObjectToModify item in ChangesList) {
                    GenerateViews(item);
                }
                Log.AddMessage(StageName + ", Actualizar finalizado", StageName);
                SyncState.StopWorking(WorkType.Working);
            });
            return task;

        }

        /// <summary>
        /// Builds one batch per change, starting with the context script, and runs it on the
        /// target. Any exception is recorded on the entry as Error instead of escaping, so
        /// UpdateTarget carries on with the next view.
        /// </summary>
        private void GenerateViews(DbObjectToModify dbObject) {
            try {
                StringCollection sc = new StringCollection { ContextScript(false) };
                View Source = ((View)dbObject.Objeto);
                
                if (dbObject.Operacion == DbOperation.Delete) {
                    View modifyView = ConnectionObject.TargetDb.Views.Cast<View>().Where(x => x.Name == Source.Name).FirstOrDefault();
                    // Si viene delete no se compara porque se eliminaria del backup
                    if (modifyView != null) {                        
                        // The drop is scripted from the target's own view with an existence check.
                        // When the view is already gone, only the context script runs and the
                        // entry is still marked Finished.
                        Scripter scrp = new Scripter(ConnectionObject.TargetServer) {
                            Options = { IncludeIfNotExists = true, ScriptDrops = true }
                        };
                        UrnCollection urns = new UrnCollection { modifyView.Urn };
                        IEnumerable<string> scripts = scrp.EnumScriptWithList(urns);
                        AddToScriptCollection(sc, scripts);
                    }
                    
                } else {
                    // One scripter produces both scripts, first with ScriptDrops on and then
                    // switched off for the create, so the order of these calls matters.
                    Scripter scr = new Scripter(ConnectionObject.SourceServer) {
                        Options = { IncludeIfNotExists = true, ScriptDrops = true }
                    };
                    UrnCollection scriptConstraints = new UrnCollection { Source.Urn };
                    var dropScript = scr.EnumScriptWithList(scriptConstraints);
                    
                    scr.Options.ScriptDrops = false; 
                    UrnCollection dropConstraints = new UrnCollection { Source.Urn };
                    var createScript = scr.EnumScriptWithList(dropConstraints);
                    // Add and Modify both get the drop followed by the create; any other operation
                    // gets only the drop.
                    if (dbObject.Operacion == DbOperation.Add || dbObject.Operacion == DbOperation.Modify) {
                        AddToScriptCollection(sc, dropScript);
                        AddToScriptCollection(sc, createScript);
                    } else {
                        AddToScriptCollection(sc, dropScript);
                    }
                }
                ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sc);
                dbObject.EstadoTarea = DbEstadoTarea.Finished;
                SyncState.Actualizando(Source, DbObjectTypes.View);
            }
            catch (Exception ex) {
                Log.AddMessage("Sincronizar", "GenerateViews(" + dbObject.ObjectName + ")", ex, StageName);
                dbObject.UpdateError = ex;
                dbObject.EstadoTarea = DbEstadoTarea.Error;
            }
        }   
    }
}
