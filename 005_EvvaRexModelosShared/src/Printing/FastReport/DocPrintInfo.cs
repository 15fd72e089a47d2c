/*
 * Identifies a document to print by module, document and currency ids. All three default to zero,
 * and nothing checks them.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;

namespace EvvaRex.Modelos.Shared.Printing.FastReport
{
    public class DocPrintInfo
    {
        public int IntIdmodulo { get; set; }
        public int IntIdDocumento { get; set; }
        public int IntIdMoneda { get; set; }
    }
}
