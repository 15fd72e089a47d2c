/*
 * Names the choices passed to FileHelper.FileExists; Ziper uses AddDateTime.
 */
namespace EvvaRex.FileTools
{
    public enum FileExistsHandleMethod
    {
        Delete,
        AddDateTime,
        AddGuid,
    }
}
