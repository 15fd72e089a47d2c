namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Zero is Ninguno, so a default field computes no tax.
    /// </summary>
    public enum ModoCalculoImpuesto
    {
        Ninguno = 0,
        Ventas,
        Compras,
        // members the document engine (EngineFuncs) uses
        SinDefinir,
        Compra = Compras,
    }
}
