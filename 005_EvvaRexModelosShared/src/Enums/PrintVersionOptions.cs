namespace EvvaRex.Modelos.Shared.Enums
{
    public enum PrintVersionOptions
    {
        LastVersion = 0,
        Everything = 1,
        // members the document engine (EngineFuncs) uses
        Completa,
        Completo = Completa,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Automatic = 3,
        Comanda = 4,
    }
}
