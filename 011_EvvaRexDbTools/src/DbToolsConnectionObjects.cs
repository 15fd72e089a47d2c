/*
 * Keeps the SMO servers and databases for a source and a target connection, plus a Dapper context
 * for each, and pairs same-named tables across the two databases. SelectTables needs SourceDb and
 * TargetDb set first. CloseConnections disconnects both servers.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using Serilog;
using System.Linq;

namespace EvvaRex.DbTools
{
    public class DbToolsConnectionObjects : BaseModel
    {
        private Microsoft.SqlServer.Management.Smo.Server _SourceServer;
        public Microsoft.SqlServer.Management.Smo.Server SourceServer
        {
            get
            {
                return _SourceServer;
            }
            set
            {
                SetProperty(ref _SourceServer, value);
            }
        }
        private Microsoft.SqlServer.Management.Smo.Server _TargetServer;
        public Microsoft.SqlServer.Management.Smo.Server TargetServer
        {
            get
            {
                return _TargetServer;
            }
            set
            {
                SetProperty(ref _TargetServer, value);
            }
        }
        private Microsoft.SqlServer.Management.Smo.Database _SourceDb;
        public Microsoft.SqlServer.Management.Smo.Database SourceDb
        {
            get
            {
                return _SourceDb;
            }
            set
            {
                SetProperty(ref _SourceDb, value);
            }
        }
        private Microsoft.SqlServer.Management.Smo.Database _TargetDb;
        public Microsoft.SqlServer.Management.Smo.Database TargetDb
        {
            get
            {
                return _TargetDb;
            }
            set
            {
                SetProperty(ref _TargetDb, value);
            }
        }
        /// <summary>
        /// Plain auto-properties, unlike the SMO ones, so setting them does not go through
        /// SetProperty.
        /// </summary>
        public DapperContext SourceContext { get; set; }
        public DapperContext TargetContext { get; set; }
        public SelectedTables SelectTables(string TableName)
        {
            SelectedTables tableSelection = new SelectedTables();
            // Table names match exactly and ignore schema, so the first table with that name in
            // each database is taken. A missing table leaves that side null.
            tableSelection.SourceObject = SourceDb.Tables.Cast<Microsoft.SqlServer.Management.Smo.Table>().Where(x => x.Name == TableName).FirstOrDefault();
            tableSelection.TargetObject = TargetDb.Tables.Cast<Microsoft.SqlServer.Management.Smo.Table>().Where(x => x.Name == TableName).FirstOrDefault();
            // Example: a table found only in the source gives TargetDoesntExists; one found in
            // neither gives SourceAndTargetDoesntExists.
            AssignState(tableSelection.SourceObject, tableSelection.TargetObject, tableSelection);
            return tableSelection;
        }
        /// <summary>
        /// Takes plain objects and an ISelectedObjects, so the same four-way check can serve pairs
        /// other than tables.
        /// </summary>
        private void AssignState(object oSource, object oTarget, ISelectedObjects IObjeto)
        {
            if (oSource != null && oTarget != null)
                IObjeto.State = SelectionObjectsState.SourceAndTargetExists;
            else if (oSource == null && oTarget == null)
                IObjeto.State = SelectionObjectsState.SourceAndTargetDoesntExists;
            else if (oSource == null)
                IObjeto.State = SelectionObjectsState.SourceDoesntExists;
            else
                IObjeto.State = SelectionObjectsState.TargetDoesntExists;
        }
        public void CloseConnections()
        {
            try
            {

                // Unset servers are skipped by the null-conditional calls. Any exception is
                // swallowed, and because both calls share one try, a failure on the source leaves
                // the target connected.
                SourceServer?.ConnectionContext.Disconnect();
                TargetServer?.ConnectionContext.Disconnect();
            }
            catch { }
        }
    }
    /// <summary>
    /// Result of SelectTables: the source and target tables with the requested name, either
    /// possibly null, and which of them exist.
    /// </summary>
    public class SelectedTables : ISelectedObjects
    {
        public Microsoft.SqlServer.Management.Smo.Table SourceObject { get; set; }
        public Microsoft.SqlServer.Management.Smo.Table TargetObject { get; set; }
        public SelectionObjectsState State { get; set; }
        public void AssignState()
        {
        }
    }
}
