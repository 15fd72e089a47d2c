/*
 * Keeps only the data whose grouping-dimension values survive a top or bottom selection by measure
 * value at each level. Filter aggregates the data into a row tree over the grouping dimensions,
 * and BuildKeySet prunes each level with its GroupTop and collects the surviving leaf keys. A
 * SliceQuery then keeps each original key whose projection onto the grouping dimensions is in that
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PivotCore;

namespace NReco.PivotData {
	/// <summary>
	/// Similar to MDX "GROUPTOPSUM()", but allows multiple measures & works as IPivotData filter.
	/// </summary>
	public class CubeGroupTopFilter {

		string[] groupingDims;
		GroupTop[] levelTopFilters;

		public CubeGroupTopFilter( string[] groupingDims, GroupTop[] levelTopFilters) {
			this.groupingDims = groupingDims;
			this.levelTopFilters = levelTopFilters;
		}

		/// <summary>
		/// Filters original pivotData with defined 'grouping' dimensions and GroupTop filters.
		/// </summary>
		public PivotData Filter(IPivotData pvtData) {
			var basePvt = new PivotTable(groupingDims, null, pvtData);
			var rowIndex = PivotNode.BuildLevels(groupingDims, basePvt.RowKeys, false, null);
			var isComposite = pvtData.AggregatorFactory is CompositeAggregatorFactory;
			// Returns measure styleIdx for a grouping key by taking that aggregator of a composite
			// value; a non-composite factory allows only index 0.
			Func<ValueKey, int, object> getValueFunc = (key,styleIdx) => {
				var aggr = basePvt.GetValue(key, null);
				if (isComposite) {
					var compAggr = aggr as CompositeAggregator;
					if (compAggr!=null) {
						if (styleIdx<0 || styleIdx>compAggr.Aggregators.Length-1)
							throw new ArgumentOutOfRangeException($"Invalid measure index #{styleIdx}.");
						return compAggr.Aggregators[styleIdx].Value;
					}
				} else {
					if (styleIdx!=0)
						throw new ArgumentOutOfRangeException($"Invalid measure index #{styleIdx}.");
				}
				return aggr.Value;
			};
			var fullKeySet = new HashSet<ValueKey>();
			BuildKeySet(rowIndex[0], 0, fullKeySet, getValueFunc );

			var groupingDimCount = groupingDims.Length;
			var groupingDimIndex = new int[groupingDimCount];
			for (var i=0; i<groupingDims.Length; i++) {
				// These are the positions of the grouping dimensions in the data's dimension list,
				// used to project each full key.
				groupingDimIndex[i] = Array.IndexOf(pvtData.Dimensions, groupingDims[i]);
			}
			var query = new SliceQuery(pvtData);
			query.Where( (fullKey) => {
				var groupingKey = new object[groupingDimCount];
				for (var i=0; i<groupingKey.Length; i++) 
					groupingKey[i] = fullKey.Key[ groupingDimIndex[i] ];
				return fullKeySet.Contains(new ValueKey(groupingKey));
			});
			var filteredPvt = query.Execute();
			return filteredPvt;
		}

		void BuildKeySet(List<PivotNode> nodes, int level, HashSet<ValueKey> keySet, Func<ValueKey, int, object> getValueFunc) {
			// Levels past the end of the filter array, or with a null filter, keep all their
			// nodes.
			if (level<levelTopFilters.Length && levelTopFilters[level]!=null) {
				var groupTop = levelTopFilters[level];
				var nodesArr = nodes.ToArray();
				var nodeValues = new object[nodesArr.Length];
				for (var i=0; i<nodesArr.Length; i++) {
					nodeValues[i] = getValueFunc( nodesArr[i].Key, groupTop.Measure );
				}
				// Nodes are sorted ascending by value, then the list is rebuilt in place, so
				// pruning also changes the tree built in Filter.
				Array.Sort<object,PivotNode>(nodeValues, nodesArr, NaturalSortKeyComparer.Instance);
				nodes.Clear();
				var filterTopCnt = groupTop.Items;
				if (groupTop.ItemsPercent) {
					// The percentage is truncated: 10 nodes give 2 for Items 25 and -2 for Items
					// -25, and a result of 0 becomes 1 or -1.
					filterTopCnt = nodesArr.Length * filterTopCnt / 100;
					if (filterTopCnt==0)
						filterTopCnt = groupTop.Items<0 ? -1 : 1;
				}
				// Positive Items takes the largest values from the end and negative takes the
				// smallest from the start; Items 0 leaves the level empty.
				if (groupTop.Items>0) {
					for (var i=nodesArr.Length-1; i>=0 && nodes.Count<filterTopCnt; i--) {
						nodes.Add( nodesArr[i] );
					}
				} else if (groupTop.Items<0) {
					for (var i=0; i<nodesArr.Length && nodes.Count<(-filterTopCnt); i++) {
						nodes.Add( nodesArr[i] );
					}
				}
			}
			foreach (var node in nodes) {
				if (node.Children!=null) {
					BuildKeySet(node.Children, level+1, keySet, getValueFunc); 
				} else {
					// The query in Filter checks each projected key against these leaf keys.
					keySet.Add(node.Key);
				}
			}
		}

		/// <summary>
		/// Determines how measure list 'groups' grouping dimension values, similar to MDX GROUPTOPSUM() filter.
		/// </summary>
		public class GroupTop {
			/// <summary>
			/// The sign chooses top (positive) or bottom (negative) items; with ItemsPercent the
			/// number is a percentage of the sibling count.
			/// </summary>
			public int Items { get; set; }
			public bool ItemsPercent { get; set; }

			/// <summary>
			/// Index into a composite aggregator's measures; for any other aggregator it must be 0.
			/// </summary>
			public int Measure { get; set; }
		}

	}
}
