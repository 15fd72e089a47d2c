/*
 * Wraps a pivot data source so that extra named fields can be computed from each row the first
 * time they are requested, then cached on that row. Every input row is replaced by an object
 * array. Slot 0 holds the original row, and each remaining slot caches one registered derived
 * field. Each read creates a resolver that turns every registered factory into a getter bound to
 * that read's base getValue. Its ResolveValue answers registered names from the cache or the
 * getter, and passes any other name to the base getter with the unwrapped row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NReco.PivotData.Input
{
    /// <summary>
    /// Decorates source data and provides support for derived (generated on the fly) fields/functions.
    /// </summary>
    public class DerivedValueSource : IPivotDataSource
    {
        /// <summary>
        /// Underlying read delegate. The source constructor sets it to source.ReadData.
        /// </summary>
        Action<Action<IEnumerable, Func<object, string, object>>> readData;

        /// <summary>
        /// Maps a derived field name to its index in derivedGettersFact. Its cache slot in a
        /// wrapped row is that index plus one.
        /// </summary>
        Dictionary<string, int> fieldsMapping;
        /// <summary>
        /// Factories that take the base getValue delegate and return a getter for one derived
        /// field.
        /// </summary>
        List<Func<Func<object, string, object>, Func<object, string, object>>> derivedGettersFact;

        /// <summary>
        /// Set only by the source constructor. When it is null, ReadDataAsync falls back to the
        /// default implementation.
        /// </summary>
        IPivotDataSource source;

        public DerivedValueSource(IPivotDataSource source) : this(source.ReadData) 
        {
            this.source = source;
        }

        public DerivedValueSource(Action<Action<IEnumerable, Func<object, string, object>>> readData)
        {
            this.readData = readData;
            fieldsMapping = new Dictionary<string, int>();
            derivedGettersFact = new List<Func<Func<object, string, object>, Func<object, string, object>>>();
        }

        public DerivedValueSource Register(string fieldName, Func<Func<object, string, object>, Func<object, string, object>> getValueHandler) {
            // Registering a name again points it at the new factory, but the old factory stays in
            // the list and still gets a slot. Registering "a" twice maps "a" to 1, and rows get
            // three slots.
            fieldsMapping[fieldName] = derivedGettersFact.Count;
            derivedGettersFact.Add(getValueHandler);
            return this;
        }

        public void ReadData(Action<IEnumerable, Func<object, string, object>> handler)
        {
            readData((data, getValue) => {
                // A new resolver per read, because derived getters are built from this read's
                // getValue.
                var sourceData = new RowValueResolver(this, getValue);
                handler(GetWrappedEnum(data), sourceData.ResolveValue);
            });
        }

        /// <summary>
        /// Reads pivot data asynchronously.
        /// </summary>
        /// <param name="handler">Task handler that receives IAsyncEnumerable with the wrapped items, 
        /// a getValue delegate and returns a Task</param>
        /// <returns>a task that completes as soon as ReadData handler completes (either synchronously or asynchronously)</returns>
        public Task ReadDataAsync(Func<IAsyncEnumerable<object>, Func<object, string, object>, Task> handler, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            if (source == null)
                return PivotDataSourceDefaults.DefaultReadDataAsync(this, handler);

            return source.ReadDataAsync((data, getValue) => {
                var sourceData = new RowValueResolver(this, getValue);
                return handler(GetWrappedEnum(data, cancellationToken), sourceData.ResolveValue);
            }, cancellationToken);
        }

        protected async IAsyncEnumerable<object> GetWrappedEnum(IAsyncEnumerable<object> data, System.Threading.CancellationToken cancellationToken)
        {
            await foreach (var item in data.WithCancellation(cancellationToken))
            {
                // Slots 1 to N start as null, which means not computed yet.
                object[] result = new object[derivedGettersFact.Count + 1];
                result[0] = item;
                yield return result;
            }
        }

        protected IEnumerable GetWrappedEnum(IEnumerable data)
        {
            foreach (var item in data) 
            {
                object[] result = new object[derivedGettersFact.Count+1];
                result[0] = item;
                yield return result;
            }
        }

        /// <summary>
        /// Sentinel kept in a cache slot so that a computed null can be told apart from a value not
        /// yet computed.
        /// </summary>
        static readonly object nullValue = new object();

        class RowValueResolver
        {
            Func<object, string, object>[] derivedValueGetters;
            DerivedValueSource src;
            Func<object, string, object> getValueBase;

            internal RowValueResolver(DerivedValueSource src, Func<object, string, object> getValueBase)
            {
                this.getValueBase = getValueBase;
                this.src = src;
                derivedValueGetters = new Func<object, string, object>[src.derivedGettersFact.Count];
                for (int i = 0; i < src.derivedGettersFact.Count; i++)
                {
                    derivedValueGetters[i] = src.derivedGettersFact[i](getValueBase);
                }
            }

            internal object ResolveValue(object data, string field)
            {
                int derivedValueIndex;
                if (src.fieldsMapping.TryGetValue(field, out derivedValueIndex))
                {
                    object[] item = (object[])data;
                    // The field registered at index 0 is cached in item[1].
                    var val = item[derivedValueIndex + 1];
                    if (val != null)
                    {
                        return Object.ReferenceEquals(val, nullValue) ? null : val;
                    }
                    else
                    {
                        // Derived getters receive the original row from slot 0, not the wrapper
                        // array.
                        val = derivedValueGetters[derivedValueIndex](item[0], field);
                        // A null result is stored as the sentinel, so each derived getter runs at
                        // most once per row and field.
                        item[derivedValueIndex + 1] = val ?? nullValue;
                        return val;
                    }
                }
                // Fields that are not registered are read by the base getter from the original
                // row.
                return getValueBase(((object[])data)[0], field);
            }
        }

    }
}
