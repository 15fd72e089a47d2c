/*
 * Synchronizes tables and their columns from a source SQL Server database to a target through SMO,
 * in two phases that share this instance's state. Compare pairs tables by exact name and columns
 * by case-insensitive name. It adds table and column entries to ChangesList, collects per-table
 * change levels in TablesToModify and gathers default changes in DefaultChanges. UpdateTarget
 * consumes all of that, so Compare must finish first. It then applies changes in a fixed order:
 * defaults, table rebuilds, in-place alters, per-table column add/drop/rename/alter with one final
 * Alter, and last whole-table creates and drops. Both phases return an unstarted Task that the
 * caller has to start.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.DbTools.DbFuncs;

namespace EvvaRex.DbTools
{

    public class DbToolsStage_Tables_New : SyncStageBase
    {

        /// <summary>
        /// The progress sink is kept on SyncState, which both phases use to report each table or
        /// column they compare or update.
        /// </summary>
        public DbToolsStage_Tables_New(DbToolsConnectionObjects conn, IProgreso progreso)
        {
            Init(conn, "Tablas y Columnas");
            SyncState.Progreso = progreso;
        }

        #region Propiedades
        /// <summary>
        /// One entry per target table that has at least one changed column, carrying Modify or
        /// ModifyAdvanced. UpdateTarget uses it to choose between a rebuild and an in-place alter.
        /// It is created lazily in CompareColumns, so it stays null until a column pair is
        /// compared, and it is never cleared, so entries accumulate across Compare calls on the
        /// same instance.
        /// </summary>
        private List<TableToModify> TablesToModify { get; set; }
        /// <summary>
        /// Default changes returned by GetColumnChanges for every table pair compared; UpdateTarget
        /// passes them to DbFuncs.UpdateColumns before any other change.
        /// </summary>
        private List<ColumnChanges> DefaultChanges { get; set; }

        /// <summary>
        /// Static, so one value is shared by every instance. Compare overwrites it with the target
        /// database collation before any columns are compared, and CompareColumns hands it to
        /// GetColumnChanges.
        /// </summary>
        private static string DefaultTargetDatabaseCollation = "";

        #endregion

        #region Compare

        /// <summary>
        /// Builds, without starting it, a task that fills ChangesList with table Add/Delete entries
        /// and column entries. Collections are refreshed first so that the comparison sees the
        /// current server state and not cached SMO objects.
        /// </summary>
        public override Task Compare()
        {
            var task = new Task(() =>
            {
                base.Compare();

                //limpio las colecciones
                ConnectionObject.SourceDb.Tables.Refresh();
                ConnectionObject.TargetDb.Tables.Refresh();
                // Captured here because CompareColumns needs it for every table pair inside the
                // loop below.
                DefaultTargetDatabaseCollation = ConnectionObject.TargetDb.Collation;

                var listaSource = ConnectionObject.SourceDb.Tables.Cast<Table>().ToList();
                var listaTarget = ConnectionObject.TargetDb.Tables.Cast<Table>().ToList();

                // With a specific object name, both lists are narrowed to that exact table name. A
                // table that exists on only one side is then still reported as added or deleted.
                if (!SpecificObjectName.IsNullOrEmptyOrWhiteSpace())
                {
                    listaSource = listaSource.Where(x => x.Name == SpecificObjectName).ToList();
                    listaTarget = listaTarget.Where(x => x.Name == SpecificObjectName).ToList();
                }

                Table TablaDestino = null;
                // The expected count is the number of source tables, although target tables are
                // reported again in the second pass.
                SyncState.CantidadObjetosAnalizar = listaSource.Count;
                foreach (Table TablaOrigen in listaSource)
                {
                    TablaOrigen.Columns.Refresh();
                    SyncState.Comparando(TablaOrigen, DbObjectTypes.Table);

                    // Table names match exactly and case-sensitively here, unlike columns. A
                    // source table with no target match becomes a whole-table Add; otherwise its
                    // columns are compared.
                    TablaDestino = listaTarget.Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();
                    if (TablaDestino == null)
                        AddToCambiosList(null, TablaOrigen, DbOperation.Add, DbObjectTypes.Table);
                    else
                    {
                        TablaDestino.Columns.Refresh();
                        CompareColumns(TablaOrigen, TablaDestino);
                    }
                }

                // Second pass: a target table with no source table of the same exact name becomes
                // a Delete entry. Tables found on both sides were already handled in the first
                // loop.
                foreach (Table TablaDestino1 in listaTarget)
                {
                    SyncState.Comparando(TablaDestino1, DbObjectTypes.Table);
                    TablaDestino = listaSource.Where(x => x.Name == TablaDestino1.Name).FirstOrDefault();
                    if (TablaDestino == null)
                        AddToCambiosList(null, TablaDestino1, DbOperation.Delete, DbObjectTypes.Table);
                }

                Log.AddMessage("Comparar tablas / columnas Finalizado ", StageName);
                SyncState.StopWorking(WorkType.Preparation);
            });
            return task;
        }

        /// <summary>
        /// Builds source/target column pairs for one table and turns each pair into a change entry.
        /// It also feeds TablesToModify, which drives rebuild-or-alter in UpdateTarget, and
        /// DefaultChanges.
        /// </summary>
        public void CompareColumns(Table TablaOrigen, Table TablaDestino)
        {

            List<SMOObjectCompareContainer> cambios = new List<SMOObjectCompareContainer>();

            var ciDestino = TablaDestino.Columns.Cast<Column>().ToList();
            var ciOrigen = TablaOrigen.Columns.Cast<Column>().ToList();

            TablesToModify = TablesToModify ?? new List<TableToModify>();
            DefaultChanges = DefaultChanges ?? new List<ColumnChanges>();

            // Every source column gets a pair whose target is its case-insensitive match or null.
            // For example, source {Id, Name} against target {id, Old} gives (Id, id), (Name,
            // null), and then (null, Old) from the loop below.
            foreach (Column ColOrigen in TablaOrigen.Columns)
            {
                Column ColDest = ciDestino.Where(x => x.Name.ToLower() == ColOrigen.Name.ToLower()).FirstOrDefault();
                cambios.Add(new SMOObjectCompareContainer(ColOrigen, ColDest));
            }

            // Only target columns with no case-insensitive source match are added here, so a
            // column present on both sides is never paired twice.
            foreach (Column ColDest in ciDestino)
            {
                var colSource = ciOrigen.Where(x => x.Name.ToLower() == ColDest.Name.ToLower()).FirstOrDefault();
                if (colSource == null)
                    cambios.Add(new SMOObjectCompareContainer(null, ColDest));
            }

            DefaultChanges.AddRange(GetColumnChanges(TablaOrigen, TablaDestino, DefaultTargetDatabaseCollation));

            foreach (var cambio in cambios)
            {
                // A null target means the column exists only in the source. The Add entry carries
                // the source column with the target table as its parent.
                if (cambio.Target == null)
                {
                    AddToCambiosList(TablaDestino, (Column)cambio.Source, DbOperation.Add, DbObjectTypes.Column);
                    continue;
                }

                // For Delete entries the stored object is the target column, not a source column;
                // UpdateTarget relies on this when it drops it.
                if (cambio.Source == null)
                {
                    AddToCambiosList(TablaDestino, (Column)cambio.Target, DbOperation.Delete, DbObjectTypes.Column);
                    continue;
                }

                // Pairs were matched case-insensitively, so names that still differ only differ in
                // letter case. For example, source OrderId against target orderid becomes a Rename
                // entry and no other property of the pair is compared.
                if (((Column)cambio.Source).Name != ((Column)cambio.Target).Name)
                {
                    AddToCambiosList(TablaDestino, (Column)cambio.Source, DbOperation.Rename, DbObjectTypes.Column);
                    continue;
                }

                var res = CompareColumn((Column)cambio.Source, (Column)cambio.Target);
                if (res != DbOperation.NoChanges)
                {
                    // One entry per table: the first column change sets the table's Operacion,
                    // and a later ModifyAdvanced column on a table already listed as Modify
                    // raises it. The lookup is by source table name while the stored Tabla is
                    // the target table; both share the name here.
                    var tabla = TablesToModify.Where(x => x.Tabla.Name == TablaOrigen.Name).FirstOrDefault();
                    if (tabla == null)
                    {
                        TablesToModify.Add(new TableToModify()
                        {
                            Tabla = TablaDestino,
                            Operacion = res
                        });
                    }
                    else if (res == DbOperation.ModifyAdvanced)
                        tabla.Operacion = res;

                    // Each side's add-column script is stored on the entry next to the change, so
                    // the two definitions can be compared as text.
                    var dbObject = AddToCambiosList(TablaDestino, (Column)cambio.Source, res, DbObjectTypes.Column);
                    dbObject.SourceScript = StringCollectionToString(ColumnHelper.AddColumnScript((Column)cambio.Source));
                    dbObject.TargetScript = StringCollectionToString(ColumnHelper.AddColumnScript((Column)cambio.Target));
                }
            }
        }

        /// <summary>
        /// Classifies one matched column pair. NoChanges is returned when type name, default,
        /// identity, nullability, length, precision and scale all agree. Otherwise the result is
        /// ModifyAdvanced when the change needs the table rebuilt, else Modify.
        /// </summary>
        private DbOperation CompareColumn(Column ColumnaOrigen, Column ColumnaDestino)
        {

            bool columnaIdentidadDistinta;
            // Properties are read by name and cast straight to bool, int or string, so each must
            // exist and hold that type on both columns.
            columnaIdentidadDistinta = (bool)ColumnaOrigen.Properties["Identity"].Value != (bool)ColumnaDestino.Properties["Identity"].Value;

            if ((string)ColumnaOrigen.Properties["DataType"].Value != (string)ColumnaDestino.Properties["DataType"].Value ||
                !IsDefaultOk(ColumnaOrigen, ColumnaDestino) ||
                columnaIdentidadDistinta ||
                (bool)ColumnaOrigen.Properties["Nullable"].Value != (bool)ColumnaDestino.Properties["Nullable"].Value ||
                (int)ColumnaOrigen.Properties["Length"].Value != (int)ColumnaDestino.Properties["Length"].Value ||
                !CollationOk(ColumnaDestino) ||
                (int)ColumnaOrigen.Properties["NumericPrecision"].Value != (int)ColumnaDestino.Properties["NumericPrecision"].Value ||
                (int)ColumnaOrigen.Properties["NumericScale"].Value != (int)ColumnaDestino.Properties["NumericScale"].Value)
            {
                // A differing source column that is in the primary key, or that gains identity,
                // needs a table rebuild. For example, a nullable change on a primary-key Id gives
                // ModifyAdvanced. Widening a non-key varchar from 50 to 100 gives Modify.
                if (ColumnaOrigen.InPrimaryKey || (ColumnaOrigen.Identity && !ColumnaDestino.Identity))
                {
                    return DbOperation.ModifyAdvanced;
                }
                else
                {
                    return DbOperation.Modify;
                }
            }
            else
                return DbOperation.NoChanges;
        }

        /// <summary>
        /// Compares default-constraint text after TrimParentesis and lower-casing. A column with no
        /// default constraint yields null through the null-conditional chain.
        /// </summary>
        private bool IsDefaultOk(Column colOrigen, Column colDestino)
        {
            var defaultOrigen = colOrigen.DefaultConstraint?.Text.TrimParentesis().ToLower();
            var defaultDestino = colDestino.DefaultConstraint?.Text.TrimParentesis().ToLower();

            return EvaluarDefaultConstraintText(defaultOrigen, defaultDestino);

            // Equal texts, including both null, match. A missing default also matches a default
            // whose normalized text is "null", in either direction. Any other difference counts as
            // changed.
            bool EvaluarDefaultConstraintText(string origen, string destino)
            {
                if (origen == destino)
                    return true;
                else if (origen == null && destino == null)
                    return true;
                else if (origen == null && destino == "null")
                    return true;
                else if (origen == "null" && destino == null)
                    return true;
                else
                    return false;
            }
        }

        private bool CollationOk(Column ColumnaDestino)
        {
            //Por ahora no verifico collation , dado que de no estar configurado el motor con collation case sensitive
            //siempre una base nueva sin dependencias genera un collation Case Insensitive.
            return true;
        }

        #endregion

        #region UpdateTarget

        /// <summary>
        /// Builds, without starting it, a task that applies the differences Compare gathered.
        /// Rebuilds run before simple alters, which run before per-table column add/drop/rename,
        /// and whole-table creates and drops come last.
        /// </summary>
        public override Task UpdateTarget()
        {

            var task = new Task(() =>
            {
                base.UpdateTarget();

                // Default changes are applied before any table is rebuilt or altered.
                DbFuncs.UpdateColumns(DefaultChanges, ConnectionObject.TargetContext, SyncState.Progreso);

                TablesToModify = TablesToModify ?? new List<TableToModify>();

                // Entries are split by the level CompareColumns assigned: ModifyAdvanced tables
                // are dropped and recreated, Modify tables are altered in place.
                List<TableToModify> TablesToRecreate = TablesToModify.Where(x => x.Operacion == DbOperation.ModifyAdvanced).ToList();
                List<TableToModify> TablesToModifySimple = TablesToModify.Where(x => x.Operacion == DbOperation.Modify).ToList();

                //elimino de la lista las tablasModificadas para DROP y CREATE de la lista de modificados simples.
                foreach (TableToModify TablaSimple in TablesToModifySimple.ToList())
                {
                    var tabla = TablaSimple.Tabla.Name;
                    // The lookup is by table name, so a table listed under both levels is only
                    // rebuilt; the rebuild already recreates it with every column from the source.
                    TableToModify tablaToRemove = TablesToRecreate.Where(x => x.Tabla.Name == tabla).FirstOrDefault();
                    if (tablaToRemove != null)
                        TablesToModifySimple.Remove(TablaSimple);
                }

                // Tables touched by marked column Add, Delete or Rename entries. Each projected
                // item carries the entry's parent table, which is the target table set in
                // CompareColumns.
                List<TableToModify> AffectedTables = ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Column &&
                (x.Operacion == DbOperation.Add || x.Operacion == DbOperation.Delete || x.Operacion == DbOperation.Rename) && x.MarkForUpgrade)
                    .Select(s => new TableToModify()
                    {
                        Tabla = (Table)s.ObjetoParent,
                        Operacion = s.Operacion
                    }).Distinct().ToList();

                // Every marked column entry, of any operation; the per-table loop below filters
                // it.
                List<DbObjectToModify> UpdateColumn = ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Column && x.MarkForUpgrade).ToList();

                // Rebuilds run before simple alters and before column add, drop and rename, and
                // every column change of a rebuilt table is then marked finished, or Error when
                // the rebuild failed.
                foreach (TableToModify Tabla in TablesToRecreate)
                {
                    // Refreshed so that the rebuild starts from the table's current server state.
                    Tabla.Tabla.Refresh();
                    // A failed rebuild marks every column entry of that table Error, whether or
                    // not it was marked for upgrade; success marks them all Finished.
                    if (ModifyTableDropCreate(Tabla.Tabla).TieneInconsistencias)
                        ChangesList.Where(x => x.ObjetoParent != null && ((Table)x.ObjetoParent).Name == Tabla.Tabla.Name && x.TipoObjeto == DbObjectTypes.Column).ToList().ForEach(x => x.EstadoTarea = DbEstadoTarea.Error);
                    else
                        SetTablesOfColumnAsUpgraded(Tabla.Tabla);
                }

                // ModifyTableSimple logs and records its own Alter failure. Its returned state is
                // not read here, and the table's column entries are then marked Finished.
                foreach (TableToModify Tabla in TablesToModifySimple)
                {
                    ModifyTableSimple(Tabla.Tabla);
                    SetTablesOfColumnAsUpgraded(Tabla.Tabla);
                }

                foreach (var TableToAddDeleteColumn in AffectedTables)
                {
                    // Modify entries are included as well, so a table that also gains, loses or
                    // renames a column has its property changes applied in the same Alter below.
                    var operations = UpdateColumn.Where(x => ((Table)x.ObjetoParent).Name == TableToAddDeleteColumn.Tabla.Name && x.TipoObjeto == DbObjectTypes.Column &&
                        (x.Operacion == DbOperation.Add
                        || x.Operacion == DbOperation.Delete
                        || x.Operacion == DbOperation.Rename
                        || x.Operacion == DbOperation.Modify) && x.MarkForUpgrade).ToList();

                    // The table is re-read from the target by exact name, so it reflects tables
                    // recreated by the rebuild loop above.
                    Table TablaTarget = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TableToAddDeleteColumn.Tabla.Name).FirstOrDefault();
                    foreach (var operation in operations)
                    {
                        try
                        {
                            var TmpColumn = operation.Objeto as Column;
                            // The target column is matched case-insensitively. For Add it is
                            // normally null, and for Rename it is the differently cased column.
                            var targetColumn = TablaTarget.Columns.Cast<Column>().Where(x => x.Name.ToLower() == TmpColumn.Name.ToLower()).FirstOrDefault();

                            switch (operation.Operacion)
                            {
                                case DbOperation.Modify:
                                    // AlterColumn only sets SMO properties on the target column;
                                    // they reach the server in TablaTarget.Alter() after the loop.
                                    AlterColumn(TmpColumn, targetColumn);
                                    break;

                                case DbOperation.Add:
                                    try
                                    {
                                        // CreateColumn runs its script on the server at once. The
                                        // table is then refreshed, so later operations in this
                                        // loop see the new column.
                                        CreateColumn(TmpColumn);
                                        //after each add, table is refreshed.
                                        TablaTarget.Refresh();
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.AddMessage("Sincronizar", "DbOperation.Add(" + TablaTarget.Name + "." + TmpColumn.Name + ")", ex, StageName + " -> " + TablaTarget.Name);
                                        operation.EstadoTarea = DbEstadoTarea.Error;
                                        operation.UpdateError = ex;
                                        // Continue skips SetColumnAsUpgraded, so a failed add
                                        // stays in the Error state with its exception attached.
                                        continue;
                                    }
                                    break;

                                case DbOperation.Delete:
                                    // Constraints that use the column are dropped on the server
                                    // now. The column itself is only marked, and is dropped when
                                    // TablaTarget.Alter() runs.
                                    if (targetColumn != null)
                                    {
                                        DropColumnConstraints((Table)(targetColumn).Parent, targetColumn);
                                        targetColumn.MarkForDrop(true);
                                    }
                                    break;

                                case DbOperation.Rename:
                                    // The target column found case-insensitively is renamed to the
                                    // source spelling, for example orderid to OrderId.
                                    TablaTarget.Columns.Cast<Column>().Where(x => x.Name.ToLower() == TmpColumn.Name.ToLower()).FirstOrDefault().Rename(TmpColumn.Name);
                                    break;
                            }

                            SetColumnAsUpgraded(TmpColumn);
                        }
                        catch (Exception ex)
                        {
                            // Other failures are only logged; the entry is neither marked Error
                            // nor Finished by this catch.
                            Log.AddMessage("Sincronizar", StageName, ex, StageName);
                        }
                    }

                    try
                    {
                        // One Alter per table sends every pending change made above: property
                        // alters and drops marked with MarkForDrop.
                        TablaTarget.Alter();
                    }
                    catch (Exception Ex)
                    {
                        Log.AddMessage("Sincronizar", StageName, Ex, StageName);
                        // If Alter fails, every operation of this table is set to Error, including
                        // ones SetColumnAsUpgraded already handled.
                        foreach (var operation in operations)
                        {
                            operation.EstadoTarea = DbEstadoTarea.Error;
                        }
                    }
                }

                // Whole-table creates and drops run last, each as a script on the target
                // connection. Each table succeeds or fails on its own: Finished plus progress, or
                // Error plus a log entry.
                foreach (DbObjectToModify ddbo in ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Table &&
                    (x.Operacion == DbOperation.Add || x.Operacion == DbOperation.Delete) && x.MarkForUpgrade).ToList())
                {
                    try
                    {
                        if (ddbo.Operacion == DbOperation.Add)
                            ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(CreateTableScript((Table)ddbo.Objeto));
                        else
                            ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(DropTableScript((Table)ddbo.Objeto));

                        ddbo.EstadoTarea = DbEstadoTarea.Finished;
                        SyncState.Actualizando(ddbo.Objeto, DbObjectTypes.Table);
                    }
                    catch (Exception ex)
                    {
                        Log.AddMessage("Sincronizar", "DeleteTable(" + ddbo.ObjectName + ")", ex, StageName);
                        ddbo.EstadoTarea = DbEstadoTarea.Error;
                    }
                }

                Log.AddMessage("Actualizar tablas / columnas Finalizado: ", StageName);
                SyncState.StopWorking(WorkType.Working);
            });

            return task;
        }

        /// <summary>
        /// Copies type, default, nullability, length, precision and scale from the source column
        /// onto the target SMO column when any compared property differs. Nothing reaches the
        /// server until the caller runs Alter on the table. Identity is compared but not copied
        /// here.
        /// </summary>
        public void AlterColumn(Column ColumnaOrigen, Column ColumnaDestino)
        {

            if ((string)ColumnaOrigen.Properties["DataType"].Value != (string)ColumnaDestino.Properties["DataType"].Value ||
                (bool)ColumnaOrigen.Properties["Identity"].Value != (bool)ColumnaDestino.Properties["Identity"].Value ||
                (bool)ColumnaOrigen.Properties["Nullable"].Value != (bool)ColumnaDestino.Properties["Nullable"].Value ||
                (int)ColumnaOrigen.Properties["Length"].Value != (int)ColumnaDestino.Properties["Length"].Value ||
                !CollationOk(ColumnaDestino) ||
                (int)ColumnaOrigen.Properties["NumericPrecision"].Value != (int)ColumnaDestino.Properties["NumericPrecision"].Value ||
                (int)ColumnaOrigen.Properties["NumericScale"].Value != (int)ColumnaDestino.Properties["NumericScale"].Value)
            {

                // Each property is assigned only when it differs, so unchanged properties are left
                // untouched on the SMO object.
                if (ColumnaDestino.DataType.SqlDataType != ColumnaOrigen.DataType.SqlDataType)
                    ColumnaDestino.DataType.SqlDataType = ColumnaOrigen.DataType.SqlDataType;

                if (ColumnaDestino.Default != ColumnaOrigen.Default)
                    ColumnaDestino.Default = ColumnaOrigen.Default;

                if (ColumnaDestino.Nullable != ColumnaOrigen.Nullable)
                    ColumnaDestino.Nullable = ColumnaOrigen.Nullable;

                if (ColumnaDestino.DataType.MaximumLength != ColumnaOrigen.DataType.MaximumLength)
                    ColumnaDestino.DataType.MaximumLength = ColumnaOrigen.DataType.MaximumLength;

                if (!CollationOk(ColumnaDestino))
                    ColumnaDestino.Collation = DbFuncs.DefaultCollation;

                if (ColumnaDestino.DataType.NumericPrecision != ColumnaOrigen.DataType.NumericPrecision)
                    ColumnaDestino.DataType.NumericPrecision = ColumnaOrigen.DataType.NumericPrecision;

                if (ColumnaDestino.DataType.NumericScale != ColumnaOrigen.DataType.NumericScale)
                    ColumnaDestino.DataType.NumericScale = ColumnaOrigen.DataType.NumericScale;
            }
        }

        /// <summary>
        /// Rebuilds one target table from its source definition. It drops the old table's column
        /// and table constraints, creates the new table, copies the data across, and swaps names.
        /// Then it scripts the source primary key onto the target. The parameter is the target
        /// table from TablesToModify; only its name is used to look up both sides. Failures are
        /// returned as inconsistencies on the state object.
        /// </summary>
        private EstadoProceso ModifyTableDropCreate(Table TablaOrigen)
        {
            var estado = new EstadoProceso(TablaOrigen);

            //Limpio Scripter para no tener errores de drop, create.
            StringCollection sCollection = new StringCollection { ContextScript(false) };

            //Obtengo las tablas de origen y destino
            Table TableFrom = ConnectionObject.SourceDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();
            // Both tables are looked up by exact name; the target may be missing, in which case
            // the constraint drops and data copy are skipped.
            Table TabDestino = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();

            //Quito de la tabla destino la relación con las tablas que tengan FK en ella.
            if (TabDestino != null)
            {
                //Quito las restricciones de las  columnas.
                foreach (Column cDest in TabDestino.Columns.Cast<Column>().ToList())
                {
                    // Non-key indexes, foreign keys and default constraints on every column are
                    // dropped on the server before the table is recreated.
                    DropColumnConstraints(TabDestino, cDest);
                }

                // Quito las relaciones de las FK en tabla destino
                DropTableConstraints(TabDestino);
                // Constraints were removed, so the base class is told to run the related stage
                // again.
                ReRunRelatedStage = true;
            }

            //Creación de la tabla según la tabla de Origen
            sCollection.Add(ContextScript(false));
            // The source table's create script is appended after the context scripts and executed
            // as one batch.
            foreach (string sc in CreateTableScript(TableFrom, true))
            {
                sCollection.Add(sc);
            }

            //Ejecutar los scripts de creación.
            try
            {
                ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sCollection);
            }
            catch (Exception ex)
            {
                Log.AddMessage("Sincronizar", $"CreateTable({sCollection})", ex, StageName);
                estado.AddInconsistencia("Indices y relaciones", "", ex, default(TipoInconsistencia), default(GrupoInconsistencias));
                // On failure the old table is left in place, without the constraints dropped
                // above, and the inconsistency is returned.
                return estado;
            }

            //Lo recreo desde el destino, para que el listado se actualice.
            ConnectionObject.TargetDb.Refresh();
            // Both refreshes are needed so that the table created above appears in the target
            // collection used by the next lookup.
            ConnectionObject.TargetDb.Tables.Refresh();

            //Creación de la tabla temporal para copiar los datos
            if (TabDestino != null)
            {
                try
                {
                    // The created table is looked up under the name ChangeTableNameToTemporalName
                    // gives for the target table. CopyData returns nothing if it is not found.
                    Table TablaTemporal = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == ChangeTableNameToTemporalName(TabDestino.Name)).FirstOrDefault();
                    StringCollection sc = new StringCollection { ContextScript(false) };

                    foreach (string scc in CopyData(TabDestino, TablaTemporal))
                    {
                        sc.Add(scc);
                    }

                    ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sc);

                    // The old table is dropped and the new one takes its name only after the copy
                    // batch succeeds.
                    ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault().Drop();
                    TablaTemporal.Rename(TablaOrigen.Name);
                }
                catch (Exception Ex)
                {
                    Log.AddMessage("Sincronizar", "DbToolsStage_Tables.ModifyTableDropCreate", Ex, StageName);
                    estado.AddInconsistencia("Sincronizar", "", Ex, default(TipoInconsistencia), default(GrupoInconsistencias));
                    ConnectionObject.TargetDb.Tables.Refresh();
                    // If the original table still exists, the half-built temporary table is
                    // dropped when found, leaving the target as it was before the copy.
                    if (ConnectionObject.TargetDb.Tables.Cast<Table>().Any(x => x.Name == TablaOrigen.Name))
                        ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == ChangeTableNameToTemporalName(TabDestino.Name)).FirstOrDefault()?.Drop();
                    return estado;
                }
            }

            // Traigo nuevamente la tabla fuente, porque se agrego al final de esta nueva indices/PK,
            // y no tendría porque estar por error siendo que reusa todo.
            TablaOrigen = GetTable(ConnectionObject.SourceDb, TablaOrigen.Name);
            // The source table is fetched and its indexes refreshed again before the primary key
            // is read.
            TablaOrigen.Indexes.Refresh();


            //Obtengo de la tabla origen el indice pk
            var index = TablaOrigen.Indexes.Cast<Index>().SingleOrDefault(i => i.IndexKeyType == IndexKeyType.DriPrimaryKey);
            var sCollection1 = new StringCollection { ContextScript(false) };
            // With no primary key only the context script is run, so the batch below does nothing
            // more.
            foreach (string sc in index?.Script() ?? new StringCollection())
            {
                sCollection1.Add(sc);
            }

            try
            {
                ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sCollection1);
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the returned state stays without inconsistencies.
                Log.AddMessage("Sincronizar", "DbToolsStage_Tables.ModifyTableDropCreate", ex, StageName);
            }

            return estado;
        }

        /// <summary>
        /// Drops, on the server and in this order, every non-key index and every foreign key of the
        /// table that lists the column by exact name, and then the column's default constraint.
        /// </summary>
        private void DropColumnConstraints(Table table, Column column)
        {
            //Eliminar las Constraint de las columnas que sean index
            var indexestable = table.Indexes.Cast<Index>().ToList();
            var indexesConColumn = indexestable.Where(i => i.IndexedColumns.Cast<IndexedColumn>().Select(s => s.Name).Contains(column.Name)).ToList();
            foreach (Index i in indexesConColumn)
            {
                // The primary key index is kept, so a rebuild or alter of a key column does not
                // drop it here.
                if (i.IndexKeyType != IndexKeyType.DriPrimaryKey)
                    i.Drop();
            }

            //Eliminar las Constraint de las columnas que sean Foreing Key
            var fkeyStable = table.ForeignKeys.Cast<ForeignKey>().ToList();
            var fkeyConColumn = fkeyStable.Where(i => i.Columns.Cast<ForeignKeyColumn>().Select(s => s.Name).Contains(column.Name)).ToList();
            foreach (ForeignKey item in fkeyConColumn)
            {
                item.Drop();
            }

            //Elimino la referencia a las constrain de los default.
            if (column.DefaultConstraint != null)
                column.DefaultConstraint.Drop();
        }

        /// <summary>
        /// Drops every foreign key defined on the table, then every foreign key in other tables
        /// that references it. The returned collection is the empty one created at the start.
        /// </summary>
        private StringCollection DropTableConstraints(Table tabla)
        {
            var dropScripts = new StringCollection();

            //Contemplo relaciones internas.
            Table tbl = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == tabla.Name).FirstOrDefault();
            // The table is re-read from the target by name and its foreign keys refreshed, so keys
            // dropped earlier are not dropped twice.
            tbl.ForeignKeys.Refresh();
            foreach (ForeignKey fk in tbl.ForeignKeys.Cast<ForeignKey>().ToList())
            {
                fk.Drop();
            }

            //Contemplo referencias externas.
            DataTable Dt = tbl.EnumForeignKeys();

            // EnumForeignKeys lists foreign keys that reference this table. Each row gives the
            // referencing table in column 1 and the constraint name in column 2. A key that cannot
            // be found is skipped.
            foreach (DataRow dr in Dt.Rows)
            {
                /* 0: Id, 1:Nombre Tabla, 2:Nombre Constraint, 3: Esquema, 4: Esquema Referenciado, 5:Referenciado*/
                Table t = GetTable(ConnectionObject.TargetDb, dr[1].ToString());
                ForeignKey fk = GetForeignkey(t, dr[2].ToString());
                if (fk != null)
                    fk.Drop();
            }
            return dropScripts;
        }

        /// <summary>
        /// Returns the context script followed by the drop script of the target table with the same
        /// name. When that table does not exist, only the context script is returned.
        /// </summary>
        public StringCollection DropTableScript(Table TableToDrop)
        {
            StringCollection sc = new StringCollection();
            sc.Add(ContextScript(false));
            Table TableToDeleteColumn = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TableToDrop.Name).FirstOrDefault();
            if (TableToDeleteColumn != null)
            {
                Scripter s = new Scripter(ConnectionObject.TargetServer)
                {
                    Options = GetScrpOptions()
                };
                // DriAll also scripts the table's constraints together with the drop.
                s.Options.ScriptDrops = true;
                s.Options.DriAll = true;
                UrnCollection urnCol = new UrnCollection();
                urnCol.Add(TableToDeleteColumn.Urn);

                foreach (string sScript in s.Script(urnCol))
                {
                    sc.Add(sScript);
                }

            }

            return sc;
        }

        /// <summary>
        /// Marks one column entry done under the key "Table.Column", for example "Orders.Total". On
        /// failure it logs and sets the entry to Error under the bare column name, and records an
        /// inconsistency on SyncState.EstadoValidar.
        /// </summary>
        private void SetColumnAsUpgraded(Column column)
        {
            try
            {
                var nameColumn = ((Table)column.Parent).Name + "." + column.Name;
                SetObjectAsUpgraded(nameColumn, DbObjectTypes.Column);
            }
            catch (Exception Ex)
            {
                Log.AddMessage("Sincronizar", ((Table)column.Parent).Name + "." + column.Name, Ex, StageName);
                SetObjectAsError(column.Name, DbObjectTypes.Column);
                SyncState.EstadoValidar.AddInconsistencia("", "", Ex, default(TipoInconsistencia), default(GrupoInconsistencias));
            }
        }

        /// <summary>
        /// Adds a source column to the target table with the same name by running its add-column
        /// script immediately. Nothing happens when that target table is missing.
        /// </summary>
        public void CreateColumn(Column ColOrigen)
        {
            EstadoProceso estado = new EstadoProceso();

            Table TablaTarget = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == ((Table)ColOrigen.Parent).Name).FirstOrDefault();
            if (TablaTarget != null)
            {
                TablaTarget.Columns.Refresh();
                // Exact-name check, so the column is only added when the target does not already
                // have it. Script failures are recorded in a local state object and rethrown to
                // the caller.
                if (TablaTarget.Columns.Cast<Column>().Where(x => x.Name == ColOrigen.Name).FirstOrDefault() == null)
                {
                    StringCollection sc = new StringCollection { ContextScript(false) };
                    foreach (String s in ColumnHelper.AddColumnScript(ColOrigen))
                    {
                        sc.Add(s);
                    }
                    try
                    {
                        ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sc);
                    }
                    catch (Exception Ex)
                    {
                        estado.AddInconsistencia("", $"DbToolsStage_Tables.{nameof(CreateColumn)}->{sc}", Ex, default(TipoInconsistencia), default(GrupoInconsistencias));
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Marks every column entry whose parent table has this name Finished and reports progress
        /// for each, regardless of MarkForUpgrade.
        /// </summary>
        private void SetTablesOfColumnAsUpgraded(Table Tabla)
        {
            var ListaCampos = ChangesList.Where(x => x.ObjetoParent != null && ((Table)x.ObjetoParent).Name == Tabla.Name && x.TipoObjeto == DbObjectTypes.Column).ToList();

            foreach (DbObjectToModify c in ListaCampos)
            {
                c.EstadoTarea = DbEstadoTarea.Finished;
                SyncState.Actualizando(c.Objeto, DbObjectTypes.Column);
            }
        }

        /// <summary>
        /// Alters in place every Modify column entry of one table, whether or not it is marked for
        /// upgrade. All property changes are sent in one Alter at the end; a failure there is
        /// logged and returned as an error inconsistency.
        /// </summary>
        private EstadoProceso ModifyTableSimple(Table TablaOrigen)
        {

            var estado = new EstadoProceso(TablaOrigen);

            //Obtengo las tablas de origen y destino
            Table TabOrigen = ConnectionObject.SourceDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();
            Table TabDestino = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();

            // Entries are matched on the parent table's name, so the entry's parent must be set
            // for every column entry in ChangesList.
            List<DbObjectToModify> lstColumns = ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Column && ((Table)x.ObjetoParent).Name == TabOrigen.Name && x.Operacion == DbOperation.Modify).ToList();
            if (lstColumns.Count() > 0)
            {
                foreach (DbObjectToModify dbo in lstColumns)
                {

                    //ColumnaReferencia son las columnas que estan en las pocisiones donde deben quedar##
                    var ColReferencia = dbo.Objeto as Column;
                    // Both columns are found by the exact name of the stored source column.
                    var ColDestino = TabDestino.Columns.Cast<Column>().Where(x => x.Name == ColReferencia.Name).FirstOrDefault();
                    var ColOrigen = TabOrigen.Columns.Cast<Column>().Where(x => x.Name == ColReferencia.Name).FirstOrDefault();

                    //Al modificar la columna destino, borro todas sus referencias.
                    DropColumnConstraints(TabDestino, ColDestino);
                    ReRunRelatedStage = true;

                    // A computed target column is dropped and re-added from the source script at
                    // once, not altered.
                    if (ColDestino.Computed)
                    {
                        ColDestino.Drop();
                        ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(ColumnHelper.AddColumnScript(ColOrigen));
                    }
                    else
                    {
                        // DataType and Default are copied unconditionally and take effect on the
                        // Alter below.
                        ColDestino.DataType = ColOrigen.DataType;
                        ColDestino.Default = ColOrigen.Default;

                        // Identity, with its seed and increment, is only switched on, never off.
                        if (!ColDestino.Identity && ColOrigen.Identity)
                        {
                            ColDestino.Identity = ColOrigen.Identity;
                            ColDestino.IdentityIncrement = ColOrigen.IdentityIncrement;
                            ColDestino.IdentitySeed = ColOrigen.IdentitySeed;
                        }

                        ColDestino.Nullable = ColOrigen.Nullable;

                        if (!CollationOk(ColDestino))
                            ColDestino.Collation = DbFuncs.DefaultCollation;
                    }
                }
                try
                {
                    TabDestino.Alter();
                }
                catch (Exception ex)
                {
                    Log.AddMessage("Actualizar base de datos", Errors.GENERAL_ErrorModificandoTablaSimple.Descripcion, ex, StageName);

                    estado.AddInconsistencia(
                        "Actualizar base de datos",
                        Errors.GENERAL_ErrorModificandoTablaSimple.Descripcion, ex, TipoInconsistencia.Error, default(GrupoInconsistencias));
                }
            }

            return estado;
        }

        /// <summary>
        /// Builds an INSERT ... SELECT that copies the columns present in both tables, matched by
        /// exact name and listed in source order, wrapped in IDENTITY_INSERT ON/OFF scripts for the
        /// target. A null target yields an empty collection.
        /// </summary>
        public StringCollection CopyData(Table source, Table target)
        {
            if (target != null)
            {
                StringCollection sc = new StringCollection();
                var identityOn = target.Columns.Cast<Column>().Where(x => x.Identity).Count() > 0;
                var columns = string.Empty;

                // For example, source (Id, Name, Old) against target (Id, Name, New) gives the
                // list "[Id],[Name]".
                foreach (Column column in source.Columns.Cast<Column>().ToList())
                {
                    Column Columnadestino = target.Columns.Cast<Column>().Where(x => x.Name == column.Name).FirstOrDefault();
                    if (Columnadestino != null)
                    {
                        if (string.IsNullOrEmpty(columns))
                            columns = QuoteName(column.Name);
                        else
                            columns = columns + "," + QuoteName(column.Name);
                    }
                }

                IdentityInsertScript(target, sc, IdentityInsertOptions.AddON);
                // The exclusive table lock held for the statement keeps the source rows from
                // changing while they are copied.
                sc.Add($"INSERT INTO dbo.{QuoteName(target.Name)} ({columns}) SELECT {columns} FROM dbo.{QuoteName(source.Name)} WITH (HOLDLOCK TABLOCKX)");
                IdentityInsertScript(target, sc, IdentityInsertOptions.AddOFF);

                return sc;
            }
            else
                return new StringCollection();
        }

        /// <summary>
        /// Closing brackets are doubled before the name is wrapped, so "a]b" becomes "[a]]b]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private ForeignKey GetForeignkey(Table Tabla, string Name)
        {
            // A null table yields null, and an unknown name yields null from FirstOrDefault.
            return Tabla?.ForeignKeys.Cast<ForeignKey>().Where(x => x.Name == Name).FirstOrDefault();
        }

        #endregion

    }

}
