namespace EvvaRex.Modelos.Shared.FACE
{
    public enum PaymentMeans
    {
        /// <summary>
        /// Zero means no payment means was found.
        /// </summary>
        NoEncontrado=0,
        Contado,
        Credito
    }
}
