namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Auxiliary data of a tax-free-day (POS_DiaSinIVA) tag: how many UVT units a customer may buy
    /// tax free of the tag's goods.
    /// </summary>
    public class TagDiaSinIvaAuxiliar
    {
        public double ValoresUVTPermitidos { get; set; }
    }
}
