using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Threading.Tasks;
using InfoCitaParaFacturar = EvvaRex.Modelos.DataRepository.InfoCitaParaFacturar;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Issues the appointments' invoice ("Factura Citas") to the patient of the first appointment: one line
        /// a detail, its concept sold by the professional who attends it. Once stored (and printed when asked),
        /// the appointments are linked to it. Returns the document, whose state tells whether it was stored.
        /// </summary>
        public static async Task<EngineDocument> GenerarFacturaCita(List<InfoCitaParaFacturar> citas, bool imprimir, DapperContext context)
        {
            if (citas == null || citas.Count == 0)
                return null;

            var def = GetDocDefinitionCitas();
            def.Config.IdTercero = citas[0].NumIdTercero;
            def.Config.ModoProcesamiento = ModoProcesamiento.SoloDocumento;
            def.Config.ModoDummie = EngineDocumentMode.ProcesoProgramado;
            def.Config.IdTipoDocumento = (await Funcs.GetTipoDocuByModule(def.Config.Module, context)).IntIdDocumento;

            var doc = await CreateDocument(def.Config, context, citas[0].NumIdTerceroVendedor);
            foreach (var cita in citas)
                await AddItem(doc, cita.NumIdConcepto, 1, idTercero: cita.NumIdTerceroVendedor);

            if (doc.IsValid && await SaveProgramaticDocument(doc, imprimir) != null)
                await CrearCitaCompletarValidasFinales(doc, citas, context);

            return doc;
        }
    }
}
