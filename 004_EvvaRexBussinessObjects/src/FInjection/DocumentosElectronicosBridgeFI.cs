/*
 * Constructing DocumentosElectronicosBridgeFI wires the remote API implementations into
 * DocumentosElectronicos and replaces any delegates configured earlier.
 */
namespace EvvaRex.BussinessObjects.FInjection
{
    public class DocumentosElectronicosBridgeFI
    {
        public DocumentosElectronicosBridgeFI()
        {
            DocumentosElectronicos.Configure(
                DocumentosElectronicosRemote.PrepareBillForSendAsync,
                DocumentosElectronicosRemote.SendBillSyncAsync
                );
        }
    }
}
