/*
 * Copies selected configuration tables from the source database into the target by way of a
 * renamed copy of each table created on the target server. Compare reads the table list from an
 * XML file and builds, per table, with SMO, a copy script plus update and insert statements that
 * read from the copy. UpdateTarget appends a drop of the copy and runs all lines per change in one
 * ExecuteNonQuery call. Both methods return unstarted tasks, and Compare's must finish first,
 * since UpdateTarget reads the scripts it stored.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using static System.Collections.Specialized.BitVector32;



namespace EvvaRex.DbTools
{
    public class DbToolsStage_Data : SyncStageBase
    {
        /// <summary>
        /// Table entries from the XML, sorted by UpdateOrder; replaced on every Compare and
        /// narrowed to one table when SpecificObjectName is set.
        /// </summary>
        List<DbToolsStage_DataXMLStructure> _TablesToCompare;

        public DbToolsStage_Data(DbToolsConnectionObjects conn, IProgreso progreso)
        {
            Init(conn, "Datos de configuración");
            SyncState.Progreso = progreso;
        }

        public List<DbToolsStage_DataXMLStructure> TablesToCompare
        {
            get { return _TablesToCompare; }
            set { SetProperty(ref _TablesToCompare, value); }
        }





        public override Task Compare()
        {
            var WorkingTask = new Task(() =>
            {
                base.Compare();

                LoadXML_Data();
                // Matching ignores case; an unmatched name leaves an empty list, so the loop below
                // does nothing.
                if (!string.IsNullOrWhiteSpace(SpecificObjectName))
                {
                    TablesToCompare = TablesToCompare.Where(x => string.Equals(x.TableName, SpecificObjectName, StringComparison.OrdinalIgnoreCase))
                                               .ToList();

                }

                SyncState.CantidadObjetosAnalizados = 0;
                SyncState.CantidadObjetosActualizados = 0;

                foreach (var TableToCompare in TablesToCompare)
                {
                    try
                    {
                        var SMOSourceTable = GetTable(ConnectionObject.SourceDb, TableToCompare.TableName);
                        TableToCompare.CopyDataScript = CopyToTempTablesInTarget(SMOSourceTable);
                        TableToCompare.InsertScript = CompareForInsert(SMOSourceTable, TableToCompare);
                        TableToCompare.UpdateScript = CompareForUpdate(SMOSourceTable, TableToCompare);

                        // UpdateTarget casts each change's ObjetoParent to this table entry and
                        // its Objeto to an SMO Table, so the entry AddToCambiosList records must
                        // carry both.
                        SyncState.Comparando(AddToCambiosList(TableToCompare, SMOSourceTable, DbOperation.ConfigData, DbObjectTypes.Data).Objeto, DbObjectTypes.Table);

                    }
                    catch (System.Exception ex)
                    {
                        // A failing table still gets a change row marked Error with the exception
                        // kept, and the remaining tables are still compared.
                        var changesRow = new DbObjectToModify() { ObjetoParent = null, Objeto = null, Operacion = DbOperation.ConfigData, EstadoTarea = DbEstadoTarea.Error };
                        changesRow.MarkForUpgrade = true;
                        changesRow.ObjectName = TableToCompare.TableName;
                        changesRow.TipoObjeto = DbObjectTypes.Data;

                        changesRow.UpdateError = ex;
                        ChangesList.Add(changesRow);
                        SyncState.CantidadObjetosActualizar++;
                        Log.AddMessage("Sincronizar", "Error comparando " + TableToCompare.TableName, ex, StageName);
                    }
                }
                Log.AddMessage($"Datos de configuración comparar finalizado", StageName);
                SyncState.StopWorking(WorkType.Preparation);
            });

            return WorkingTask;
        }


        public override Task UpdateTarget()
        {
            var WorkingTask = new Task(() =>
            {

                base.UpdateTarget();

                // The total includes rows Compare already marked as errors.
                SyncState.CantidadObjetosActualizar = ChangesList.Count();
                SyncState.CantidadObjetosActualizados = 0;
                foreach (DbObjectToModify cambio in ChangesList)
                {
                    try
                    {
                        var TableParm = (DbToolsStage_DataXMLStructure)cambio.ObjetoParent;
                        // Script is the stored CopyDataScript collection itself, not a copy, so
                        // the lines below are appended into the table entry's own collection.
                        var Script = TableParm.CopyDataScript;

                        // Order matters: the copy script fills the table the update and insert
                        // read from, the update runs before the insert so it only matches rows
                        // already in the target, and the drop comes last.
                        foreach (var ScriptLine in TableParm.UpdateScript)
                        {
                            Script.Add(ScriptLine);
                        }
                        foreach (var ScriptLine in TableParm.InsertScript)
                        {
                            Script.Add(ScriptLine);
                        }

                        foreach (var ScriptLine in DropTempTableInTarget((Table)cambio.Objeto))
                        {
                            Script.Add(ScriptLine);
                        }

                        // If this throws, the change is marked Error below and the loop continues
                        // with the next change.
                        ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(Script);
                        SyncState.Actualizando(cambio.Objeto, DbObjectTypes.Table);
                        cambio.EstadoTarea = DbEstadoTarea.Finished;
                    }
                    catch (Exception ex)
                    {
                        Log.AddMessage($"Sincronizar", "Error Actualizando  " + cambio.ObjectName, ex, StageName);
                        SyncState.EstadoValidar.AddInconsistencia("", cambio.ObjectName, ex);
                        cambio.EstadoValidar.AddInconsistencia("", "", ex);

                        cambio.EstadoTarea = DbEstadoTarea.Error;
                        cambio.UpdateError = ex;
                    }

                }
                Log.AddMessage($"Datos de configuración actualizar finalizado", StageName);
                SyncState.StopWorking(WorkType.Working);

            });
            return WorkingTask;
        }


        private void LoadXML_Data()
        {
            // The file is looked up under this fixed name in the application base directory;
            // XDocument.Load throws if it is absent.
            string xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DbToolsCompareData_Tables.xml");

            XDocument xmlDoc = XDocument.Load(xmlPath);

            // Each Table element needs UpdateOrder, ForUpdate, ForInsert and ForDelete children,
            // because explicit int and bool casts of a missing XElement throw, while the string
            // casts give null. OrderBy is stable, so equal UpdateOrder values keep file order.
            TablesToCompare = xmlDoc.Root.Elements("Table")
                            .Select(s => new DbToolsStage_DataXMLStructure
                            {
                                TableName = (string)s.Element("TableName"),
                                UpdateOrder = (int)s.Element("UpdateOrder"),
                                ForUpdate = (bool)s.Element("ForUpdate"),
                                ForInsert = (bool)s.Element("ForInsert"),
                                ForDelete = (bool)s.Element("ForDelete"),
                                ExcludedColumns = Exclusions(s.Element("ExcludedColumns")),
                                Condition = (string)s.Element("Condition"),
                            })
                            .OrderBy(o => o.UpdateOrder)
                            .ToList();
            // Counted before any SpecificObjectName filter in Compare.
            SyncState.CantidadObjetosAnalizar = TablesToCompare.Count();
        }

        /// <summary>
        /// element must not be null, so a Table without an ExcludedColumns child makes the load
        /// throw; an empty one yields an empty list.
        /// </summary>
        public List<ExcludedColumn> Exclusions(XElement element)
        {
            List<ExcludedColumn> listExcludedColumns = new List<ExcludedColumn>();
            var items = element.Elements("Column");
            foreach (var s in items)
            {
                listExcludedColumns.Add(new ExcludedColumn() { Column = s.Value });
            }
            return listExcludedColumns;

        }


        public StringCollection CopyToTempTablesInTarget(Table SMOTable)
        {
            // Each script starts with the ContextScript(false) line; a null table yields only that
            // line.
            StringCollection Script = new StringCollection() { ContextScript(false) };
            if (SMOTable != null)
            {
                var table = GetTable(ConnectionObject.SourceDb, SMOTable.Name);

                // First pass scripts only a conditional DROP, passed through ReplaceWithTempName,
                // so an existing copy is removed before it is recreated.
                Scripter scriptertable = new Scripter(ConnectionObject.SourceServer)
                { Options = { ScriptData = false, ScriptDrops = true, IncludeIfNotExists = true } };
                var script = scriptertable.EnumScript(new SqlSmoObject[] { table });
                foreach (string line in script)
                {
                    Script.Add(ReplaceWithTempName(line, table.Name));
                }

                // Second pass, with ScriptData on, scripts the table and its rows from the source;
                // each line is renamed the same way and stripped of COLLATE clauses.
                scriptertable = new Scripter(ConnectionObject.SourceServer)
                { Options = { ScriptData = true, ScriptDrops = false } };
                UrnCollection urnCollection = new UrnCollection();
                urnCollection.Add(table.Urn);
                script = scriptertable.EnumScript(urnCollection);
                foreach (string line in script)
                {
                    Script.Add(RemoveCollate(ReplaceWithTempName(line, table.Name)));
                }

            }
            return Script;
        }

        /// <summary>
        /// Emits the same conditional DROP as the first pass of CopyToTempTablesInTarget; SMOTable
        /// must not be null.
        /// </summary>
        public StringCollection DropTempTableInTarget(Table SMOTable)
        {
            StringCollection Script = new StringCollection() { ContextScript(false) };
            var table = GetTable(ConnectionObject.SourceDb, SMOTable.Name);
            Scripter scriptertable = new Scripter(ConnectionObject.SourceServer)
            { Options = { ScriptData = false, ScriptDrops = true, IncludeIfNotExists = true } };
            var script = scriptertable.EnumScript(new SqlSmoObject[] { table });
            foreach (string line in script)
            {
                Script.Add(ReplaceWithTempName(line, table.Name));
            }
            return Script;
        }
        private StringCollection CompareForUpdate(Table SMOTable, DbToolsStage_DataXMLStructure TableParms)
        {
            // With ForUpdate false the result is a single empty-string line.
            string Script = string.Empty;

            if (TableParms.ForUpdate)
            {
                var primaryKeys = DataHelper.SelectColumns(SMOTable, SelectDataTypes.PrimaryKeys, IncludeIdentity.Yes);
                var dataColumns = DataHelper.SelectColumns(SMOTable, SelectDataTypes.AllExeptPrimarykeys, IncludeIdentity.Yes);

                var ColumnsForKeyCompare = DataHelper.ScriptColumnsCompare(primaryKeys, SMOTable.Name, "source");
                var ColumnsToUpdate = DataHelper.ScriptColumnsUpdate(dataColumns, SMOTable.Name, "source", TableParms.ExcludedColumns);

                // TmpPrefix in Condition stands for the copy's alias: "TmpPrefix.Activo = 1"
                // becomes " and source.Activo = 1".
                string Where = string.IsNullOrEmpty(TableParms.Condition) ? string.Empty : " and " + TableParms.Condition.Replace("TmpPrefix", "source");

                // A table whose columns are all keys has nothing to set, so only an SQL comment
                // line is emitted.
                if (dataColumns.Count > 0)
                    Script = $"UPDATE {SMOTable.Name} SET {ColumnsToUpdate} FROM {ChangeTableNameToTemporalName(SMOTable.Name)} as source WHERE {ColumnsForKeyCompare} {Where}";
                else
                    Script = $"-- {SMOTable.Name} UPDATE NOT REQUIERED";

            }
            return new StringCollection() { Script };
        }
        private StringCollection CompareForInsert(Table SMOTable, DbToolsStage_DataXMLStructure tableParms)
        {
            if (!tableParms.ForInsert)
                return new StringCollection();

            bool HasIdentity = SMOTable.Columns.Cast<Column>().Where(x => x.Identity == true).FirstOrDefault() != null;

            var primaryKeys = DataHelper.SelectColumns(SMOTable, SelectDataTypes.PrimaryKeys, IncludeIdentity.Yes);
            var allDataColumns = DataHelper.SelectColumns(SMOTable, SelectDataTypes.All, IncludeIdentity.Yes);

            var ColumnsToSelectForInserts = DataHelper.ScriptColumnsSelect(allDataColumns, "Datos");
            var ColumnsToInsert = DataHelper.ScriptColumnsSelect(allDataColumns, string.Empty);
            var SelectKeys = DataHelper.ScriptColumnsSelect(primaryKeys, "source");
            var ColumnsToCompareForInserts = DataHelper.ScriptColumnsCompare(primaryKeys, "source", "target");

            string TableName = SMOTable.Name;
            string TempTableName = ChangeTableNameToTemporalName(SMOTable.Name);

            // These pieces form one statement: the derived table insertkeys takes copy keys EXCEPT
            // keys already in the target, and the copy's rows, aliased Datos, are matched to it by
            // key. Copy keys 1, 2, 3 against target keys 1, 3 leave insertkeys = 2, so only row 2
            // is inserted. The left join keeps every copy key; the EXCEPT does the filtering.
            string Init = $"select {ColumnsToSelectForInserts} from {TempTableName} as Datos , ";
            string InitExcepKeys = $"( select {SelectKeys} ";
            string SelectKeysFormat = $"from {TempTableName} as source left join  {TableName} as target";
            string ColumnsForKeyCompareFormat = $" on {ColumnsToCompareForInserts} ";
            string Excep = $" EXCEPT ";
            string EndExcepKeys = $" select {SelectKeys} from  {TableName} as source) as insertkeys";
            string WhereAlsoExists = $" where {DataHelper.ScriptColumnsCompare(primaryKeys, "Datos", "insertkeys")}";
            string Where = string.IsNullOrEmpty(tableParms.Condition) ? string.Empty : " and " + tableParms.Condition.Replace("TmpPrefix", "Datos");

            var Script = new StringCollection() { ContextScript(false) };
            // The column list includes identity columns, so the insert sits between the lines
            // IdentityInsertScript adds for AddON and AddOFF.
            IdentityInsertScript(SMOTable, Script, IdentityInsertOptions.AddON);
            Script.Add($"insert into {TableName} ({ColumnsToInsert})  {Init} {InitExcepKeys} {SelectKeysFormat} {ColumnsForKeyCompareFormat} {Excep} {EndExcepKeys} {WhereAlsoExists} {Where} ");
            IdentityInsertScript(SMOTable, Script, IdentityInsertOptions.AddOFF);
            return Script;
        }

        /// <summary>
        /// Deletes each COLLATE keyword with the one token after it, ignoring case: "[Nombre]
        /// nvarchar(50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL" becomes "[Nombre]
        /// nvarchar(50)  NOT NULL", so the copied columns take the target database's default
        /// collation.
        /// </summary>
        internal static string RemoveCollate(string input)
        {
            string pattern = "COLLATE\\s+\\S+";
            string result = Regex.Replace(input, pattern, string.Empty, RegexOptions.IgnoreCase);
            return result;
        }
    }
}
