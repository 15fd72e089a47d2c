using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using System;
using System.Xml;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Outcome of a work step read from its validation state: it worked when the state holds no error.
    /// </summary>
    public class ErrorHandlerTaskResult
    {
        public bool worked { get; set; }
        public EstadoProceso Estado { get; set; }
    }

    public static partial class EngineFuncs
    {
        public static ErrorHandlerTaskResult GetWorkResult(this IValidable vld)
            => new ErrorHandlerTaskResult { worked = vld.EstadoValidar.IsValid, Estado = vld.EstadoValidar };

        /// <summary>
        /// Under resolution 085 the DIAN events (receipt, acceptance) apply to the electronic sales invoice,
        /// UBL invoice type code 01; other types (export, contingency, support documents) are not subject.
        /// </summary>
        public static bool EsFacturaSujetaResolucion085(EvvaRex_Tags tipoDoc) => tipoDoc?.Codigo?.Trim() == "01";

        /// <summary>
        /// Pays a cash (non-credit) document in full with the workstation's cash payment method: one cash
        /// movement for the document total. Credit documents get no cash movement.
        /// </summary>
        public static async Task AgregarInfoCaja(EngineDocument doc)
        {
            if (doc.Header.Merlin_ConceptosTransaccionales?.BitTransaccionCredito == true)
                return;
            var medios = await GetMediosPagoPosAsync(doc.Context);
            var efectivo = medios.FirstOrDefault(m => m.BitEfectivo) ?? medios.FirstOrDefault();
            if (efectivo == null)
                return;
            efectivo.NumValor = doc.Totals.ValorTotal;
            await GenerarMovimientoDeCaja(doc, new ObservableCollection<Merlin_MediosPago> { efectivo }, doc.Context, false);
        }
    }
}

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// One tag slot of an imported purchase line (the tag group the user chose for it, 0 when
        /// none): the name is required as a warning that holds the save, the item takes it
        /// (asignar), and a name the group does not hold yet is reported as a tag to be created.
        /// </summary>
        private static async Task VldEtiqueta(Merlin_ConceptosFacturacion item, ImportComprasExcelDetail detail, PreferenciasUsuarioEnum slot,
            int idGrupoTag, string nombreTag, Action asignar)
        {
            if (idGrupoTag == 0)
                return;
            detail.HandleError(nombreTag.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_ImportarDeExcelRequiereEtiqueta,
                new object[] { slot.ToString() }, TipoInconsistencia.AdvertenciaRetenerSalvo);
            if (nombreTag.IsNullOrEmptyOrWhiteSpace())
                return;
            asignar();
            using (DapperContext dpCx = Cx.Default())
            {
                var tag = await idGrupoTag.TagExistsInGroupByNameAsync(nombreTag, dpCx);
                detail.HandleError(tag == null, Errors.COMPRAS_SeCrearaEtiqueta, new object[] { slot.ToString(), nombreTag.Trim() }, TipoInconsistencia.Advertencia);
            }
        }

    }
}
