/*
 * Serves search endpoints for terceros, price lists, documents, items and identification types.
 * Each endpoint opens a DapperContext from the caller's credentials, taken either from a query
 * string value or from the Creds of an ApiGenericModel posted as the body. It then builds search
 * parameters through SearchFuncs and runs them. SearchTercero, SearchTerceroByIdentification,
 * SearchDocument, SearchItemByCode and GetIdentificationTypeById catch exceptions into an
 * EstadoProceso and return ResultPack.Pack of result and state. SearchListaPrecios, SearchItem and
 * SearchIdType return plain JSON with reference loops ignored and let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using CacheInfo = EvvaRex.BussinessObjects.CacheInfo;

namespace EvvaRex.WebApi.Service.Controllers
{
  public class QuickSearchController : ApiController
  {
    [HttpPost, Route("SearchTercero")]
    public async System.Threading.Tasks.Task<string> SearchTercero([FromBody] string genericModel)
    {

      // Zipper.FromZJson decodes the body string into the model that carries Creds and the named
      // ApiParm values read below.
      ApiGenericModel model = Zipper.FromZJson<ApiGenericModel>(genericModel);

      using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
      {
        List<SearchResults> searchResults = null;
        EstadoProceso estado = new EstadoProceso();

        try
        {
          string filter = model.Get<string>(ApiParm.FilterExpression);

          string roles = model.Get<string>(ApiParm.RolesXTercero);

          // GetRoles is the local function declared below; it reads roles, so roles must be
          // assigned first. Roles arrive as comma-separated integers, e.g. "1,3" gives
          // RolDelTercero 1 and 3; a null or non-numeric value throws here and lands in the catch.
          var searchParms = SearchFuncs.GetSearchPersonParms(dpCx, GetRoles().ToArray(), null, null);

          string aditionalFieldName = model.Get<string>(ApiParm.AditionalFieldName);
          bool includePhoneDirInSearch = model.Get<bool>(ApiParm.IncludePhoneDirInSearch);
          // The flag picks which key column the filter is matched against: the phone-directory key
          // when true, the plain search key otherwise.
          searchParms.SearchField = includePhoneDirInSearch ? "StrSearchKeyPhoneDir" : "StrSearchKey";
          List<SearchResults> results = await SearchFuncs.Buscar(searchParms, filter, aditionalFieldName, dpCx);

          // On success the results are packed with a new EstadoProceso. The final return below is
          // reached only after an exception, with searchResults still null and the inconsistency
          // recorded in estado.
          return ResultPack.Pack(results, new EstadoProceso());

          List<RolDelTercero> GetRoles()
          {
            List<RolDelTercero> aRoles = new List<RolDelTercero>();
            roles.Split(',').ToList().ForEach(item => aRoles.Add((RolDelTercero)Convert.ToInt32(item)));
            return aRoles;
          }
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "SvcName.SearchTercero()", ex);
        }

        return ResultPack.Pack(searchResults, estado);
      }
    }


    [HttpGet, Route("SearchTerceroByIdentification")]
    public async System.Threading.Tasks.Task<string> SearchTerceroByIdentification(string creds, string identification, string aditionalFieldName)
    {
      SearchResults searchRes = null;
      var estado = new EstadoProceso(null);

      using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
      {
        try
        {
          // The local lookup runs first. Only when it returns null, and the
          // BuscarTerceroEnServicioExterno parameter (read with false passed as default) is true,
          // is TerceroFuncs.GetTerceroBy tried. If both miss, null is packed.
          searchRes = await SearchFuncs.GetSearhPersonByIdentification(identification, dpCx);

          if (searchRes == null)
          {
            if (await CacheInfo.Cache.GetParmAsync<bool>("BuscarTerceroEnServicioExterno", dpCx, false))
            {
              searchRes = await TerceroFuncs.GetTerceroBy(creds, identification, dpCx);
            }
          }
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "QuickSearch.SearchTerceroByIdentification()", ex);
        }

        return ResultPack.Pack(searchRes, estado);
      }
    }

    [HttpGet(), Route("SearchListaPrecios")]
    public async System.Threading.Tasks.Task<string> SearchListaPrecios(string creds, TiposListaPrecios tiposLista, string filter, string aditionalFieldName)
    {
      using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
      {
        // There is no try block here, so a failure in context creation, search or serialization
        // propagates instead of being packed. ReferenceLoopHandling.Ignore skips properties that
        // would loop back to an object already being written.
        IEasySearchParms searchParms = SearchFuncs.GetSearchListaPreciosParms(dpCx, null, null);
        List<SearchResults> results = await SearchFuncs.Buscar(searchParms, filter, aditionalFieldName, dpCx);
        string resultadoS = JsonConvert.SerializeObject(results, new JsonSerializerSettings
        {
          ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        });
        return resultadoS;
      }
    }

    [HttpPost, Route("SearchDocument")]
    public async System.Threading.Tasks.Task<string> SearchDocument([FromBody] string genericModel)
    {
      ApiGenericModel model = Zipper.FromZJson<ApiGenericModel>(genericModel);

      using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
      {
        List<SearchResults> documentosEncontrados = null;
        EstadoProceso estado = new EstadoProceso();

        try
        {
          Merlin_MovimientoDocumentosFacturacion_Enc d = new Merlin_MovimientoDocumentosFacturacion_Enc();
          string parm = model.Get<string>(ApiParm.BuscarTexto);
          // The module list travels as the model's object payload, not as a named parameter. The
          // search always matches on StrIdDocumento rather than a caller-chosen field.
          Modules[] modulos = model.GetObject<Modules[]>();
          IEasySearchParms searchParms = SearchFuncs.GetSearchDocumentByModuleParms(dpCx, modulos, null, null);
          documentosEncontrados = await SearchFuncs.Buscar(searchParms, parm, "StrIdDocumento", dpCx);
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "QuickSearchController.SearchDocument()", ex);
        }
        return ResultPack.Pack(documentosEncontrados, estado);
      }
    }

    [HttpGet(), Route("SearchItem")]
    public async System.Threading.Tasks.Task<string> SearchItem(string creds, string tipoItem, string filter, string aditionalFieldName, string additionalWhere = null)
    {
      // tipoItem is a comma-separated list of integer codes, e.g. "1,2" gives TipoDeItem 1 and 2,
      // while null or blank leaves the list empty. This parsing sits before the context is opened,
      // so a non-numeric entry throws straight out of the action.
      List<TipoDeItem> aTipoItem = new List<TipoDeItem>();
      if (!string.IsNullOrWhiteSpace(tipoItem))
      {
        tipoItem.Split(char.Parse(",")).ToList().ForEach(delegate (string item)
        {
          aTipoItem.Add((TipoDeItem)Convert.ToInt32(item));
        });
      }
      using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
      {
        IEasySearchParms parms = SearchFuncs.GetSearchItemParms(dpCx, aTipoItem, null, null, null);
        // A caller-supplied additionalWhere replaces the default WhereAdicional entirely, and null
        // keeps the default. An empty string is not null, so it also replaces the default.
        parms.WhereAdicional = additionalWhere ?? parms.WhereAdicional;
        List<SearchResults> results = await SearchFuncs.Buscar(parms, filter, aditionalFieldName, dpCx);
        string resultadoS = JsonConvert.SerializeObject(results, new JsonSerializerSettings
        {
          ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        });
        return resultadoS;
      }
    }

    [HttpGet(), Route("SearchItemByCode")]
    public async System.Threading.Tasks.Task<string> SearchItemByCode(string creds, string code, string tipoItem = null)
    {
      List<TipoDeItem> aTipoItem = new List<TipoDeItem>();

      if (!string.IsNullOrWhiteSpace(tipoItem))
      {
        // Same parsing as SearchItem, also outside the try, so a bad code throws rather than being
        // packed into the state.
        tipoItem.Split(',').ToList().ForEach(delegate (string item)
        {
          aTipoItem.Add((TipoDeItem)Convert.ToInt32(item));
        });
      }

      using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
      {
        var cred = Infraestructure.GetUserCredentials(creds);
        SearchResults searchRes = null;
        EstadoProceso estado = new EstadoProceso(null);

        try
        {
          IEasySearchParms parms = SearchFuncs.GetSearchItemParms(dpCx, aTipoItem, null, null, null);
          // SearchByCode is a delegate on the parameter object and is called with parms itself and
          // the code. A miss becomes an empty SearchResults so the caller gets an object; after an
          // exception searchRes stays null.
          searchRes = await parms.SearchByCode.Invoke(parms, code);

          if (searchRes == null) searchRes = new SearchResults();
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "QuickSearch.SearchItemByCode()", ex);
        }

        return ResultPack.Pack(searchRes, estado);
      }
    }

    [HttpGet(), Route("SearchIdType")]
    public async System.Threading.Tasks.Task<string> SearchIdType(string creds, string filter, string aditionalFieldName)
    {
      using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
      {
        Merlin_Terceros_Tipos_De_Identificacion tipo = new Merlin_Terceros_Tipos_De_Identificacion();
        // Follows the same unpacked JSON path as SearchListaPrecios, using the identification-type
        // search parameters.
        IEasySearchParms parms = SearchFuncs.GetSearchTipoIdentificacionParms(dpCx, null, null, null, null);
        List<SearchResults> results = await SearchFuncs.Buscar(parms, filter, aditionalFieldName, dpCx);
        string resultadoS = JsonConvert.SerializeObject(results, new JsonSerializerSettings
        {
          ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        });
        return resultadoS;
      }
    }


    [HttpGet(), Route("GetIdentificationTypeById")]
    public async System.Threading.Tasks.Task<string> GetIdentificationTypeById(string creds, int id)
    {

      using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
      {
        var cred = Infraestructure.GetUserCredentials(creds);

        SearchResults returnName = null;
        EstadoProceso estado = new EstadoProceso();

        try
        {
          // If the lookup throws, returnName stays null and the packed result carries the recorded
          // inconsistency.
          returnName = await TerceroFuncs.GetTipoIdentificacionById(id, dpCx);
        }
        catch (Exception ex)
        {
          estado.AddInconsistencia("", "TerceroFuncs.GetIdentificationTypeById()", ex);
        }

        return ResultPack.Pack(returnName, estado);
      }
    }
  }
}
