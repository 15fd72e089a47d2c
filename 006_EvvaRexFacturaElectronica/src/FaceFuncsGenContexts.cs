using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using UblSharp.CommonAggregateComponents;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>State handed by reference through the foreign-currency conversion steps of FaceFuncsGen.</summary>
    internal struct ConversionContext
    {
        public IFaceDoc doc;
        public Merlin_MovimientoDocumentosFacturacion_Enc encabezado;
        public EngineTotals totales;
        public List<Merlin_Movimientos> detalle;
        /// <summary>Decimals the converted amounts are rounded to.</summary>
        public int decimalPlaces;
    }

    /// <summary>State of the tax subtotal builders: the document and the currency of its amounts.</summary>
    internal struct TaxContext
    {
        public IFaceDoc doc;
        public string currencyCode;
    }

    /// <summary>State of the document totals builders.</summary>
    internal struct TotalesDocContext
    {
        public IFaceDoc doc;
    }

    /// <summary>State of a line's allowance and charge builders: the line and the list being filled.</summary>
    internal struct AllowanceChargeItemContext
    {
        public IFaceDoc doc;
        public Merlin_Movimientos det;
        public List<AllowanceChargeType> chargeTypes;
    }

    /// <summary>State of the order reference builder.</summary>
    internal struct OrderReferenceContext
    {
        public IFaceDoc doc;
    }
}

namespace EvvaRex.FacturaElectronica
{
    /// <summary>The numbering ranges gathered from DIAN's answers for the company's software.</summary>
    internal struct PrintXmlByDocumentNumberRequest_Context
    {
        public System.Collections.Generic.List<DianFaceService.NumberRangeResponse> responses;
    }
}
