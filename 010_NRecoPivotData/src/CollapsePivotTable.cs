/*
 * Wraps another pivot table and shortens its row and column key lists so that each unexpanded
 * group shows up as one key. The constructor builds a level tree for each axis and walks it with
 * BuildCollapsedKeys, which matches child-index paths against the configured expanded paths.
 * Dimensions, pivot data and cell values are all read from the wrapped table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PivotCore;

namespace NReco.PivotData {
	/// <summary>
	/// Performs collapsing and exanding for auto-generated PivotTable (e.g. row tree collapsing).
	/// </summary>
	public class CollapsePivotTable : IPivotTable {

		IPivotTable basePvt;
		/// <summary>
		/// These stay null when an axis is not collapsed, so the key properties fall back to the
		/// wrapped table's keys.
		/// </summary>
		ValueKey[] collapsedRowKeys = null, collapsedColKeys = null;
		internal List<PivotNode>[] RowGroups;
		internal List<PivotNode>[] ColumnGroups;

		public CollapsePivotTable(IPivotTable pvtTbl, CollapsePivotTableConfiguration cfg) {
			basePvt = pvtTbl;
			if (pvtTbl.Rows.Length>1 && pvtTbl.RowKeys.Length>0) {
				// A path lists child indices from the top level: [1] expands the second top node,
				// and [1,0] also expands that node's first child.
				var expandedRowsSet = new HashSet<int[]>( cfg.ExpandedRows ?? new int[0][], IntArrayComparer.Instance);
				RowGroups = PivotNode.BuildLevels(pvtTbl.Rows, pvtTbl.RowKeys, false, null);
				var collapsedRowKeyList = new List<ValueKey>();
				BuildCollapsedKeys(RowGroups[0], pvtTbl.Rows.Length, new int[0], expandedRowsSet, collapsedRowKeyList);
				this.collapsedRowKeys = collapsedRowKeyList.ToArray();
			}
			if (pvtTbl.Columns.Length>1 && pvtTbl.ColumnKeys.Length>0) {
				var expandedColsSet = new HashSet<int[]>(cfg.ExpandedColumns ?? new int[0][], IntArrayComparer.Instance);
				ColumnGroups = PivotNode.BuildLevels(pvtTbl.Columns, pvtTbl.ColumnKeys, false, null);
				var collapsedColKeyList = new List<ValueKey>();
				BuildCollapsedKeys(ColumnGroups[0], pvtTbl.Columns.Length, new int[0], expandedColsSet, collapsedColKeyList);
				this.collapsedColKeys = collapsedColKeyList.ToArray();
			}
		}

		void BuildCollapsedKeys(IList<PivotNode> nodes, int levelsCount, int[] pathIdx, HashSet<int[]> expandedPathes, List<ValueKey> resultKeys) {
			// At the last group level the path length is levelsCount-1 and the nodes are leaves,
			// so every one of them is listed.
			if (pathIdx.Length>=levelsCount-1) {
				// for leaf, just add current keys
				for (var i=0; i<nodes.Count; i++) {
					resultKeys.Add(nodes[i].Key);
				}
				return;
			}
			// One array is reused for all siblings, which works because the set only reads it
			// during Contains and the recursive call copies it.
			var newPathIdx = new int[pathIdx.Length+1];
			Array.Copy(pathIdx, newPathIdx, pathIdx.Length);
			for (var i=0; i<nodes.Count; i++) {
				newPathIdx[newPathIdx.Length-1] = i;
				var node = nodes[i];
				// With two row dimensions, top nodes A and B and the expanded set {[1]}: [0] is
				// absent, so A's key is added; [1] matches, so all of B's children keys are added.
				if (expandedPathes.Contains(newPathIdx)) {
					BuildCollapsedKeys(node.Children, levelsCount, newPathIdx, expandedPathes, resultKeys);
				} else {
					resultKeys.Add(node.Key);
				}
			}
		}

		#region IPivotTable

		public string[] Columns {
			get { return basePvt.Columns;  }
		}

		public string[] Rows { get { return basePvt.Rows; } }

		public ValueKey[] ColumnKeys { get { return collapsedColKeys ?? basePvt.ColumnKeys; } }

		public ValueKey[] RowKeys { get { return collapsedRowKeys ?? basePvt.RowKeys; } }

		public IPivotData PivotData { get { return basePvt.PivotData;  } }

		public IAggregator GetValue(ValueKey rowKey, ValueKey colKey) {
			return basePvt.GetValue(rowKey, colKey);
		}

		#endregion

		internal sealed class IntArrayComparer : IEqualityComparer<int[]> {

			internal static IntArrayComparer Instance = new IntArrayComparer();

			/// <summary>
			/// Paths are compared by contents, so a path built during the walk matches a configured
			/// path held in a different array.
			/// </summary>
			public bool Equals(int[] x, int[] y) {
				if (x.Length!=y.Length)
					return false;
				switch (x.Length) {
					case 1:
						return x[0]==y[0];
					case 2:
						return x[0]==y[0] && x[1]==y[1];
					case 3:
						return x[0]==y[0] && x[1]==y[1] && x[2]==y[2];
					default:
						for (var i=0; i<x.Length; i++) {
							if (x[i]!=y[i])
								return false;
						}
						return true;
				}
			}

			/// <summary>
			/// Uses the 31-multiplier scheme, so [1,2] gives 31*1+2=33, and an empty array hashes
			/// to 1.
			/// </summary>
			public int GetHashCode(int[] obj) {
				if (obj==null)
					return 0;
				switch (obj.Length) {
					case 1:
						return obj[0].GetHashCode();
					case 2:
						return 31*obj[0] + obj[1];
					default:
						var hash = 1;
						for (var i=0; i<obj.Length; i++) {
							hash = 31*hash + obj[i];
						}
						return hash;
				}
			}
		}

	}
}
