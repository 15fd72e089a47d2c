namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Count of the tags of one group on one entity (Funcs.AreItemsTagedByGroup): Dapper maps the
    /// query's IdEntidad and Contador columns onto these properties by name.
    /// </summary>
    public class ResultadoTags
    {
        public decimal IdEntidad { get; set; }
        public decimal Contador { get; set; }
    }
}
