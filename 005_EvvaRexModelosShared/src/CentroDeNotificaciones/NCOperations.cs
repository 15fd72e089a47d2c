namespace EvvaRex.Modelos.Shared.CentroDeNotificaciones
{
    public enum NCOperations
    {
        Open,
        ReSendNomina,
        PrintDocument,
        ResendFactElectronica,
        EmailDocumentoElectronico,
        ManualDeletion,
        AcuseRecibo,
        MercanciaRecibida,
        AceptacionExpresa,
        AceptacionExpresaEnUnPaso,
        RechazoDocumento,
        CheckSetStatus,
    }
}
