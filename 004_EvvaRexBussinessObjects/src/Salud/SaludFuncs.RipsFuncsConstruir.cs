/*
 * Builds a RIPS record for a health invoice through a chain of checks. The first failing check
 * ends the build and returns the accumulated validation state with a null record. The invoice id
 * must be non-blank and the FEV-RIPS profile must pass. The send-queue row must exist, be approved
 * and belong to the FEV_RIPS module. Each of the invoice's appointments is validated and turned
 * into a consultation; their values must match the document total, and the invoice XML must be
 * available as base64 before users are built and the record is stored.
 */
using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Salud.Rips;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Engine;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        public static partial class RipsFuncs
        {
            /// <summary>
            /// Orquestador principal: construye el RIPS de una factura de salud ya APROBADA por FEV-RIPS.
            /// </summary>
            public static async Task<(EstadoProceso Estado, Modelos.Shared.Salud.Rips.Rips? Rips)> BuildRipsAsync(string strIdDocumento,DapperContext context)
            {
                // Works on the context returned by Cx.Clone, which the finally block disposes on
                // every exit path, early returns included.
                DapperContext dapper = Cx.Clone(context);
                try
                {
                    var validable = new Validable();
                    validable.HandleError(string.IsNullOrWhiteSpace(strIdDocumento), Errors.SALUD_FevRips_SinFacturaSaludValidada);
                    if (!validable.EstadoValidar.IsValid) return (validable.EstadoValidar, null);

                    if(!await ValidatePerfilFevRipsAsync(validable, dapper)) return (validable.EstadoValidar, null);

                    var valSend = await dapper.Select<EvvaRex_FACE_SendQueue>().Where(strIdDocumento.Trim(), nameof(EvvaRex_FACE_SendQueue.StrIdDocumento)).FirstOrDefaultAsync();
                    validable.HandleError(valSend == null || !valSend.Aprobado || valSend.IntIdModulo != Modelos.Shared.Enums.Modules.FEV_RIPS, Errors.SALUD_FevRips_SinFacturaSaludValidada);
                    if (!validable.EstadoValidar.IsValid) return (validable.EstadoValidar, null);

                    // Citas servidas en la factura
                    var citas = await GetCitasByFacturaAsync(strIdDocumento, dapper);
                    validable.HandleError(citas == null || citas.Count == 0, Errors.SALUD_FevRips_SinFacturaSaludValidada);
                    if (!validable.EstadoValidar.IsValid) return (validable.EstadoValidar, null);

                    // Service numbers start at 1 and are handed out in appointment order, one per
                    // loop pass.
                    decimal servicio = Decimal.One;
                    var consultas = new List<Consulta>();

                    foreach (var cita in citas)
                    {
                        var estadoCita = await ValidateCitaFevRipsAsync(cita.NumIdCita, dapper);
                        // The first invalid appointment merges its state into the result and ends
                        // the build, so later appointments are never checked.
                        if (!estadoCita.IsValid)
                        {
                            validable.EstadoValidar.JoinSimple(estadoCita);
                            return (validable.EstadoValidar, null);
                        }

                        // The post-increment runs even when no consultation comes back, so a null
                        // result still consumes a number: with three appointments where the second
                        // yields null, the kept consultations carry 1 and 3.
                        var cons = await BuildConsultaRipsAsync(cita.NumIdCita, dapper, servicio++);
                        if (cons != null) consultas.Add(cons);
                    }

                    var totals = await DocEngine.Validations.EngineFuncs.TotalizarDocumentoAsync(strIdDocumento.Trim(), false, dapper);
                    var val = consultas.Sum(x => x.VrServicio);

                    // The sum must match the document total within one cent: a total of 100.00
                    // against 99.995 differs by 0.005 and passes, while against 99.98 it differs
                    // by 0.02 and fails.
                    validable.HandleError(Math.Abs(totals.ValorTotal - val) > 0.01m, Errors.SALUD_FevRips_ValoresNoCuadran);
                    if (!validable.EstadoValidar.IsValid) return (validable.EstadoValidar, null);

                    var xmlb64 = await GetFevXmlBase64Async(valSend, dapper);
                    validable.HandleError(string.IsNullOrEmpty(xmlb64), Errors.SALUD_FevRips_SinFacturaSaludValidada);
                    if (!validable.EstadoValidar.IsValid) return (validable.EstadoValidar, null);

                    var usuarios = await BuildUsuariosFromConsultasAsync(consultas, dapper);

                    var rips = new Modelos.Shared.Salud.Rips.Rips
                    {
                        NumDocumentoIdObligado = (await Cache.GetParmAsync<string>("StrNit", dapper, false))?.Trim(),
                        NumFactura = Funcs.GetNumDocumentoFromId(strIdDocumento.Trim()).ToString("G0"),
                        Usuarios = usuarios,
                        XmlFevFile = xmlb64
                    };

                    // Storing happens only after every check has passed, so a failed build leaves
                    // nothing stored.
                    await UpsertEnvioGeneradoAsync(strIdDocumento.Trim(), rips, dapper);
                    return (validable.EstadoValidar, rips);
                }
                finally
                {
                    if (dapper != null) dapper.Dispose();
                }
            }
        }
    }
}
