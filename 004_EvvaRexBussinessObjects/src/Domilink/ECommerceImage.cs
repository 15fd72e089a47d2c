namespace EvvaRex.BussinessObjects.Domilink
{
    /// <summary>
    /// Image of a shop product: its id and address on the shop, and its content once downloaded.
    /// </summary>
    public class ECommerceImage
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Url { get; set; }
        public string Base64 { get; set; }
    }
}
