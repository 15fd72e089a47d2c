namespace EvvaRex.Modelos.Shared.Enums
{
    public enum PrintVersionOptions
    {
        LastVersion = 0,
        Everything = 1,
        // members the document engine (EngineFuncs) uses
        Completa,
        Completo = Completa,
        Automatic = 3,
        Comanda = 4,
    }
}
