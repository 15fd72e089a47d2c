namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Kind of electronic document a received purchase file holds (InformeRecepcionFactECompra.Fedocumento):
    /// an invoice, or the tax authority's application response to one.
    /// </summary>
    public enum FEDocumentosENU
    {
        Factura,
        AplicacionDeRespuesta,
    }
}
