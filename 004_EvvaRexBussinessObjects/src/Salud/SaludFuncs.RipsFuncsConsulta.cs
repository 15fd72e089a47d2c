/*
 * Builds one RIPS Consulta record from an appointment header and one of its detail lines. Codes
 * come from the appointment's tags for each group, the document type and number from the detail's
 * seller contract when one is set, and diagnoses from LoadDiagnosticosAsync. Each text code is
 * trimmed, and a missing source leaves its field null.
 */
using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Salud.Rips;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;



using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        #region RipsFuncs
        public static partial class RipsFuncs
        {
            /// <summary>
            /// consecutivo is copied unchanged into Consecutivo; dpCx serves every tag, cache and
            /// diagnosis lookup.
            /// </summary>
            public static async Task<Consulta> LoadConsultaAsync(
                Merlin_Citas_Encabezado cita,
                Merlin_Citas_Detalle detalle,
                int consecutivo,
                DapperContext dpCx)
            {
                // The lookups are awaited one after another; when one gives null, the matching
                // field below stays null through the ?. chains.
                EvvaRex_Tags tgCausaMotivo = await cita.GetTagByGroup(EvvaRexTagsGroups.CausaMotivoAtencion, dpCx);
                EvvaRex_Tags tgModalidad = await cita.GetTagByGroup(EvvaRexTagsGroups.ModalidadGrupoServicioTecSal, dpCx);
                EvvaRex_Tags tgGrupoServicios = await cita.GetTagByGroup(EvvaRexTagsGroups.GrupoServicios, dpCx);
                // This tag's code is parsed into the integer CodServicio, while CodConsulta comes
                // from a separate tag and stays text.
                EvvaRex_Tags tgConsulta = await cita.GetTagByGroup(EvvaRexTagsGroups.CodServicio, dpCx);
                EvvaRex_Tags tgFinalidad = await cita.GetTagByGroup(EvvaRexTagsGroups.FinalidadTecnologiaSalud, dpCx);
                EvvaRex_Tags tgCodConsulta = await cita.GetTagByGroup(EvvaRexTagsGroups.CodConsulta, dpCx);
                EvvaRex_Tags tgConceptoRecaudo = await cita.GetTagByGroup(EvvaRexTagsGroups.ConceptoRecaudo, dpCx);

                // Without NumIdTerceroVendedor, both the contract and its identification type are
                // null, so both document fields stay null.
                Merlin_Contratos vendedor = detalle.NumIdTerceroVendedor.HasValue
                    ? await Cache.GetAsync<Merlin_Contratos>(detalle.NumIdTerceroVendedor.Value, dpCx)
                    : null;

                Merlin_Terceros_Tipos_De_Identificacion tipoIdentificacion = vendedor?.IntIdTipoIdentificacion != null
                    ? await Cache.GetAsync<Merlin_Terceros_Tipos_De_Identificacion>((int)vendedor.IntIdTipoIdentificacion, dpCx)
                    : null;

                var diagnosticos = await LoadDiagnosticosAsync(cita.NumIdCita, dpCx);

                // The principal diagnosis is the first entry with IdTipoDiagnosticoPrincipal,
                // otherwise the first entry, or null when the list is empty.
                var principal =
                    diagnosticos.FirstOrDefault(x => x.IdTipoDiagnosticoPrincipal.HasValue)
                    ?? diagnosticos.FirstOrDefault();

                // Up to three other diagnoses, in list order, fill the related slots. For example,
                // with five diagnoses and the third as principal, entries 1, 2 and 4 are used.
                var relacionados =
                    diagnosticos
                    .Where(x => x != principal)
                    .Take(3)
                    .ToList();

                // Sums NumValorFacturacion over all of the appointment's detail lines that are
                // above zero; for example, 50000, 0 and 30000 give 80000. An empty or all-zero
                // collection gives 0, and only a null collection falls back to this detail's
                // value.
                decimal valorTotalPago = cita.Merlin_Citas_Detalle
                    ?.Where(x => x.NumValorFacturacion > 0)
                    .Sum(x => x.NumValorFacturacion)
                    ?? detalle.NumValorFacturacion;

                // A missing tag, or a blank or non-numeric code, leaves CodServicio at 0.
                int codigoConsultaValid = 0;
                if(tgConsulta is not null)
                     int.TryParse(tgConsulta.Codigo?.Trim(), out codigoConsultaValid);

                // IdPaciente becomes 0 when the appointment has no third party, and
                // ValorPagoModerador is always 0.
                var consulta = new Consulta
                {
                    IdPaciente = cita.NumIdTercero ?? 0,
                    CodPrestador = (await Cache.GetParmAsync<string>("StrCodigoIPS", dpCx))?.Trim(),
                    FechalnicioAtencion = detalle.DatFechaIni,
                    NumAutorizacion = cita.OrdenEntidad?.Trim(),
                    CodConsulta = tgCodConsulta?.Codigo?.Trim(),
                    ModalidadGrupoServicioTecSal = tgModalidad?.Codigo?.Trim(),
                    GrupoServicios = tgGrupoServicios?.Codigo?.Trim(),
                    CodServicio = codigoConsultaValid,
                    FinalidadTecnologiaSalud = tgFinalidad?.Codigo?.Trim(),
                    CausaMotivoAtencion = tgCausaMotivo?.Codigo?.Trim(),
                    CodDiagnosticoPrincipal = principal?.IdDiagnostico?.Trim(),
                    CodDiagnosticoRelacionado1 = relacionados.ElementAtOrDefault(0)?.IdDiagnostico?.Trim(),
                    CodDiagnosticoRelacionado2 = relacionados.ElementAtOrDefault(1)?.IdDiagnostico?.Trim(),
                    CodDiagnosticoRelacionado3 = relacionados.ElementAtOrDefault(2)?.IdDiagnostico?.Trim(),
                    TipoDiagnosticoPrincipal = principal?.CodigoTipoDiagnosticoPrincipal?.Trim(),
                    TipoDocumentoldentificacion = tipoIdentificacion?.StrCodigoTipoIdentificacion?.Trim(),
                    NumDocumentoldentificacion = vendedor?.StrNitUsuario?.Trim(),
                    VrServicio = valorTotalPago,
                    ConceptoRecaudo = tgConceptoRecaudo?.Codigo?.Trim(),
                    ValorPagoModerador = 0,
                    Consecutivo = consecutivo
                };

                return consulta;
            }
        }
        #endregion
    }

}
