/*
 * Builds a PivotTable from pivot data and a PivotTableConfiguration. Create first slices the data
 * down to the dimensions used on either axis and, under composite aggregation, to the selected
 * measures. It then gives each axis a key comparer made of per-dimension comparers, reversed where
 * OrderKeys asks for descending order. Last, it applies the optional sort by value. The sort is
 * either flat or grouped, where groups are ordered by their subtotals. Comparers added with
 * RegisterDimensionComparer are kept for the factory's lifetime and apply to every table it
 * creates afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NReco.PivotData {
	/// <summary>
	/// Creates IPivotTable instance using configuration.
	/// </summary>
	public class PivotTableFactory {

        /// <summary>
        /// Dimension name to comparer; GetDimensionComparer falls back to
        /// NaturalSortKeyComparer.Instance for names not present here.
        /// </summary>
        Dictionary<string, IComparer<object>> _dimComparers = new Dictionary<string, IComparer<object>>();

        public PivotTableFactory() {
		}

        /// <summary>
        /// Sets comparer that should be used for ordering specific dimension values.
        /// </summary>
        public void RegisterDimensionComparer(string dimension, IComparer<object> dimKeyComparer) {
            // Registering the same dimension again replaces the earlier comparer.
            _dimComparers[dimension] = dimKeyComparer;
        }

        /// <summary>
        /// Returns new pivot data holding only the given dimensions, plus the listed measures when
        /// measures is not null.
        /// </summary>
        protected virtual IPivotData Slice(IPivotData pvtData, string[] dims, int[] measures) {
            var sliceQuery = new SliceQuery(pvtData);
			foreach (var dim in dims) {
				sliceQuery.Dimension(dim);
			}
			if (measures!=null) {
				foreach (var m in measures) {
					sliceQuery.Measure(m);
				}
			}
			return sliceQuery.Execute(true);
		}

		/// <summary>
		/// Creates <see cref="PivotTable"/> using configuration and base <see cref="IPivotData"/> data.
		/// </summary>
		public virtual PivotTable Create(IPivotData pvtData, PivotTableConfiguration config) {
			var tblDims = GetKeysForDimensions(config);
			// Measure selection only makes sense for composite aggregation; with a single
			// aggregator there is only measure 0, so config.Measures is ignored.
			var measuresSelected = (config.Measures!=null) && (pvtData.AggregatorFactory is CompositeAggregatorFactory);
            // Distinct names are compared with the data's dimension count. For example, data with
            // dimensions a, b and c and an axis configuration of rows [a], columns [b] gives 2 <
            // 3, so a slice is made. Rows [a, b] with columns [c] uses the data as is.
            var pvtTblDataSlicingRequired = (tblDims.Length < pvtData.Dimensions.Length);
			if (measuresSelected || pvtTblDataSlicingRequired) {
                pvtData = Slice(pvtData, tblDims, measuresSelected ? config.Measures : null);
			}
			var rsl = CreatePivotTableInstance(config.Rows, config.Columns, pvtData, 
				GetKeysComparerForAxis(PivotTableConfiguration.TableAxis.Rows, config.Rows, config),
				GetKeysComparerForAxis(PivotTableConfiguration.TableAxis.Columns, config.Columns, config));

			rsl.PreserveGroupOrder = config.PreserveGroupOrder;

			if (config.SortByValue != null) {
				SortByValue(rsl, config);
			}

			return rsl;
		}

		/// <summary>
		/// Exits early when a given measure index is outside the data's measures. An Index that
		/// points past the opposite axis keys also skips sorting without any error.
		/// </summary>
		protected void SortByValue(PivotTable pvtTbl, PivotTableConfiguration config) {
			if (config.SortByValue.Measure!=null && !IsValidMeasureIndex( config.SortByValue.Measure.Value, pvtTbl.PivotData)) {
				return;
			}
			switch (config.SortByValue.Axis) {
				case PivotTableConfiguration.TableAxis.Rows:
					if (!config.SortByValue.Index.HasValue || config.SortByValue.Index.Value < pvtTbl.ColumnKeys.Length) {
						SortKeysByValue_Rows(pvtTbl, config);
					}
					break;
				case PivotTableConfiguration.TableAxis.Columns:
					if (!config.SortByValue.Index.HasValue || config.SortByValue.Index.Value < pvtTbl.RowKeys.Length) {
						SortKeysByValue_Cols(pvtTbl, config);
					}
					break;
			}
		}

        protected virtual PivotTable CreatePivotTableInstance(string[] rows, string[] columns, IPivotData pvtData, IComparer<ValueKey> rowKeysComparer, IComparer<ValueKey> colKeysComparer) {
            return new PivotTable(rows, columns, pvtData, rowKeysComparer, colKeysComparer);
        }

		/// <summary>
		/// Keeps key parts up to and including level and blanks the rest. For example, (2020, Q1,
		/// Jan) with level 0 becomes (2020, Empty, Empty). A null key, a null level or a negative
		/// level returns k unchanged.
		/// </summary>
		ValueKey GetValueKeyWithSubtotalLevel(ValueKey k, int? level) {
			if (k!=null && level!=null && level.Value>=0) {
				var keys = new object[k.DimKeys.Length];
				for (int i=0; i<keys.Length; i++) {
					keys[i] = ( i<=level.Value ? k.DimKeys[i] : Key.Empty ) ;
				}
				return new ValueKey(keys);
			}
			return k;
		}

		void SortKeysByValue_Rows(PivotTable pvtTbl, PivotTableConfiguration config ) {
			var columnKey = GetValueKeyWithSubtotalLevel( config.SortByValue.Index.HasValue ? pvtTbl.ColumnKeys[config.SortByValue.Index.Value] : null, config.SortByValue.SubtotalLevel );
			// The grouped sort is only used when groups are preserved, subtotal sorting is
			// requested and the axis has more than one dimension; otherwise the table's own flat
			// sort is used, with measure 0 when none is set.
			if (config.PreserveGroupOrder && config.SortGroupsBySubtotals && pvtTbl.Rows.Length>1) {
				Array.Sort(pvtTbl.RowKeys,
					new SubtotalOrderComparer(pvtTbl.Rows.Length, pvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory,
						config.SortByValue.Direction==ListSortDirection.Descending,
						k => pvtTbl.GetValue(k, columnKey), config.SortByValue.Measure.HasValue ? config.SortByValue.Measure.Value : 0)
					);
			} else {
				pvtTbl.SortRowKeysByColumnKey(columnKey, config.SortByValue.Measure.HasValue ? config.SortByValue.Measure.Value : 0, config.SortByValue.Direction);
			}
		}

		/// <summary>
		/// Mirror of SortKeysByValue_Rows: orders column keys by their values in the chosen row.
		/// </summary>
		void SortKeysByValue_Cols(PivotTable pvtTbl, PivotTableConfiguration config) {
			var rowKey = GetValueKeyWithSubtotalLevel( config.SortByValue.Index.HasValue ? pvtTbl.RowKeys[config.SortByValue.Index.Value] : null, config.SortByValue.SubtotalLevel );
			if (config.PreserveGroupOrder && config.SortGroupsBySubtotals && pvtTbl.Columns.Length>1) {
				Array.Sort(pvtTbl.ColumnKeys,
					new SubtotalOrderComparer(pvtTbl.Columns.Length, pvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory,
						config.SortByValue.Direction == ListSortDirection.Descending,
						k => pvtTbl.GetValue(rowKey, k), config.SortByValue.Measure.HasValue ? config.SortByValue.Measure.Value : 0)
					);
			} else {
				pvtTbl.SortColumnKeysByRowKey(rowKey, config.SortByValue.Measure.HasValue ? config.SortByValue.Measure.Value : 0, config.SortByValue.Direction);
			}
		}

		/// <summary>
		/// A non-composite factory counts as one measure, so only index 0 is valid. With three
		/// composite factories, indexes 0 to 2 pass and 3 fails.
		/// </summary>
		bool IsValidMeasureIndex(int measureIndex, IPivotData pvtData) {
			if (measureIndex < 0) { return false; }
			int measuresCnt = 1;
			if (pvtData.AggregatorFactory is CompositeAggregatorFactory) {
				measuresCnt = ((CompositeAggregatorFactory)pvtData.AggregatorFactory).Factories.Length;
			}
			return (measureIndex < measuresCnt);
		}
			
		/// <summary>
		/// Row dimensions come first, then column dimensions; null axes are skipped and duplicates
		/// keep their first position.
		/// </summary>
		string[] GetKeysForDimensions(PivotTableConfiguration config) {
			var concatKeys = new List<String>();
			if (config.Rows!=null) {
				concatKeys.AddRange(config.Rows);
			}
			if (config.Columns!=null) {
				concatKeys.AddRange(config.Columns);
			}
			return concatKeys.Distinct().ToArray(); 
		}

        protected virtual IComparer<object> GetDimensionComparer(string dimension) { 
			return _dimComparers.ContainsKey(dimension) ? _dimComparers[dimension] : NaturalSortKeyComparer.Instance; 
		} 

		/// <summary>
		/// Builds one comparer per dimension of the axis; a null dims array yields a comparer over
		/// zero dimensions. OrderKeys entries for the other axis or with an out-of-range index are
		/// ignored. Two descending entries for the same index wrap the comparer twice and so
		/// restore ascending order.
		/// </summary>
		IComparer<ValueKey> GetKeysComparerForAxis(PivotTableConfiguration.TableAxis axis, string[] dims, PivotTableConfiguration config) {
            var dimComparers = new IComparer<object>[dims!=null ? dims.Length : 0];
            for (int i = 0; i < dimComparers.Length; i++) {
                dimComparers[i] = GetDimensionComparer(dims[i]);
            }
            if (config.OrderKeys!=null) {
                foreach (var ks in config.OrderKeys) {
                    if (ks.Axis == axis && ks.Index < dimComparers.Length && ks.Index >= 0) {
                        if (ks.Direction == System.ComponentModel.ListSortDirection.Descending) {
                            dimComparers[ks.Index] = new ReverseComparer(dimComparers[ks.Index]);
                        }
                    }
                }
            }
            return new CustomSortKeyComparer(dimComparers);
		}


        /// <summary>
        /// Orders keys so each group keeps its members together while groups are ranked by their
        /// subtotal values. Compare finds the first parent level where the two keys differ. It
        /// compares the subtotals of both keys truncated to that level and breaks ties by the
        /// parent key itself. Keys with identical parents are ranked by their own values. For
        /// example, (A, x) and (B, y) differ at level 0, so the subtotals of (A, Empty) and (B,
        /// Empty) decide.
        /// </summary>
        class SubtotalOrderComparer : IComparer<ValueKey> {
            bool useCompositeAggrIndex;
            Func<ValueKey, IAggregator> getValue;
            int compositeAggrIndex;
            IComparer<object> valComparer;
            /// <summary>
            /// Scratch keys whose DimKeys arrays are overwritten on every comparison instead of
            /// allocating new keys.
            /// </summary>
            ValueKey keyWithSubtotalLvl, yKeyWithSubtotalLvl;

            internal SubtotalOrderComparer(int dimsCnt, bool compositeAggregation, bool reverse, Func<ValueKey, IAggregator> getValue, int compositeAggrIndex) {
                this.useCompositeAggrIndex = compositeAggregation;
                this.getValue = getValue;
                this.keyWithSubtotalLvl = new ValueKey(new Object[dimsCnt]);
                this.yKeyWithSubtotalLvl = new ValueKey(new Object[dimsCnt]);
                this.compositeAggrIndex = compositeAggrIndex;
                // Only value comparisons are reversed; the parent-key tie-break always uses
                // ascending natural order.
                this.valComparer = (reverse ? NaturalSortKeyComparer.ReverseInstance : NaturalSortKeyComparer.Instance);
            }

            /// <summary>
            /// Copies parts 0..lastIndex of originKey into resKey and sets the remaining parts to
            /// Key.Empty.
            /// </summary>
            void PrepareKeyForSubtotal(ValueKey originKey, Object[] resKey, int lastIndex) {
                for (int i = 0; i <= lastIndex; i++) {
                    resKey[i] = originKey.DimKeys[i];
                }
                for (int i = lastIndex + 1; i < originKey.DimKeys.Length; i++) {
                    resKey[i] = Key.Empty;
                }
            }

            public int Compare(ValueKey x, ValueKey y) {
                // The last dimension is excluded because it has no child level to group by.
                for (var i = 0; i < x.DimKeys.Length - 1; i++) {
                    var xParentKey = x.DimKeys[i];
                    var yParentKey = y.DimKeys[i];
                    if (!xParentKey.Equals(yParentKey)) {
                        PrepareKeyForSubtotal(x, (Object[])keyWithSubtotalLvl.DimKeys, i);
                        var xAggrWithSubtotalLvl = GetAggregatorValue( getValue( keyWithSubtotalLvl ), compositeAggrIndex );
                        PrepareKeyForSubtotal(y, (Object[])yKeyWithSubtotalLvl.DimKeys, i);
                        var yAggrWithSubtotalLvl = GetAggregatorValue( getValue( yKeyWithSubtotalLvl ), compositeAggrIndex );
                        var c = valComparer.Compare(xAggrWithSubtotalLvl, yAggrWithSubtotalLvl);
                        return (c != 0 ? c : NaturalSortKeyComparer.Instance.Compare(xParentKey, yParentKey));
                    }
                }
                var xAggr = GetAggregatorValue(getValue(x), compositeAggrIndex);
                var yAggr = GetAggregatorValue(getValue(y), compositeAggrIndex);
                return valComparer.Compare(xAggr, yAggr);
            }

            /// <summary>
            /// Under composite aggregation, picks the selected measure's value when the index is in
            /// range; otherwise it falls back to the aggregator's own value.
            /// </summary>
            object GetAggregatorValue(IAggregator aggr, int compositeAggrIndex) {
                if (useCompositeAggrIndex) {
                    var compAggr = aggr as CompositeAggregator;
                    if (compAggr!=null && compositeAggrIndex < compAggr.Aggregators.Length) {
                        return compAggr.Aggregators[compositeAggrIndex].Value;
                    } else {
                        return aggr.Value;
                    }
                }
                return aggr.Value;
            }

        }


        /// <summary>
        /// Negates the inner result to flip an ascending comparer into a descending one.
        /// </summary>
        internal class ReverseComparer : IComparer<object> {
            IComparer<object> inner;
            internal ReverseComparer(IComparer<object> inner) {
                this.inner = inner;
            }
            public int Compare(object x, object y) {
                return -inner.Compare(x, y);
            }
        }

    }
}
