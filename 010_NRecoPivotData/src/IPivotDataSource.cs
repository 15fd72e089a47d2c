using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NReco.PivotData {

    /// <summary>
    /// Some sources data should be read sequentially due to their nature. 
    /// IPivotDataSource provides abstraction to read data from data sources that don't extend IEnumerable (e.g. SqlDataReader).
    /// </summary>
    /// <remarks>
    /// IPivotDataSource instance is intended to hold data from some data source (e.g. single SQL result set), 
    /// so to avoid race-conditions IPivotDataSource client should not read the same data source more than once at the same time and from the same thread.
    /// </remarks>
    /// <example>
    /// This sample shows how to implement IPivotDataSource for reading FoodMart sales_fact_1997 table:
    /// <code>
    /// // here we postulate following DTO that represents data row:
    /// public class MySalesData {
    ///     public int Store_Id { get; set; }
    ///     public int Product_Id { get; set; }
    ///     public DateTime Time_Id { get; set; }
    ///     public string Sales_Channel { get; set; }
    ///     public int Units_Sold { get; set; }
    ///     public decimal Store_Sales { get; set; }
    /// }
    /// 
    /// // create data source instance and fill with some data
    /// var pivotData = new MySalesData[]{...};
    /// var pivotDataSrc = new DelegatePivotDataSource( (handler)=> {
    ///     handler(pivotData, "Store_Id","Product_Id","Time_Id","Sales_Channel","Units_Sold","Store_Sales");
    /// });
    /// 
    /// var pt = new PivotTable( 
    ///         new[]{ "Time_Id.Year", "Time_Id.Month", "Sales_Channel" }, // rows
    ///         new[]{ "Store_Id" } // columns
    ///     ).Calculate(pivotDataSrc, cfg => { 
    ///         cfg.Aggregator = CreateSumAggregator("Units_Sold"); 
    ///     }); 
    /// </code>
    ///
    /// For many use-cases it is more convenient to use existing <see cref="DelegatePivotDataSource"/> and <see cref="SqlPivotDataSource"/> classes.
    /// </example>
    public interface IPivotDataSource {

        /// <summary>
        /// Read synchronously data source sequentially (row by row). 
        /// Handler is invoked once with entire enumerable and with function that reads value for specified input object and data field name.
        /// </summary>
        /// <param name="handler">Function that receives enumerable over all input objects and function that allows read some specific data field from input object.
        /// See see <see cref="ValueHelper.GetValue"/> as example of such function.</param>
        void ReadData(Action<IEnumerable, Func<object, string, object>> handler);

        /// <summary>
        /// Read data source asynchronously.
        /// Handler is invoked once with async enumerable and with function that reads value for specified input object and data field name.
        /// </summary>
        /// <param name="handler">Function that receives enumerable over all input objects and function that allows read some specific data field from input object.
        /// See see <see cref="ValueHelper.GetValue"/> as example of such function.</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>awaitable task object</returns>
        Task ReadDataAsync(Func<IAsyncEnumerable<object>, Func<object, string, object>, Task> handler, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }
    public static class PivotDataSourceDefaults {

        /// <summary>
        /// Falls back to the synchronous ReadData and blocks on the async handler inside it. The
        /// returned task is already completed, and the cancellation token is not passed on.
        /// </summary>
        public static Task DefaultReadDataAsync(IPivotDataSource instance, Func<IAsyncEnumerable<object>, Func<object, string, object>, Task> handler) {
            instance.ReadData((enumerable, f)=> handler(ToAsyncEnumerable(enumerable), f).ConfigureAwait(false).GetAwaiter().GetResult() );
            return Task.CompletedTask;
        }

        /// <summary>
        /// Wraps a synchronous enumerable. Items are produced without any real awaiting, and
        /// enumeration is not cancellable.
        /// </summary>
        public static async IAsyncEnumerable<object> ToAsyncEnumerable(IEnumerable enumerable) {
            foreach (var item in enumerable)
                yield return item;
        }

    }
}
