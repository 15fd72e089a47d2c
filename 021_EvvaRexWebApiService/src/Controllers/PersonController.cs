/*
 * Exposes HTTP endpoints that look up, create and validate persons (terceros) and return string
 * payloads. Each action opens a service context from the caller's credentials and does all data
 * access inside that using block. Most actions catch exceptions into an EstadoProceso and return
 * ResultPack.Pack of the result plus that state, so callers receive errors as data rather than
 * HTTP failures. POST actions receive a zipped JSON ApiGenericModel carrying the credentials and
 * parameters, while GET actions take the credentials as a plain argument.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.FacturaElectronica;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace EvvaRex.WebApi.Service.Controllers
{
  public class PersonController : ApiController
  {
    [HttpPost]
    [Route("GetPersonFromExternalService")]
    public async Task<string> GetPersonFromExternalService(string creds, string id)
    {

      using (var dpCx = await Infraestructure.GetServiceContext(creds))
      {
        // The endpoint URL, HTTP method name and parameter name all come from cached company
        // parameters, not from the request.
        bool usarServicioExterno = (await Cache.GetAsync<Merlin_parametrosEmpresa_Flex>("BuscarTerceroEnServicioExterno", dpCx, false)).Value<bool>();
        string url = (await Cache.GetAsync<Merlin_parametrosEmpresa_Flex>("ServicioExternoBusquedaTercerosUrl", dpCx, false)).Value<string>();
        string method = (await Cache.GetAsync<Merlin_parametrosEmpresa_Flex>("ServicioExternoBusquedaTercerosMethod", dpCx, false)).Value<string>();
        string prmId = (await Cache.GetAsync<Merlin_parametrosEmpresa_Flex>("ServicioExternoBusquedaTercerosParametro", dpCx, false)).Value<string>();

        // The call is built in this order: construct, PreInvoke, add the id under the configured
        // parameter name, then issue a GET.
        GenericWebService webService = new GenericWebService(url);
        webService.PreInvoke();
        webService.AddParameter(prmId, id);
        var response = await webService.HttpGet(method);


        // The external response is returned raw, not packed; with no try block here, any exception
        // escapes to the caller.
        return response;
      }
    }

    [HttpGet]
    [Route("GetPersonById")]
    public async Task<string> GetPersonById(string creds, decimal personId,FormatoPersona formato)
    {
      using (var dpCx = await Infraestructure.GetServiceContext(creds))
      {
        // The state stays empty unless an exception is caught below.
        EstadoProceso estado = new EstadoProceso();
        try
        {
          // Only the Evvarex format is handled; any other format returns null instead of a packed
          // result.
          switch (formato)
          {
            case FormatoPersona.Evvarex:
            
              EvvaRex_Person person = await TerceroFuncs.GetEvvaRexPersonByIdAsync(personId,dpCx);
              return ResultPack.Pack(person, estado);

            default:
              break;
          }
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "PersonController.GetPersonById()", ex);
          // The cast gives the null a type, so Pack is called with the same person type as on
          // success.
          return ResultPack.Pack((EvvaRex_Person)null, estado);
        }
        // Reached for unhandled formats only.
        return null;
      }
    }


    [HttpPost]
    [Route("GetPersonByIdentification")]
    public async Task<string> GetPersonByIdentification([FromBody]string genericModel)
    {
      var model = Zipper.FromZJson<ApiGenericModel>(genericModel);
      using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
      {
        EvvaRex_Person person = null;
        EstadoProceso estado = new EstadoProceso();
        try
        {
          // The identification is read from the String_1 slot of the model.
          var parm = model.Get<string>(ApiParm.String_1);
          var ter = await TerceroFuncs.GetByIdentificacionAsync(parm, dpCx);
          // The lookup runs in two steps: find the tercero by identification, then load the full
          // person by its NumIdContrato. If no tercero matches, person stays null.
          person = ter == null ? null : await TerceroFuncs.GetEvvaRexPersonByIdAsync(ter.NumIdContrato, dpCx);
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "SvcName.GetPersonByIdentification()", ex);
        }
        // When nothing matched, this packs a null person with an empty state, which differs from
        // the error case only by the state's contents.
        return ResultPack.Pack(person, estado);
      }
    }

    [HttpPost]
    [Route("CreatePersonFromBarcode")]
    public async Task<string> CreatePersonFromBarcode([FromBody]string genericModel)
    {
      var model = Zipper.FromZJson<ApiGenericModel>(genericModel);

      using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
      {
        Merlin_Contratos terceroCreado = null;
        EstadoProceso estado = new EstadoProceso();

        try
        {
          string codbarInfo = model.Get<string>();
          // The barcode text is handed whole to CreateFromCedulaAsync, which both parses and
          // creates the contract.
          terceroCreado = await TerceroFuncs.CreateFromCedulaAsync(codbarInfo, dpCx);
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "SvcName.CreatePersonFromBarcode()", ex);
        }

        return ResultPack.Pack(terceroCreado, estado);
      }
    }

    [HttpPost]
    [Route("CreatePerson")]
    public async Task<string> CreatePerson([FromBody]string genericModel)
    {
      var model = Zipper.FromZJson<ApiGenericModel>(genericModel);

      using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
      {
        Merlin_Contratos person = null;
        EstadoProceso estado = new EstadoProceso();

        try
        {
          EvvaRex_Person parm = model.GetObject<EvvaRex_Person>();
          bool etiquetarPersonaNatural = model.Get<bool>();
          // Only the fields that GetFieldsToUpdate reports on the incoming person are passed on to
          // creation.
          person = await TerceroFuncs.CreateFrom(parm, dpCx,parm.GetFieldsToUpdate());
          // Tagging runs only after creation returns. If it throws, person is already assigned, so
          // the created contract is packed together with the inconsistency.
          if(etiquetarPersonaNatural)await TerceroFuncs.EtiquetarFacePersonaNaturalAsync(person.NumIdContrato, dpCx);
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "SvcName.CreatePerson()", ex);
        }

        return ResultPack.Pack(person, estado);
      }
    }

    [HttpGet]
    [Route("ValidatePerson")]
    public async Task<string> ValidatePerson(string creds, string jPerson, FormatoPersona formato)
    {
      string resultadoS = string.Empty;
      var respuesta = new EvvaRex_Person();

      EstadoProceso estado = new EstadoProceso(Decimal.Zero);

      try
      {
        // Unlike the other actions, the context is opened inside the try, so a failure to open it
        // is also captured in the response.
        using (var dpCx = await Infraestructure.GetServiceContext(creds))
        {
          switch (formato)
          {
            case FormatoPersona.Evvarex:
              // jPerson arrives as a zipped Base64 string that unpacks to the person's JSON.
              var p = Zipper.UnzipBase64String(jPerson);
              EvvaRex_Person person = JsonConvert.DeserializeObject<EvvaRex_Person>(p);
              // A person type of 0 is treated as unset and defaulted to Natural before validation.
              person.IntTipoPersona = person.IntTipoPersona == 0 ? (int)TipoPersona.Natural : person.IntTipoPersona;
              respuesta = await TerceroFuncs.ValidatePerson(person, dpCx);

              // A NumIdContrato of 0 with a blank first name means no local person matched. The
              // validation state is then cleared, and the acquirer lookup is tried with only the
              // NIT and identification type.
              if (respuesta.NumIdContrato == 0 && respuesta.PrimerNombre.IsNullOrEmptyOrWhiteSpace())
              {
                respuesta.EstadoValidar.Clean();
                Merlin_Contratos persona = new Merlin_Contratos()
                {
                  StrNitUsuario = person.StrNitUsuario,
                  IntIdTipoIdentificacion = person.IntIdTipoIdentificacion
                };

                if (await FaceFuncs.GetAdquirienteAsync(persona, dpCx))
                {
                  // When the acquirer is found, its email and names are copied onto the response,
                  // the verification digit is cleared, and the result is validated a second time.
                  // For example, a NIT with no local record but known to GetAdquirienteAsync comes
                  // back with names filled in.
                  respuesta.IntDigitoVerificacion = null;
                  respuesta.StrEmail = persona.StrEmail;
                  respuesta.PrimerNombre = persona.PrimerNombre;
                  respuesta.SegundoNombre = persona.SegundoNombre;
                  respuesta.PrimerApellido = persona.PrimerApellido;
                  respuesta.SegundoApellido = persona.SegundoApellido;
                  respuesta = await TerceroFuncs.ValidatePerson(respuesta, dpCx);
                }
              }
              break;
            // Other formats skip validation and return the serialized empty person.
            default:
              break;
          }
        }
      }
      catch (Exception ex)
      {
        // If the failure happens before validation, respuesta is still the empty person created at
        // the start, so the error travels on an otherwise blank object.
        respuesta.EstadoValidar.AddInconsistencia("", "", ex);
      }

      // The response is serialized directly, not packed, and circular references are dropped
      // instead of throwing.
      resultadoS = JsonConvert.SerializeObject(respuesta, new JsonSerializerSettings
      {
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
      });

      return resultadoS;
    }

    [HttpGet]
    [Route("UsuarioTieneTercero")]
    public async Task<string> UsuarioTieneTercero(string creds)
    {
      using (var dpCx = await Infraestructure.GetServiceContext(creds))
      {
        // The same creds string is parsed a second time here to obtain the user name.
        UserCredentials cred = Infraestructure.GetUserCredentials(creds);
        decimal? tieneTercero = null;
        EstadoProceso estado = new EstadoProceso();

        try
        {
          tieneTercero = await TerceroFuncs.SystemUserHasPerson(cred.Usuario, dpCx);
          // A null result means the login has no linked tercero. This is reported as an
          // inconsistency while null is still packed.
          if (!tieneTercero.HasValue)
            estado.AddInconsistencia("", Errores.TERCERO_LoginNoTieneTerceroAsociado);
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "PersonController.UsuarioTieneTercero()", ex);
        }

        return ResultPack.Pack(tieneTercero, estado);
      }
    }

    [HttpPost]
    [Route("GetTiposIdentificacion")]
    public async Task<string> GetTiposIdentificacion([FromBody]string genericModel)
    {
      var model = Zipper.FromZJson<ApiGenericModel>(genericModel);
      using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
      {

        List<Merlin_Terceros_Tipos_De_Identificacion> tiposIdentificacion = null;
        EstadoProceso estado = new EstadoProceso();
        try
        {
          // The whole identification-type table is read with no filter.
          tiposIdentificacion = await dpCx.Select<Merlin_Terceros_Tipos_De_Identificacion>().ToListAsync();
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "PersonController.GetTiposIdentificacion()", ex);
        }

        return ResultPack.Pack(tiposIdentificacion, estado);
      }
    }
  }
}
