/*
 * Supports the FEV-RIPS sending lifecycle for Salud facturas over a Dapper context.
 * GetFacturasSaludPendientesFevRipsAsync checks the profile first. It then reads approved queued
 * documents linked to citas and matches them to existing envío rows. It returns the rows not yet
 * generated, sent or approved, plus unsaved placeholders for documents that have no row. The
 * private helpers check that a queued factura is approved for the Salud module, link a cita to a
 * billing document while updating and broadcasting its detail state, and reset an envío after it
 * is unlinked.
 */
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Salud;
using EvvaRex.Modelos.Shared.Salud.Rips;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.DataRepository.SrvFuncs;
using EvvaRex.Recursos.Controles.Shared;

namespace EvvaRex.BussinessObjects.Salud;

public static partial class SaludFuncs
{
    public static partial class RipsFuncs
    {
        #region EnvioFevRips lifecycle helpers

        /// <summary>
        /// Lists facturas de Salud (IntIdModulo=31) in EvvaRex_FACE_SendQueue
        /// that are pending FEV-RIPS generation, joined to citas ya vinculadas.
        /// Citas sin factura de Salud vinculada se ignoran.
        /// </summary>
        public static async Task<(EstadoProceso Estado, List<EvvaRex_Salud_FevRips_Envio> Pendientes)> GetFacturasSaludPendientesFevRipsAsync(DapperContext context)
        {
            // The cloned context is disposed when this method returns, through the using
            // declaration.
            using var dpCx = EvvaRex.Tools.Dapper.Cx.Clone(context);

            var validable = new Validable();
            // When the profile check fails, the failing state comes back with an empty list and no
            // queries run.
            if (!await ValidatePerfilFevRipsAsync(validable, dpCx))
                return (validable.EstadoValidar, new List<EvvaRex_Salud_FevRips_Envio>());

            // 1) Approved Salud facturas in EvvaRex_FACE_SendQueue, joined to
            // Merlin_Citas_Encabezado so we ignore Salud payments that were NOT
            // generated through the cita flow ("Citas sin factura de
            // Salud vinculada se ignoran").
            const string cmdDocs = @"
select distinct ltrim(rtrim(s.StrIdDocumento)) as StrIdDocumento
    from EvvaRex_FACE_SendQueue as s
        inner join Merlin_Citas_Encabezado as c on ltrim(rtrim(s.StrIdDocumento)) = ltrim(rtrim(c.StrIdDocumentoFacturacion))
    where ltrim(rtrim(isnull(c.StrIdDocumentoFacturacion, ''))) <> ''
        and s.IntIdModulo = @IntIdModulo
        and s.Aprobado = 1
    order by 1
";
            var faceParams = new { IntIdModulo = (int)Modules.CitasFactura };
            // Trimming and distinct are repeated here with a case-insensitive comparer, and blank
            // ids are dropped, so each document is visited once in the loop below.
            var approvedFaceDocs = (await dpCx.QueryAsync<string>(cmdDocs, faceParams))
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => x.Trim())
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            // With no approved linked documents the method returns the current state and an empty
            // list, and the second query is skipped.
            if (approvedFaceDocs.Count == 0)
                return (validable.EstadoValidar, new List<EvvaRex_Salud_FevRips_Envio>());

            // 2) For each approved doc, return the EnvioFevRips row by StrIdDocumento.
            // A doc may not yet have its envío row (fallback path before the cita
            // billing flow creates the unique row); we do NOT create rows on the fly
            // here — facturacion does that explicitly. Instead, return what exists.
            const string cmdEnvios = @"select e.* 
from EvvaRex_Salud_FevRips_Envio as e 
inner join EvvaRex_FACE_SendQueue as s 
    on ltrim(rtrim(e.StrIdDocumento)) = ltrim(rtrim(s.StrIdDocumento)) 
inner join Merlin_Citas_Encabezado as c 
    on ltrim(rtrim(s.StrIdDocumento)) = ltrim(rtrim(c.StrIdDocumentoFacturacion)) 
where ltrim(rtrim(isnull(c.StrIdDocumentoFacturacion, ''))) <> '' 
  and s.IntIdModulo = @IntIdModulo 
  and s.Aprobado = 1 
";
            // Because of the join to citas, one envío row can come back once for each cita linked
            // to its document; the grouping below collapses those duplicates.
            var enviosDb = (await dpCx.QueryAsync<EvvaRex_Salud_FevRips_Envio>(cmdEnvios, faceParams)).ToList();
            // Keyed by the trimmed document id, ignoring case; when several rows share a document,
            // the highest IdEnvio wins, e.g. rows 7 and 12 for one document keep 12.
            var map = enviosDb
                .Where(x => !string.IsNullOrWhiteSpace(x.StrIdDocumento))
                .GroupBy(x => x.StrIdDocumento.Trim(), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.OrderByDescending(x => x.IdEnvio).First(), StringComparer.OrdinalIgnoreCase);

            var result = new List<EvvaRex_Salud_FevRips_Envio>();
            foreach (var docId in approvedFaceDocs)
            {
                if (map.TryGetValue(docId, out var envio))
                {
                    // An existing row is pending only when none of the three flags is true; null
                    // counts as not set, so a row with Generado null and the others false is
                    // included.
                    if (envio.Generado != true && envio.Enviado != true && envio.Aprobado != true)
                        result.Add(envio);
                }
                else
                {
                    // Provisional in-memory envelope (NOT persisted): allows the ViewModel
                    // /UC to display pending facturas. The billing flow creates the row.
                    result.Add(new EvvaRex_Salud_FevRips_Envio
                    {
                        StrIdDocumento = docId,
                        FechaProgramado = DateTime.Now,
                        Generado = false,
                        Enviado = false,
                        Aprobado = false,
                    });
                }
            }

            return (validable.EstadoValidar, result);
        }

        private static async Task<bool> ValidateHealthFaceAprobadaAsync(string docId, Validable validable, DapperContext dpCx)
        {
            // Takes the first queue row whose StrIdDocumento matches exactly; unlike the listing
            // queries, no trimming is applied on either side.
            var faceQueue = await dpCx.Select<EvvaRex_FACE_SendQueue>()
                .Where(x => x.StrIdDocumento == docId).FirstOrDefaultAsync();

            // The error is raised when no queue row exists, when it is not approved, or when its
            // module is not Salud; the result is then read back from the validable rather than
            // from this condition.
            validable.HandleError(faceQueue is null || !faceQueue.Aprobado || faceQueue.IntIdModulo != Modules.Salud,
                Errors.SALUD_FevRips_SinFacturaSaludValidada);

            return validable.EstadoValidar.IsValid;
        }

        private static async Task ApplyCitaFacturacionLinkAsync(decimal numIdCita, string strIdDocumento, EstadoCita numEstado, DapperContext dpCx)
        {
            // One batch sets the billing document on the cita header and sets every detail row of
            // that cita to the new state. It then selects those detail ids, so the ids returned
            // are the rows just updated.
            const string cmd = @"update Merlin_Citas_Encabezado 
   set StrIdDocumentoFacturacion = @StrIdDocumentoFacturacion 
 where NumIdCita = @NumIdCita 
update Merlin_Citas_Detalle 
   set NumEstado = @NumEstado 
 where NumIdEncCita = @NumIdCita 
select NumIdDetCita 
   from Merlin_Citas_Detalle 
   where NumIdEncCita = @NumIdCita 
";
            var detalleIds = await dpCx.QueryAsync<decimal>(cmd, new
            {
                StrIdDocumentoFacturacion = strIdDocumento,
                NumIdCita = numIdCita,
                NumEstado = (int)numEstado
            });

            foreach (var idDetalle in detalleIds)
            {
                // Sends one CitaEstadoModificado message per detail row, carrying the detail id as
                // text and the state as an int; a cita with no detail rows sends nothing.
                Messenger.Default.Send(new GenericMessage(MessageType.CitaEstadoModificado, Convert.ToString(idDetalle), null, (int)numEstado), MessageType.CitaEstadoModificado);
            }
        }

        private static async Task ResetEnvioAfterDesvincularAsync(EvvaRex_Salud_FevRips_Envio envio, DapperContext dpCx)
        {
            envio.Generado = false;
            envio.Enviado = false;
            envio.Aprobado = false;
            envio.JsonRips = null;
            envio.FechaEnviado = null;
            // The new schedule time comes from the server clock, unlike the DateTime.Now used for
            // placeholders in the listing.
            envio.FechaProgramado = await dpCx.NowOnServerAsync();

            // Only the six reset columns are written, and other columns keep their stored values;
            // the object is changed first, so the caller's instance matches the row after the
            // update.
            await dpCx.UpdateAsync(envio, envio.GetMemberNames(x => new { x.Generado, x.Enviado, x.Aprobado, x.JsonRips, x.FechaEnviado, x.FechaProgramado }));
        }

        /// <summary>
        /// Query row pairing an optional aseguradora tercero id with a count of citas; the nullable
        /// id lets rows with no aseguradora map without error.
        /// </summary>
        private class InfoESP
        {
            public decimal? NumIdTerceroAseguradora { get; set; }
            public int CantidadCitas { get; set; }
        }

        /// <summary>
        /// Diagnosis row carrying the principal diagnosis type both as an optional numeric id and
        /// as a code.
        /// </summary>
        private sealed class DiagnosticoRipsRow
        {
            public string IdDiagnostico { get; set; }
            public int? IdTipoDiagnosticoPrincipal { get; set; }
            public string CodigoTipoDiagnosticoPrincipal { get; set; }
        }

        /// <summary>
        /// Patient row for RIPS; birth date and sex code are nullable, so rows missing them still
        /// map.
        /// </summary>
        private sealed class UsuarioRipsRow
        {
            public string TipoDocumentoIdentificacion { get; set; }
            public string NumDocumentoIdentificacion { get; set; }
            public string TipoUsuario { get; set; }
            public DateTime? FechaNacimiento { get; set; }
            public int? CodSexo { get; set; }
            public string CodPaisResidencia { get; set; }
            public string CodMunicipioResidencia { get; set; }
            public string CodZonaTerritorialResidencia { get; set; }
            public string Incapacidad { get; set; }
            public string Consecutivo { get; set; }
            public string CodPaisOrigen { get; set; }
        }

        #endregion
    }
}
