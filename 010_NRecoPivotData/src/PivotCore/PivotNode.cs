/*
 * Builds a tree of nodes, one List<PivotNode> per dimension level, from an ordered array of
 * ValueKey combinations, and offers helpers that read that tree back. BuildLevels walks each key
 * level by level. Where the key's prefix differs from the previous key's, it creates a node and
 * links it under the node chosen at the level above; otherwise it widens the existing node's Span.
 * For collapsed fields it can add an alternate node that shares the key and points back through
 * MergeSource. Where that alternate must end up after its siblings, the move is recorded as a swap
 * and applied once every key has been read.
 */
using System;
using System.Collections.Generic;
using NReco.PivotData;

namespace PivotCore
{
    /// <summary>
    /// One node per distinct key prefix at one level. Nodes link upward through Parent and downward
    /// through Children.
    /// </summary>
    internal sealed class PivotNode
    {
        /// <summary>
        /// Key truncated to this node's level: parts after Depth are Key.Empty. An alternate shares
        /// this key with the node it was copied from.
        /// </summary>
        internal global::NReco.PivotData.ValueKey Key;
        internal int Depth;
        /// <summary>
        /// Starts at 1 and grows once for each later adjacent key that shares this prefix, and once
        /// for each alternate attached through IncrementSpans.
        /// </summary>
        internal int Span;
        internal global::System.Collections.Generic.List<PivotNode> Children;
        /// <summary>
        /// Counts only direct children whose CountsAsLeaf was true when AddChild ran. It is not
        /// recursive.
        /// </summary>
        internal int LeafCount;
        internal PivotNode Parent;
        internal bool ShowsValue;
        internal bool CountsAsLeaf;
        internal bool IsMerged;
        /// <summary>
        /// Index of the key in the input array that created this node. Alternates copy it from
        /// their source.
        /// </summary>
        internal int SourceIndex = -1;
        internal int ColumnIndex = -1;
        /// <summary>
        /// Position among siblings that carry an ordinal. It stays -1 for alternates, so
        /// LastOrdinal and GetLabel skip them.
        /// </summary>
        internal int Ordinal = -1;
        /// <summary>
        /// Set by CollapseSingleChild when this node repeats its only-child parent's key part.
        /// </summary>
        internal bool IsRedundant;
        /// <summary>
        /// Set only on alternates: the node whose LeafCount GetLeafCount reports.
        /// </summary>
        internal PivotNode MergeSource;

        /// <summary>
        /// Two flags depend on the key. ShowsValue is cleared when the key's final part is
        /// ILicensed, and CountsAsLeaf is cleared when the part at this node's own depth is. Depth
        /// must be a valid index into DimKeys.
        /// </summary>
        internal PivotNode(int depth, global::NReco.PivotData.ValueKey key, int sourceIndex, int columnIndex)
        {
            this.Span = 1;
            this.Depth = depth;
            this.Key = key;
            this.SourceIndex = sourceIndex;
            this.ColumnIndex = columnIndex;
            this.ShowsValue = true;
            this.CountsAsLeaf = true;
            this.IsMerged = false;
            if (!(this.Key is null) && this.Key.DimKeys.Length != 0)
            {
                object levelKey = this.Key.DimKeys[this.Depth];
                if (this.Key.DimKeys[this.Key.DimKeys.Length - 1] is ILicensed)
                {
                    this.ShowsValue = false;
                }

                if (levelKey is ILicensed)
                {
                    this.CountsAsLeaf = false;
                }
            }
        }

        /// <summary>
        /// Lazily creates the list, so nodes that never receive a child keep Children null.
        /// FlattenNodes relies on that null to recognise leaves.
        /// </summary>
        internal void AddChild(PivotNode child)
        {
            if (this.Children == null)
            {
                this.Children = new global::System.Collections.Generic.List<PivotNode>();
            }

            this.Children.Add(child);
            if (child.CountsAsLeaf)
            {
                this.LeafCount++;
            }
        }

        /// <summary>
        /// A merged node that has a MergeSource reports the source's count, so an alternate reports
        /// the same number as the node it was copied from.
        /// </summary>
        internal int GetLeafCount()
        {
            if (!this.IsMerged || this.MergeSource == null)
            {
                return this.LeafCount;
            }

            return this.MergeSource.LeafCount;
        }

        /// <summary>
        /// Joins ordinals from the root down with ':'. For example, ordinals 0 under 2 under 1 give
        /// "1:2:0". A node with a negative ordinal gives an empty string, so a child under such a
        /// parent gets a leading ':'.
        /// </summary>
        internal string GetLabel()
        {
            if (this.Ordinal < 0)
            {
                return string.Empty;
            }

            string label = this.Ordinal.ToString();
            if (this.Parent != null)
            {
                label = this.Parent.GetLabel() + ":" + label;
            }

            return label;
        }

        /// <summary>
        /// Fills the array from the end toward the start while walking up through Parent. If the
        /// parent chain is shorter than Depth + 1, the leading slots stay 0.
        /// </summary>
        internal int[] GetPathOrdinals()
        {
            int[] ordinals = new int[this.Depth + 1];
            PivotNode node = this;
            for (int i = ordinals.Length - 1; (i >= 0) && (node != null); node = node.Parent, i--)
            {
                ordinals[i] = node.Ordinal;
            }

            return ordinals;
        }

        /// <summary>
        /// Follows a chain of only-children whose key part at their own depth equals this node's.
        /// Each such child is marked redundant, and the method returns how many were marked. For
        /// example, a→a→b marks one node and returns 1.
        /// </summary>
        internal int CollapseSingleChild()
        {
            if (this.Children != null && this.Children.Count == 1)
            {
                PivotNode child = this.Children[0];
                if (this.Key.DimKeys[this.Depth].Equals(child.Key.DimKeys[child.Depth]))
                {
                    child.IsRedundant = true;
                    return 1 + child.CollapseSingleChild();
                }
            }

            return 0;
        }

        /// <summary>
        /// Keeps parts 0..level and replaces the rest with Key.Empty. For example, [a,b,c] at level
        /// 0 becomes [a,Empty,Empty]. At the last level or beyond, it returns the same key
        /// instance.
        /// </summary>
        private static global::NReco.PivotData.ValueKey TruncateKey(global::NReco.PivotData.ValueKey key, int level)
        {
            if (level >= key.DimKeys.Length - 1)
            {
                return key;
            }

            object[] dimKeys = new object[key.DimKeys.Length];
            for (int i = 0; i < dimKeys.Length; i++)
            {
                dimKeys[i] = (i <= level) ? key.DimKeys[i] : (object)global::NReco.PivotData.Key.Empty;
            }

            return new global::NReco.PivotData.ValueKey(dimKeys);
        }

        /// <summary>
        /// Compares parts level down to 0. Both keys must have at least level + 1 parts.
        /// </summary>
        private static bool SharesPrefix(global::NReco.PivotData.ValueKey first, global::NReco.PivotData.ValueKey second, int level)
        {
            for (int i = level; i >= 0; i--)
            {
                if (!first.DimKeys[i].Equals(second.DimKeys[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Leaves MergeEmptyHeaders and ShowSubtotals false. Under those settings any alternate is
        /// placed after its node in the same level list.
        /// </summary>
        internal static global::System.Collections.Generic.List<PivotNode>[] BuildLevels(string[] dimensions, global::NReco.PivotData.ValueKey[] keys, bool flat, string[] collapsedFields = null)
        {
            PivotNode.LayoutOptions options = new PivotNode.LayoutOptions();
            options.SetFlat(flat);
            options.SetCollapsedFields(collapsedFields);
            return PivotNode.BuildLevels(dimensions, keys, options);
        }

        /// <summary>
        /// Only adjacent keys are compared, so the keys must be ordered by their parts. Equal
        /// prefixes that are not adjacent produce separate nodes.
        /// </summary>
        internal static global::System.Collections.Generic.List<PivotNode>[] BuildLevels(string[] dimensions, global::NReco.PivotData.ValueKey[] keys, PivotNode.LayoutOptions options)
        {
            PivotNode.LevelState state = default;
            PivotNode.NodePair pair = default;
            state.Options = options;
            bool flat = state.Options.GetFlat();
            string[] collapsedFields = state.Options.GetCollapsedFields();
            state.Levels = new global::System.Collections.Generic.List<PivotNode>[dimensions.Length];
            bool[] collapsed = new bool[dimensions.Length];
            for (int level = 0; level < dimensions.Length; level++)
            {
                state.Levels[level] = new global::System.Collections.Generic.List<PivotNode>();
                // A level can be collapsed only when flat is false and it is not the last level.
                collapsed[level] = collapsedFields != null && !flat && (level < dimensions.Length - 1) && global::System.Array.IndexOf<string>(collapsedFields, dimensions[level]) >= 0;
            }

            state.Swaps = new global::System.Collections.Generic.List<PivotNode.SwapRecord>();
            // Per-level count of created nodes whose part is not ILicensed. ColumnIndex reads the
            // last level's count, so the first last-level node gets 0.
            int[] counters = new int[dimensions.Length];
            // Most recent node at each level. It is reused when the next key shares the prefix.
            PivotNode[] lastNodes = new PivotNode[dimensions.Length];
            int lastLevel = dimensions.Length - 1;
            for (int keyIndex = 0; keyIndex < keys.Length; keyIndex++)
            {
                PivotNode.PreviousNodeRef previous;
                global::NReco.PivotData.ValueKey key = keys[keyIndex];
                global::NReco.PivotData.ValueKey previousKey = (keyIndex > 0) ? keys[keyIndex - 1] : null;
                previous.Parent = null;
                PivotNode.LevelCursor cursor;
                cursor.LevelIndex = 0;
                while (cursor.LevelIndex < dimensions.Length)
                {
                    bool isTotal, mergesBelow;
                    // Flat mode never shares nodes, so every key creates a fresh node at every
                    // level.
                    if (flat || (previousKey is null) || !PivotNode.SharesPrefix(previousKey, key, cursor.LevelIndex))
                    {
                        isTotal = key.DimKeys[cursor.LevelIndex] is ILicensed;
                        mergesBelow = (cursor.LevelIndex < lastLevel) && global::NReco.PivotData.Key.IsEmpty(key.DimKeys[cursor.LevelIndex + 1]) && (!isTotal);
                        pair.Node = new PivotNode(cursor.LevelIndex, PivotNode.TruncateKey(key, cursor.LevelIndex), keyIndex, (isTotal ? (-1) : counters[lastLevel]));
                        if (mergesBelow)
                        {
                            pair.Node.IsMerged = true;
                            pair.Node.ShowsValue = false;
                        }

                        if (!isTotal)
                        {
                            counters[cursor.LevelIndex]++;
                        }

                        pair.Alternate = null;
                        // Alternates are made only for collapsed levels whose node counts as a
                        // leaf and does not merge below.
                        if (collapsed[cursor.LevelIndex] && pair.Node.CountsAsLeaf && !mergesBelow)
                        {
                            PivotNode alternate = new PivotNode(pair.Node.Depth, pair.Node.Key, pair.Node.SourceIndex, pair.Node.ColumnIndex);
                            alternate.ShowsValue = true;
                            alternate.CountsAsLeaf = false;
                            alternate.IsMerged = true;
                            alternate.Parent = pair.Node.Parent;
                            alternate.MergeSource = pair.Node;
                            pair.Alternate = alternate;
                        }

                        // With merged headers and no subtotals, the alternate goes into the level
                        // list and the parent's children ahead of the original node.
                        if ((pair.Alternate != null) && state.Options.GetMergeEmptyHeaders() && !state.Options.GetShowSubtotals())
                        {
                            PivotNode.AttachAlternate(ref state, ref previous, ref cursor, ref pair);
                        }

                        state.Levels[cursor.LevelIndex].Add(pair.Node);
                        if (previous.Parent != null)
                        {
                            pair.Node.Parent = previous.Parent;
                            previous.Parent.AddChild(pair.Node);
                            // The new node is already in Children with ordinal -1, so LastOrdinal
                            // skips it and returns the previous sibling's ordinal.
                            pair.Node.Ordinal = PivotNode.LastOrdinal(previous.Parent.Children) + 1;
                        }
                        else
                        {
                            pair.Node.Ordinal = PivotNode.LastOrdinal(state.Levels[cursor.LevelIndex]) + 1;
                        }

                        if (pair.Alternate != null)
                        {
                            // In every other option combination the alternate is attached after
                            // the node has been added.
                            if ((!state.Options.GetMergeEmptyHeaders()) || state.Options.GetShowSubtotals())
                            {
                                PivotNode.AttachAlternate(ref state, ref previous, ref cursor, ref pair);
                            }
                        }

                        lastNodes[cursor.LevelIndex] = pair.Node;
                        // The node created or reused at this level becomes the parent for the next
                        // level of the same key.
                        previous.Parent = pair.Node;
                        if (mergesBelow)
                        {
                            break;
                        }
                    }
                    else
                    {
                        lastNodes[cursor.LevelIndex].Span++;
                        previous.Parent = lastNodes[cursor.LevelIndex];
                    }

                    cursor.LevelIndex++;
                }
            }

            // Each swap moves an alternate from its node's first child to its last child, in both
            // Children and the level list. For example, [A,c1,c2] at list positions 5..7 becomes
            // [c1,c2,A]. This relies on those children being contiguous in the level list.
            foreach (PivotNode.SwapRecord swap in state.Swaps)
            {
                PivotNode moved = state.Levels[swap.Level][swap.Index];
                PivotNode source = moved.MergeSource;
                PivotNode firstChild = source.Children[0];
                for (int i = 1; i < source.Children.Count; i++)
                {
                    source.Children[i - 1] = source.Children[i];
                }

                source.Children[source.Children.Count - 1] = firstChild;
                int lastIndex = swap.Index + source.Children.Count - 1;
                for (int i = swap.Index + 1; i <= lastIndex; i++)
                {
                    state.Levels[swap.Level][i - 1] = state.Levels[swap.Level][i];
                }

                state.Levels[swap.Level][lastIndex] = moved;
            }

            return state.Levels;
        }

        /// <summary>
        /// Depth-first traversal that yields only nodes whose Children is null, in tree order. A
        /// node with an empty but non-null list yields nothing.
        /// </summary>
        internal static global::System.Collections.Generic.IEnumerable<PivotNode> FlattenNodes(global::System.Collections.Generic.IList<PivotNode> nodes)
        {
            foreach (PivotNode node in nodes)
            {
                if (node.Children != null)
                {
                    foreach (PivotNode child in PivotNode.FlattenNodes(node.Children))
                    {
                        yield return child;
                    }
                }
                else
                {
                    yield return node;
                }
            }
        }

        /// <summary>
        /// Before each key that leaves a prefix group of the previous group key, it emits that key
        /// truncated to the group's level, deepest level first. After the last key it emits every
        /// level's truncation of the final group keys. For example, with depth 1, [a,x],[a,y],[b,x]
        /// yield [a,x],[a,y],[a,Empty],[b,x],[b,Empty].
        /// </summary>
        internal static global::System.Collections.Generic.IEnumerable<global::NReco.PivotData.ValueKey> ExpandKeyCombinations(global::System.Collections.Generic.IEnumerable<global::NReco.PivotData.ValueKey> keys, int depth)
        {
            global::NReco.PivotData.ValueKey[] lastKeys = new global::NReco.PivotData.ValueKey[depth];
            foreach (global::NReco.PivotData.ValueKey key in keys)
            {
                for (int level = depth - 1; level >= 0; level--)
                {
                    global::NReco.PivotData.ValueKey lastKey = lastKeys[level];
                    if (lastKey is null)
                    {
                        lastKeys[level] = key;
                    }
                    else if (!PivotNode.SharesPrefix(lastKey, key, level))
                    {
                        object[] dimKeys = new object[key.DimKeys.Length];
                        for (int i = 0; i < dimKeys.Length; i++)
                        {
                            dimKeys[i] = (i <= level) ? lastKey.DimKeys[i] : (object)global::NReco.PivotData.Key.Empty;
                        }

                        yield return new global::NReco.PivotData.ValueKey(dimKeys);
                        lastKeys[level] = key;
                    }
                }

                yield return key;
            }

            for (int level = depth - 1; level >= 0; level--)
            {
                global::NReco.PivotData.ValueKey lastKey = lastKeys[level];
                object[] dimKeys = new object[lastKey.DimKeys.Length];
                for (int i = 0; i < dimKeys.Length; i++)
                {
                    dimKeys[i] = (i <= level) ? lastKey.DimKeys[i] : (object)global::NReco.PivotData.Key.Empty;
                }

                yield return new global::NReco.PivotData.ValueKey(dimKeys);
            }
        }

        /// <summary>
        /// With subtotals, the alternate moves one level down as the node's first child, and the
        /// node plus all its ancestors gain span. Without merged headers, that placement is queued
        /// for the swap pass. Without subtotals, the alternate becomes a sibling under the current
        /// parent, and that parent chain gains span.
        /// </summary>
        private static void AttachAlternate(ref PivotNode.LevelState state, ref PivotNode.PreviousNodeRef previous, ref PivotNode.LevelCursor cursor, ref PivotNode.NodePair pair)
        {
            if (state.Options.GetShowSubtotals())
            {
                pair.Alternate.Depth++;
                state.Levels[cursor.LevelIndex + 1].Add(pair.Alternate);
                pair.Node.AddChild(pair.Alternate);
                PivotNode.IncrementSpans(pair.Node);
                if (!state.Options.GetMergeEmptyHeaders())
                {
                    state.Swaps.Add(new PivotNode.SwapRecord
                    {
                        Level = (cursor.LevelIndex + 1),
                        Index = state.Levels[cursor.LevelIndex + 1].Count - 1
                    });
                    return;
                }
            }
            else
            {
                state.Levels[cursor.LevelIndex].Add(pair.Alternate);
                if (previous.Parent != null)
                {
                    previous.Parent.AddChild(pair.Alternate);
                    PivotNode.IncrementSpans(previous.Parent);
                }
            }
        }

        /// <summary>
        /// Adds one to the Span of the node and of every ancestor up to the root.
        /// </summary>
        internal static void IncrementSpans(PivotNode node)
        {
            while (node != null)
            {
                node.Span++;
                node = node.Parent;
            }
        }

        /// <summary>
        /// Returns -1 when no node in the list has an ordinal, so the first numbered node gets 0.
        /// </summary>
        internal static int LastOrdinal(global::System.Collections.Generic.List<PivotNode> nodes)
        {
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                if (nodes[i].Ordinal >= 0)
                {
                    return nodes[i].Ordinal;
                }
            }

            return -1;
        }

        /// <summary>
        /// Level and index of an alternate in the level lists, recorded while building and consumed
        /// after every key has been processed.
        /// </summary>
        internal struct SwapRecord
        {
            internal int Level;
            internal int Index;
        }

        /// <summary>
        /// Every option defaults to false.
        /// </summary>
        internal class LayoutOptions
        {
            private bool flat;
            private string[] collapsedFields;
            private bool mergeEmptyHeaders;
            private bool showSubtotals;

            internal bool GetFlat()
            {
                return this.flat;
            }

            internal void SetFlat(bool value)
            {
                this.flat = value;
            }

            internal string[] GetCollapsedFields()
            {
                return this.collapsedFields;
            }

            internal void SetCollapsedFields(string[] value)
            {
                this.collapsedFields = value;
            }

            internal bool GetMergeEmptyHeaders()
            {
                return this.mergeEmptyHeaders;
            }

            internal void SetMergeEmptyHeaders(bool value)
            {
                this.mergeEmptyHeaders = value;
            }

            internal bool GetShowSubtotals()
            {
                return this.showSubtotals;
            }

            internal void SetShowSubtotals(bool value)
            {
                this.showSubtotals = value;
            }
        }

        /// <summary>
        /// These structs are passed by ref, so AttachAlternate updates the same lists, cursor and
        /// nodes that BuildLevels is using.
        /// </summary>
        private struct LevelState
        {
            public PivotNode.LayoutOptions Options;
            public global::System.Collections.Generic.List<PivotNode>[] Levels;
            public global::System.Collections.Generic.List<PivotNode.SwapRecord> Swaps;
        }

        private struct LevelCursor
        {
            public int LevelIndex;
        }

        private struct PreviousNodeRef
        {
            public PivotNode Parent;
        }

        private struct NodePair
        {
            public PivotNode Alternate;
            public PivotNode Node;
        }
    }
}
