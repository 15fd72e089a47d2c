/*
 * Holds the settings a pivot table is built from: the dimension names on the row and column axes,
 * the selected measure indexes, per-dimension key sort directions, an optional sort-by-value rule
 * and the group ordering flags.
 */
using System;
using System.ComponentModel;

namespace NReco.PivotData {
	[Serializable]
	public class PivotTableConfiguration {
		
        public enum TableAxis { Rows, Columns }

        public class AxisKeysOrder {
            public TableAxis Axis { get; set; }
            /// <summary>
            /// Position of the dimension within its axis; the factory ignores entries whose index
            /// is negative or beyond that axis.
            /// </summary>
            public int Index { get; set; }
            public ListSortDirection Direction { get; set; }

            public AxisKeysOrder() {
            }

            public AxisKeysOrder(TableAxis axis, int index, ListSortDirection direction) {
                Axis = axis;
                Index = index;
                Direction = direction;
            }
        }

        public class AxisValuesOrder {
            public TableAxis Axis { get; set; }
            /// <summary>
            /// Picks the key on the opposite axis whose values drive the sort; when null, the
            /// factory passes a null key instead.
            /// </summary>
            public int? Index { get; set; }
            /// <summary>
            /// Dimension keys after this level are replaced with Key.Empty before the lookup, so
            /// the sort uses subtotals.
            /// </summary>
            public int? SubtotalLevel { get; set; }
            public ListSortDirection Direction { get; set; }
            public int? Measure { get; set; }

            public AxisValuesOrder() {
            }

            public AxisValuesOrder(TableAxis axis, int? index, ListSortDirection direction) {
                Axis = axis;
                Index = index;
                Direction = direction;
            }

        }

        public string[] Rows { get; set; }
		public string[] Columns { get; set; }
		public int[] Measures { get; set; }
        public AxisKeysOrder[] OrderKeys { get; set; }
        public AxisValuesOrder SortByValue { get; set; }
        public bool PreserveGroupOrder { get; set; }
        public bool SortGroupsBySubtotals { get; set; }

        public PivotTableConfiguration() {
            PreserveGroupOrder = false;
            SortGroupsBySubtotals = false;
        }

    }
}
