using System.Threading.Channels;
using System.Net.Http;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    internal interface IDocumentoDetalleBaseInputInfo
    {
        bool IsNumIdTransaccionSet { get; }
        bool IsStrIdDocumentoSet { get; }
        bool IsNumIdConceptoSet { get; }
        bool IsNumIdtransaccionParentSet { get; }
        bool IsStrDescripcionConceptoSet { get; }
        bool IsStrObservacionConceptoSet { get; }
        bool IsNumCantidadSet { get; }
        bool IsNumCantidadDigitadaSet { get; }
        bool IsFieldsToUpdateSet { get; }
    }
}
