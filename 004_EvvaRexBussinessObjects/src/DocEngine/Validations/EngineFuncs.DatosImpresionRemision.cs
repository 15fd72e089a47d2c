using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Loads the printing data of a delivery note on the caller's context; the problems found are
        /// recorded on the printing data it fills.
        /// </summary>
        private sealed partial class DatosImpresionRemision
        {
            private readonly DocumentPrintingData remisionPrintingData;
            private readonly DapperContext context;

            internal DatosImpresionRemision(DocumentPrintingData remisionPrintingData, DapperContext context)
            {
                this.remisionPrintingData = remisionPrintingData;
                this.context = context;
            }
        }
    }
}
