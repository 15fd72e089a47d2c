namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Scope of a cartera (receivables/payables) update of a document. SoloEncabezado and
    /// ConEncabezadoArchivo are also the marks kept in the header's CompatibilidadCartera column:
    /// a new document that affects cartera is stored with 2 (only its header applied), and the
    /// conversion (ConvertMerlinToEvvaRex) takes the documents still holding either mark.
    /// CompatibilidadCartera is that conversion pass; Todo applies the whole document.
    /// </summary>
    public enum ActualizarCompatibilidadCartera
    {
        CompatibilidadCartera = 1,
        SoloEncabezado = 2,
        ConEncabezadoArchivo = 3,
        Todo = 4,
        Todos = Todo,
    }
}
