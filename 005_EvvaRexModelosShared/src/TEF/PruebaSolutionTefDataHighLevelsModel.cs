using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.TEF
{
    public enum FormatMode
    {
        WithHeaderAndSufixes,
        Plain
    }

    public enum TefMessageEmisor
    {
        Terminal,
        Datafono
    }

    /// <summary>
    /// Presentation is 0, so an unset message type reads as Presentation, not Indeterminado.
    /// </summary>
    public enum TefMessageType
    {
        Presentation,
        Ack,
        InfoDatafono,
        InfoCompra,
        RespuestaDatafonoACompra,
        SolicitarAnulacion,
        RespuestaSolicitudAnulacion,
        RespuestaSolicitudCierre,
        Indeterminado
        // the enquiry (ENQ) a side sends to ask whether the other is ready
        ,ENQ
    }

    /// <summary>
    /// NotStarted is 0, so it is the state of a dialog whose field is never set.
    /// </summary>
    public enum TefDialogState
    {
        NotStarted,
        SendingData,
        AwaitingData,
        Aborted,
        TimeOuted,
        Finished,
        // the dialog has no further message and is ending, or has ended and its port is shut
        Closing,
        Closed,

    }

    public enum TefDialogType
    {
        CompraConTarjeta,
        AnulacionCompra,
        CierreIntegrado,
        CierreManual,
    }

    
}
