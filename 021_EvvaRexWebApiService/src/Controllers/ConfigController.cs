/*
 * Exposes POST endpoints that read and save point-of-sale station settings, fetch company printing
 * data and clear a cache. Each action unpacks its body with Zipper.FromZJson into an
 * ApiGenericModel and opens a DapperContext from its credentials. Any exception is recorded on an
 * EstadoProceso instead of escaping. The result, or its starting value on failure, is packed with
 * that state by ResultPack.Pack, and the context is disposed when the using block ends.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.POS;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace EvvaRex.WebApi.Service.Controllers
{
    public class ConfigController : ApiController
    {
        [HttpPost, Route("GetPosConfig")]
        public async Task<string> GetPosConfig([FromBody]string genericModel)
        {
            var model = Zipper.FromZJson<ApiGenericModel>(genericModel);
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                PosModel posModel = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    posModel = await PosFuncs.GetPosConfigAsync(dpCx);
                    // Joins posModel into estado under the Lectura group; if this throws, posModel
                    // keeps the value already read and is still packed.
                    estado.JoinSimple(posModel, GrupoInconsistencias.Lectura);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "ConfigController.GetPosConfig()", ex);
                }
                // Returns the config with the state even on failure, so the caller must check
                // estado because posModel may be null.
                return ResultPack.Pack(posModel, estado);
            }
        }

        [HttpPost, Route("UpdatePosConfig")]
        public async Task<string> UpdatePosConfig([FromBody]string genericModel)
        {
            var model = Zipper.FromZJson<ApiGenericModel>(genericModel);
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                var updated = false;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    // The station record comes from the ConfigurationEstacionesParameters entry of
                    // the request.
                    var configPOS = model.GetObject<Merlin_ParametrosEmpresa_Estaciones>(ApiParm.ConfigurationEstacionesParameters);
                    // Looks up a row by station name to choose insert or update: a name not yet
                    // stored goes to InsertAsync, a stored one to UpdateAsync.
                    var existe = await dpCx.Select<Merlin_ParametrosEmpresa_Estaciones>().Where(x => x.StrNombreEstacion == configPOS.StrNombreEstacion).FirstOrDefaultAsync();
                    if (existe == null)
                        await dpCx.InsertAsync(configPOS);
                    else
                        await dpCx.UpdateAsync(configPOS);
                    // Only reached when the write completes, so false in the response means it
                    // raised an exception.
                    updated = true;
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "Config.UpdatePosConfig()", ex);
                }
                return ResultPack.Pack(updated, estado);
            }
        }

        [HttpPost, Route("GetPosPrintingInfo")]
        public async Task<string> GetPosPrintingInfo([FromBody]string genericModel)
        {
            var model = Zipper.FromZJson<ApiGenericModel>(genericModel);
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                InfoEmpresa returnName = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    // The company id is read as an int from the CompanyId parameter and passed to
                    // PosFuncs with the open context.
                    int intCompany = model.Get<int>(ApiParm.CompanyId);
                    returnName = await PosFuncs.GetPosPrintingInfoAsync(intCompany, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.GetPosPrintingInfoAsync()", ex);
                }
                return ResultPack.Pack(returnName, estado);
            }
        }

        [HttpPost, Route("CleanCache")]
        public async Task<string> CleanCache([FromBody]string genericModel)
        {
            var model = Zipper.FromZJson<ApiGenericModel>(genericModel);
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                // Starts true and turns false only when Cache.CleanCache throws, so the flag
                // reports whether clearing raised an error.
                bool returnName = true;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    Cache.CleanCache(dpCx);
                }
                catch (Exception ex)
                {
                    returnName = false;
                    estado.AddInconsistencia("", "ConfigController.CleanCache()", ex);
                }
                return ResultPack.Pack(returnName, estado);
            }
        }
    }
}
