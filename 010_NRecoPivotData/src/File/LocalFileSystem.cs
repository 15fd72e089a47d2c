/*
 * Stores files under a base folder on local disk. Relative names resolve against BaseFolder, while
 * rooted paths are used as they are. Missing folders are created on demand, writes replace any
 * earlier content, and deleting an absent file does nothing.
 */
using System.IO;

namespace NReco.PivotData.File {
	/// <summary>
	/// IFileSystem implementation stores files on the local file system.
	/// </summary>
	public class LocalFileSystem : IFileSystem {
		string baseFolder;

		public string BaseFolder {
			get { return baseFolder; }
			private set { baseFolder = value; }
		}

		public LocalFileSystem(string baseFolder) {
			this.BaseFolder = baseFolder;
			// The base folder is created up front, so relative output paths always have a root.
			if (!Directory.Exists(this.BaseFolder))
				Directory.CreateDirectory(this.BaseFolder);
		}

		string GetFilePath(string path) {
			return Path.IsPathRooted(path) ? path : Path.Combine(BaseFolder, path);
		}


		public Stream GetInputStream(string fileName) {
			return new FileStream(GetFilePath(fileName), FileMode.Open, FileAccess.Read);
		}

		public Stream GetOutputStream(string fileName) {
			var filePath = GetFilePath(fileName);
			var dirPath = Path.GetDirectoryName(filePath);
			if (!Directory.Exists(dirPath))
				Directory.CreateDirectory(dirPath);
			// Truncate empties an existing file so old bytes never trail shorter new content;
			// CreateNew is used only when the file is absent.
			FileMode createMode = System.IO.File.Exists( filePath ) ? FileMode.Truncate : FileMode.CreateNew;
			return new FileStream(filePath, createMode, FileAccess.Write);
		}

		public void Delete(string fileName) {
			var filePath = GetFilePath(fileName);
			if (System.IO.File.Exists(filePath))
				System.IO.File.Delete(filePath);
		}
	}
}
