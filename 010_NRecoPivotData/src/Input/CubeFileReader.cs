using System;
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NReco.PivotData.Input
{
	/// <summary>
	/// Reader for cube file (JSON configuration + serialized state)
	/// </summary>
	public class CubeFileReader
	{
		public File.IFileSystem FileSystem { get; set; }

		public PivotDataFactory PivotDataFactory { get; set; }

        public string FileName { get; private set; }

        public int FixedPivotDataThreshold { get; set; }

		public int BufferSize { get; set; }
		
        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="fileName">Cube file name (absolute or relative to current directory)</param>
		public CubeFileReader(string fileName) : this(fileName, new PivotDataFactory())
		{
		}

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="fileName">Cube file name (absolute or relative to current directory)</param>
        /// <param name="pvtDataFactory">IPivotData instance factory</param>
		public CubeFileReader(string fileName, PivotDataFactory pvtDataFactory)
		{
			// Relative names resolve against the current directory captured when the reader is
			// created, not when Read runs.
			FileSystem = new File.LocalFileSystem( Directory.GetCurrentDirectory() );
			this.PivotDataFactory = pvtDataFactory;
            this.FileName = fileName;
            FixedPivotDataThreshold = 1000000;
            this.BufferSize = 64*1024;
		}

        /// <summary>
        /// Reads cube file and creates an appropriate IPivotData instance
        /// </summary>
        /// <returns>IPivotData instance</returns>
        public IPivotData Read() {
            // 1) read json
            var cfgJsonName = FileName;
            // A ".cfg" name in any case is reduced to its base, so "data/sales.cfg" and
            // "data/sales" both read "data/sales.cfg" and "data/sales.dat". Other extensions are
            // kept, so "sales.dat" reads "sales.dat.cfg".
            if (Path.GetExtension(FileName).ToLower() == ".cfg")
                cfgJsonName = Path.Combine(Path.GetDirectoryName(FileName), Path.GetFileNameWithoutExtension(FileName));
            var cfgFileName = cfgJsonName + ".cfg";
            var dataFileName = cfgJsonName + ".dat";

            PivotData pvtTbl;
            PivotDataState pvtState;

			// The configuration is read and the instance created before the data file is opened,
			// so a missing or invalid configuration fails without opening the data file.
			using (var cfgStr = FileSystem.GetInputStream(cfgFileName))
            {
				PivotDataConfiguration pvtCfg = JsonConvert.DeserializeObject<PivotDataConfiguration>
					( new StreamReader( cfgStr ).ReadToEnd() );
				pvtTbl = PivotDataFactory.Create(pvtCfg);
            }
			using (var dataFile = FileSystem.GetInputStream(dataFileName))
			{
                using (var dataStream = new BufferedStream(dataFile, this.BufferSize) ) { 
				    pvtState = PivotDataState.Deserialize(dataStream);
                }
			}        
            // Above the threshold (default 1,000,000 values) the state goes into a FixedPivotData
            // that reuses only the dimensions and aggregator factory of the configured instance.
            // At or below it, the state is loaded into that instance.
            if (pvtState.Values.Length > FixedPivotDataThreshold) {
                return new FixedPivotData(pvtTbl.Dimensions, pvtTbl.AggregatorFactory, pvtState);
            }
            pvtTbl.SetState(pvtState);
            return pvtTbl;
		}

		
	}
}
