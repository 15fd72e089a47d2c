/*
 * Serves treasury operations over Web API: finding the cash register linked to the caller, moving
 * a POS document into receivables, and creating, listing, detailing, printing and reopening X
 * cuts. Each action opens a service context from the caller's credentials in a using block, hands
 * the work to an EngineFuncs method, and returns ResultPack.Pack of the result together with an
 * EstadoProceso as a string. Exceptions thrown inside each try block are turned into
 * inconsistencies on that state rather than HTTP errors. GET actions take credentials as a query
 * value. POST actions take one compressed JSON body that Zipper.FromZJson turns into an
 * ApiGenericModel holding the credentials and parameters.
 */
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Api;
using ResultPack = EvvaRex.Modelos.Shared.ResultPack;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace EvvaRex.WebApi.Service.Controllers
{
    public class TesoreriaController : ApiController
    {
        #region abonos
        [HttpGet]
        [Route("GetCajaAsociada")]
        public async Task<string> GetCajaAsociada(string creds)
        {
            // The context is disposed when the using block ends, including on the early return for
            // a missing register.
            using (var dpCx = await Infraestructure.GetServiceContext(creds))
            {
                // Starting from an id of 0 means every failure path packs 0 as the register id.
                // That includes a null lookup and an exception, so clients can treat 0 as "no
                // register".
                var caja = new Merlin_cajas() { IntIdCaja = 0 };
                var estado = new EstadoProceso(null);

                try
                {
                    var tmpCaja = await EngineFuncs.GetCajaAsociadaAsync(dpCx);

                    if (tmpCaja == null)
                    {
                        // The message carries the machine name from the credentials, so the client
                        // can see which station lacks a register.
                        estado.AddInconsistencia("TesoreriaController",
                                Errores.ABH_PerfilRequiereCajaAsociada + ": " + dpCx.Credentials.MachineName + " ");

                        return ResultPack.Pack(caja.IntIdCaja, estado);
                    }

                    // This is the last step in the try block, so an exception always leaves caja
                    // at its initial 0.
                    caja = tmpCaja;
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "Tesoreria.GetCajaAsociada()", ex);
                }

                return ResultPack.Pack(caja.IntIdCaja, estado);
            }
        }

        [HttpGet]
        [Route("TrasladarDocumentoPosACxc")]
        public async Task<string> TrasladarDocumentoPosACxc(
            string creds, string idDocumento, decimal idTercero, int diasVencimiento)
        {
            using (var dpCx = await Infraestructure.GetServiceContext(creds))
            {
                var cred = Infraestructure.GetUserCredentials(creds);
                bool resultado = false;
                var estado = new EstadoProceso();

                try
                {
                    // JoinSimple merges the inconsistencies returned by the transfer into this
                    // request's state, so engine-reported problems reach the client alongside any
                    // exception.
                    estado.JoinSimple(
                        await EngineFuncs.TrasladarPosACxC(idDocumento, idTercero, diasVencimiento, dpCx));

                    // The result is true only when neither the engine nor anything earlier
                    // recorded an inconsistency. For example, one validation message from
                    // TrasladarPosACxC yields false.
                    resultado = !estado.TieneInconsistencias;
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "TesoreriaSvc.TrasladarDocumentoPosACxc()", ex);
                }

                // If an exception is caught, resultado keeps its false default and the state holds
                // the exception.
                return ResultPack.Pack(resultado, estado);
            }
        }
        #endregion

        #region corteX
        [HttpPost]
        [Route("GetMediosPagoPOS")]
        public async Task<string> GetMediosPagoPOS([FromBody]string genericModel)
        {
            // Decoding happens outside the try block. A malformed body, or a failure in
            // GetServiceContext, throws out of the action instead of being packed.
            var model = EvvaRex.Modelos.Shared.Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                // On an exception the packed list stays null, so clients must check the state
                // before using the list.
                List<Merlin_MediosPago> mediosPagoPOS = null;
                var estado = new EstadoProceso();

                try
                {
                    mediosPagoPOS = await EngineFuncs.GetMediosPagoPosAsync(dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "TesoreriaController.GetMediosPagoPOS()", ex);
                }

                return ResultPack.Pack(mediosPagoPOS, estado);
            }
        }

        [HttpPost]
        [Route("CreateCorteX")]
        public async Task<string> CreateCorteX([FromBody]string genericModel)
        {
            var model = EvvaRex.Modelos.Shared.Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                Merlin_Movimientos_Caja_CteX_Enc returnName = null;
                var estado = new EstadoProceso();

                try
                {
                    // No parameter is read from the model; the engine works only from the service
                    // context, which carries the caller's credentials.
                    returnName = await EngineFuncs.CreateCorteXByEstacion(dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.CreateCorteX()", ex);
                }

                return ResultPack.Pack(returnName, estado);
            }
        }

        [HttpPost]
        [Route("ProcessCorteXDetail")]
        public async Task<string> ProcessCorteXDetail([FromBody]string genericModel)
        {
            var model = EvvaRex.Modelos.Shared.Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                Merlin_Movimientos_Caja_CteX_Det detalle = null;
                var estado = new EstadoProceso();

                try
                {
                    // The same object that was sent is passed to the engine and then returned. If
                    // GetObject throws, null is packed with the error.
                    detalle = model.GetObject<Merlin_Movimientos_Caja_CteX_Det>();
                    await EngineFuncs.ProcessCteXDetailAsync(detalle, dpCx);
                }
                catch (Exception ex)
                {
                    // The label given to the inconsistency names UpdateCorteXDetail, not this
                    // action's route.
                    estado.AddInconsistencia("", "SvcName.UpdateCorteXDetail()", ex);
                }

                return ResultPack.Pack(detalle, estado);
            }
        }

        [HttpPost]
        [Route("GetLast10CorteX")]
        public async Task<string> GetLast10CorteX([FromBody]string genericModel)
        {
            var model = EvvaRex.Modelos.Shared.Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                List<Merlin_Movimientos_Caja_CteX_Enc> cortesX = null;
                var estado = new EstadoProceso();

                try
                {
                    // No count or station is read from the model; the engine method gets only the
                    // context.
                    cortesX = await EngineFuncs.GetLastNCorteXByStationNameAsync(dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.GetLast10CorteX()", ex);
                }

                return ResultPack.Pack(cortesX, estado);
            }
        }

        [HttpPost]
        [Route("GetCorteXDetail")]
        public async Task<string> GetCorteXDetail([FromBody]string genericModel)
        {
            var model = EvvaRex.Modelos.Shared.Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                List<Merlin_Movimientos_Caja_CteX_Det> corteXDetail = null;
                var estado = new EstadoProceso();

                try
                {
                    // This reads a decimal with the parameterless Get. ImprimirCorteX and
                    // EditarCorteX instead read the cut id by the ApiParm.IdCorteX key.
                    decimal parm = model.Get<decimal>();
                    // The decimal is passed to GetCorteXDetailAsync as the cut to load its detail
                    // rows for.
                    corteXDetail = await EngineFuncs.GetCorteXDetailAsync(parm, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.GetCorteXDetail()", ex);
                }

                return ResultPack.Pack(corteXDetail, estado);
            }
        }

        [HttpPost]
        [Route("ImprimirCorteX")]
        public async Task<string> ImprimirCorteX([FromBody]string genericModel)
        {
            var model = EvvaRex.Modelos.Shared.Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                List<EvvaRex.Modelos.Shared.Printing.PrintingRow> corteXPrintInfo = null;
                var estado = new EstadoProceso();

                try
                {
                    // The cut id is read by key, so the client must send it under
                    // ApiParm.IdCorteX.
                    decimal parm = model.Get<decimal>(ApiParm.IdCorteX);
                    // The result is a list of printing rows, not the cut itself, so the client can
                    // print it without formatting the data itself.
                    corteXPrintInfo = await EngineFuncs.GetCorteXPrintingDataAsync(parm, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.ImprimirCorteX()", ex);
                }

                return ResultPack.Pack(corteXPrintInfo, estado);
            }
        }

        [HttpPost]
        [Route("EditarCorteX")]
        public async Task<string> EditarCorteX([FromBody]string genericModel)
        {
            var model = EvvaRex.Modelos.Shared.Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                Merlin_Movimientos_Caja_CteX_Enc corteInfo = null;
                var estado = new EstadoProceso();

                try
                {
                    decimal parm = model.Get<decimal>(ApiParm.IdCorteX);
                    // HabilitarCorteXParaEdicion is given the id read by key and returns the cut
                    // header, which is packed even if null.
                    corteInfo = await EngineFuncs.HabilitarCorteXParaEdicion(parm, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.EditarCorteX()", ex);
                }

                return ResultPack.Pack(corteInfo, estado);
            }
        }
        #endregion
    }
}
