/*
 * Holds the table, column and definition text of one default constraint.
 */
namespace EvvaRex.DbTools.Models
{
    public class DefaultConstraintInfo
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }

        public string DefaultDefinition { get; set; }
    }
}
