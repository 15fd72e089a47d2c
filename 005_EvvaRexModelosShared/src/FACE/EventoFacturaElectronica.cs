namespace EvvaRex.Modelos.Shared.FACE
{
    public enum EventoFacturaElectronica
    {
        /// <summary>
        ///      Evento generado por el receptor para indicar el resultado de la validación a nivel de estructura.
        /// 
        /// Indica que el Documento recibido se encuentra emitido por el sistema de facturación del Emisor 
        /// y que ha superado todas las validaciones a nivel de esquema definidas por la DIAN, 
        /// sin embargo, esto no significa que el documento sea válido para efectos de la DIAN.
        /// 
        /// </summary>
        AcuseDeRecibo = 30,


        /// <summary>
        ///      Indica el estado de rechazo de un documento por parte del cliente.
        /// 
        /// Evento generado por el receptor para indicar el resultado de la validación a nivel de información. 
        /// A diferencia del Evento 030, en este, el receptor (cliente) procede a emitir un rechazo 
        /// notificando al Emisor que “No puede aceptar” el documento recibido.
        /// </summary>
        DocumentoRechazado = 31,


        /// <summary>
        /// Evento generado por el receptor únicamente para indicar que el documento se recibío.
        /// </summary>
        Recepcion = 32,


        /// <summary>
        /// Indica la aceptación del documento de manera expresa por parte del cliente.
        /// </summary>
        AceptacionExpresa = 33,

        /// <summary>
        /// Aceptación Expresa recibida mediante Webservice
        /// </summary>
        AceptacionExpresaEnUnPaso=999,
        /// <summary>
        /// Indica la aceptación del documento de manera tácita por parte del cliente.
        /// </summary>
        AceptacionTacita = 34,
        EventoApro_AcusRecib_DocSopPOS = 1000,
        AcuseRecibo = AcuseDeRecibo,
        RecepcionBienes = Recepcion,
        Reclamo = DocumentoRechazado,
    }
}
