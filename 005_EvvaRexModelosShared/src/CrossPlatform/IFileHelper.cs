/*
 * Wraps file and folder dialogs and shell actions: picking and saving files with a filter string,
 * picking a folder, opening files or folders, reading size on disk and checking whether a folder
 * window is open.
 */
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public interface IFileHelper
    {
        string PickFile(string filter, string title = "Pick a file", string fileName = null, string folderName = null, bool validate = false, bool multiselect = false);
        Task<string> PickFolderAsync();

        long GetFileSizeOnDisk(string filePath);

        void OpenFileFolder(string folderPath);

        void OpenFolder(string folderPath, string parm = "open");

        void OpenFile(string filePath);

        bool IsFolderOpen(string folderPath, out long hwnd, bool partial = false);

        string GetPath(string initialDir, string fileName);

        string SaveFile(string filter, string initialDir = null, string fileName = null);

        string ExcelFilter { get; }

        string AllFilesFilter { get; }
    }
}
