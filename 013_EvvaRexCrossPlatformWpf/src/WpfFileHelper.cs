/*
 * Implements the shared file-helper contract on Windows: file and folder pickers built on WPF and
 * WinForms dialogs, Explorer launching, size on disk and a lookup of open Explorer windows.
 * Pickers return the chosen path, or null on cancel, except GetPath, which returns an empty
 * string. OpenFileFolder splits a path and passes both parts to OpenFolderAndSelectItem, which
 * turns them into shell item IDs with SHParseDisplayName before calling
 * SHOpenFolderAndSelectItems. GetFileSizeOnDisk combines the volume's cluster size with the file's
 * allocated byte count from kernel32.
 */
using Microsoft.Win32;
using EvvaRex.Modelos.Shared.CrossPlatform;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace EvvaRex.CrossPlatform.Wpf
{
    public class WpfFileHelper : IFileHelper
    {
        /// <summary>
        /// Returns the low 32 bits of the file's stored size and writes the high 32 bits to
        /// lpFileSizeHigh; for compressed or sparse files this is the space actually stored.
        /// </summary>
        [DllImport("kernel32.dll", PreserveSig = true, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        static extern uint GetCompressedFileSizeW([In, MarshalAs(UnmanagedType.LPWStr)] string lpFileName, [Out, MarshalAs(UnmanagedType.U4)] out uint lpFileSizeHigh);
        /// <summary>
        /// Returns nonzero on success; only the product of sectors per cluster and bytes per sector
        /// is used here.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int GetDiskFreeSpaceW([In, MarshalAs(UnmanagedType.LPWStr)] string lpRootPathName,
        out uint lpSectorsPerCluster, out uint lpBytesPerSector, out uint lpNumberOfFreeClusters, out uint lpTotalNumberOfClusters);
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern int SHOpenFolderAndSelectItems(
        IntPtr pidlFolder,
        uint cidl,
        [In, MarshalAs(UnmanagedType.LPArray)]
        IntPtr[] apidl,
        uint dwFlags);

        /// <summary>
        /// Produces a shell item ID list (PIDL) for a path, leaving pidl as zero when the path
        /// cannot be parsed; the caller must free it with FreeCoTaskMem.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern void SHParseDisplayName(
            [MarshalAs(UnmanagedType.LPWStr)]
            string name,
            IntPtr bindingContext,
            [Out] out IntPtr pidl,
            uint sfgaoIn,
            [Out] out uint psfgaoOut);

        public string PickFile(string filter, string title = "Pick a file", string fileName = null, string folderName = null, bool validate = false, bool multiSelect = false)
        {
            OpenFileDialog ofd = new OpenFileDialog
            {
                Title = title,
                Filter = filter,
                Multiselect = multiSelect,
                ValidateNames = validate,
                InitialDirectory = folderName ?? String.Empty,
                FileName = fileName
            };

            var r = ofd.ShowDialog();
            // GetValueOrDefault treats a null result (dialog closed without a choice) the same as
            // false, so both give null.
            return r.GetValueOrDefault() ? ofd.FileName : null;
        }

        public System.Threading.Tasks.Task<string> PickFolderAsync()
        {
            // The folder dialog runs synchronously on the calling thread; the task is already
            // complete when returned.
            return System.Threading.Tasks.Task.FromResult(WpfFuncs.PickFolder());
        }

        public void OpenFileFolder(string path)
        {
            var folder = System.IO.Path.GetDirectoryName(path);
            this.OpenFolderAndSelectItem(folder, Path.GetFileName(path));
        }

        public long GetFileSizeOnDisk(string file)
        {
            FileInfo info = new FileInfo(file);
            uint clusterSize;
            uint sectorsPerCluster;
            uint bytesPerSector;
            uint volumeFree;
            uint volumeTotal;

            // The root of the file's directory, such as "C:\", identifies the volume whose cluster
            // size is used.
            int result = GetDiskFreeSpaceW(info.Directory.Root.FullName, out bytesPerSector, out sectorsPerCluster, out volumeFree, out volumeTotal);
            if (result == 0) throw new System.Exception("Archivo no localizado");
            // The result is the same whichever of the two outputs holds which value, since only
            // their product is used.
            clusterSize = bytesPerSector * sectorsPerCluster;
            uint hosize;
            uint losize;
            losize = GetCompressedFileSizeW(file, out hosize);
            // 0xFFFFFFFF can be a valid low word for large files, so it only signals failure when
            // the last Win32 error is also nonzero.
            if (losize == 0xFFFFFFFF && Marshal.GetLastWin32Error() != 0) throw new System.Exception("Archivo no localizado");
            long size;
            // High word 1 and low word 16 give 4294967312 bytes.
            size = (long)hosize << 32 | losize;
            // Rounds up to whole clusters: 5000 bytes with 4096-byte clusters gives
            // (5000+4095)/4096 = 2 clusters, so 8192; a 0-byte file gives 0.
            return ((size + clusterSize - 1) / clusterSize) * clusterSize;
        }

        public void OpenFolderAndSelectItem(string folderPath, string file)
        {
            IntPtr nativeFolder;
            uint psfgaoOut;

            SHParseDisplayName(folderPath, IntPtr.Zero, out nativeFolder, 0, out psfgaoOut);

            // Without a folder ID nothing is opened.
            if (nativeFolder == IntPtr.Zero)
            {
                // Can't find folder
                return;
            }

            IntPtr nativeFile;
            SHParseDisplayName(Path.Combine(folderPath, file), IntPtr.Zero, out nativeFile, 0, out psfgaoOut);

            IntPtr[] fileArray;
            if (nativeFile == IntPtr.Zero)
            {
                // Open the folder without the file selected if we can't find the file
                fileArray = new IntPtr[0];
            }
            else
            {
                fileArray = new IntPtr[] { nativeFile };
            }

            SHOpenFolderAndSelectItems(nativeFolder, (uint)fileArray.Length, fileArray, 0);

            // Both IDs were allocated by the shell and are freed only after the shell call has
            // used them.
            Marshal.FreeCoTaskMem(nativeFolder);
            if (nativeFile != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(nativeFile);
            }
        }
        public void OpenFolder(string path, string parm = "open")
        {
            //Opens the Windows Explorer using the Process class
            ProcessStartInfo startInfo = new ProcessStartInfo("Explorer.exe", "/" + parm + ",\"" + path + "\"");
            startInfo.WindowStyle = ProcessWindowStyle.Maximized;

            Process.Start(startInfo);

        }
        public void OpenFile(string path)
        {
            // A missing file is silently ignored.
            if (File.Exists(path))
            {
                string cmd = "explorer.exe";
                string arg = "/open, \"" + path + "\"";
                System.Diagnostics.Process.Start(cmd, arg);
            }
        }

        public bool IsFolderOpen(string pathToCheck, out long hwnd, bool partial = false)
        {
            // Lowercasing and dropping the trailing backslash let "C:\Data\" match a window
            // showing "c:\data".
            pathToCheck = pathToCheck.ToLower().Trim().TrimEnd('\\');
            bool retVal = false;
            hwnd = 0;
            Type t = Type.GetTypeFromProgID("Shell.Application");
            dynamic shell = Activator.CreateInstance(t);
            try
            {
                var windows = shell.Windows();
                for (int i = 0; i < windows.Count; i++)
                {
                    var window = windows.Item(i);
                    if (window == null)
                        continue;
                    // Shell windows include Internet Explorer and others; only those hosted by
                    // explorer.exe are compared.
                    string finalPath = Path.GetFileName(((string)window.FullName));
                    if ((finalPath.ToLower() == "explorer.exe"))
                    {
                        string folder = Uri.UnescapeDataString(window.LocationURL as string).Replace("file:///", "").Replace("/", "\\").ToLower();
                        // With partial, a window at "c:\data\sub" also matches a check for
                        // "c:\data"; the first match wins and its window handle is returned.
                        retVal = partial ? folder.StartsWith(pathToCheck) : folder == pathToCheck;
                        if (retVal)
                        {
                            hwnd = window.HWND;
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Releases the COM shell object even when enumeration throws.
                Marshal.FinalReleaseComObject(shell);
            }
            return retVal;
        }
        public string GetPath(string InitialDir, string FileName)
        {
            System.Windows.Forms.OpenFileDialog _OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            // CheckFileExists off lets the user type a name that does not exist yet.
            _OpenFileDialog.CheckFileExists = false;
            _OpenFileDialog.RestoreDirectory = false;
            _OpenFileDialog.InitialDirectory = InitialDir;
            var sel = _OpenFileDialog.ShowDialog();
            if (sel == System.Windows.Forms.DialogResult.OK | sel == System.Windows.Forms.DialogResult.Yes)
                return _OpenFileDialog.FileName;
            else
                return string.Empty;

        }
        public string SaveFile(string filter, string initialDir = null, string fileName = null)
        {
            // A null filter falls back to showing every file.
            filter = filter ?? "All files (*.*)|*.*";

            string fn = null;
            SaveFileDialog saveDlg = new SaveFileDialog() { Filter = filter, InitialDirectory = initialDir ?? String.Empty, FileName = fileName ?? String.Empty };
            if (saveDlg.ShowDialog() == true)
                fn = saveDlg.FileName;
            return fn;
        }

        /// <summary>
        /// Filters use the dialog format of a description, a bar, then semicolon-separated
        /// patterns.
        /// </summary>
        public string ExcelFilter { get; } = "Excel Files (*.xlsx;*.xls)|*.xlsx;*.xls";
        public string AllFilesFilter { get; } = "All Files (*.*)|*.*";
    }
}
