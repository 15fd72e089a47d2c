/*
 * Declares identifiers for messages and a receiver contract. An implementer registers for events
 * by MessengerEvents value or by string token, one at a time or as an array, and each
 * GenericMessage delivered to it arrives through Listened.
 */
namespace EvvaRex.Modelos.Shared.Base.Messaging
{
    public enum MessengerEvents
    {
        CargarDetalleUbicacion,
        PedidoNuevo,
        PedidoModificar,
        ActualizarTitulo,
        Ocupado,
        ValidarLicencia,
        RefreshItems,
        Tercero,
        ModotrasladarUbicacion,
        CrearAutoServicio,
        TrasladadoACxC,
        UnHandledText,
        Push,
        AccesoFacil,
        QuitarmisBloqueos,
        PrintInvoice,
        ErrorTrasladoCxC,
        CopyTrace
    }

    public enum MessengerObjects
    {
        SongsList,
        FixObject
    }

    public interface IMensajero
    {
        void Register(MessengerEvents evt);
        void Register(MessengerEvents[] evts);
        void Register(string token);
        void Register(string[] tokens);

void Listened(GenericMessage msg);
    }
}
