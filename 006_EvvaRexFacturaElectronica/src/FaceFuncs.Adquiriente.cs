/*
 * Looks up a buyer through the customer service client, finds or builds the document that replaces
 * a payroll adjustment, and reads a payroll invoice header. GetAdquirienteAsync and
 * GetFacturaNominaAsync work on a clone of the caller's context and dispose that clone in a
 * finally block. GetDocumentoReemplazadoAsync uses the caller's context directly and disposes
 * nothing. The buyer lookup writes its results into the given contract object and reports failures
 * through its EstadoValidar rather than by throwing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        
        public static async Task<bool> GetAdquirienteAsync(Merlin_Contratos tercero, DapperContext context)
        {
            // Every query in this method runs on this clone, and the finally block disposes it, so
            // the caller's context stays open.
            DapperContext dpCx = Cx.Clone(context);
            try
            {
                DnaObject dnaResult = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.IntegradorFacturaElectronica, dpCx);
                // Without the integrator permission, the method records a security error on the
                // contract and returns false before any query or service call.
                if (!dnaResult.State)
                {
                    tercero.HandleError(true, Errors.SEGURIDAD_SinPermiso, null, TipoInconsistencia.OperacionFallida);
                    return false;
                }
                try
                {
                    //Nit SuperIntendencia
                    Merlin_Terceros_Tipos_De_Identificacion tipoIdentificacion;
                    tipoIdentificacion = await dpCx.Select<Merlin_Terceros_Tipos_De_Identificacion>().Where(x => x.IntIdTipoIdentificacion == (int)tercero.IntIdTipoIdentificacion).FirstOrDefaultAsync();


                    // The code of this tag is the identification type sent to the service, and its
                    // IdTag decides below whether the name is split.
                    var etiqueta = await tipoIdentificacion.GetTagByGroup(EvvaRexTagsGroups.SuperIntendenciaDeIndustriaYComercioTipoIdentificacion, dpCx);
                    SearchResults searchResult = await TerceroFuncs.GetTipoIdentificacionById((int)tercero.IntIdTipoIdentificacion, dpCx);
                    using WcfDianCustomerServicesClient client = await GetWcfClient(tercero.EstadoValidar, context, Ambiente.Produccion);
                    // When the client step recorded inconsistencies, the service is not called and
                    // the method returns false.
                    if (!tercero.EstadoValidar.TieneInconsistencias)
                    {
                        AdquirienteResponse result = await client.GetAcquirerAsync(etiqueta.Codigo.Trim(), tercero.StrNitUsuario);
                        // A missing result or any status other than "200" falls through to return
                        // false without adding an inconsistency.
                        if (result != null && result.StatusCode == "200")
                        {
                            // A NIT identifies a company, so the whole received name goes into
                            // PrimerNombre unsplit.
                            if (etiqueta.IdTag == (int)Tags.FACETiposdocumentosdeidentidad.Nit)
                            {
                                tercero.PrimerNombre = result.ReceiverName;
                            }
                            else
                            {
                                string[] resultCompuesto = result.ReceiverName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                                // With three or more parts the buyer is set as a natural person.
                                // Three parts give name, second name and surname. Four parts use
                                // the last part as the surname. Four join parts 1 and 2, five and
                                // six join parts 1 to 3, as the second name. Six also join parts
                                // 4 and 5 as the surname. Parts
                                // beyond six are left out.
                                if (resultCompuesto.Length > 2)
                                {
                                    tercero.IntTipoPersona = (short)EvvaRex.Modelos.Shared.Enums.TipoPersona.Natural;
                                    tercero.PrimerNombre = resultCompuesto[0];
                                    tercero.SegundoNombre = resultCompuesto[1];
                                    tercero.PrimerApellido = resultCompuesto[2];

                                    // Example: "A B C D E" has five parts, which gives
                                    // PrimerNombre A, SegundoNombre "B C D" and PrimerApellido E.
                                    switch (resultCompuesto.Length)
                                    {
                                        case 3: break;
                                        case 4: tercero.SegundoNombre = resultCompuesto[1] + " " + resultCompuesto[2];
                                                tercero.PrimerApellido = resultCompuesto[3];
                                                break;
                                        case 5: tercero.SegundoNombre = resultCompuesto[1] + " " + resultCompuesto[2] + " " + resultCompuesto[3];
                                                tercero.PrimerApellido = resultCompuesto[4];    
                                                break;
                                        case 6: tercero.SegundoNombre = resultCompuesto[1] + " " + resultCompuesto[2] + " " + resultCompuesto[3];
                                                tercero.PrimerApellido = resultCompuesto[4] + " " + resultCompuesto[5];
                                                break;
                                    }                                    
                                }
                                else
                                {
                                    // With two parts, the first is the name and the second is the
                                    // surname, and IntTipoPersona keeps its current value.
                                    tercero.PrimerNombre = resultCompuesto[0];
                                    tercero.PrimerApellido = resultCompuesto[1];
                                }
                            }
                            // The email is copied for both NIT and person buyers.
                            tercero.StrEmail = result.ReceiverEmail;
                            return true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception from a query, the tag lookup or the service becomes a
                    // failed-operation inconsistency, and the method then returns false.
                    tercero.EstadoValidar.AddInconsistencia("", "FaceFuncs.GetAdquirienteAsync()",e,TipoInconsistencia.OperacionFallida);
                }

                return false;
            }
            finally
            {
                if (dpCx != null) dpCx.Dispose();
            }
        }

        public static async Task<EngineDocument> GetDocumentoReemplazadoAsync(Merlin_Contratos ter , DapperContext dpCx, Modules modulo, string idDocumentoAReemplazar, TipoNotaAjusteNomina tipoNota)
        {
            // The query finds a document already created as a note on the document being replaced.
            string query = $@"select StrIdDocumento 
   from Merlin_MovimientoDocumentosFacturacion_Enc 
   where StrIdDocumentoBaseNota = @IdDocumentoBase ";

            // If several rows match, the first one returned is used, because the query has no
            // ordering.
            var idDocumentoExistente = (await dpCx.QueryAsync<string>(query, new { IdDocumentoBase = idDocumentoAReemplazar })).FirstOrDefault();

            // When no note exists yet, a new payroll adjustment document is generated from the
            // given contract, module and note type.
            if (idDocumentoExistente == null)
            { 
                var engDocActiveNoteReplacing = await GenerarDocumentoAjusteNomina(ter, dpCx, modulo, idDocumentoAReemplazar, tipoNota);

                return engDocActiveNoteReplacing;
            }
            else
            {
                // Validation messages go to a throwaway Validable, so any lookup problem is not
                // reported on ter.
                var docInfo = await GetDocumentInfo(dpCx, new Validable().EstadoValidar, idDocumentoExistente);

                // A missing document info or one not approved makes the saved note load for
                // editing. An approved note leads to null, so the caller gets no document to work
                // on.
                if (docInfo?.Aprobado != true)
                {
                    var engDocActive = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.LoadDocument(idDocumentoExistente, ModoProcesamiento.DocumentoGuardado, dpCx);

                    return engDocActive;
                }
            }

            return null;
        }

        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetFacturaNominaAsync(decimal? idContrato, string peridoReporte, DapperContext context)
        {
            DapperContext dpCx = null;
            try
            {
                dpCx = Cx.Clone(context);

                // The header must match the contract, the report period and EstadoDocumentoNomina
                // 1. It is read without locks, and the result is null when nothing matches.
                Merlin_MovimientoDocumentosFacturacion_Enc item = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                                          .WithNoLock()
                                          .Where(x =>
                                              x.IdContratoNomina == idContrato &&
                                              x.NominaPeriodoReporte == peridoReporte &&
                                              x.EstadoDocumentoNomina == 1)
                                          .FirstOrDefaultAsync();
                
              
                return item;
            }
            finally
            { if (dpCx != null) dpCx.Dispose(); }
        }
    }
}
