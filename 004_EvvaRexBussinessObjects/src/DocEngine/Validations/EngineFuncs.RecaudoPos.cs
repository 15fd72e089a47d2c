using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Cash collection: the payment methods become the document's cash movements; when advances are
        /// applied, the document and its advances are also crossed in a treasury document.
        /// </summary>
        static async Task ModoNormal(EngineDocument doc, ObservableCollection<Merlin_MediosPago> movCaja, DapperContext context,
            List<string> anticipos, bool modoAnticipo)
        {
            if (anticipos?.Count > 0)
                await GenerarInputXEgreso_x_Anticipos(doc, movCaja, modoAnticipo, anticipos, context);
            else
                await GenerarMovimientoDeCaja(doc, movCaja, context, modoAnticipo);
        }

        /// <summary>
        /// Credit collection: what is paid at once is applied to the document's receivable (with any advances)
        /// through a treasury crossing document.
        /// </summary>
        static Task ModoCredito(EngineDocument doc, ObservableCollection<Merlin_MediosPago> movCaja, DapperContext context,
            List<string> anticipos, bool modoAnticipo)
            => GenerarInputXEgreso_x_Anticipos(doc, movCaja, modoAnticipo, anticipos ?? new List<string>(), context);
    }
}
