/*
 * Declares BackupType (full, differential, transaction log) and BackupModel (full or simple).
 */
namespace EvvaRex.BussinessObjects.DbTools
{
    public enum BackupType
    {
        Full,
        Differential,
        Log, /*Transaction log backup*/
    }

    public enum BackupModel
    {
        Full,
        Simple,
    }
}
