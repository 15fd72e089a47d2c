namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// The commercial terms of a third party (Merlin_Contratos) read by the apps: its id, name and
    /// price list, the list as a key and display pair.
    /// </summary>
    public class TerceroCondicionesComerciales
    {
        public decimal IdTercero { get; set; }

        public string Nombre { get; set; }

        public int IdListaPrecios { get; set; }

        public SearchResults ListaPrecios { get; set; }
    }
}
