namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Auxiliary data of a tax-free-day (POS_DiaSinIVA) tag: how many UVT units the unit price of
    /// the tag's goods may reach to be sold tax free.
    /// </summary>
    public class TagDiaSinIvaAuxiliar
    {
        public double ValoresUVTPermitidos { get; set; }
    }
}
