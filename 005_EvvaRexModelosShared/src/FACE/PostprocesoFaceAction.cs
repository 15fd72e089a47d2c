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
        CreateAndPushPdf = 2,
        Ninguno = None,
    }
}
