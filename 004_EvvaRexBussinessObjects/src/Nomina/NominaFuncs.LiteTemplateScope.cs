using EvvaRex.Modelos.Shared.Nomina;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        private partial class LiteTemplateScope
        {
            /// <summary>The simplified payroll row (one contract in one cycle) that the scope's concepts belong to.</summary>
            public NominaLiteTemplate t;
        }
    }
}
