/*
 * Finds or creates the payroll engine document for one contract, module, document type and
 * reporting month, then stamps it with the payroll contract id. All work runs on a cloned
 * DapperContext that is disposed at the end. A non-annulled document in payroll state 1 for the
 * same period is loaded if one exists. Otherwise a new one is built from the LiquidacionDeNomina
 * definition and saved. Either way, IdContratoNomina is written back before the document is
 * returned.
 */
using NetVips;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common.Extensions;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        public static async Task<EngineDocument> CreateNominaDocument(
            Merlin_Contratos newTer,
            int year,
            int mes,
            DapperContext context,
            Modules idModulo,
            int idTipoDocumento,
            decimal? idContratoNomina)
        {
            // A null contract throws before any context is cloned, so nothing needs disposing on
            // that path.
            if (newTer == null) throw new Exception("TerceroNoExiste");

            // The clone is disposed in the finally block, so the caller's context is left open
            // whatever happens here.
            DapperContext contextDocument = Cx.Clone(context);
            try
            {
                // The month is left-padded to two digits, e.g. mes 3 becomes "03", so the period
                // is the year followed by two month digits.
                string periodoReporte = $"{year}{mes.ToString().PadLeft(2, '0')}";
                int mod = (int)idModulo;
                // Only documents in state 1 are reused, the same state that newly created
                // documents get below.
                int estadoEsperado = 1;

                Merlin_MovimientoDocumentosFacturacion_Enc movFac = await contextDocument
                    .Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                    .Where(x =>
                        x.NumIdContrato == newTer.NumIdContrato &&
                        x.IntIdModulo == mod &&
                        x.IntIdDocumento == idTipoDocumento &&
                        x.BitEstadoAnulado == false &&
                        x.NominaPeriodoReporte == periodoReporte &&
                        x.EstadoDocumentoNomina == estadoEsperado)
                    .FirstOrDefaultAsync();

                EngineDocument currentEngineDocument = null;

                if (movFac != null)
                {
                    currentEngineDocument = await EngineFuncs.LoadDocument(
                        movFac.StrIdDocumento,
                        ModoProcesamiento.CASO_GENERACION,
                        contextDocument);
                }
                else
                {
                    // The definition is chosen by the LiquidacionDeNomina module, while
                    // FlagsModule is set to NOMINA and the tercero id is the contract id.
                    EngineDocDefinition docDefFac = EngineFuncs.GetDocDefinitions()
                        .FirstOrDefault(x => x.Config.Module == Modules.LiquidacionDeNomina);

                    docDefFac.Config.ModoProcesamiento = ModoProcesamiento.CASO_GENERACION;
                    docDefFac.Config.IdTercero = newTer.NumIdContrato;
                    docDefFac.Config.IdTipoDocumento = idTipoDocumento;
                    docDefFac.Config.Credentials = contextDocument.GetCredentials();
                    docDefFac.Config.FlagsModule = Modules.NOMINA;
                    docDefFac.Config.Tags = new List<EvvaRexTags>()
                    {
                        Tags.FACETipoOperacionFactura.Estandar
                    };

                    // The period and state are set on the header before the save, so later calls
                    // for the same month find this document through the lookup above.
                    currentEngineDocument = await EngineFuncs.CreateDocument(docDefFac.Config, Cx.CloneCx(contextDocument), null);
                    currentEngineDocument.Header.NominaPeriodoReporte = periodoReporte;
                    currentEngineDocument.Header.EstadoDocumentoNomina = 1;

                    await EngineFuncs.SaveProgramaticDocument(currentEngineDocument, false);
                }

                if (currentEngineDocument != null)
                {
                    // This runs for both loaded and new documents, and the update is limited to
                    // the single member named.
                    currentEngineDocument.Header.IdContratoNomina = idContratoNomina;
                    await contextDocument.UpdateAsync(
                        currentEngineDocument.Header,
                        currentEngineDocument.Header.GetMemberName(x => x.IdContratoNomina));
                }

                return currentEngineDocument;
            }
            finally
            {
                contextDocument.Dispose();
            }
        }
    }
}
