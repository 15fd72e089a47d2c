/*
 * Filters an in-memory pivot cube by a free-text keyword query and returns the matching slice.
 * Filter splits the query into parts, and parseKeywordQuery turns each part and its '+'-joined
 * sub-terms into KeywordTerm objects. buildKeywordLabels then binds each term to one dimension or
 * aggregator by scanning labels and member values. getWhereFunction combines the bound terms into
 * one predicate that a SliceQuery evaluates per cube entry, while buildFilterPartLabel rebuilds
 * normalized text of the filter actually applied. The optional Resolve delegates supply labels and
 * display values, and terms carry per-value caches, so new terms are built on each Filter or Parse
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NReco.PivotData {
    
    /// <summary>
    /// Cube filter that performs keyword-based filtering using in-memory pivot data as a input.
    /// Typical query is just a string with dimension / aggregator values delimited by ',' or ';'.
    /// By default string uses "contains" matching and case insensitive comparison. For example, "XYZ; 123; ab" query means: matching records that have:
    /// XYZ OR 123 OR ab in any dimension value. 
    /// It's possible to narrow matching by using ':' keyword (delimiter between dimension name / aggregator label and a value pattern). Example: "Activity: xyz".
    /// Using '+' operator it's possible to combine multiple keywords (AND operation). Example: "2018:jan+sun" matches records with year 2018 and weekday sun.
    /// To match a value in any dimension, use a keyword without "hint". To match value(s) in specific dimension (or aggregator), use keyword with hint.
    /// </summary>
    public class CubeKeywordFilter {

        /// <summary>
        /// Raw query text; set only by the constructor and split again on every Filter or Parse
        /// call.
        /// </summary>
        public string KeywordQuery { get; private set; }

        /// <summary>
        /// Maps (dimension index, dimension name) to the label that hints are compared with and
        /// that appears in the applied-filter text; when null the dimension name is used.
        /// </summary>
        public Func<int,string,string> ResolveDimensionLabel { get; set; }

        /// <summary>
        /// Maps (aggregator index, factory) to a label matched against hints; the index is the
        /// position within a composite factory, or 0 for a single factory. When null the factory's
        /// ToString() is used.
        /// </summary>
        public Func<int, IAggregatorFactory, string> ResolveAggregatorLabel { get; set; }

        /// <summary>
        /// Optional mapping from a raw dimension key to display text; it is tried only when the
        /// key's own text does not match a keyword, both when choosing a dimension and when
        /// filtering entries.
        /// </summary>
        public Func<int, object, string> ResolveDimensionKey { get; set; }

        public CubeKeywordFilter(string keywordQuery) {
            KeywordQuery = keywordQuery;
        }

        /// <summary>
        /// Fallbacks used when ResolveDimensionLabel or ResolveAggregatorLabel is not set.
        /// </summary>
        string DefaultToLabel(int dimIdx, string dimName) {
            return dimName;
        }

        string DefaultToLabel(int aggrIdx, IAggregatorFactory aggr) {
            return aggr.ToString();
        }

        /// <summary>
        /// Returns the index of the first separator outside double-quoted text, or -1. The
        /// in-string flag flips only after the separator test. Example: for "a:b":c with ':' it
        /// returns 5, skipping the colon inside quotes.
        /// </summary>
        static int IndexOfWithoutStringValues(String str, params char[] separators)
        {
            bool isInStr = false;
            for (int i = 0; i < str.Length; i++)
            {
                var chr = str[i];
                if (!isInStr && Array.IndexOf(separators, chr) >= 0) return i;
                if (chr == '"') isInStr = !isInStr;
            }
            return -1;
        }

        /// <summary>
        /// Removes one pair of surrounding double quotes when the string starts and ends with one
        /// and has at least two characters; a pair of quotes becomes empty, a lone quote is
        /// returned unchanged.
        /// </summary>
        static string StripString(string str)
        {
            if (str.Length > 1 && str[0] == '"' && str[str.Length - 1] == '"') return str.Substring(1, str.Length - 2);
            return str;
        }

		/// <summary>
		/// Splits on any separator outside double quotes, keeps the quote characters in the tokens,
		/// trims each token and drops empty ones. An unclosed quote makes the rest of the string
		/// one token. Example: a, "b,c";;d with ',' and ';' yields a, "b,c" and d.
		/// </summary>
		string[] splitQueryWithoutStrings(char[] separators, string queryStr)
		{
			var res = new List<string>();
			var sb = new StringBuilder();
			bool isInStr = false;
			for (int i = 0; i < queryStr.Length; i++)
			{
				var chr = queryStr[i];
				if (!isInStr && Array.IndexOf(separators, chr) >= 0)
				{
					var s = sb.ToString().Trim();
					if (s.Length > 0) res.Add(s);
					sb.Clear();
				}
				else if (chr == '"')
				{
					isInStr = !isInStr;
					sb.Append(chr);
				}
				else
				{
					sb.Append(chr);
				}
			}
			// Flushes the last token, which has no trailing separator.
			if (sb.Length > 0)
			{
				var s = sb.ToString().Trim();
				if (s.Length > 0) res.Add(s);
			}
			return res.ToArray();
		}

        /// <summary>
        /// Lists the labels a hint can name as an aggregator: one per factory of a composite
        /// factory, in its order, otherwise a single label. The array index becomes
        /// AggregatorMatchIndex.
        /// </summary>
        string[] getDefaultSuperValues(IPivotData pvtData) {
            Func<int, IAggregatorFactory, string> aggrLabelFunc = this.ResolveAggregatorLabel != null ? this.ResolveAggregatorLabel : DefaultToLabel;
            var compAggr = pvtData.AggregatorFactory as CompositeAggregatorFactory;
            if (compAggr == null) {
                return new string[] { aggrLabelFunc(0, pvtData.AggregatorFactory) };
            } else {
                return compAggr.Factories.Select((factory,idx) => aggrLabelFunc(idx, factory)).ToArray();
            }
        }

        /// <summary>
        /// Binds each term in place to at most one dimension or aggregator. Terms with '=', '&lt;',
        /// '&gt;' style hints are first tried against dimension and aggregator labels. Every other
        /// term, and any of those left unbound, is bound by scanning all dimension members and
        /// picking the dimension whose members best match the keyword. Binding may also set
        /// RequiresFullMatch, upgrade HintOperator and set the cache size.
        /// </summary>
        void buildKeywordLabels(IList<KeywordTerm> keywords, IPivotData pvtData ) {
            Func<int, string, string> dimLabelFunc = this.ResolveDimensionLabel != null ? this.ResolveDimensionLabel : DefaultToLabel;
            var dims = pvtData.Dimensions;
            // Distinct member values per dimension, indexed like pvtData.Dimensions; scanned once
            // for each term that reaches the member scan.
            var dimKeys = PivotDataHelper.GetDimensionKeys(pvtData, null, null);
            // One lazily created resolved-value map per dimension, shared by all terms so that,
            // with several terms, ResolveDimensionKey is called at most once per member.
            var labelCaches = new Dictionary<object,string>[pvtData.Dimensions.Length];
            bool hasMultipleKeywords = keywords.Count > 1;
            const int MAX_DIM_MEMBERS = 100000;
            string[] superValues = null;

            if (!License.LicenseChecker.B() && pvtData.Count > MAX_DIM_MEMBERS) {
                throw new Exception("Too many values in the data cube (trial version limitation: max 100,000)");
            }
            
            foreach (var kw in keywords) {
                bool hintEmpty = string.IsNullOrEmpty(kw.HintText);
                // Only comparison and '=' hints go through label matching; a ':' hint always falls
                // through to the member scan, where the hint just narrows the candidate
                // dimensions.
                if (kw.HintOperator != HintConditionType.Compare) {
                    if (!hintEmpty) {
                        // try to find any dim matching to hint
                        int firstMatchedDimIdx = -1;
                        // An exact, case-insensitive label match picks the first such dimension.
                        for (int i=0; i<pvtData.Dimensions.Length; i++){
                            var dimName = pvtData.Dimensions[i];
                            var label = dimLabelFunc(i, dimName);
                            if (String.Equals(kw.HintText, label, StringComparison.OrdinalIgnoreCase)) {
                                firstMatchedDimIdx = i;
								break;
                            }
                        }
                        // Aggregator labels are computed once and reused for later terms.
                        if (superValues == null) {
                            superValues = getDefaultSuperValues(pvtData);
                        }
                        for (int i=0; i<superValues.Length; i++){
                            var superVal = superValues[i];
                            // An aggregator label equal to the hint always wins; a partial hit,
                            // where the hint starts a word in the label, counts only when no
                            // dimension label was equal. Example: hint "sum" against label "Total
                            // Sum", with no dimension named "sum", selects that aggregator.
                            if ( (firstMatchedDimIdx<0 && kw.MatchesHint(superVal, true)) || String.Equals(kw.HintText, superVal, StringComparison.OrdinalIgnoreCase)) {
                                kw.AggregatorMatchIndex = i;
                                break;
                            }
                        }
                        // A dimension is used only when no aggregator label matched, so an equally
                        // named aggregator takes precedence.
                        if (kw.AggregatorMatchIndex < 0 && firstMatchedDimIdx >= 0) {
                            kw.DimensionMatchIndex = firstMatchedDimIdx;
                        }
                    } else {
                        // A comparison with an empty hint, such as ">100", compares against the
                        // first aggregator.
                        kw.AggregatorMatchIndex = 0;
                    }
                    // A term bound by its hint skips the member scan; an unbound one falls through
                    // and is bound by value.
                    if (kw.AggregatorMatchIndex >= 0 || kw.DimensionMatchIndex >= 0) continue;
                }
                
                // Wildcard terms never count as full-length hits, so they are never upgraded to
                // Equal or marked RequiresFullMatch.
                bool startOrEndLike = kw.IsStartLike || kw.IsEndLike;
                // Per dimension: members matching the keyword, members equal to it ignoring case,
                // and members equal to it exactly.
                var dimMemberStatCount = new int[pvtData.Dimensions.Length];
                var dimMemberStatEqualCount = new int[pvtData.Dimensions.Length];
                var dimMemberStatPartialCount = new int[pvtData.Dimensions.Length];
                for (int i=0; i<dimMemberStatCount.Length; i++){
                    dimMemberStatCount[i]=0; dimMemberStatEqualCount[i] = 0; dimMemberStatPartialCount[i] = 0;
                }
                for (int dimIdx=0; dimIdx<dimKeys.Length; dimIdx++) {
                    var dimMembers = dimKeys[dimIdx];
                    for (int memberIdx=0; memberIdx<dimMembers.Length; memberIdx++) {
                        object dimVal = dimMembers[memberIdx];
                        // Null members never match.
                        if (dimVal == null) {
                            continue;
                        }
                        var dimStrVal = dimVal.ToString().Trim();
                        bool isMatched = kw.MatchesText(dimStrVal);
                        // The resolved text replaces the raw text for the length and equality
                        // checks below only when the raw text did not match.
                        if (!isMatched && ResolveDimensionKey != null) {
                            var resolvedValue = getResolvedDimensionValue(dimIdx, dimVal, dimMembers.Length, hasMultipleKeywords, ref labelCaches);
                            if (resolvedValue != null) {
                                dimStrVal = resolvedValue;
                                isMatched = kw.MatchesText(dimStrVal);
                            }
                        }
                        if (isMatched) {
                            dimMemberStatCount[dimIdx]++;
                            // A match as long as the keyword means the member equals it ignoring
                            // case, because MatchesText compares case-insensitively; the inner
                            // test then checks exact case.
                            if (!startOrEndLike && dimStrVal.Length == kw.KeywordText.Length) {
                                dimMemberStatPartialCount[dimIdx]++;
                                if (dimStrVal == kw.KeywordText) {
                                    dimMemberStatEqualCount[dimIdx]++;
                                }
                            }
                        }
                    }
                }
                // bestMatchDimForHint prefers dimensions with full-length hits, bestMatchDimAnyVal
                // the most matching members. Ties keep the earlier dimension because the
                // comparisons are strict.
                int bestMatchDimForHint = -1, bestMatchDimAnyVal = -1;
                for (int dimIdx=0; dimIdx<dimMemberStatCount.Length; dimIdx++){
                    var dimName = dims[dimIdx];
                    var dimLabel = dimLabelFunc(dimIdx, dimName);
                    // Without a hint every dimension is a candidate; with one, only dimensions
                    // whose label contains the hint text.
                    if (kw.MatchesHint(dimLabel)) {
                        // A hinted term may bind to a dimension with no matching members, so it
                        // still filters that dimension; an unhinted term needs at least one
                        // matching member.
                        if (dimMemberStatCount[dimIdx] > 0 || !hintEmpty) {
                            // by default try to match the dim with largest number of members matching the keyword
                            if (bestMatchDimAnyVal < 0 || dimMemberStatCount[bestMatchDimAnyVal] < dimMemberStatCount[dimIdx]) {
                                bestMatchDimAnyVal = dimIdx;
                            }
                        }
                        if (dimMemberStatPartialCount[dimIdx] > 0) {
                            if (bestMatchDimForHint < 0 || dimMemberStatPartialCount[bestMatchDimForHint] < dimMemberStatPartialCount[dimIdx]) {
                                bestMatchDimForHint = dimIdx;
                            }
                        }
                    }
                }
                if (bestMatchDimForHint >= 0) {
                    kw.DimensionMatchIndex = bestMatchDimForHint;
                    // If every full-length hit is also exactly equal and the term uses ':' or no
                    // hint, it becomes an Equal comparison; otherwise it is limited to whole-value
                    // matches. Example: keyword "us" with members "US" and "Russia" then matches
                    // only "US".
                    if (dimMemberStatPartialCount[bestMatchDimForHint] == dimMemberStatEqualCount[bestMatchDimForHint] && kw.HintOperator == HintConditionType.Compare) {
						// upgrade to "Equal"
						kw.HintOperator = HintConditionType.Equal;
                    } else {
                        kw.RequiresFullMatch = true;
                    }
                } else {
                    // No full-length hit: use the dimension with the most matching members, or -1
                    // when none qualified.
                    kw.DimensionMatchIndex = bestMatchDimAnyVal;
                }
                if (kw.DimensionMatchIndex >= 0) {
                    // Sizes the term's per-value cache to the number of members of its dimension.
                    kw.CacheSize = dimKeys[kw.DimensionMatchIndex].Length;
                }
            }
        }

        /// <summary>
        /// Turns query parts into top-level terms; a part with '+' outside quotes becomes a head
        /// term plus SubTerms that must also match. Sub-terms inherit the head's exclusion before
        /// parsing, so in "-a+b" both are excluded. All terms, sub-terms included, are bound to the
        /// cube (skipped when pvtData is null, as in Parse) and offered to ResolveSpecialKeyword;
        /// only top-level terms are returned.
        /// </summary>
        List<KeywordTerm> parseKeywordQuery(IPivotData pvtData, string[] filterParts, bool parseAndOperator) {
            var allKeywords = new List<KeywordTerm>();
            var res = new List<KeywordTerm>();
            for (int i = 0; i < filterParts.Length; i++) {
                var filterPart = filterParts[i];
                if (String.IsNullOrWhiteSpace(filterPart)) continue;
                var kw = new KeywordTerm();
                if (parseAndOperator && IndexOfWithoutStringValues(filterPart, operatorOrChar) >= 0) {
                    var andParts = splitQueryWithoutStrings(new char[] { operatorOrChar }, filterPart).Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                    // A part made only of '+' and spaces yields nothing and is skipped.
                    if (andParts.Length == 0) continue;
                    filterPart = andParts[0];
                    kw.ParseKeyword(filterPart);
                    if (andParts.Length > 1) {
                        kw.SubTerms = new KeywordTerm[andParts.Length - 1];
                        for (int j = 1; j < andParts.Length; j++) {
                            kw.SubTerms[j - 1] = new KeywordTerm() { IsExcluded = kw.IsExcluded };
                            kw.SubTerms[j - 1].ParseKeyword(andParts[j]);
                            allKeywords.Add(kw.SubTerms[j - 1]);
                        }
                    }
                } else {
                    kw.ParseKeyword(filterPart);
                }
                allKeywords.Add(kw);
                res.Add(kw);
            }
            if (pvtData != null) {
                buildKeywordLabels(allKeywords, pvtData);
            }
            foreach (var kw in allKeywords) {
                // Runs after binding so an override sees the chosen dimension and aggregator
                // indexes, -1 when unbound.
                kw.SpecialHandler = ResolveSpecialKeyword(kw, kw.DimensionMatchIndex, kw.AggregatorMatchIndex, pvtData);
            }
            return res;
        }
        
        /// <summary>
        /// Custom matcher for a term; when set it replaces value and comparison matching, and
        /// Ignore removes the term from Parse results and from the applied-filter text.
        /// </summary>
        public interface ISpecialKeyword 
        {
            bool IsMatch(KeyValuePair<object[], IAggregator> dataEntry);
            bool Ignore { get; }
        }

        /// <summary>
        /// Returns null here, so no term has a special handler unless a derived class overrides
        /// this; pvtData is null when called from Parse.
        /// </summary>
        protected virtual ISpecialKeyword ResolveSpecialKeyword(IKeywordParseResult keyword, int matchedDimIdx, int matchedAggrIdx, IPivotData pvtData)
        {
            return null;
        }

        /// <summary>
        /// Evaluates one term, then its '+' sub-terms, against a cube entry. Dimension terms use
        /// the handler or the keyword on the entry's key at the bound dimension; aggregator terms
        /// compare the bound aggregator's value. An unbound term matches every entry if it has a
        /// hint or is excluded, and none otherwise.
        /// </summary>
        bool isKeywordMatch(KeywordTerm kw, KeyValuePair<object[], IAggregator> dataEntry, bool hasCompositeAggregator) {
            bool match = false;
            if (kw.DimensionMatchIndex >= 0) {
                var dimIdx = kw.DimensionMatchIndex;
                var dimVal = dataEntry.Key[dimIdx];
                if (kw.SpecialHandler != null) {
                    match = kw.SpecialHandler.IsMatch(dataEntry);
                } else {
					// Results are cached per raw key value and already include exclusion and
					// ResolveDimensionKey, so each distinct key is evaluated once per term.
					kw.EnsureValueCache();
					if (!kw.ValueMatchCache.TryGetValue(dimVal, out match))
					{
						match = kw.Matches(dimVal);

						// Since Matches already inverts excluded terms, this holds exactly when
						// the raw text failed the keyword itself; the resolved text then gets a
						// second chance.
						if (ResolveDimensionKey != null && !match ^ kw.IsExcluded)
						{
							var resolvedVal = ResolveDimensionKey(dimIdx, dimVal);
							if (resolvedVal != null)
							{
								match = kw.Matches(resolvedVal);
							}
						}

						kw.ValueMatchCache[dimVal] = match;
					}
                }
            } else if (kw.AggregatorMatchIndex >= 0) {
                match = kw.SpecialHandler != null ? kw.SpecialHandler.IsMatch(dataEntry) : kw.MatchesComparison( getAggregatorValue(dataEntry.Value, kw.AggregatorMatchIndex, hasCompositeAggregator) );
            } else if (!String.IsNullOrEmpty(kw.HintText) || kw.IsExcluded) {
                // hint that is not mapped matches anything
                match = true;
            }
            // Sub-terms are ANDed with the head and checked only when the head matched.
            if (match && kw.SubTerms != null) {
                for (var i = 0; i < kw.SubTerms.Length; i++) {
                    var addKw = kw.SubTerms[i];
                    if (!isKeywordMatch(addKw, dataEntry, hasCompositeAggregator)) return false;
                }
            }
            return match;
        }

        /// <summary>
        /// Top-level query separators; each part becomes a term.
        /// </summary>
        static readonly char[] QUERY_DELIMITER_FILTERPARTS = new char[] { ',', ';', '\r', '\n' };
        /// <summary>
        /// Fallback separators, whitespace included, used when a single-part query bound to no
        /// dimension.
        /// </summary>
        static readonly char[] QUERY_DELIMITER_FILTERVALUES = new char[] { ' ', '\t', ',', ';' };


        /// <summary>
        /// Returns false when any token starts with '+', ':', '&lt;', '=' or '&gt;', or ends with
        /// one of those or '-', meaning operators stand apart from their operands, as in "Year:
        /// 2018"; only then is the whitespace split rejected. Tokens are never empty because the
        /// splitter drops empty ones.
        /// </summary>
        bool isZeroMatch(string[] filterParts) {
            foreach (var part in filterParts) {
                char chr = part[0];
                switch (chr) {
                    case '+':
                    case ':':
                    case '<':
                    case '=':
                    case '>':
                        return false;
                }
                chr = part[part.Length-1];
                switch (chr) {
                    case '+':
                    case '-':
                    case ':':
                    case '<':
                    case '=':
                    case '>':
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Predicate that rejects every entry, used for a lone unbound keyword.
        /// </summary>
        bool matchNothing(KeyValuePair<object[], IAggregator> dataEntry) {
            return false;
        }

        /// <summary>
        /// Takes a sub-aggregator's value for composite entries, using index 0 when the term has
        /// none; otherwise the entry's single value.
        /// </summary>
        object getAggregatorValue(IAggregator aggr, int aggrIdx, bool hasCompositeAggregator) {
            if (hasCompositeAggregator) {
                var compAggr = aggr as CompositeAggregator;
                if (compAggr != null) {
                    return compAggr.Aggregators[aggrIdx >= 0 ? aggrIdx : 0].Value;
                }
            }
            return aggr.Value;
        }

        /// <summary>
        /// Calls ResolveDimensionKey and trims the text. With several terms the result, null
        /// included, is cached per dimension and key so later terms reuse it; with one term each
        /// member is scanned once and no cache is built.
        /// </summary>
        string getResolvedDimensionValue(int dimIdx, object dimVal, int dimValsCount, bool hasMultipleKeywords, ref Dictionary<object,string>[] resolvedDimValueCache) {
            if ( hasMultipleKeywords ) {
                Dictionary<object, string> dimResolvedValMap = resolvedDimValueCache[dimIdx];
                if (dimResolvedValMap == null) {
                    dimResolvedValMap = new Dictionary<object,string>(dimValsCount);
                    resolvedDimValueCache[dimIdx] = dimResolvedValMap;
                }
                string cachedDimVal;
                if (dimResolvedValMap.TryGetValue(dimVal, out cachedDimVal)) return cachedDimVal;
            }
            var resolvedVal = ResolveDimensionKey(dimIdx, dimVal);
            var dimStrVal = resolvedVal != null ? resolvedVal.ToString().Trim() : null;
            if (hasMultipleKeywords) {
                resolvedDimValueCache[dimIdx][dimVal] = dimStrVal;
            }
            return dimStrVal;
        }

        /// <summary>
        /// Builds normalized text for a term, such as -Country=US or Sales&gt;100+Year:2018, and
        /// stores the head-only part in AppliedText. Returns null for ignored special terms and
        /// unbound terms, so they drop out of the applied filter; unbound sub-terms are dropped the
        /// same way. hasExclude suppresses a repeated '-' on sub-terms of an excluded head.
        /// </summary>
        string buildFilterPartLabel(KeywordTerm kw, bool hasExclude, IPivotData pvtData) {
            if (kw.SpecialHandler != null && kw.SpecialHandler.Ignore) return null;
            var sb = new StringBuilder();
            if (!hasExclude && kw.IsExcluded) sb.Append('-');
            string keywordVal;
            if (kw.DimensionMatchIndex >=0){
                var dimName = pvtData.Dimensions[kw.DimensionMatchIndex];
                var dimLabel = ResolveDimensionLabel != null ? ResolveDimensionLabel(kw.DimensionMatchIndex, dimName) : dimName;
                doAddWithEscape(sb, dimLabel);
            } else if (kw.AggregatorMatchIndex >=0) {
                Func<int, IAggregatorFactory, string> aggrLabelFunc = this.ResolveAggregatorLabel != null ? this.ResolveAggregatorLabel : DefaultToLabel;
                var aggrLabel = aggrLabelFunc(kw.AggregatorMatchIndex, pvtData.AggregatorFactory is CompositeAggregatorFactory ? ((CompositeAggregatorFactory)pvtData.AggregatorFactory).Factories[kw.AggregatorMatchIndex] : pvtData.AggregatorFactory );
                doAddWithEscape(sb, aggrLabel);
            } else {
                return null;
            }
            doAddConditionWithEscape(sb, kw);
            keywordVal = kw.KeywordText;
            // Wildcards are written back only for terms not limited to whole-value matches.
            if (!kw.RequiresFullMatch) {
                if (kw.IsStartLike) sb.Append('*');
                doAddWithEscape(sb, keywordVal);
                if (kw.IsEndLike) sb.Append('*');
            } else {
                doAddWithEscape(sb, keywordVal);
            }
            kw.AppliedText = sb.ToString();
            if (kw.SubTerms != null) {
                foreach(var addKws in kw.SubTerms) {
                    var addKwLabel = buildFilterPartLabel(addKws, kw.IsExcluded, pvtData);
                    if (addKwLabel != null){
                        sb.Append('+');
                        sb.Append(addKwLabel);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends a value, wrapping it in double quotes when it is empty or contains whitespace,
        /// ':', ',' or '+'; for example New York is written quoted.
        /// </summary>
        internal static void doAddWithEscape(StringBuilder sb, string g) {
            bool mustEscape = g.Length == 0;
            for (int k = 0; k < g.Length; k++) {
                char chr = g[k];
                if (char.IsWhiteSpace(chr) || chr==':' || chr==',' || chr=='+') {
                    mustEscape = true;
                    break;
                }
            }
            if (mustEscape) sb.Append('\"');
            sb.Append(g);
            if (mustEscape) sb.Append('\"');
        }

        /// <summary>
        /// Writes the hint operator, with ':' for Compare. A '&lt;&gt;' term is stored as excluded
        /// Equal, so it comes out as '=' after the caller's '-' prefix.
        /// </summary>
        internal static void doAddConditionWithEscape(StringBuilder sb, KeywordTerm kw) {
			switch (kw.HintOperator) {
				case HintConditionType.Equal: sb.Append("="); break;
				case HintConditionType.GreaterThan: sb.Append(">"); break;
				case HintConditionType.GreaterThanOrEqual: sb.Append(">="); break;
				case HintConditionType.LessThan: sb.Append("<"); break;
				case HintConditionType.LessThanOrEqual: sb.Append("<="); break;
				default:  sb.Append(":"); break;
			}
        }

        /// <summary>
        /// Filters and discards the applied-filter details.
        /// </summary>
        public PivotData Filter(IPivotData pvtData) {
            FilterResults filter;
            return Filter(pvtData, out filter);
        }

		/// <summary>
		/// Comparison kind of a hint. The combined values are bitwise unions: LessThanOrEqual is 3
		/// and GreaterThanOrEqual is 5.
		/// </summary>
		public enum HintConditionType
		{
			Compare = 0,
			Equal = 1,
			LessThan = 2,
			GreaterThan = 4,
			LessThanOrEqual = Equal | LessThan,
			GreaterThanOrEqual = Equal | GreaterThan,
		}

		/// <summary>
		/// Read-only view of a parsed term, as returned by Parse.
		/// </summary>
		public interface IKeywordParseResult
		{
			string FilterPart { get; }
			string Keyword { get; }
			bool Exclude { get; }
			bool StartLike { get; }
			bool EndLike { get; }
			string Hint { get; }
			HintConditionType HintCondition { get; }
			IEnumerable<IKeywordParseResult> AndKeywords { get; }
        }

		/// <summary>
		/// Parsed term plus its binding; the indexes are null when the term is unbound, and
		/// AppliedFilterPart is set only for terms that produced a label.
		/// </summary>
		public interface IKeywordMatchParseResult : IKeywordParseResult
		{
            int? MatchedDimensionIndex { get; }
			int? MatchedAggregatorIndex { get; }
			new IEnumerable<IKeywordMatchParseResult> AndKeywords { get; }
			string AppliedFilterPart { get; }
		}

        /// <summary>
        /// Outcome of Filter: the labels of the applied terms joined by ", ", and the top-level
        /// terms.
        /// </summary>
        public class FilterResults {

            public string AppliedFilter { get; private set; }

            public IReadOnlyList<IKeywordMatchParseResult> FilterParts { get; internal set; }

            internal FilterResults(string appliedFilter) {
                AppliedFilter = appliedFilter;
            }
        }


        /// <summary>
        /// Mutable state for one query term: parsed text and operators, the binding chosen by
        /// buildKeywordLabels, and per-value caches used during filtering. It is exposed through
        /// the two read-only interfaces.
        /// </summary>
        internal class KeywordTerm : IKeywordParseResult, IKeywordMatchParseResult {

            public string PartText;
            public string KeywordText;
            public bool IsExcluded;
            public bool IsStartLike;
            public bool IsEndLike;
            public string HintText;
            public HintConditionType HintOperator;
            /// <summary>
            /// Set when members equal to the keyword exist in other casing; limits text matching to
            /// whole values.
            /// </summary>
            public bool RequiresFullMatch;
            public KeywordTerm[] SubTerms;
            public ISpecialKeyword SpecialHandler;

			internal Dictionary<object, bool> ValueMatchCache;
            internal string AppliedText;

			public int DimensionMatchIndex = -1;
            public int AggregatorMatchIndex = -1;
            /// <summary>
            /// Capacity for ValueMatchCache; -1 leaves the dictionary at its default size.
            /// </summary>
            internal int CacheSize = -1;

            /// <summary>
            /// Creates the cache on first filtering use, after binding has set CacheSize.
            /// </summary>
            internal void EnsureValueCache() {
                if (ValueMatchCache == null) {
                    ValueMatchCache = CacheSize > 0 ? new Dictionary<object, bool>(CacheSize) : new Dictionary<object, bool>();
                }
            }

            string IKeywordParseResult.FilterPart { get { return PartText; } }
            string IKeywordParseResult.Keyword { get { return KeywordText; } }
            bool IKeywordParseResult.Exclude { get { return IsExcluded;} }
            bool IKeywordParseResult.StartLike { get { return IsStartLike;} }
            bool IKeywordParseResult.EndLike { get { return IsEndLike;} }
            string IKeywordParseResult.Hint { get { return HintText;} }
            HintConditionType IKeywordParseResult.HintCondition { get { return HintOperator;} }
            IEnumerable<IKeywordParseResult> IKeywordParseResult.AndKeywords { get { return SubTerms;} }
            
            int? IKeywordMatchParseResult.MatchedDimensionIndex => DimensionMatchIndex >= 0 ? DimensionMatchIndex : (int?)null;
            int? IKeywordMatchParseResult.MatchedAggregatorIndex => AggregatorMatchIndex >= 0 ? AggregatorMatchIndex : (int?)null;
            IEnumerable<IKeywordMatchParseResult> IKeywordMatchParseResult.AndKeywords => SubTerms;
            string IKeywordMatchParseResult.AppliedFilterPart => AppliedText;

            /// <summary>
            /// Debug text of the term and its sub-terms.
            /// </summary>
            public override string ToString() {
                var str = String.Format("[{0}](dimIdx={1} aggrIdx={2} exclude={3} hint='{4}' condition={5} startLike={6} endLike={7} OnlyFullMatch={8})",
                    KeywordText, DimensionMatchIndex, AggregatorMatchIndex, IsExcluded, HintText, HintOperator.ToString(), IsStartLike, IsEndLike, RequiresFullMatch);
                if (SubTerms != null) {
                    foreach(var kw in SubTerms) {
                        str += "+"+kw.ToString();
                    }
                }
                return str;
            }

            /// <summary>
            /// Strips one leading '-' and marks the term excluded; it never clears the flag.
            /// </summary>
            void checkAndTrimExclude() {
                if (KeywordText.StartsWith(operatorNotSymbol)) {
                    IsExcluded = true;
                    KeywordText = KeywordText.Substring(operatorNotSymbol.Length);
                }
            }

            /// <summary>
            /// Parses one term in order: optional '-' prefix, optional hint ended by the first ':',
            /// '=', '&lt;', '&lt;=', '&lt;&gt;', '&gt;' or '&gt;=' outside quotes, optional '-'
            /// after it, '*' wildcards at either end, then surrounding quotes. Example:
            /// "Country&lt;&gt;US" gives hint Country, Equal, excluded, keyword US; "*son" gives a
            /// start wildcard and keyword son. Text after the operator is not trimmed.
            /// </summary>
            internal void ParseKeyword(string filterStr){
                KeywordText = PartText = filterStr;
                checkAndTrimExclude();
                // try to parse "hint" (a field or agg label) in a query string like "hint":"query" or "hint"="query"
                int hintSepIdx = IndexOfWithoutStringValues(KeywordText, operatorHintCompareArr);
                if (hintSepIdx >= 0) {
                     // The hint loses surrounding spaces and quotes, so a quoted "Order Date" hint
                     // becomes Order Date.
                     HintText = StripString(KeywordText.Substring(0, hintSepIdx).Trim());
                    int sepLen = 1;
                    switch(KeywordText[hintSepIdx]){
                        case operatorHintCompareChar:
                            HintOperator = HintConditionType.Compare;
                            break;
                        case operatorHintEqualChar:
                            HintOperator = HintConditionType.Equal;
                            break;
                        case operatorLessThanChar:
                            bool hasNextChar = (hintSepIdx+1)<KeywordText.Length;
                            if (hasNextChar && KeywordText[hintSepIdx+1]==operatorHintEqualChar) {
                                HintOperator = HintConditionType.LessThanOrEqual;
                                sepLen++;
                            } else if (hasNextChar && KeywordText[hintSepIdx+1]==operatorGreaterThanChar) {
                                // '<>' means not equal: it is stored as Equal with the exclusion
                                // flag flipped, so "-a<>b" ends up not excluded.
                                HintOperator = HintConditionType.Equal;
                                IsExcluded = !IsExcluded;
                                sepLen++;
                            } else {
                                HintOperator = HintConditionType.LessThan;
                            }
                            break;
                        case operatorGreaterThanChar:
                            if ((hintSepIdx+1)<KeywordText.Length && KeywordText[hintSepIdx+1]==operatorHintEqualChar) {
                                HintOperator = HintConditionType.GreaterThanOrEqual;
                                sepLen++;
                            } else {
                                HintOperator = HintConditionType.GreaterThan;
                            }
                            break;
                    }
                    KeywordText = KeywordText.Substring(hintSepIdx+sepLen);
                    // A '-' right after the operator also excludes, as in "Year:-2018".
                    checkAndTrimExclude();
                } else {
                    HintText = null;
                }
                // Wildcards come off before quotes, so a quoted value followed by '*' keeps its
                // wildcard and loses its quotes.
                IsStartLike = (KeywordText.Length > 0 && KeywordText[0] == operatorWildcardChar);
                if (IsStartLike) KeywordText = KeywordText.Substring(1);
                IsEndLike = (KeywordText.Length > 0 && KeywordText[KeywordText.Length-1] == operatorWildcardChar);
                if (IsEndLike) KeywordText = KeywordText.Substring(0, KeywordText.Length-1);
                // strip quotes
                KeywordText = StripString(KeywordText);
            }

            /// <summary>
            /// The keyword is parsed as a decimal on the first comparison and reused, so
            /// KeywordText must not change afterwards.
            /// </summary>
            decimal decimalVal;
            bool? keywordIsDecimalVal;

            /// <summary>
            /// Compares a value with the keyword using the hint operator. A numeric keyword
            /// compares decimals and fails for values converting to Decimal.MinValue, the fallback
            /// passed in; any other keyword compares the value's string form with String.CompareTo,
            /// which is culture-sensitive. compRes is keyword versus value, so the cases read
            /// reversed: for "&gt;100" and value 150, 100 against 150 is negative and the term
            /// matches. Exclusion inverts; Compare throws.
            /// </summary>
            internal bool MatchesComparison(object dimVal){
                if (!keywordIsDecimalVal.HasValue) {
                    keywordIsDecimalVal = Decimal.TryParse(KeywordText, out decimalVal);
                }
				var compDimVal = (keywordIsDecimalVal.Value ? (object)decimalVal : KeywordText) as IComparable;
				if (compDimVal == null) return false;
                Object compSubj;
                if (keywordIsDecimalVal.Value) {
                    var dimDec = ConvertHelper.ConvertToDecimal(dimVal, Decimal.MinValue);
					if (dimDec == Decimal.MinValue) return false;
					compSubj = dimDec;
                } else {
                    compSubj = Convert.ToString(dimVal);
                }
                var compRes = compDimVal.CompareTo(compSubj);
                bool res;
                switch (HintOperator) {
					case HintConditionType.Equal: res = (compRes == 0); break;
					case HintConditionType.GreaterThan: res = (compRes < 0); break;
					case HintConditionType.GreaterThanOrEqual: res = (compRes <= 0); break;
					case HintConditionType.LessThan: res = (compRes > 0); break;
					case HintConditionType.LessThanOrEqual: res = (compRes >=0); break;
                    default: throw new InvalidOperationException();
                }
                if (IsExcluded) res = !res;
                return res;
            }

            /// <summary>
            /// Text match or comparison for a dimension value. The value's text is trimmed unless
            /// the keyword itself starts or ends with whitespace; ':' terms use MatchesText with
            /// exclusion applied, others use MatchesComparison on the text.
            /// </summary>
            internal bool Matches(object dimVal){
                var dimStrVal = dimVal as string;
                if (dimStrVal == null) dimStrVal = Convert.ToString(dimVal);
                if ( !HasEdgeWhitespace() ) {
                    dimStrVal = dimStrVal.Trim();
                }
                if (HintOperator == HintConditionType.Compare) {
                    // plain string match
                    var match = MatchesText(dimStrVal);
                    if (IsExcluded) match = !match;
                    return match;
                } else {
                    // math(<,=,>) compare
                    return MatchesComparison(dimStrVal);
                }
            }

            /// <summary>
            /// Case-insensitive match of the keyword in a value. An empty keyword matches only
            /// empty values, and equal lengths mean equality. Otherwise, unless RequiresFullMatch,
            /// a start wildcard alone requires the value to end with the keyword, an end wildcard
            /// alone requires the first occurrence at position 0, and no or both wildcards accept
            /// any occurrence. Example: "*son" matches "Jackson" but not "sonar".
            /// </summary>
            internal bool MatchesText(string str){
                if (KeywordText.Length == 0) {
                    return str.Length==0;
                }
                int patternIdx = str.IndexOf(KeywordText, StringComparison.OrdinalIgnoreCase);
                if (patternIdx < 0) return false;
                // exact match
                if (str.Length == KeywordText.Length) return true;
                if (! RequiresFullMatch ) {
                    if (IsStartLike && !IsEndLike && !str.EndsWith(KeywordText, StringComparison.OrdinalIgnoreCase) ) return false;
                    if ( !IsStartLike && IsEndLike && patternIdx>0 ) return false;
                    // as substring (or wild start+end), yep
                    return true;
                }
                return false;
            }

            /// <summary>
            /// True when there is no hint. Otherwise the label must contain the hint ignoring case;
            /// with onlyStart its first occurrence must also begin the label or follow a character
            /// that is not a letter or digit.
            /// </summary>
            internal bool MatchesHint(string label, bool onlyStart = false){
                if (HintText == null) return true;
                int idx = label.IndexOf(HintText, StringComparison.OrdinalIgnoreCase);
                if (!onlyStart) return idx >= 0;
                return idx == 0 || (idx > 0 && !char.IsLetterOrDigit(label[idx-1]));
            }

            /// <summary>
            /// Signals that whitespace is part of the keyword, so Matches keeps the value's own
            /// whitespace.
            /// </summary>
            internal bool HasEdgeWhitespace(){
					if (KeywordText.Length == 0) return false;
					// keyword starts or ends with whitespace or tab
					return char.IsWhiteSpace(KeywordText[0])||char.IsWhiteSpace(KeywordText[KeywordText.Length - 1]);
            }
        }

        /// <summary>
        /// Default filter evaluation method.
        /// </summary>
        public PivotData Filter(IPivotData pvtData, out FilterResults appliedFilter) {
            var query = new SliceQuery(pvtData);
            // Split on ',', ';' and line breaks, then parse and bind; if that yields one term with
            // no dimension, retry with whitespace splitting when isZeroMatch allows. Then build
            // the predicate and the applied-filter text and run the query.
            var filterParts = splitQueryWithoutStrings(QUERY_DELIMITER_FILTERPARTS, this.KeywordQuery);
            var keywordParts = parseKeywordQuery(pvtData, filterParts, true);
            if (keywordParts.Count == 1) {
				// no dimension matched: try parse by spaces
				if (!keywordParts.Any(kw => kw.DimensionMatchIndex >= 0)) {
					var filterValues = splitQueryWithoutStrings(QUERY_DELIMITER_FILTERVALUES, this.KeywordQuery);
					if (isZeroMatch(filterValues)) {
						keywordParts = parseKeywordQuery(pvtData, filterValues, true);
					}
				}
			}
			var filterFunc = getWhereFunction( keywordParts, pvtData);
			query.Where( filterFunc );
            // Building the text also fills each term's AppliedText, exposed through FilterParts.
            appliedFilter = new FilterResults( buildKeywordFilterValuesStr(keywordParts, pvtData) );
            appliedFilter.FilterParts = keywordParts;

            return query.Execute(true);
        }

        /// <summary>
        /// Joins the labels of top-level terms with ", ", skipping terms that yield no label.
        /// </summary>
        string buildKeywordFilterValuesStr(List<KeywordTerm> keywordParts, IPivotData pvtData) {
            Func<KeywordTerm,string> labelFunc = (k) => buildFilterPartLabel(k, false, pvtData);
            var sb = new StringBuilder();
            foreach (var keyword in keywordParts) {
                var label = labelFunc(keyword);
                if (label != null) {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append(label);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Parses without a cube: terms stay unbound, the whitespace retry depends only on
        /// isZeroMatch, and terms whose special handler asks to be ignored are left out.
        /// </summary>
        public IEnumerable<IKeywordParseResult> Parse() {
            var filterParts = splitQueryWithoutStrings(QUERY_DELIMITER_FILTERPARTS, this.KeywordQuery);
            var keywordParts = parseKeywordQuery(null, filterParts, true);
            if (keywordParts.Count == 1) {
                var filterValues = splitQueryWithoutStrings(QUERY_DELIMITER_FILTERVALUES, this.KeywordQuery);
                if (isZeroMatch(filterValues)) {
                    keywordParts = parseKeywordQuery(null, filterValues, true);
                }
            }
            return keywordParts.Where(kw => kw.SpecialHandler==null || !kw.SpecialHandler.Ignore);
        }

        /// <summary>
        /// Builds the entry predicate. Dimension-bound terms are grouped by dimension: in each
        /// group every excluded term must match and, if there are non-excluded terms, at least one
        /// of them must; all groups must pass. Aggregator-bound terms are ORed and ANDed with the
        /// groups. Other top-level terms are not applied, except that a lone plain unbound keyword
        /// rejects everything. Example: "US; UK; 2018" bound to Country, Country, Year gives (US or
        /// UK) and 2018.
        /// </summary>
        Func<KeyValuePair<object[], IAggregator>, bool> getWhereFunction(List<KeywordTerm> keywords, IPivotData pvtData) {
            if (keywords.Count == 1 && keywords[0].DimensionMatchIndex < 0 && keywords[0].AggregatorMatchIndex < 0 && String.IsNullOrEmpty(keywords[0].HintText) && !keywords[0].IsExcluded) {
                // single keyword that matches no dimension or aggregator: nothing matches
                return matchNothing;
            }
            // Read once so entries need not test the factory type.
            bool hasCompositeAggregator = pvtData.AggregatorFactory is CompositeAggregatorFactory;
            var conditionPredicates = new List<Func<KeyValuePair<object[],IAggregator>,bool>>();
            foreach (var group in keywords.Where( kw => kw.DimensionMatchIndex>=0 ).GroupBy( kw => kw.DimensionMatchIndex )) {
                var andTerms = group.Where(kw => kw.IsExcluded).ToArray();
                var orTerms = group.Where( kw => ! kw.IsExcluded ).ToArray();
                conditionPredicates.Add( (dataEntry) => {
                    foreach (var kw in andTerms)
                        if (!isKeywordMatch(kw, dataEntry, hasCompositeAggregator)) return false;
                    if (orTerms.Length > 0) {
                        foreach (var kw in orTerms)
                            if (isKeywordMatch(kw, dataEntry, hasCompositeAggregator)) return true;
                        return false;
                    }
                    return true;
                });
            }
            var orPredicates = new List<Func<KeyValuePair<object[],IAggregator>,bool>>();
            foreach (var term in keywords) {
                if (term.AggregatorMatchIndex<0) continue;
                orPredicates.Add( (dataEntry) => {
                    // Each closure captures its own term, since a foreach variable is fresh per
                    // iteration.
                    var aggrValue = getAggregatorValue(dataEntry.Value, term.AggregatorMatchIndex, hasCompositeAggregator);
                    var isMatch = term.MatchesComparison(aggrValue);
                    if (isMatch && term.SubTerms != null) {
                        for (var i = 0; i < term.SubTerms.Length; i++) {
                            var addKw = term.SubTerms[i];
                            if (!isKeywordMatch(addKw, dataEntry, hasCompositeAggregator)) return false;
                        }
                    }
                    return isMatch;
                });
            }
            return (dataEntry) => {
                for (int i=0; i<conditionPredicates.Count; i++) {
                    if (!conditionPredicates[i](dataEntry)) return false;
                }
                if (orPredicates.Count > 0) {
                    for (int i=0; i<orPredicates.Count; i++) {
                        if (orPredicates[i](dataEntry)) return true;
                    }
                    return false;
                }
                return true;
            };
        }

        /// <summary>
        /// Query syntax characters; a single '-' prefix excludes a term.
        /// </summary>
        const char operatorOrChar = '+';
        const char operatorWildcardChar = '*';
        const char operatorQuoteChar = '\"';
        const char operatorHintCompareChar = ':';
        const char operatorHintEqualChar = '=';
        const char operatorLessThanChar = '<';
        const char operatorGreaterThanChar = '>';
        const string operatorNotSymbol = "-";
        /// <summary>
        /// Hint separators; their order does not matter because the earliest one in the text is
        /// used.
        /// </summary>
        static readonly char[] operatorHintCompareArr = new char[] { operatorHintCompareChar, operatorGreaterThanChar, operatorLessThanChar, operatorHintEqualChar };
    }
}
