/*
 * Handles hotel check-in, check-out requests and check-out over Web API. Each action opens a
 * service context from the caller's credentials and checks the lock on the room or location,
 * passed as a Merlin_BR_Mesas through IntIdMesa. Any problems are gathered in an EstadoProceso,
 * and the hotel work through HotelHelper or UbicacionFuncs runs only when no inconsistency was
 * recorded. Replies are compressed strings: GetCheckIn zips its JSON to base64 itself, and the
 * other two actions use ResultPack.Pack with the state.
 */
using Dapper.Contrib.Extensions;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.BloqueoDeObjetos;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using InfoPrefactura = EvvaRex.Modelos.Shared.InfoPrefactura;

namespace EvvaRex.WebApi.Service.Controllers
{
    public class HotelController : ApiController
    {
        [HttpGet]
        [Route("GetCheckIn")]
        public async Task<string> GetCheckIn(string creds, string jRegistro, string guid)
        {
            using (var dpCx = await Infraestructure.GetServiceContext(creds))
            {
                var cred = Infraestructure.GetUserCredentials(creds);
              
                // jRegistro arrives as zipped base64 JSON, so it is unzipped before being
                // deserialized into the guest registration.
                var oRegistro = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRex_Hotel_RegistroHuesped>(Zipper.UnzipBase64String(jRegistro));

                // Starts as an empty result so lock problems can still be returned when the
                // check-in is skipped.
                var registro = new CheckInResults();
                var estado = new Modelos.Shared.Base.EstadoProceso();               

                // Records any lock problem for this room in estado rather than throwing.
                await LockManagerExtensions.IsLockedBy(new Merlin_BR_Mesas { IntIdMesa = oRegistro.IntIdHabitacion }, cred, estado, dpCx);
                if (!estado.TieneInconsistencias)
                {
                    var hlp = new HotelHelper(dpCx, oRegistro.IntIdHabitacion, Infraestructure.GetUserCredentials(creds));
                    registro = await hlp.CheckIn(await SrvFuncs.NowOnServerAsync(dpCx), oRegistro);
                }

                // The response carries only registro, so lock problems are copied into its own
                // state as errors; otherwise the client would not see them.
                estado.ListaInconsistencias.ToList().ForEach(i => registro.EstadoValidar.AddInconsistencia(i.Origen, i.Descripcion, Modelos.Shared.Base.TipoInconsistencia.Error));

                // Reference loops are ignored so a cyclic object graph in the result does not make
                // serialization throw.
                var resultadoS = Newtonsoft.Json.JsonConvert.SerializeObject(registro, new Newtonsoft.Json.JsonSerializerSettings() { ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore });
                // Uses the same encoding as the incoming jRegistro: zipped, then base64.
                resultadoS = Zipper.ZipToBase64String(resultadoS);
                return resultadoS;
            }
        }

        [HttpGet]
        [Route("SolicitarChekOut")]
        public async Task<string> SolicitarChekOut(string creds, int idUbicacion, bool cancelarSolicitud = false)
        {
            using (var dpCx = await Infraestructure.GetServiceContext(creds))
            {
                var cred = Infraestructure.GetUserCredentials(creds);
                // Stays null when the lock check fails or an exception occurs, and Pack then sends
                // null together with the state.
                InfoPrefactura infoFactura = null;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    await LockManagerExtensions.IsLockedBy(new Merlin_BR_Mesas { IntIdMesa = idUbicacion }, cred, estado, dpCx);
                    if (!estado.TieneInconsistencias)
                    {
                        var hotel = new HotelHelper(dpCx, idUbicacion, cred);
                        infoFactura = await hotel.SolicitarCheckOut();
                        // Merges the helper's validation messages into the state that is returned.
                        estado.JoinSimple(hotel.EstadoValidar);
                    }
                    
                }
                catch (Exception ex)
                {
                    // The exception becomes an error in the state instead of propagating, so the
                    // client still receives a packed response.
                    estado.AddInconsistencia("", "HotelSvc.SolicitarChekOut()", ex, Modelos.Shared.Base.TipoInconsistencia.Error);
                }

                return ResultPack.Pack(infoFactura, estado);
            }
        }
        [HttpPost]
        [Route("CheckOut")]
        public async Task<string> CheckOut([FromBody] string genericModel)
        {
            // The body is a zipped JSON ApiGenericModel that carries the credentials and
            // positional parameters. Info1 holds the location id and Info2 holds the optional
            // payments.
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {   
                InfoUbicacion resultObject = null;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    var idUbicacion = model.Get<int>(ApiParm.Info1);
                    var movCaja = model.Get<string>(ApiParm.Info2);
  
                    // The lock is checked against the credentials held by the context rather than
                    // against separately parsed ones.
                    await LockManagerExtensions.IsLockedBy(new Merlin_BR_Mesas { IntIdMesa = idUbicacion }, dpCx.Credentials, estado, dpCx);
                    if (!estado.TieneInconsistencias)
                    {
                        var movCajaO = new List<Merlin_MediosPago>();
                        // An empty or null Info2 means no payments; otherwise a base64-serialized
                        // list is decoded.
                        if (!string.IsNullOrEmpty(movCaja)) movCajaO = SerializerHelper.DeserializeFromB64<List<Merlin_MediosPago>>(movCaja);
                        // The payments are passed to the check-out as an ObservableCollection.
                        resultObject = await UbicacionFuncs.DoCheckOut(idUbicacion, new ObservableCollection<Merlin_MediosPago>(movCajaO), dpCx);
                    }
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "HotelSvc.ChekOut()", ex, Modelos.Shared.Base.TipoInconsistencia.Error);
                }
                return ResultPack.Pack(resultObject, estado); 
            }
        }
    }
}
