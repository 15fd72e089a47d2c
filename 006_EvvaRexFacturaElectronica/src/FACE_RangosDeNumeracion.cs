/*
 * Fetches numbering ranges from the electronic invoicing web service and stores each one as a
 * document type plus a billing resolution, linked by a join row. ActualizarRangosDeNumeracion gets
 * the list through FaceSoapHelper and passes it to ActualizarRangos, which does all database work
 * in one transaction on a cloned context. The ranges are committed together, or all rolled back
 * when any inconsistency or exception appears.
 */
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    public class FACE_RangosDeNumeracion
    {
        public async Task<EstadoProceso> ActualizarRangosDeNumeracion(DapperContext context)
        {
            var helper = new FaceSoapHelper(context);
            var rangos = await helper.GetNumberingRange();
            return await ActualizarRangos(rangos, context);
        }

        public async Task<EstadoProceso> ActualizarRangos(NumberRangeResponseList rangos, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            // A null response or null list is reported as a trivial system inconsistency, and
            // nothing is written.
            if (rangos == null || rangos.ResponseList == null) estado.AddInconsistencia("", Errores.FACE_NoSeEncontroRangosDeNumeracionAsociados, TipoInconsistencia.ErrorTrivial, GrupoInconsistencias.Sistema);
            else
            {
                // Every repository call below receives dpCx, so they all share the transaction
                // begun on it.
                using (DapperContext dpCx = ConnectionHelper.CloneOrDefault(context))
                {
                    using (dpCx.BeginTransaction())
                    {
                        try
                        {
                            foreach (NumberRangeResponse response in rangos.ResponseList)
                            {
                                // Each range becomes an electronic sales invoice document type,
                                // with its prefix and consecutive limits copied from the response.
                                Merlin_TiposDocumentos doc = new Merlin_TiposDocumentos
                                {
                                    StrPrefijoDocumento = response.Prefix,
                                    NumConsecutivoInicial = response.FromNumber,
                                    NumConsecutivoMaximo = response.ToNumber,
                                    StrNombreDocumento = Labels.FACE_FacturaDeVentaElectronica,
                                    BitRequiereResolucion = true
                                };

                                Merlin_TiposDocumentos_Resoluciones res = new Merlin_TiposDocumentos_Resoluciones
                                {
                                    StrCodigoAutorizacion = response.ResolutionNumber,
                                    DatFechaResolucion = DateTime.ParseExact(response.ResolutionDate, "yyyy-MM-dd", CultureInfo.GetCultureInfo("en-US")),
                                    NumConsecutivoInicialResolucion = response.FromNumber,
                                    NumConsecutivoFinalResolucion = response.ToNumber,
                                    BitActiva = true,
                                    TipoResolucion = (int)TipoResolucionFacturacion.FacturacionElectronica,
                                    DatFechaCaducidad = DateTime.ParseExact(response.ValidDateTo, "yyyy-MM-dd", CultureInfo.GetCultureInfo("en-US")),
                                    ClaveTecnica = response.TechnicalKey
                                };
                                // TextoResolucion gets res and the prefix before
                                // CrearResolucionFacturacion stores res.
                                await EvvaRex.Modelos.DataRepository.Funcs.TextoResolucion(res, doc.StrPrefijoDocumento, dpCx);
                                estado.Join(await EvvaRex.Modelos.DataRepository.Funcs.CrearTipoDocumento(doc, dpCx));
                                // estado accumulates across iterations. Once any range fails,
                                // later ranges skip their resolution and link writes.
                                if (!estado.TieneInconsistencias)
                                {
                                    estado.Join(await EvvaRex.Modelos.DataRepository.Funcs.CrearResolucionFacturacion(res, dpCx));

                                    // The link row uses the ids held on doc and res after the two
                                    // create calls.
                                    Merlin_TiposDocumentos_Resoluciones_x_Documento resDoc = new Merlin_TiposDocumentos_Resoluciones_x_Documento
                                    {
                                        IntIdDocumento = doc.IntIdDocumento,
                                        IntIdResolucion = res.IntIdResolucion,
                                        IntIdEmpresa = doc.IntIdEmpresa
                                    };
                                    await dpCx.InsertAsync<Merlin_TiposDocumentos_Resoluciones_x_Documento>(resDoc);
                                }
                            }

                            // Commit happens only when no range reported an inconsistency.
                            if (estado.TieneInconsistencias) dpCx.Rollback();
                            else dpCx.Commit();
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded in estado, so the caller sees it in the
                            // returned status instead of a throw.
                            estado.AddInconsistencia("", "", ex);
                            dpCx.Rollback();
                        }
                    }
                }
            }
            return estado;
        }
    }
}
