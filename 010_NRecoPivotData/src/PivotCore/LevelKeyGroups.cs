/*
 * Groups an ordered list of multi-dimension keys by prefix depth. For each level it produces the
 * distinct prefixes, with later dimensions set to Key.Empty, plus a lazily built position index
 * over them.
 */
using System;
using System.Collections.Generic;

using NReco.PivotData;

namespace PivotCore {

    internal class LevelKeyGroups {

        internal List<ValueKey> keys;

        IDictionary<ValueKey, int> keyIndex;

        internal IDictionary<ValueKey, int> KeyIndex() {
            return keyIndex ?? (keyIndex = BuildIndex(keys));
        }

        internal LevelKeyGroups() {
            keys = new List<ValueKey>();
        }

        IDictionary<ValueKey, int> BuildIndex(List<ValueKey> list) {
            var index = new Dictionary<ValueKey, int>();
            for (int i = 0; i < list.Count; i++)
                index[list[i]] = i;
            return index;
        }

        /// <summary>
        /// Returns true only if the last non-empty dimension is not the final one. (A, B, Empty)
        /// gives level 1 and true, (A, B, C) gives 2 and false, and an all-empty key gives 0 and
        /// false.
        /// </summary>
        internal static bool TryGetLastNonEmptyLevel(ValueKey key, out int level) {
            var lastIdx = key.DimKeys.Length - 1;
            for (int i = lastIdx; i >= 0; i--) {
                if (!Key.IsEmpty(key.DimKeys[i])) {
                    level = i;
                    return i < lastIdx;
                }
            }
            level = 0;
            return false;
        }

        /// <summary>
        /// Only consecutive keys merge, so equal prefixes must be adjacent, and levels must not
        /// exceed any key's dimension count. Example: (A,x),(A,y),(B,x) at level 0 yields
        /// (A,Empty),(B,Empty).
        /// </summary>
        internal static LevelKeyGroups[] BuildLevelGroups(ValueKey[] keys, int levels) {
            var groups = new LevelKeyGroups[levels];
            for (int level = 0; level < levels; level++) {
                groups[level] = new LevelKeyGroups();
                ValueKey prevGroupKey = null;
                foreach (var key in keys) {
                    if (prevGroupKey == null || !SharesPrefix(prevGroupKey, key, level + 1)) {
                        var dimKeys = new object[key.DimKeys.Length];
                        for (int i = 0; i < level + 1; i++)
                            dimKeys[i] = key.DimKeys[i];
                        for (int i = level + 1; i < dimKeys.Length; i++)
                            dimKeys[i] = Key.Empty;
                        var groupKey = new ValueKey(dimKeys);
                        groups[level].keys.Add(groupKey);
                        prevGroupKey = groupKey;
                    }
                }
            }
            return groups;
        }

        internal static bool SharesPrefix(ValueKey a, ValueKey b, int length) {
            for (int i = 0; i < length; i++) {
                if (!a.DimKeys[i].Equals(b.DimKeys[i]))
                    return false;
            }
            return true;
        }
    }
}
