using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// What sending one RADIAN event needs (as SendEventUpdateStatusSync receives it): the event row,
        /// the environment it is generated for and the caller's context, plus the working connection.
        /// </summary>
        private sealed class SendEventParameters
        {
            public EvvaRex_FACE_EventosPorDocumento infoEvento;
            public Ambiente ambiente;
            public DapperContext context;
        }

        private sealed class SendEventContext
        {
            public SendEventParameters parameters;
            public DapperContext dpCx;
        }
    }

    /// <summary>
    /// The period's payroll validation file whose documents RevisarDocumentosConError reviews.
    /// </summary>
    public sealed class DocumentValidation
    {
    }
}
