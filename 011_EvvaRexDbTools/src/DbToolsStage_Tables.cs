/*
 * Compares the tables and columns of a source and a target SQL Server database through SMO, then
 * applies the chosen differences to the target. Compare pairs tables by exact name and columns by
 * case-insensitive name, and records Add, Delete, Rename, Modify or ModifyAdvanced entries in the
 * inherited ChangesList. UpdateTarget reads only the entries with MarkForUpgrade set. For
 * ModifyAdvanced columns it rebuilds the whole table with a data copy, and for Modify columns it
 * alters the table in place. It then applies the remaining column and table entries one at a time.
 * Both methods return tasks that have not been started, and both report progress through SyncState
 * and Log.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using EvvaRex.DbTools;
using Serilog;
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Base;
using System.Threading.Tasks;

namespace EvvaRex.DbTools
{
    /// <summary>
    /// Table and column stage of the sync. The base class supplies ConnectionObject, ChangesList,
    /// SyncState, Log and the helper methods used here.
    /// </summary>
    public class DbToolsStage_Tables : SyncStageBase
    {
        /// <summary>
        /// Static, so every instance shares it. Each run of Compare overwrites it with the target
        /// database collation.
        /// </summary>
        private static string DefaultTargetDatabaseCollation = "";
        /// <summary>
        /// Registers the stage under the name "Tablas y Columnas" and hands the progress reporter
        /// to SyncState before any work starts.
        /// </summary>
        public DbToolsStage_Tables(DbToolsConnectionObjects conn, IProgreso progreso)
        {
            Init(conn, "Tablas y Columnas");
            SyncState.Progreso = progreso;
        }

        /// <summary>
        /// Returns a Task built with new Task, so nothing runs until the caller calls Start. Any
        /// exception rethrown inside it faults that task.
        /// </summary>
        public override Task Compare()
        {
            Task T = new Task(() =>
            {
                base.Compare();
                
                try
                {
                    // Refreshing both collections makes the lists below reflect the current schema
                    // of each database instead of SMO's cached copy.
                    ConnectionObject.SourceDb.Tables.Refresh();
                    ConnectionObject.TargetDb.Tables.Refresh();
                    

                    DefaultTargetDatabaseCollation = ConnectionObject.TargetDb.Collation;
                    // The lists are materialised once. Both passes below search these snapshots,
                    // not the live SMO collections.
                    var TablasOrigen = ConnectionObject.SourceDb.Tables.Cast<Table>().ToList();
                    var TablasDestino = ConnectionObject.TargetDb.Tables.Cast<Table>().ToList();

                    Serilog.Log.Logger.Information("DbToolsStage_Tables.Compare: TablesOrigen={SourceCount}, TablesDestino={TargetCount}", TablasOrigen.Count, TablasDestino.Count);

                    // With a specific object name, both lists shrink to that exact name. The
                    // deletion pass then also considers only that table.
                    if (!SpecificObjectName.IsNullOrEmptyOrWhiteSpace())
                    {
                        TablasOrigen = TablasOrigen.Where(x => x.Name == SpecificObjectName).ToList();
                        TablasDestino = TablasDestino.Where(x => x.Name == SpecificObjectName).ToList();
                        Serilog.Log.Logger.Debug("DbToolsStage_Tables.Compare: Filtrado por objeto específico '{ObjectName}'", SpecificObjectName);
                    }

                    Table TablaDestino = null;
                    // The progress total counts source tables only, even though the second pass
                    // also reports each target table.
                    SyncState.CantidadObjetosAnalizar = TablasOrigen.Count;
                    foreach (Table TablaOrigen in TablasOrigen)
                    {
                  
                       // Source columns are refreshed before CompareColumns reads them. The target
                       // table's columns are refreshed only when a match exists.
                       TablaOrigen.Columns.Refresh();
                        SyncState.Comparando(TablaOrigen, DbObjectTypes.Table);
                        // The match is by exact, case-sensitive name. When no target table
                        // matches, the source table is queued as a table Add with no parent.
                        TablaDestino = TablasDestino.Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();
                        //Falta Tabla,
                        if (TablaDestino == null)
                            AddToCambiosList(null, TablaOrigen, DbOperation.Add, DbObjectTypes.Table);
                        else
                        {
                            // Matched tables go on to a column-by-column comparison, which adds
                            // its own entries to ChangesList.
                            TablaDestino.Columns.Refresh(); 
                            CompareColumns(TablaOrigen, TablaDestino);
                        }

                    }

                    

                    // Second pass: any target table without a source table of the same name
                    // becomes a table Delete. The TablaDestino variable is reused here to hold the
                    // source lookup result.
                    foreach (Table TablaDestino1 in TablasDestino)
                    {

                        SyncState.Comparando(TablaDestino1, DbObjectTypes.Table);
                        TablaDestino = TablasOrigen.Where(x => x.Name == TablaDestino1.Name).FirstOrDefault();

                        if (TablaDestino == null)
                            AddToCambiosList(null, TablaDestino1, DbOperation.Delete, DbObjectTypes.Table);
                    }

                    Log.AddMessage("Comparar tablas / columnas Finalizado ", StageName);
                    Serilog.Log.Logger.Information("DbToolsStage_Tables.Compare: Finalizado. Cambios detectados: {Count}", ChangesList?.Count ?? 0);
                    // The Preparation work state is closed only on the success path. Both catch
                    // blocks rethrow without closing it.
                    SyncState.StopWorking(WorkType.Preparation);
                }
                catch (System.InvalidOperationException ex) when (ex.Message.Contains("Colección modificada"))
                {
                    // This catch is chosen by the exception's message text and only changes what
                    // gets logged. Like the general catch below, it rethrows, so the task ends
                    // faulted.
                    Serilog.Log.Logger.Error(ex, "DbToolsStage_Tables.Compare: Colección modificada durante iteración");
                    Log.AddMessage("Error: Colección modificada", StageName, ex, StageName);
                    throw;
                }
                catch (Exception ex)
                {
                    Serilog.Log.Logger.Error(ex, "DbToolsStage_Tables.Compare: Error inesperado");
                    Log.AddMessage("Error en comparación de tablas", StageName, ex, StageName);
                    throw;
                }
            });

            return T;
        }

        /// <summary>
        /// Returns an unstarted Task. Order inside it: table rebuilds, then in-place alters, then
        /// per-column changes, then table creates and drops.
        /// </summary>
        public override Task UpdateTarget()
        {
            Task T = new Task(() =>
            {
                // The ModifyAdvanced list holds one TableToModify per marked entry. Each item
                // holds the entry's parent table, which CompareColumns set to the target table.
                base.UpdateTarget();
                //Agregar las nuevas Columnas
    
                var CopyTablesToModify = ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Column
                    && x.Operacion == DbOperation.ModifyAdvanced
                    && x.MarkForUpgrade == true).Select(s => new TableToModify() { Tabla = (Table)s.ObjetoParent, Operacion = s.Operacion }).Distinct().ToList();

                
               
               // Marked Modify column entries, projected to their parent tables in the same way as
               // the advanced list.
               var CopyTablesToModifySimple = ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Column
                    && x.Operacion == DbOperation.Modify
                    && x.MarkForUpgrade == true).Select(s => new TableToModify() { Tabla = (Table)s.ObjetoParent, Operacion = s.Operacion }).Distinct().ToList();

                
                //para no colgar el creador anterior a los resultados del creador Simple
                foreach (TableToModify copyTableToModifySimple in CopyTablesToModifySimple.ToList())
                {
                    // The simple list is walked through a ToList copy, so removing from it inside
                    // the loop does not break the enumeration. A table that also has a
                    // ModifyAdvanced entry is dropped from the simple list because the rebuild
                    // already covers all of its columns.
                    string NameCopySimple = copyTableToModifySimple.Tabla.Name;
                    var resCopyTablesToModify = CopyTablesToModify.Where(x => x.Tabla.Name == NameCopySimple).FirstOrDefault();
                    if (resCopyTablesToModify != null)
                        CopyTablesToModifySimple.Remove(copyTableToModifySimple);
                }
                
      

                // This list includes Modify as well as Add, Delete and Rename. A table altered by
                // ModifyTableSimple is therefore visited again below, where its Modify columns go
                // through AlterColumn.
                var TablesToAddDeleteColumn = ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Column
                    && (x.Operacion == DbOperation.Add || x.Operacion == DbOperation.Delete || x.Operacion == DbOperation.Modify || x.Operacion == DbOperation.Rename)
                    && x.MarkForUpgrade == true).Select(s => new TableToModify() { Tabla = (Table)s.ObjetoParent, Operacion = s.Operacion }).Distinct().ToList();

                // Every marked column entry, whatever its operation. The per-table loop below
                // filters it again by table name.
                var ItemToModify = ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Column && x.MarkForUpgrade == true).ToList();

                // A rebuild drops and recreates the table. After it, every column change of that
                // table is marked Finished, or Error when the rebuild failed.
                foreach (var TableToAddDeleteColumn in CopyTablesToModify )
                {
                    // ModifyTableDropCreate records an inconsistency on the failures it catches.
                    // When that happens, every column entry of the table is set to Error instead
                    // of Finished.
                    if (this.ModifyTableDropCreate(TableToAddDeleteColumn.Tabla).TieneInconsistencias)
                        this.ChangesList.Where(x => x.ObjetoParent != null && ((Table)x.ObjetoParent).Name == TableToAddDeleteColumn.Tabla.Name && x.TipoObjeto == DbObjectTypes.Column).ToList().ForEach(x => x.EstadoTarea = DbEstadoTarea.Error);
                    else
                        this.SetTablesOfColumnAsUpgraded(TableToAddDeleteColumn.Tabla);
                }

                foreach (TableToModify ColumnToAddDeleteModifyRename in CopyTablesToModifySimple)
                {
                   // Alters the table's Modify columns in place. Then every column entry of that
                   // table is set to Finished.
                   this.ModifyTableSimple(ColumnToAddDeleteModifyRename.Tabla);
                   this.SetTablesOfColumnAsUpgraded(ColumnToAddDeleteModifyRename.Tabla);
                };

                foreach (TableToModify TableToAddDeleteColumn in TablesToAddDeleteColumn)
                {
                    // Casts each entry's ObjetoParent to Table and matches it by the name of the
                    // table being processed.
                    var ColumnsToProcess = ItemToModify.Where(x => ((Table)x.ObjetoParent).Name == TableToAddDeleteColumn.Tabla.Name
                        && x.TipoObjeto == DbObjectTypes.Column
                        && (x.Operacion == DbOperation.Add || x.Operacion == DbOperation.Delete || x.Operacion == DbOperation.Rename || x.Operacion == DbOperation.Modify)
                        && x.MarkForUpgrade == true).ToList();

                    // The target table is fetched live from TargetDb by exact name. Changes queued
                    // on it below are sent in one Alter after the column loop.
                    Table TablaDestino = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TableToAddDeleteColumn.Tabla.Name).FirstOrDefault();

                    foreach (DbObjectToModify Item in ColumnsToProcess)
                    {
                        try
                        {
                            Column TmpColumn = Item.Objeto as Column;
                            // Case-insensitive match, consistent with how CompareColumns paired
                            // the columns.
                            Column ColDestino = TablaDestino.Columns.Cast<Column>().Where(x => x.Name.ToLower() == TmpColumn.Name.ToLower()).FirstOrDefault();

                            switch (Item.Operacion)
                            {
                                case DbOperation.Modify:
                                    // AlterColumn only sets properties on the SMO column. The
                                    // change reaches the server with the table Alter further down.
                                    this.AlterColumn(TmpColumn, ColDestino);
                                    break;
                                case DbOperation.Add:
                                    try
                                    {
                                        // CreateColumn runs its own ALTER script at once, unlike
                                        // the other cases. The refresh lets later lookups on this
                                        // table see the new column.
                                        this.CreateColumn(TmpColumn);
                                        TablaDestino.Refresh();
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.AddMessage("Sincronizar", "DbOperation.Add(" + TablaDestino.Name + "." + TmpColumn.Name + ")", ex, StageName + " -> " + TablaDestino.Name);
                                        Item.EstadoTarea = DbEstadoTarea.Error;
                                        Item.UpdateError = ex;
                                        // A failed add marks its entry Error and skips
                                        // SetColumnAsUpgraded for it through continue.
                                        continue;
                                    }
                                    break;
                                case DbOperation.Delete:
                                    if (ColDestino != null)
                                    {
                                        // Indexes, foreign keys and the default that use the
                                        // column are dropped first. MarkForDrop only queues the
                                        // column drop for the table Alter. If the column is
                                        // already gone, nothing is done here.
                                        this.DropColumnConstraints((Table)ColDestino.Parent, ColDestino);
                                        ColDestino.MarkForDrop(true);
                                    }
                                    break;
                                case DbOperation.Rename:
                                    // Renames pairs whose names differ only in case. For example,
                                    // source "Nombre" against target "NOMBRE" finds the target
                                    // column case-insensitively and renames it to "Nombre".
                                    TablaDestino.Columns.Cast<Column>().Where(x => x.Name.ToLower() == TmpColumn.Name.ToLower()).FirstOrDefault().Rename(TmpColumn.Name);
                                    break;
                            }

                            // Reached for every operation unless an exception occurs or the add
                            // failed. It marks the entry by its "table.column" key.
                            this.SetColumnAsUpgraded(TmpColumn);
                        }
                        catch (Exception ex)
                        {
                            // Errors here are only logged. The entry keeps its current state
                            // unless the table Alter below fails.
                            Log.AddMessage("Sincronizar", StageName, ex, StageName);
                        }
                    }

                    try
                    {
                        // Sends every queued AlterColumn change and column drop for this table in
                        // one call.
                        TablaDestino.Alter();
                    }
                    catch (Exception ex)
                    {
                        Log.AddMessage("Sincronizar", StageName, ex, StageName);
                        // If the Alter fails, all entries processed for this table are set to
                        // Error, including ones already marked as upgraded.
                        foreach (DbObjectToModify ItemError in ColumnsToProcess)
                            ItemError.EstadoTarea = DbEstadoTarea.Error;
                    }
                }

                // Whole-table creates and drops run last, after all column work. Each one executes
                // as its own batch, so a failure affects only that entry.
                foreach (DbObjectToModify fke in ChangesList.Where(x=>x.TipoObjeto==DbObjectTypes.Table
                    && (x.Operacion == DbOperation.Add || x.Operacion == DbOperation.Delete)
                    && x.MarkForUpgrade == true).ToList())
                {
                    try
                    {
                        if (fke.Operacion == DbOperation.Add)
                            ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(CreateTableScript((Table)fke.Objeto, false, false));
                        else   
                            ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(DropTableScript((Table)fke.Objeto));
                        
                        // Set to Finished only when the script ran without an exception.
                        fke.EstadoTarea = DbEstadoTarea.Finished;
                        this.SyncState.Actualizando(fke.Objeto, DbObjectTypes.Table);
                    }
                    catch (Exception ex)
                    {
                        Log.AddMessage("Sincronizar", "DeleteTable(" + fke.ObjectName + ")", ex, StageName);
                        fke.EstadoTarea = DbEstadoTarea.Error;
                    }
                }
                Log.AddMessage("Actualizar tablas / columnas Finalizado: ", StageName);
                // Closes the Working state once every group above has been attempted. Per-entry
                // failures are recorded on the entries rather than thrown.
                this.SyncState.StopWorking(WorkType.Working);
            });
            return T;
        }

        /// <summary>
        /// Builds pairs in order: each source column with its case-insensitive target match or
        /// null, then each target-only column with a null source. Every resulting entry uses the
        /// target table as its parent.
        /// </summary>
        public void CompareColumns(Table TablaOrigen, Table TablaDestino)
        {
            List<SMOObjectCompareContainer> TablaOrdenColumnas = new List<SMOObjectCompareContainer>();
            // List snapshots of both column sets. The source loop below iterates the SMO
            // collection directly.
            var TabDestColumns = ((Table)TablaDestino).Columns.Cast<Column>().ToList();
            var TabOrigenColumns = ((Table)TablaOrigen).Columns.Cast<Column>().ToList();
            foreach (Column ColOrigen in TablaOrigen.Columns)
            {
                
                Column ColDest = TabDestColumns.Where(x => x.Name.ToLower() == ColOrigen.Name.ToLower()).FirstOrDefault();
                TablaOrdenColumnas.Add(new SMOObjectCompareContainer(ColOrigen, ColDest));
            }

            foreach (Column ColDest in TabDestColumns)
            {
                // Only target columns with no case-insensitive source match are appended, so
                // matched pairs are not listed twice.
                Column ColOrigen = TabOrigenColumns.Where(x => x.Name.ToLower() == ColDest.Name.ToLower()).FirstOrDefault();
                if (ColOrigen == null)
                    TablaOrdenColumnas.Add(new SMOObjectCompareContainer(null, ColDest));
            }

            foreach (SMOObjectCompareContainer TablaCol in TablaOrdenColumnas)
            {
                // No target column means an Add of the source column. No source column means a
                // Delete of the target column.
                if (TablaCol.Target == null)
                    AddToCambiosList(TablaDestino, (Column)TablaCol.Source, DbOperation.Add, DbObjectTypes.Column);
                else
                {
                    if (TablaCol.Source == null)
                        AddToCambiosList(TablaDestino, (Column)TablaCol.Target, DbOperation.Delete, DbObjectTypes.Column);
                    else
                    {
                        // Names that matched case-insensitively but differ exactly are treated as
                        // a Rename and are not compared for type.
                        if (((Column)TablaCol.Source).Name != ((Column)TablaCol.Target).Name)
                            AddToCambiosList(TablaDestino, (Column)TablaCol.Source, DbOperation.Rename, DbObjectTypes.Column);
                        else
                        {
                            DbOperation OP = this.CompareColumn((Column)TablaCol.Source, (Column)TablaCol.Target);
                            if (OP != DbOperation.NoChanges)
                            {
                                var obj = AddToCambiosList(TablaDestino, (Column)TablaCol.Source, OP, DbObjectTypes.Column);
                                // Both sides' add-column scripts are flattened into strings on the
                                // entry, so the source and target definitions can be read side by
                                // side.
                                obj.SourceScript = StringCollectionToString(((Column)TablaCol.Source).AddColumnScript());
                                obj.TargetScript = StringCollectionToString(((Column)TablaCol.Target).AddColumnScript());
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any difference in data type name, default, identity, nullability, length, precision or
        /// scale counts as a change. Primary-key columns, and columns that gain IDENTITY, return
        /// ModifyAdvanced. SQL Server cannot add IDENTITY to an existing column through ALTER
        /// COLUMN. Example: source int with identity against target int without it gives
        /// ModifyAdvanced. The reverse gives Modify.
        /// </summary>
        private DbOperation CompareColumn(Column ColumnaOrigen, Column ColumnaDestino)
        {

            if (
                ((string)ColumnaOrigen.Properties["DataType"].Value != (string)ColumnaDestino.Properties["DataType"].Value)
                || !IsDefaultOk(ColumnaOrigen, ColumnaDestino)
                || (bool)ColumnaOrigen.Properties["Identity"].Value != (bool)ColumnaDestino.Properties["Identity"].Value
                || (bool)ColumnaOrigen.Properties["Nullable"].Value != (bool)ColumnaDestino.Properties["Nullable"].Value
                || (int)ColumnaOrigen.Properties["Length"].Value != (int)ColumnaDestino.Properties["Length"].Value
                ||  !CollationOk(ColumnaDestino)
                || (int)ColumnaOrigen.Properties["NumericPrecision"].Value != (int)ColumnaDestino.Properties["NumericPrecision"].Value

                || (int)ColumnaOrigen.Properties["NumericScale"].Value != (int)ColumnaDestino.Properties["NumericScale"].Value
            )
                if (ColumnaOrigen.InPrimaryKey || (ColumnaOrigen.Identity && !ColumnaDestino.Identity))
                    return DbOperation.ModifyAdvanced;
                else
                    return DbOperation.Modify;
            else
                return DbOperation.NoChanges;


        }

        /// <summary>
        /// Compares the default constraint texts after TrimParentesis and lower-casing. When
        /// exactly one side has no constraint, they still match if the other side's normalised text
        /// is "null".
        /// </summary>
        private bool IsDefaultOk(Column colOrigen, Column colDestino)
        {
            var defaultOrigen = colOrigen.DefaultConstraint?.Text.TrimParentesis().ToLower();
            var defaultDestino = colDestino.DefaultConstraint?.Text.TrimParentesis().ToLower();

            if (defaultOrigen == defaultDestino)
                return true;

            if (defaultOrigen == null && defaultDestino == null)
                return true;

            if (defaultOrigen == null && defaultDestino == "null")
                return true;

            if (defaultOrigen == "null" && defaultDestino == null)
                return true;

            return false;
        }

        /// <summary>
        /// Returns true for any column passed in.
        /// </summary>
        private bool CollationOk(Column ColumnaDestino)
        {
            return true;
        }

        /// <summary>
        /// Runs the same test as CompareColumn. When it finds a difference, it copies only the
        /// differing properties from the source onto the target SMO column. Length is tested
        /// through the "Length" property but copied through DataType.MaximumLength.
        /// </summary>
        public void AlterColumn(Column ColumnaOrigen, Column ColumnaDestino)
        {

            if (
                ((string)ColumnaOrigen.Properties["DataType"].Value != (string)ColumnaDestino.Properties["DataType"].Value)
                || !IsDefaultOk(ColumnaOrigen, ColumnaDestino)
                || (bool)ColumnaOrigen.Properties["Identity"].Value != (bool)ColumnaDestino.Properties["Identity"].Value
                || (bool)ColumnaOrigen.Properties["Nullable"].Value != (bool)ColumnaDestino.Properties["Nullable"].Value
                || (int)ColumnaOrigen.Properties["Length"].Value != (int)ColumnaDestino.Properties["Length"].Value
                || !CollationOk(ColumnaDestino)
                || (int)ColumnaOrigen.Properties["NumericPrecision"].Value != (int)ColumnaDestino.Properties["NumericPrecision"].Value
                || (int)ColumnaOrigen.Properties["NumericScale"].Value != (int)ColumnaDestino.Properties["NumericScale"].Value
           )
            {
                if (ColumnaDestino.DataType.SqlDataType != ColumnaOrigen.DataType.SqlDataType)
                    ColumnaDestino.DataType.SqlDataType = ColumnaOrigen.DataType.SqlDataType;

                // Only reached when the defaults differ. If the source has no default, the
                // target's default is dropped.
                if (!IsDefaultOk(ColumnaOrigen, ColumnaDestino))
                {
                    // A source default is assigned as text to the target's Default property. A
                    // target-only default is dropped on the server at once, not at the later
                    // Alter.
                    if (ColumnaOrigen.DefaultConstraint != null)
                        ColumnaDestino.Default = ColumnaOrigen.DefaultConstraint.Text;
                    else
                        ColumnaDestino.DefaultConstraint?.Drop();
                }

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
        /// Rebuilds a table from its source definition. If the target table exists, its column
        /// constraints and table constraints are dropped. The source create script then runs, and
        /// the old rows are copied into the new table. The old table is dropped, the new one is
        /// renamed to the original name, and the source primary key is re-applied. Failures are
        /// reported in the returned EstadoProceso.
        /// </summary>
        private EstadoProceso ModifyTableDropCreate(Table TablaOrigen)
        {
            EstadoProceso EP = new EstadoProceso(TablaOrigen);
            StringCollection sc = new StringCollection();
            sc.Add(this.ContextScript());

            // The source and target tables are looked up again by name, so the rebuild uses the
            // current schema rather than the objects stored on the change entry.
            Table TablaEnOrigen = ConnectionObject.SourceDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();
            Table TabDestino = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();
            if (TabDestino != null)
            {
                foreach (Column Col in TabDestino.Columns.Cast<Column>().ToList())
                {
                    this.DropColumnConstraints(TabDestino, Col);
                }

                this.DropTableConstraints(TabDestino);
                // Dropping foreign keys and indexes here affects other stages, so the flag asks
                // for the related stage to run again.
                this.ReRunRelatedStage = true;
            }


            sc.Add(ContextScript());

            // The create script comes from the source table with the second flag set to true.
            // After it runs, the new table is looked up under the name
            // ChangeTableNameToTemporalName gives.
            foreach (string str in this.CreateTableScript(TablaEnOrigen, true, false))
                sc.Add(str);

            try
            {
                this.ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sc);
            }
            catch (Exception ex)
            {
                // On failure the method returns at once. Nothing that was dropped above is
                // recreated here.
                this.Log.AddMessage("Sincronizar", string.Format("CreateTable({0})", (sc)), ex, StageName);
                EP.AddInconsistencia("Indices y relaciones", "", ex, TipoInconsistencia.Error, GrupoInconsistencias.General);
                return EP;
            }

            // Without these refreshes, the lookup below would not see the newly created table.
            ConnectionObject.TargetDb.Refresh();
            ConnectionObject.TargetDb.Tables.Refresh();

            if (TabDestino != null)
            {
                try
                {
                    var NewTable = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == this.ChangeTableNameToTemporalName(TabDestino.Name)).FirstOrDefault();
                    var NewScript = new StringCollection();
                    NewScript.Add(this.ContextScript());
                    
                    // CopyData returns an empty collection when NewTable is null, so only the
                    // context script would run.
                    foreach (string obj in this.CopyData(TabDestino, NewTable))                 
                        NewScript.Add(obj);
                    
                    ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(NewScript);

                    // Old table dropped only after the copy succeeded. If the copy throws, the
                    // temporary table is dropped and the rename is skipped.
                    ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault().Drop();
                    NewTable.Rename(TablaOrigen.Name);
                }
                catch (Exception ex)
                {
                    this.Log.AddMessage("Sincronizar", "DbToolsStage_Tables.ModifyTableDropCreate", ex, StageName);
                    EP.AddInconsistencia("Sincronizar", "", ex, TipoInconsistencia.Error, GrupoInconsistencias.General);
                    ConnectionObject.TargetDb.Tables.Refresh();
                    // The temporary table is dropped only while the original table still exists.
                    // If the original was already dropped, the temporary copy holding the copied
                    // rows is kept.
                    if (ConnectionObject.TargetDb.Tables.Cast<Table>().Any(x => x.Name == TablaOrigen.Name))
                        ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == this.ChangeTableNameToTemporalName(TabDestino.Name)).FirstOrDefault()?.Drop();
                    return EP;
                }
               


            }

            // The source table is re-read and its indexes refreshed before its primary key is
            // scripted.
            TablaOrigen = GetTable(ConnectionObject.SourceDb, TablaOrigen.Name);
            TablaOrigen.Indexes.Refresh();

            // SingleOrDefault. If the source has no primary key, indexOrigen is null and there
            // is nothing to recreate.
            Index indexOrigen = TablaOrigen.Indexes.Cast<Index>().SingleOrDefault(i => i.IndexKeyType == IndexKeyType.DriPrimaryKey);
            if (indexOrigen == null)
                return EP;

            StringCollection scIndexCreation = new StringCollection();
            scIndexCreation.Add(this.ContextScript());
            // The primary key index is scripted from the source and run on the target, where the
            // rebuilt table now has the original name.
            foreach (string str in indexOrigen.Script())
                scIndexCreation.Add(str);
            try
            {
                this.ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(scIndexCreation);
            }
            catch (Exception ex)
            {
                // A failure to recreate the key is only logged. It does not add an inconsistency
                // to the returned state.
                this.Log.AddMessage("Sincronizar", "DbToolsStage_Tables.ModifyTableDropCreate", ex, StageName);
            }
            return EP;
        }

     

        /// <summary>
        /// Drops, one at a time, every non-primary-key index and every foreign key of the table
        /// whose column list contains this column's exact name, and then the column's default. Each
        /// failure is logged and the remaining drops still run. The ToList snapshots keep the drops
        /// from changing a collection while it is being enumerated.
        /// </summary>
        private void DropColumnConstraints(Table table, Column column)
        {
            var tmpTableIndexes = table.Indexes.Cast<Index>().ToList();
            var indexes = tmpTableIndexes.Where(i => i.IndexedColumns.Cast<IndexedColumn>().Select(s => s.Name).Contains(column.Name)).ToList();
            foreach (var index in indexes)
            {
                if (index.IndexKeyType != IndexKeyType.DriPrimaryKey)
                {
                    try
                    {
                        index.Drop();
                    }
                    catch (Exception ex)
                    {
                        this.Log.AddMessage("Sincronizar", "DbToolsStage_Tables.DropColumnConstraints.Index(" + index.Name + ")", ex, StageName);
                    }

                }
            }

            var tmpForeignKeys = table.ForeignKeys.Cast<ForeignKey>().ToList();
            var foreignKeys = tmpForeignKeys.Where(i => i.Columns.Cast<ForeignKeyColumn>().Select(s => s.Name).Contains(column.Name)).ToList();
            foreach (var foreignKey in foreignKeys)
            {
                try
                {
                    foreignKey.Drop();
                }
                catch (Exception ex)
                {
                    this.Log.AddMessage("Sincronizar", "DbToolsStage_Tables.DropColumnConstraints.ForeignKey(" + foreignKey.Name + ")", ex, StageName);
                }
            }

            try
            {
                column.DefaultConstraint?.Drop();
            }
            catch (Exception ex)
            {
                this.Log.AddMessage("Sincronizar", "DbToolsStage_Tables.DropColumnConstraints.DefaultConstraint(" + column.DefaultConstraint.Name + ")", ex, StageName);
            }
        }
        /// <summary>
        /// Drops every foreign key owned by the named target table, then every foreign key in other
        /// tables that EnumForeignKeys reports as referencing it. Each drop runs on the server
        /// immediately. The returned collection is never filled.
        /// </summary>
        private StringCollection DropTableConstraints(Table tabla)
        {
            StringCollection sc = new StringCollection();
            Table t = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == tabla.Name).FirstOrDefault();


            t.ForeignKeys.Refresh();
            foreach (ForeignKey Item in t.ForeignKeys.Cast<ForeignKey>().ToList())
            {
                Item.Drop();
            }

            var itemProblem = t.EnumForeignKeys();

            foreach(DataRow TableItemProblem in itemProblem.Rows)
            {
                // Column 1 of each row holds the referencing table's name and column 2 the foreign
                // key's name. A missing table or key leaves nothing to drop.
                var TableView = GetTable(ConnectionObject.TargetDb, TableItemProblem[1].ToString());
                var foreingKey = GetForeignkey(TableView, TableItemProblem[2].ToString());

                foreingKey?.Drop();

            }

            return sc;

        }

        /// <summary>
        /// Uses the SMO Scripter with ScriptDrops and DriAll to produce the drop statements for the
        /// target table and its declarative constraints. If the target table is absent, only the
        /// context script is returned.
        /// </summary>
        public StringCollection DropTableScript(Table TableToDrop)
        {
            StringCollection sc = new StringCollection();
            sc.Add(this.ContextScript());


            Table TablaDestino = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TableToDrop.Name).FirstOrDefault();
            if (TablaDestino != null)
            {
                Scripter scpt = new Scripter(this.ConnectionObject.TargetServer);
                scpt.Options = this.GetScrpOptions();
                scpt.Options.ScriptDrops = true;
                scpt.Options.DriAll = true;
                UrnCollection uc = new UrnCollection();
                uc.Add(TablaDestino.Urn);
                foreach (string x in scpt.Script(uc))
                {
                  
                    sc.Add(x);
                }
            }

            return sc;
        }





        private void SetColumnAsUpgraded(Column column)
        {
            try
            {
                // The key has the form "table.column", for example "Orders.Id". The error path
                // uses the column name alone.
                string NameToSearch = ((Table)column.Parent).Name + "." + column.Name;
                this.SetObjectAsUpgraded(NameToSearch, DbObjectTypes.Column);
            }
            catch (Exception ex)
            {
                Log.AddMessage("Sincronizar", ((Table)column.Parent).Name + "." + column.Name, ex, StageName);
                SetObjectAsError(column.Name, DbObjectTypes.Column);
                SyncState.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Error, GrupoInconsistencias.General);
            }
        }

        /// <summary>
        /// Adds the source column to the target table of the same name by running the context
        /// script plus the column's AddColumnScript. Nothing happens if the table is missing or
        /// already has a column with that exact name.
        /// </summary>
        public void CreateColumn(Column ColOrigen)
        {
            EstadoProceso EP = new EstadoProceso();
            Table TablaDestino = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == ((Table)ColOrigen.Parent).Name).FirstOrDefault();

            if (TablaDestino != null)
            {

                TablaDestino.Columns.Refresh();

                //Actualiza la tabla Destino solo si la columna aun no existe
                if (TablaDestino.Columns.Cast<Column>().Where(x => x.Name == ColOrigen.Name).FirstOrDefault() == null)
                {
                    StringCollection scColCreation = new StringCollection();
                    scColCreation.Add(this.ContextScript());
                    foreach (string obj in ColOrigen.AddColumnScript())
                        scColCreation.Add(obj);

                    try
                    {
                        this.ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(scColCreation);
                    }
                    catch (Exception ex)
                    {
                        // The error is recorded locally and rethrown, so the caller marks the
                        // add as failed.
                        EP.AddInconsistencia(
                            "",
                            string.Format("{0}.{1}->{2}", "DbToolsStage_Tables", "CreateColumn", scColCreation),
                            ex, TipoInconsistencia.Error, GrupoInconsistencias.General);
                        throw;
                    }

                }
            }

        }

        /// <summary>
        /// Marks every column entry whose parent has this table's name as Finished and reports
        /// progress for it. MarkForUpgrade is not checked here.
        /// </summary>
        private void SetTablesOfColumnAsUpgraded(Table Tabla)
        {
            var resColumns = this.ChangesList.Where(x => x.ObjetoParent != null && ((Table)x.ObjetoParent).Name == Tabla.Name && x.TipoObjeto == DbObjectTypes.Column).ToList();

            foreach (DbObjectToModify cl in resColumns)
            {
                cl.EstadoTarea = DbEstadoTarea.Finished;
                SyncState.Actualizando(cl.Objeto, DbObjectTypes.Column);
            }
        }

        /// <summary>
        /// Alters the table's marked Modify columns in place. Each column first loses its indexes,
        /// foreign keys and default. A computed column is dropped and re-added from the source
        /// script immediately. Any other column takes the source data type, default, nullability,
        /// and identity settings only when it is gaining identity. One table Alter then sends the
        /// queued changes.
        /// </summary>
        private EstadoProceso ModifyTableSimple(Table TablaOrigen)
        {
            EstadoProceso EP = new EstadoProceso(TablaOrigen);
            Table TabOrigen = ConnectionObject.SourceDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();
            Table TabDestino = ConnectionObject.TargetDb.Tables.Cast<Table>().Where(x => x.Name == TablaOrigen.Name).FirstOrDefault();
			var ListaCol = this.ChangesList.Where(x => x.TipoObjeto == DbObjectTypes.Column && ((Table)x.ObjetoParent).Name == TabOrigen.Name && x.Operacion == DbOperation.Modify && x.MarkForUpgrade == true).ToList();

            if (ListaCol.Count() > 0)
            {
                foreach (DbObjectToModify Ite in ListaCol)
                {
                    Column ColReferencia = Ite.Objeto as Column;
                    // Columns are matched by exact name here, unlike the case-insensitive matching
                    // in CompareColumns.
                    Column TmpColDestino = TabDestino.Columns.Cast<Column>().Where(x => x.Name == ColReferencia.Name).FirstOrDefault();
                    Column TmpColOrigen = TabOrigen.Columns.Cast<Column>().Where(x => x.Name == ColReferencia.Name).FirstOrDefault();
                    this.DropColumnConstraints(TabDestino, TmpColDestino);
					this.ReRunRelatedStage = true;

                    if (TmpColDestino.Computed)
                    {
                        TmpColDestino.Drop();
                        ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(TmpColOrigen.AddColumnScript());
                    }
                    else
                    {
                        TmpColDestino.DataType = TmpColOrigen.DataType;
                        TmpColDestino.Default = TmpColOrigen.Default;

                        if (!TmpColDestino.Identity && TmpColOrigen.Identity)
                        {
                            TmpColDestino.Identity = TmpColOrigen.Identity;
                            TmpColDestino.IdentityIncrement = TmpColOrigen.IdentityIncrement;
                            TmpColDestino.IdentitySeed = TmpColOrigen.IdentitySeed;
                        }

                        TmpColDestino.Nullable = TmpColOrigen.Nullable;

                        if (!CollationOk(TmpColDestino))
                            TmpColDestino.Collation = DbFuncs.DefaultCollation;
                    }
                }

                try
                {
                    // An Alter failure is logged and returned as a Warning inconsistency, not an
                    // Error.
                    TabDestino.Alter();
                }
                catch (Exception ex)
                {
                    Log.AddMessage("Actualizar base de datos", Errors.GENERAL_ErrorModificandoTablaSimple.Descripcion, ex, StageName);
                    EP.AddInconsistencia(
                        "Actualizar base de datos"
                        , Errors.GENERAL_ErrorModificandoTablaSimple.Descripcion
                        , ex
                        , TipoInconsistencia.Warning
                        , GrupoInconsistencias.General);
                }

                
            }

            return EP;


        }

        /// <summary>
        /// Builds the statements that copy rows from the old table into the new one. Only columns
        /// present in both tables by exact name are copied, listed in source column order. For
        /// example, source columns Id, Name and Old against target columns Id and Name give
        /// "[Id],[Name]". The insert runs between IDENTITY_INSERT on and off statements, so
        /// identity values are kept.
        /// </summary>
        public StringCollection CopyData(Table source, Table target)
        {
            if (target != null)
            {
                StringCollection sc = new StringCollection();

                bool hasIdentity = target.Columns.Cast<Column>().Where(x => x.Identity).Count() > 0;

                
                string columns = string.Empty;
                foreach (Column column in source.Columns.Cast<Column>().ToList())
                {
                    var colTarget = target.Columns.Cast<Column>().FirstOrDefault(x => x.Name == column.Name);
                    if (colTarget != null)
                    {
                        if (string.IsNullOrEmpty(columns))
                            columns = QuoteIdentifier(column.Name);
                        else
                            columns = columns + "," + QuoteIdentifier(column.Name);
                    }
                }

                this.IdentityInsertScript(target, sc, IdentityInsertOptions.AddON);
                
                // Both tables are addressed in the dbo schema. TABLOCKX with HOLDLOCK keeps an
                // exclusive lock on the source table while the statement runs.
                sc.Add("INSERT INTO dbo." + QuoteIdentifier(target.Name) + " (" + columns + ") SELECT " + columns + " FROM dbo." + QuoteIdentifier(source.Name) + " WITH (HOLDLOCK TABLOCKX)");
                this.IdentityInsertScript(target, sc, IdentityInsertOptions.AddOFF);
                return sc;
            }
            else
                return new StringCollection();

        }

        /// <summary>
        /// Wraps the name in brackets and doubles any closing bracket, so "a]b" becomes "[a]]b]". A
        /// null name gives "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }


        /// <summary>
        /// Exact-name lookup among the table's foreign keys. Returns null when the table is null or
        /// has no key with that name.
        /// </summary>
        private ForeignKey GetForeignkey(Table Tabla, string Name)
        {
            if (Tabla != null)
                return Tabla.ForeignKeys.Cast<ForeignKey>().Where(x => x.Name == Name).FirstOrDefault();
            else
                return null;
        }
    }
}
