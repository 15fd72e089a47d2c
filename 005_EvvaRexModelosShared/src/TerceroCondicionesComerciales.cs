namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// The commercial terms of a third party read for the apps: who it is and its price list, as id and
    /// as a key/display pair.
    /// </summary>
    public class TerceroCondicionesComerciales
    {
        public decimal IdTercero { get; set; }
        public string Nombre { get; set; }
        public int IdListaPrecios { get; set; }
        public SearchResults ListaPrecios { get; set; }
    }
}
