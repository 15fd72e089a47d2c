namespace EvvaRex.Modelos.Shared.FACE
{
    /// <summary>
    /// Event of a received electronic invoice as the notification actions send it to the API, by its DIAN event
    /// code (the codes of EventoFacturaElectronica; 035 is the DIAN code of the guarantee, aval).
    /// </summary>
    public enum TipoEventoDIAN
    {
        AR_Accepted = EventoFacturaElectronica.AcuseDeRecibo,
        AV_Rechazo = EventoFacturaElectronica.DocumentoRechazado,
        AV_Recibo = EventoFacturaElectronica.Recepcion,
        AV_AceptacionTacita = EventoFacturaElectronica.AceptacionTacita,
        AV_Aval = 35,
    }
}
