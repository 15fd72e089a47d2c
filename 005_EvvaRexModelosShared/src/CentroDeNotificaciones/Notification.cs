namespace EvvaRex.Modelos.Shared.CentroDeNotificaciones
{
    public enum Notification
    {
        None,
        CostChanged,
        HabilitandoNominaElectronica,
        EnviandoDocumentoElectronico,
        FacturaCompraCreditoRecibida,
        EmailDocumentoElectronico,
        CostChangedAgrupado,
        UpdatingReports,
        GenericMessage,SetPruebasFactE, AceptacionTacitaEmitida
    }
}
