namespace EvvaRex.Modelos.Transaccional.Tags
{
    public enum GrupoTag
    {
        Todos
        , Items
        , Terceros
        , LotesInventario
        , CustomModules
    }
}
