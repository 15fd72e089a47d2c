namespace EvvaRex.BussinessObjects.ServiciosPublicosBO
{
    /// <summary>
    /// How the cycle billing screen (FacturaAutomaticaVM) hands on the generated invoices:
    /// straight to the printer, or as PDF files.
    /// </summary>
    public enum ModoGeneracionDocumentos
    {
        Directo,
        GenerarPDF,
    }

    /// <summary>
    /// Which invoices of a sector FacturaAutomaticaVM selects: all, the printed ones, the ones not
    /// yet printed, or none (the user picks them by hand).
    /// </summary>
    public enum ModoSeleccionDocumentos
    {
        Todos,
        Impresos,
        NoImpresos,
        Personalizada,
    }
}
