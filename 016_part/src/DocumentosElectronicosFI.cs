/*
 * Creating an instance passes the two FaceFuncs methods to DocumentosElectronicos.Configure as
 * delegates.
 */
using EvvaRex.BussinessObjects.FInjection;
using EvvaRex.FacturaElectronica;


namespace EvvaRex.BussinessObjects. Contracts
{
    public class DocumentosElectronicosFI
    {
        public DocumentosElectronicosFI ()
        {
            // This runs on every construction, so each new instance repeats the configuration.
            DocumentosElectronicos.Configure(FaceFuncs.PrepareBillForSendAsync, FaceFuncs.SendBillSync);
        }
    }
}
