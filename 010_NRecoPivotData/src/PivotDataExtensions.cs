/*
 * Connects a data source to a PivotData. The source reads its data and hands each batch, together
 * with its value accessor, to the matching PivotData processing method, either synchronously or
 * asynchronously with the given cancellation token.
 */
using System.Threading.Tasks;
using System.Threading;

namespace NReco.PivotData {
	public static class PivotDataExtensions {

		public static void ProcessData(this PivotData pvtData, IPivotDataSource source) {
			source.ReadData((data, getValue) => pvtData.ProcessData(data, getValue));
		}

		public static Task ProcessDataAsync(this PivotData pvtData, IPivotDataSource source, CancellationToken cancellationToken = default(CancellationToken)) {
			return source.ReadDataAsync((data, getValue) => pvtData.ProcessDataAsync(data, getValue), cancellationToken);
		}

	}
}
