using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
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
        /// Rentals: the rental document is settled later by its liquidation invoice, so what is paid now stays as
        /// cash movements of the rental document itself (an advance of the customer).
        /// </summary>
        static Task Alquileres(EngineDocument doc, ObservableCollection<Merlin_MediosPago> movCaja, DapperContext context,
            List<string> anticipos, bool modoAnticipo)
            => GenerarMovimientoDeCaja(doc, movCaja, context, true);

        /// <summary>
        /// Credit collection: what is paid at once is applied to the document's receivable (with any advances)
        /// through a treasury crossing document.
        /// </summary>
        static Task ModoCredito(EngineDocument doc, ObservableCollection<Merlin_MediosPago> movCaja, DapperContext context,
            List<string> anticipos, bool modoAnticipo)
            => GenerarInputXEgreso_x_Anticipos(doc, movCaja, modoAnticipo, anticipos ?? new List<string>(), context);

        /// <summary>
        /// The cash movement of a payment method: the one the document already holds for that method and register
        /// (taken out of the list, so it keeps what the user changed on it and is not dropped with the rest), or a new
        /// one; it takes the method's amount, side and register and the document's transaction concept.
        /// </summary>
        static async Task<Merlin_Movimientos_Caja> BuscarMovimientoEnLista(this List<Merlin_Movimientos_Caja> actuales, EngineDocument doc,
            Merlin_MediosPago medioPago, DapperContext context, bool modoAnticipo)
        {
            var mov = actuales.FirstOrDefault(x => x.IntIdmedioPago == medioPago.IntIdmedioPago && x.IntIdCaja == medioPago.IntIdCaja);
            if (mov != null)
                actuales.Remove(mov);
            else
                mov = new Merlin_Movimientos_Caja
                {
                    StrIdDocumento = doc.Header.StrIdDocumento,
                    IntIdmedioPago = medioPago.IntIdmedioPago,
                    IntIdCaja = medioPago.IntIdCaja,
                    StrUsuaRiocrea = context.UserName,
                    DatFechaCrea = await SrvFuncs.NowOnServerAsync(context),
                };
            mov.NumValor = medioPago.NumValor;
            mov.StrIdCr_Db = medioPago.StrIdCr_Db;
            mov.IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional ?? 0;
            return mov;
        }
    }
}
