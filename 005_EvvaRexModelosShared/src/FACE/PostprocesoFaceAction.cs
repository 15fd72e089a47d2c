namespace EvvaRex.Modelos.Shared.FACE
{
    public enum PostprocesoFaceAction
    {
        None=0,
        /// <summary>
        /// Solicita la impresión del documento
        /// </summary>
        PrintRequest=1,
        NO_ACTION = None,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        CreateAndPushPdf = 2,
        Ninguno = None,
    }
}
