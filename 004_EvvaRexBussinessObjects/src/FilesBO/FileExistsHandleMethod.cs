/*
 * Lists three options, numbered 0 to 2, for handling a file that already exists.
 */
namespace EvvaRex.BussinessObjects.FilesBO
{
    public enum FileExistsHandleMethod
    {
        Delete = 0,
        AddDateTime = 1,
        AddGuid = 2,
    }
}
