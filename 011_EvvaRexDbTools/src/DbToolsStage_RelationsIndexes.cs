/*
 * Synchronizes the foreign keys and indexes of every non-system source table into the target
 * database through SQL Server SMO. Compare refreshes both table lists and then, table by table,
 * compares foreign keys and then indexes by name. It records Add, Delete or script-comparison
 * entries in the shared change list. UpdateTarget later works through that list, applying all
 * index entries before any foreign key entry. Both methods return a Task that is created but not
 * started, so the caller must start it, and Compare must have filled the change list before
 * UpdateTarget runs.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.DbTools
{
    public class DbToolsStage_RelationsIndexes : SyncStageBase
    {
        //constructor
        public DbToolsStage_RelationsIndexes(DbToolsConnectionObjects conn, EvvaRex.Modelos.Shared.Base.IProgreso progreso) 
        {
            Init(conn, "Indices y relaciones");
            this.SyncState.Progreso = progreso;
        }

        //objeto analizado
        private List<Table> _TablesToAnalize;
        /// <summary>
        /// Set through SetProperty, and each Compare run replaces the whole list rather than adding
        /// to it.
        /// </summary>
        public List<Table> TablesToAnalize
        {
            get { return _TablesToAnalize; }
            set
            { SetProperty(ref _TablesToAnalize, value); }
        }


        public override Task Compare()   
        {
            var t = new Task(() =>
            {
                base.Compare();
                // Both collections are refreshed so the enumeration and the target lookups below
                // see current tables rather than cached ones.
                ConnectionObject.SourceDb.Tables.Refresh();
                ConnectionObject.TargetDb.Tables.Refresh();
                SyncState.ResetState(ResetStateType.All);

                // Only source tables drive the comparison, so a table that exists only in the
                // target is never visited by this stage.
                TablesToAnalize = ConnectionObject.SourceDb.Tables.Cast<Table>().Where(x => x.IsSystemObject == false).ToList();
                // Two progress steps per table, because Comparando is called once after the
                // foreign keys and once after the indexes; for example, 12 user tables give 24.
                SyncState.CantidadObjetosAnalizar = TablesToAnalize.Count() * 2;

                //comparar fks e indices
                foreach (Table Tabla in TablesToAnalize)
                {
                    //comparar llaves foraneas de las tablas
                    Tabla.Indexes.Refresh();
                    // Refreshed before comparing so that ForeignKeys reflects current metadata
                    // rather than an earlier load.
                    Tabla.ForeignKeys.Refresh();
                    CompareForeignKeys(Tabla);

                    //actualizo el estado
                    SyncState.Comparando( Tabla, DbObjectTypes.Table);

                    //comparar indices de la tabla
                    CompareIndexes(Tabla);

                    //actualizo el estado
                    SyncState.Comparando( Tabla, DbObjectTypes.Table);
                }

                Log.AddMessage(StageName + ". comparar finalizado", StageName);

                // Reached only if no exception escapes the loop, since the compare helpers do not
                // catch their own errors.
                SyncState.StopWorking(WorkType.Preparation);
            });
            return t;
        }
        public override Task UpdateTarget() 
        {
            var t = new Task(() =>
            {
                base.UpdateTarget();
                //actualizar indices
                foreach (DbObjectToModify dbObject in ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Index).ToList())
                {
                    // The index query is copied with ToList before iterating, and every index
                    // entry is applied before any foreign key entry.
                    GenerateIndexes(dbObject);
                }

                //actualizar Integridad Referencial
                foreach (DbObjectToModify dbObject in ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.ForeignKey))
                {
                    // Each call catches its own failure and marks that entry, so one bad
                    // constraint does not stop the remaining ones.
                    GenerateForeigneKeys(dbObject);
                }

                Log.AddMessage("Integridad referencial actualizar finalizado", StageName);
                SyncState.StopWorking(WorkType.Working);
            });
            return t;
        }


        #region Relaciones
        /// <summary>
        /// Compares one table's foreign keys with those of the same-named target table, by
        /// constraint name only; if the target table is absent, nothing is recorded. Example:
        /// source {FK_A, FK_B} and target {FK_B, FK_C} yield Delete FK_C, Add FK_A, and script
        /// comparisons for FK_A and FK_B.
        /// </summary>
        public void CompareForeignKeys(Table source)
        {
            //obtencion de datos para la comparacion.
            var targetTable = GetTable(ConnectionObject.TargetDb, source.Name);

            if (targetTable != null)
            {
                List<ForeignKey> Source_Fks = source.ForeignKeys.Cast<ForeignKey>().ToList();
                List<ForeignKey> Target_Fks = targetTable.ForeignKeys.Cast<ForeignKey>().ToList();

                List<string> FkSourceNames = Source_Fks.Select(n => n.Name).ToList();
                List<string> FkTargetNames = Target_Fks.Select(n => n.Name).ToList();

                // Name matching uses List.Contains, which is case-sensitive ordinal string
                // equality, so FK_a and FK_A count as different constraints.
                List<ForeignKey> FKsNotIn_source = Target_Fks.Where(x => FkSourceNames.Contains(x.Name) == false).ToList();
                List<ForeignKey> FKsNotIn_Target = Source_Fks.Where(x => FkTargetNames.Contains(x.Name) == false).ToList();
                //comparacion de la fk
                foreach (ForeignKey fk in FKsNotIn_source)
                {
                    // Delete entries carry the target-side ForeignKey object but the source table
                    // as their parent.
                    AddToCambiosList(source, fk, DbOperation.Delete, DbObjectTypes.ForeignKey);
                }
                foreach (ForeignKey fk in FKsNotIn_Target)
                {
                    AddToCambiosList(source, fk, DbOperation.Add, DbObjectTypes.ForeignKey);
                }

                foreach (ForeignKey fk in Source_Fks)
                {
                    // Every source key is script-compared, including ones just marked Add, in
                    // which case the target argument is null.
                    CompareSqlSmoObjectScripts(fk, Target_Fks.Where(x => x.Name == fk.Name).FirstOrDefault(), DbObjectTypes.ForeignKey);
                }
            }
        }
        /// <summary>
        /// Builds one batch for a recorded key change and runs it on the target server. The batch
        /// holds a context statement, then the drop, and then, for Add or Modify, the create
        /// script.
        /// </summary>
        private void GenerateForeigneKeys(DbObjectToModify dbObject)
        {
            try
            {
                ForeignKey fk = (ForeignKey)dbObject.Objeto;

                System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection
                {
                    ContextScript(false)
                };

                Scripter scripter = new Scripter(ConnectionObject.SourceServer);
                // IncludeIfNotExists wraps the generated drop in an existence check, so it does
                // not fail when the constraint is absent on the target.
                scripter.Options.IncludeIfNotExists = true;
                scripter.Options.ScriptDrops = true;


                IEnumerable<string> dropScript = null;
                System.Collections.Specialized.StringCollection script = null;
                if (dbObject.Operacion == DbOperation.Delete)
                {
                    // The key being deleted came from the target list, so its drop statement is
                    // built by hand from the parent and constraint names instead of being scripted
                    // from the source server.
                    dropScript = new List<string>() { $"ALTER TABLE {dbObject.ObjetoParent} DROP CONSTRAINT {dbObject.ObjectName}" };
                    script = new System.Collections.Specialized.StringCollection();
                }
                else
                {
                    //alzamos el script de eliminacion de la FK en el target por si ya existia antes
                    dropScript = scripter.EnumScriptWithList(new UrnCollection() { fk.Urn });
                    scripter.Options.ScriptDrops = false;

                    //volvemos a agregar el FK
                    var script_create = scripter.EnumScriptWithList(new UrnCollection() { fk.Urn });
                    // The create text comes from fk.Script(), and the drop scripted above runs
                    // before it, so an existing constraint with that name is replaced.
                    script = fk.Script();
                }

                if (dbObject.Operacion == DbOperation.Add || dbObject.Operacion == DbOperation.Modify)
                {
                    AddToScriptCollection(sc, dropScript);
                    AddToScriptCollection(sc, script);
                }
                else
                {
                    AddToScriptCollection(sc, dropScript);
                }

                // The whole collection runs as one ExecuteNonQuery call on the target, with the
                // context statement first.
                ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sc);
                dbObject.EstadoTarea = DbEstadoTarea.Finished;
            }
            catch (Exception e)
            {
                Log.AddMessage("Sincronizar", "GenerateForeigneKeys(" + dbObject.ObjectName + ")", e, StageName);
                dbObject.UpdateError = e;
                dbObject.EstadoTarea = DbEstadoTarea.Error;
                // The inconsistency is labelled as parent.name; a null parent leaves only the
                // leading dot and the constraint name.
                dbObject.EstadoValidar.AddInconsistencia("", (dbObject.ObjetoParent?.ToString() + "." + dbObject.ObjectName), e);
            }
        }

        #endregion

        #region Indices
        /// <summary>
        /// Uses the same name-only comparison as CompareForeignKeys, but script comparison is done
        /// only for indexes present on both sides.
        /// </summary>
        public void CompareIndexes(Table source)
        {
            //obtencion de datos para la comparacion.
            var targetTable = GetTable(ConnectionObject.TargetDb, source.Name);

            if (targetTable != null)
            {
                // Refreshed again here, although Compare already refreshed the source indexes, so
                // a direct call also works on current metadata.
                source.Indexes.Refresh();
                targetTable.Indexes.Refresh();
                List<Index> Source_IX = source.Indexes.Cast<Index>().ToList();
                List<Index> Target_IX = targetTable.Indexes.Cast<Index>().ToList();

                List<string> IXSourceNames = Source_IX.Select(n => n.Name).ToList();
                List<string> IXTargetNames = Target_IX.Select(n => n.Name).ToList();

                List<Index> IXNotIn_source = Target_IX.Where(x => IXSourceNames.Contains(x.Name) == false).ToList();
                List<Index> IXNotIn_Target = Source_IX.Where(x => IXTargetNames.Contains(x.Name) == false).ToList();
                //comparacion de la IX
                foreach (Index ix in IXNotIn_source)
                {
                    // Delete entries hold the target's Index object, which is why GenerateIndexes
                    // scripts deletions against the target server.
                    AddToCambiosList(source, ix, DbOperation.Delete, DbObjectTypes.Index);
                }
                foreach (Index ix in IXNotIn_Target)
                {
                    AddToCambiosList(source, ix, DbOperation.Add, DbObjectTypes.Index);
                }

                foreach (Index IX in Source_IX)
                {
                    var indice = Target_IX.Where(x => x.Name == IX.Name).FirstOrDefault();
                    if (indice != null)
                        CompareSqlSmoObjectScripts(IX, indice, DbObjectTypes.Index);
                }
            }
        }
        /// <summary>
        /// Turns one recorded index change into a batch that starts with a context statement and
        /// runs it on the target; progress advances only when the batch succeeds.
        /// </summary>
        private void GenerateIndexes(DbObjectToModify dbObject)
        {
            try
            {
                Index index = (Index)dbObject.Objeto;
                System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection
                {
                    ContextScript(false)
                };

                if (dbObject.Operacion != DbOperation.Delete)
                {
                    // Add and Modify script from the source server: a drop guarded by an existence
                    // check, followed by the create, so an existing index with that name is
                    // rebuilt to match the source.
                    Scripter scripter = new Scripter(ConnectionObject.SourceServer);
                    scripter.Options.IncludeIfNotExists = true;
                    scripter.Options.ScriptDrops = true;

                    //buscamos el Script para eliminar el indice
                    var dropScript = scripter.EnumScriptWithList(new UrnCollection() { index.Urn });

                    //script para crear el Indice
                    scripter.Options.ScriptDrops = false;
                    var script_create = scripter.EnumScriptWithList(new UrnCollection() { index.Urn });
                    
                    // Any operation other than Add, Modify or Delete leaves only the context
                    // statement in the batch.
                    if (dbObject.Operacion == DbOperation.Add || dbObject.Operacion == DbOperation.Modify)
                    {
                        AddToScriptCollection(sc, dropScript);
                        AddToScriptCollection(sc, script_create);
                    }
                }
                else
                {
                    // Delete scripts against the target server, because the index object being
                    // removed came from there.
                    Scripter scripter = new Scripter(ConnectionObject.TargetServer);
                    scripter.Options.IncludeIfNotExists = true;
                    scripter.Options.ScriptDrops = true;

                    //buscamos el Script para eliminar el indice
                    var dropScript = scripter.EnumScriptWithList(new UrnCollection() { index.Urn });
                    AddToScriptCollection(sc, dropScript);
                }
                ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sc);
                dbObject.EstadoTarea = DbEstadoTarea.Finished;
                // Reached only after a successful execution; failed entries skip this progress
                // update.
                SyncState.Actualizando(index, DbObjectTypes.Index);
            }
            catch (Exception e)
            {
                // The parent is cast to Table so that its name can appear in the log text.
                Log.AddMessage("Sincronizar", "GenerateIndexes(" + dbObject.ObjectName + ") en " + ((Table)dbObject.ObjetoParent)?.Name, e, StageName);
                dbObject.EstadoValidar.AddInconsistencia("", "", e);
                dbObject.UpdateError = e;
                dbObject.EstadoTarea = DbEstadoTarea.Error;
            }
        }

        #endregion
    }
}
