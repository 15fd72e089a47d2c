/*
 * Serves device endpoints for the printer names available to the service and a Datafono
 * configuration looked up by id. Each is returned through ResultPack.Pack with an EstadoProceso
 * that collects any exception.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.POS;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.TEF;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;

namespace EvvaRex.WebApi.Service.Controllers
{
    public class DevicesController : ApiController
    {
        /// <summary>
        /// Static, so one dictionary is shared by every instance of this controller for the life of
        /// the process.
        /// </summary>
        public static Dictionary<string, object> Cache { get; set; } = new Dictionary<string, object>();
        [HttpPost, Route("GetPrinters")]
        public async Task<string> GetPrinters([FromBody]string creds)
        {
            // Unlike the other actions, the body is the credential string itself rather than a
            // zipped model, and the opened context is not passed to GetPrinterNames.
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                List<string> printerNames = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    printerNames = PrintersHelper.GetPrinterNames();
                }
                catch (Exception ex)
                {

                    estado.AddInconsistencia("", "DevicesController.GetPrinters()", ex);
                }
                // printerNames stays null when GetPrinterNames throws.
                return ResultPack.Pack(printerNames, estado);
            }
        }
        [HttpPost, Route("GetDatafonoById")]
        public async Task<string> GetDatafonoById([FromBody]string genericModel)
        {
            var model = Zipper.FromZJson<ApiGenericModel>(genericModel);
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                DatafonoConfig returnName = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    // The Datafono id comes from the idDatafono parameter as an int and is passed
                    // with the context to TEFFuncs.GetDatafonoConfig.
                    int intDatafonoId = model.Get<int>(ApiParm.idDatafono);
                    returnName = await TEFFuncs.GetDatafonoConfig(intDatafonoId, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "Devices.GetDatafonoById()", ex);
                }
                return ResultPack.Pack(returnName, estado);
            }
        }
    }
}
