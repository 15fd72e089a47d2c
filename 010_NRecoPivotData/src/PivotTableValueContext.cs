namespace NReco.PivotData {
    /// <summary>
    /// Provides information about rows and columns that pivot table asks for a specific value.
    /// </summary>
    /// <remarks>
    /// The class instances wrap pivot table with current row/col value keys and lazy-loaded sequence index. 
    /// The instances might be allocated many times, therefore the lazy fields are lazy to avoid automatic sequence searches. 
    /// However usually algorithm processes each row/column once and thus index search cost is not high. 
    /// </remarks>
    public struct PivotTableValueContext {
        /// <summary>
        /// -2 means not yet looked up, -1 means looked up and absent; values of 0 or more are
        /// cached indexes.
        /// </summary>
        int rowKeyIdx;
        int colKeyIdx;
        PivotCore.KeyIndexMap statePtr;

        public ValueKey RowKey { get; private set; }
        public ValueKey ColumnKey { get; private set; }

        /// <summary>
        /// Row index within a sequence <see cref="IPivotTable.RowKeys"/> . Returns <c>-1</c> if the row key doesn't exist within pivot table.
        /// </summary>
        public int RowKeyIndex {
            get {
                // Because this is a struct, the cached index only sticks when called on a
                // variable, not on a copy returned from a property or collection.
                if (rowKeyIdx < -1 && !statePtr.RowIndex().TryGetValue(this.RowKey, out rowKeyIdx)) {
                    this.rowKeyIdx = -1;
                }
                return rowKeyIdx; 
            }
        }

        /// <summary>
        /// Column index within a sequence <see cref="IPivotTable.ColumnKeys"/> . Returns <c>-1</c> if the column key doesn't exist within pivot table.
        /// </summary>
        public int ColumnKeyIndex {
            get {
                if (colKeyIdx < -1 && !statePtr.ColumnIndex().TryGetValue(this.ColumnKey, out colKeyIdx)) {
                    this.colKeyIdx = -1;
                }
                return colKeyIdx;
            }
        }

        /// <summary>
        /// The base <see cref="IPivotTable"/> instance for the current context.
        /// </summary>
        public IPivotTable BasePivotTable {
            get { return statePtr.pivotTable; }
        }

        internal PivotTableValueContext(ValueKey rowKey, ValueKey colKey, PivotCore.KeyIndexMap state) {
            // Starting at -2 defers dictionary lookups until an index is actually requested.
            this.rowKeyIdx = -2;
            this.colKeyIdx = -2;
            this.RowKey = rowKey;
            this.ColumnKey = colKey;
            this.statePtr = state; 
        }

        /// <summary>
        /// Returns <c>true</c> if the <see cref="IPivotTable.RowKeys"/> contains specified dimension key.
        /// </summary>
        public bool RowKeyExists(ValueKey k) {
            return statePtr.RowIndex().ContainsKey(k);
        }

        /// <summary>
        /// Returns <c>true</c> if the <see cref="IPivotTable.ColumnKeys"/> contains specified dimension key.
        /// </summary>
        public bool ColumnKeyExists(ValueKey k) {
            return statePtr.ColumnIndex().ContainsKey(k);
        }

    }
}
