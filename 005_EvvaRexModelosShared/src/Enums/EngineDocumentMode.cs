namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Dummie is the implicit 0, so an unset mode reads as a server-side document.
    /// </summary>
    public enum EngineDocumentMode
    {
        Dummie, //Es un documento procesado en el servidor, un documento que nunca es visto por el cajero
        Final,  //Es el documento final, el que el cajero ve el que el cajero ha generado para crear una operacion
        // members the document engine (EngineFuncs) uses
        ImpuestosPromocionales,
        DirtyModel,
        // Modes the document definitions set and nothing reads yet
        Normal,
        Capture,
        Borrador,
        Dummie_Editable,
        CFDummyPedido,
        Pruebas,
        // The same two modes as the engine definitions (EngineFuncs.AnularDocumento and the EngineFuncs.Definiciones pieces) name them
        NO_Dummie = Final,
        NoDummy = Final,
        ENGINEDOC_PROCESSOR = 10,
        ProcesoProgramado = 11,
        Silencioso = 12,
        Programatico = 13,
        DocumentoReal = Final,
    }
}
