/*
 * Maps each row and column key of a pivot table to its array position. Each dictionary is built on
 * first request and then reused, so later changes to the table's keys are not reflected.
 */
using System.Collections.Generic;

using NReco.PivotData;

namespace PivotCore {
    internal class KeyIndexMap {

        internal IPivotTable pivotTable;

        IDictionary<ValueKey, int> columnIndex;
        IDictionary<ValueKey, int> rowIndex;

        internal KeyIndexMap(IPivotTable pivotTable) {
            this.pivotTable = pivotTable;
        }

        /// <summary>
        /// A duplicate key keeps its last position.
        /// </summary>
        IDictionary<ValueKey, int> BuildIndex(ValueKey[] keys) {
            var index = new Dictionary<ValueKey, int>();
            for (int i = 0; i < keys.Length; i++)
                index[keys[i]] = i;
            return index;
        }

        internal IDictionary<ValueKey, int> ColumnIndex() {
            return columnIndex ?? (columnIndex = BuildIndex(pivotTable.ColumnKeys));
        }

        internal IDictionary<ValueKey, int> RowIndex() {
            return rowIndex ?? (rowIndex = BuildIndex(pivotTable.RowKeys));
        }
    }
}
