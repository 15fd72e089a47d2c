/*
 * Builds pivot data from one source and one configuration. Read and ReadAsync each ask the factory
 * for a new IPivotData, feed it the whole source, and return it. As a result, every call reads the
 * source again and yields a separate result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NReco.PivotData.Input
{
    public class SourceReader {
        IPivotDataSource source;
        PivotDataConfiguration pvtCfg;
        PivotDataFactory pvtFactory;

        /// <summary>
        /// Uses a fresh PivotDataFactory instance when none is supplied.
        /// </summary>
        public SourceReader(IPivotDataSource source, PivotDataConfiguration pvtCfg) : this(source, pvtCfg, new PivotDataFactory())
        {
        }

        public SourceReader(IPivotDataSource source, PivotDataConfiguration pvtCfg, PivotDataFactory pvtFactory) {
            this.source = source;
            this.pvtCfg = pvtCfg;
            this.pvtFactory = pvtFactory;
        }

        virtual public IPivotData Read() {
            var pvtData = pvtFactory.Create(pvtCfg);
            pvtData.ProcessData(source);
            return pvtData;
        }

        virtual async public Task<IPivotData> ReadAsync(CancellationToken cancellationToken = default) {
            var pvtData = pvtFactory.Create(pvtCfg);
            await pvtData.ProcessDataAsync(source, cancellationToken);
            return pvtData;
        }
    }
}
