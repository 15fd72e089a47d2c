/*
 * Saves a cube as two files through an IFileSystem: the configuration serialized to JSON in a .cfg
 * file, and the cube state, serialized by PivotDataState through a buffered stream, in a .dat file
 * with the same base name.
 */
using NReco.PivotData.File;
using System;
using System.Text;
using System.IO;

using Newtonsoft.Json;

namespace NReco.PivotData.Output {
	public class CubeFileWriter {

		public IFileSystem FileSystem { get; private set; }

		public string FileName { get; private set; }

		public int BufferSize { get; set; }

		public CubeFileWriter(string fileName) : this(fileName, new LocalFileSystem(Directory.GetCurrentDirectory()) ) {
		}

		public CubeFileWriter(string fileName, IFileSystem fileSystem) {
			FileSystem = fileSystem;
			FileName = fileName;
			BufferSize = 64 * 1024;
		}

		public void Write(IPivotData pvtData, PivotDataConfiguration pvtConfig) {
			string baseName = FileName;
			// A name ending in .cfg, matched case-insensitively, is cut to its base, so both
			// cube.CFG and cube give cube.cfg and cube.dat; any other extension stays part of the
			// base name.
			if (Path.GetExtension(FileName).ToLower()==".cfg") {
				baseName = Path.Combine(Path.GetDirectoryName(FileName), Path.GetFileNameWithoutExtension(FileName));
			}
			string cfgFileName = baseName + ".cfg";
			string dataFileName = baseName + ".dat";

			// Existing files are removed first, so the output streams start from empty files.
			FileSystem.Delete(cfgFileName);
			FileSystem.Delete(dataFileName);

			using (var cfgOutput = FileSystem.GetOutputStream(cfgFileName)) {
				var configJson = JsonConvert.SerializeObject(pvtConfig);
				using (var w = new StreamWriter(cfgOutput, Encoding.UTF8))
				{
					w.Write(configJson);
				}
			}

			var pvtState = new PivotDataState(pvtData);
			using (var dataOutput = FileSystem.GetOutputStream(dataFileName)) {
				using (var bufStream = new BufferedStream(dataOutput, BufferSize)) {
					pvtState.Serialize(bufStream);
				}
			}

		}
	}
}
