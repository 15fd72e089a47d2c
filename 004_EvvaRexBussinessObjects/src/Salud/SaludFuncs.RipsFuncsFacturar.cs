/*
 * Helpers for RIPS health-service reporting. FacturarConPerfilFevRipsAsync takes appointment ids
 * and checks the FEV-RIPS profile. It then loads the billing data for those appointments and has
 * the document engine build an invoice. If anything fails, it annuls the temporary document. It
 * returns the validation state with the trimmed document id, or null on failure.
 * GenerarConsultaRipsAsync builds one Consulta record from an appointment header or detail, using
 * tag, contract and diagnosis lookups on the given Dapper context.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Salud.Rips;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using InfoCitaParaFacturar = EvvaRex.Modelos.DataRepository.InfoCitaParaFacturar;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        public static partial class RipsFuncs
        {
            public static async System.Threading.Tasks.Task<(EstadoProceso Estado, string Id)> FacturarConPerfilFevRipsAsync(
                    IEnumerable<decimal> numIdCitas,
                    Tools.Dapper.DapperContext context)
            {
                // The cloned context is disposed when the method returns, and every query and
                // engine call below shares it, including the annulment on failure.
                using var dpCx = Tools.Dapper.Cx.Clone(context);
                var validable = new Validable();
                // A null input counts as empty, and duplicates are dropped. For example, ids 5, 5,
                // 7 become 5, 7 and later the filter text "5,7".
                var ids = (numIdCitas ?? Enumerable.Empty<decimal>()).Distinct().ToList();
                // An empty selection records the error, and the method returns with a null Id
                // before touching the database.
                validable.HandleError(ids.Count == 0, Errors.SALUD_FevRips_SeleccionFacturacionInconsistente);
                if (!validable.EstadoValidar.IsValid) return (validable.EstadoValidar, null);

                // ValidatePerfilFevRipsAsync records its errors into validable itself, so a false
                // result only needs the current state returned.
                var isValidPerfil = await ValidatePerfilFevRipsAsync(validable, dpCx);
                if (!isValidPerfil) return (validable.EstadoValidar, null);

                // All ids travel as one comma-separated string in the single arrCitas filter.
                var citas = await dpCx.DapperTransaccional.RecordsetAsync<InfoCitaParaFacturar>(
                    Queries.Citas.FacturaFevRipsPorCitas,
                    new MerlinFilter().Add(new Filter("arrCitas", string.Join(",", ids))));
                if (!validable.EstadoValidar.IsValid) return (validable.EstadoValidar, null);

                // The appointments are passed to the engine as loaded; the result's Header carries
                // the document id used below.
                var docTemporal = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.GenerarFacturaCita(citas, false, dpCx);
                var nDoc = docTemporal?.Header?.StrIdDocumento?.Trim();

                // Failure is a null document, one the engine marked invalid, or one without a
                // usable id.
                validable.HandleError(docTemporal == null || !docTemporal.IsValid || string.IsNullOrWhiteSpace(nDoc), Errors.SALUD_FevRips_EmisionFacturaFallida);
                // The document's own errors are merged in, so the caller sees why emission failed
                // and not just the generic error.
                if (docTemporal?.EstadoValidar != null && !docTemporal.EstadoValidar.IsValid) validable.EstadoValidar.JoinSimple(docTemporal.EstadoValidar);

                if (!validable.EstadoValidar.IsValid)
                {
                    // If the engine already assigned an id despite errors, that document is
                    // annulled so no half-built invoice remains; the untrimmed id is passed.
                    if (!string.IsNullOrWhiteSpace(docTemporal?.Header?.StrIdDocumento))
                        await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.AnularDocumentoAsync(docTemporal.Header.StrIdDocumento, "Documento temporal con errores", dpCx);

                    return (validable.EstadoValidar, null);
                }

                return (validable.EstadoValidar, nDoc);
            }

            public static async System.Threading.Tasks.Task<Consulta> GenerarConsultaRipsAsync(
                Merlin_Citas_Encabezado cita,
                Merlin_Citas_Detalle detalle,
                decimal consecutivo,
                Tools.Dapper.DapperContext dpCx)
            {
                // Header values win over detail values, so either argument may be null as long as
                // the other supplies the field.
                var filtro = new MerlinFilter()
                    .Add(new Filter("strReferencia", cita?.StrConsultorio ?? detalle?.StrConsultorio))
                    .Add(new Filter("strCodigo", cita?.StrServicio ?? detalle?.StrServicio));

                // The patient tag is found by consultorio plus service, and its N_TERCERO then
                // keys the contract lookup.
                var usuario = await dpCx.DapperTransaccional.QueryFirstOrDefaultAsync<EvvaRex_Tags>(SQL.Tables.EvvaRex_Tags(filtro));
                var contratoUsuario = await dpCx.DapperTransaccional.QueryFirstOrDefaultAsync<Merlin_Contratos>(
                    SQL.Tables.Merlin_Contratos(new MerlinFilter().Add(new Filter("numIdTercero", usuario?.N_TERCERO))));

                // The filter is rebuilt with the specialist as reference to find the doctor's tag
                // the same way.
                filtro = new MerlinFilter()
                    .Add(new Filter("strReferencia", cita?.StrEspecialista ?? detalle?.StrEspecialista))
                    .Add(new Filter("strCodigo", cita?.StrServicio ?? detalle?.StrServicio));

                var medico = await dpCx.DapperTransaccional.QueryFirstOrDefaultAsync<EvvaRex_Tags>(SQL.Tables.EvvaRex_Tags(filtro));

                var contratoMedico = await dpCx.DapperTransaccional.QueryFirstOrDefaultAsync<Merlin_Contratos>(
                        SQL.Tables.Merlin_Contratos(new MerlinFilter().Add(new Filter("numIdTercero", medico?.N_TERCERO))));

                var tipoIdUsuario = await dpCx.DapperTransaccional.QueryFirstOrDefaultAsync<Merlin_Terceros_Tipos_De_Identificacion>(
                    SQL.Tables.Merlin_Terceros_Tipos_De_Identificacion(new MerlinFilter().Add(new Filter("strIdTipo", usuario?.stdTIPO_ID))));
                var tipoIdMedico = await dpCx.DapperTransaccional.QueryFirstOrDefaultAsync<Merlin_Terceros_Tipos_De_Identificacion>(
                    SQL.Tables.Merlin_Terceros_Tipos_De_Identificacion(new MerlinFilter().Add(new Filter("strIdTipo", medico?.stdTIPO_ID))));

                // Diagnoses come from the master database, keyed by the appointment id.
                var diagnosticos = await dpCx.DapperMaestro.RecordsetAsync<dynamic>(
                    Queries.Rips.ListadoDiagnosticos,
                    new MerlinFilter().Add(new Filter("numId", cita?.NumIdCita ?? detalle?.NumIdEncCita)).Add(new Filter("strTipoConsulta", "Diagnostico")));

                var consulta = new Consulta();
                // The appointment date and start hour are formatted and reparsed in invariant
                // culture to give a single date-time.
                consulta.FechalnicioAtencion = DateTime.ParseExact($"{(cita?.D_CITA ?? detalle?.D_CITA):yyyy-MM-dd} {(cita?.H_INI ?? detalle?.H_INI):HH:mm}", "yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                consulta.NumAutorizacion = "";
                // The consultation code is the first strCodigo of a CUPS tag referencing the
                // consultorio.
                consulta.CodConsulta = await dpCx.DapperTransaccional.QueryFirstOrDefaultAsync<string>(
                    SQL.Tables.EvvaRex_Tags(new MerlinFilter().Add(new Filter("strTag", "CUPS")).Add(new Filter("strReferencia", cita?.StrConsultorio ?? detalle?.StrConsultorio)), columns: "TOP 1 strCodigo"));
                consulta.FinalidadTecnologiaSalud = cita?.StrFinConsulta ?? detalle?.StrFinConsulta;
                consulta.CausaMotivoAtencion = cita?.StrCausaExterna ?? detalle?.StrCausaExterna;
                // A diagnosis typed "Pr" or "Principal" after trimming is preferred; otherwise the
                // first listed diagnosis is used.
                consulta.CodDiagnosticoPrincipal = diagnosticos.FirstOrDefault(d =>
                    d.tipo.Trim() == "Pr"
                    || d.tipo.Trim() == "Principal")?.codigo;
                consulta.CodDiagnosticoPrincipal ??= diagnosticos.FirstOrDefault()?.codigo;

                // Every code other than the principal is kept in query order. For example, codes
                // A, B, C with A principal give "B,C", so slot 1 is B, slot 2 is C and slot 3
                // stays null.
                var diagsRelacionados = string.Join(",", diagnosticos.Where(d => d.codigo.Trim() != consulta.CodDiagnosticoPrincipal.Trim()).Select(d => d.codigo.Trim()));
                // The related diagnoses fill the three slots in order; a slot without one stays null.
                var relacionados = diagsRelacionados.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                consulta.CodDiagnosticoRelacionado1 = relacionados.ElementAtOrDefault(0);
                consulta.CodDiagnosticoRelacionado2 = relacionados.ElementAtOrDefault(1);
                consulta.CodDiagnosticoRelacionado3 = relacionados.ElementAtOrDefault(2);

                // The type is "2" when the chosen text is blank or missing, and "1" otherwise.
                consulta.TipoDiagnosticoPrincipal = string.IsNullOrWhiteSpace((cita?.StrDiagnostico ?? detalle?.StrCausaExterna ?? "").Trim()) ? "2" : "1";
                // The invoice number joins two configured values with a hyphen and does not depend
                // on the appointment.
                consulta.NumeroFactura = $"{ConfigurationsXml.Principal.PrincipalRegimen.DescripcionSede}-{ConfigurationsXml.Principal.PrincipalRegimen.CodigoDavidBarrera}";
                consulta.Consecutivo = consecutivo;

                return consulta;
            }
        }
    }
}
