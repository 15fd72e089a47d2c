/*
 * Keeps the IFaceDoc given to its constructor in a public, settable Documento property and exposes
 * accessors for that document's UBL delivery list and delivery terms.
 */
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using UblSharp.CommonAggregateComponents;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_DeliveryHelper
    {

        public FACE_DeliveryHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; }

        public List<DeliveryType> GetDelivery()
        {
             return null;
        }

        public DeliveryTermsType GetDeliveryterms()
        {
            return null;
        }

    }
}
