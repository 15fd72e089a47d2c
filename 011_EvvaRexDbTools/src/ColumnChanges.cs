/*
 * Records one column difference between a source and a target table, with the script to apply and
 * any exception raised while running it.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using Microsoft.SqlServer.Management.Smo;

namespace EvvaRex.DbTools
{
    public class ColumnChanges
    {
        public ColumnChanges(string table, Column column, DbOperation operation)
        {
            Table = table;
            Column = column;
            Operation = operation;
        }
        public string Table { get; set; }
        public Column Column { get; set; }
        public DbOperation Operation { get; set; }
        public DefaultConstraintStatus DefaultConstraintChanges { get; set; }
        public string DefaultConstraintScript { get; set; }
        public string ScriptCollationPart { get; set; }
        /// <summary>
        /// Set when running DefaultConstraintScript fails, so the failure stays with its change.
        /// </summary>
        public Exception RunException { get; set; }
    }
}
