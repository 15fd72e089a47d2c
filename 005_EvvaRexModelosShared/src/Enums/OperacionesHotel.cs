namespace EvvaRex.Modelos.Shared.Enums
{
    public enum OperacionesHotel
    {
        /// <summary>
        /// CheckIn takes zero and becomes the default operation.
        /// </summary>
        CheckIn,
        CheckOut
    }

}
