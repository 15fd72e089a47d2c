/*
 * Holds the child-index paths of the row and column groups that CollapsePivotTable keeps expanded;
 * null means none are expanded.
 */
namespace NReco.PivotData {
	public class CollapsePivotTableConfiguration  {

		int[][] expandedRows, expandedCols;

		public int[][] ExpandedRows {
			get { return expandedRows; }
			set { this.expandedRows = value; }
		}
		
		public int[][] ExpandedColumns {
			get { return expandedCols; }
			set { this.expandedCols = value; }
		}

		public CollapsePivotTableConfiguration()
		{

		}

	}
}
