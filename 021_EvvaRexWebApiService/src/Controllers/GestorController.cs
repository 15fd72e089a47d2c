/*
 * Greets a user who logs in over Web API. Each endpoint opens a service context from the posted
 * credential string, rejects the user "sa" and loads the caller's system user info and workstation
 * config. It records each outcome as an inconsistency in an EstadoProceso. ResultPack.Pack then
 * packs the result object together with that state into the returned string, so exceptions caught
 * inside the context block reach the client in the payload. TestService returns its input plus
 * one.
 */
using System.Threading.Tasks;
using System.Web.Http;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using Newtonsoft.Json.Serialization;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Tercero;

using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Tools.Dapper;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;
using static EvvaRex.Tools.Dapper.QueryExtensions;

namespace EvvaRex.WebApi.Service.Controllers
{
  public class GestorController : ApiController
  {
    
    [HttpPost, Route("WellCome")]
    public async Task<string> WellCome([FromBody]string creds)
    {
      // The context is disposed when the method returns, after Pack has built the response.
      using (var ctx = await Infraestructure.GetServiceContext(creds))
      {
        var oCreds = ctx.Credentials;

        // Stays null when "sa" is rejected or an exception occurs before assignment, and Pack then
        // receives null alongside the state.
        SystemUser sysUserInfo = null;


        var state = new EstadoProceso();

        try
        {
          // The string comparison is ordinal and case-sensitive, so only the exact value "sa"
          // takes this branch.
          if (oCreds.Usuario == "sa")
          {
            state.AddInconsistencia(
             "Hola"
             , "Forbidden user \"sa\""
             );
          }
          else
          {
            try
            {
              var nit = await ctx.Select<Merlin_ParametrosEmpresa>(s => s.StrNit).FirstOrDefaultAsync<string>();

              sysUserInfo = await TerceroFuncs.GetSystemUserInfo(ctx);
              // True only when user info is non-null and IdTercero has a value; a null sysUserInfo
              // makes the expression null, which is coalesced to false.
              var proceed = sysUserInfo?.IdTercero.HasValue ?? false;


              if (proceed)
              {
                state.AddInconsistencia(
                  "Hola"
                  , "Bienvenido !!!"
                  , TipoInconsistencia.Informacion
                  );
                // Workstation config is loaded only on this success path, and its return value is
                // not kept here.
                await Funcs.LoadWorkStationConfig(ctx);
              }
              else
              {
                // The user name fills the placeholder of the localized format string, and the
                // remaining resource lines are appended as guidance.
                state.AddInconsistencia(
                     ""
                    , string.Format(Errores.TERCERO_LoginNoTieneTerceroAsociado, oCreds.Usuario)
                    + "\n\n" + Errores.GENERAL_ParaSolucionar
                    + "\n" + Labels.TERCERO_AsociarLoginConTercero
                    + "\n" + Errores.ConsulteAdministrador
                    + "\n" + Errores.PregunteASoporte
                    + "\n"
                    );
              }
            }
            catch (System.Exception ex)
            {
              // The inner catch records the exception with an empty title and message, so the
              // outer catch only sees failures outside this block.
              state.AddInconsistencia("", "", ex);
            }
          }
        }
        catch (System.Exception ex)
        {
          state.AddInconsistencia(
            ""
            , "SvcName.WellCome()"
            , ex
            );
        }
        var response = ResultPack.Pack(sysUserInfo, state);
        return response;
      }
    }
    
    [HttpPost, Route("WellCome2")]
    public async Task<string> WellCome2([FromBody]string creds)
    {
      using (var ctx = await Infraestructure.GetServiceContext(creds))
      {
        // Credentials come from Cx.GetCredentials over the raw string rather than from
        // ctx.Credentials.
        var oCreds = Cx.GetCredentials(creds);

        // Created up front so Pack always gets a non-null object, even when "sa" is rejected or an
        // exception occurs.
        ConfigInfo oResult = new ConfigInfo();


        var state = new EstadoProceso();

        try
        {
          if (oCreds.Usuario == "sa")
          {
            state.AddInconsistencia(
             "Hola"
             , "Forbidden user \"sa\""
             );
          }
          else
          {
            try
            {
              var nit = await ctx.Select<Merlin_ParametrosEmpresa>(s => s.StrNit).FirstOrDefaultAsync<string>();

              oResult.UserInfo = await TerceroFuncs.GetSystemUserInfo(ctx);
              // Unlike WellCome, the config is loaded before the proceed check, so it also runs
              // for users without a linked third party.
              oResult.EstacionInfo = await Funcs.LoadWorkStationConfig(ctx);

              var proceed = oResult.UserInfo?.IdTercero.HasValue ?? false;


              if (proceed)
                state.AddInconsistencia(
                  "Hola"
                  , "Bienvenido !!!"
                  , TipoInconsistencia.Informacion
                  );
              else
                state.AddInconsistencia(
                     ""
                    , string.Format(Errores.TERCERO_LoginNoTieneTerceroAsociado, oCreds.Usuario)
                    + "\n\n" + Errores.GENERAL_ParaSolucionar
                    + "\n" + Labels.TERCERO_AsociarLoginConTercero
                    + "\n" + Errores.ConsulteAdministrador
                    + "\n" + Errores.PregunteASoporte
                    + "\n"
                    );
            }
            catch (System.Exception ex)
            {

              state.AddInconsistencia("", "", ex);
            }
          }
        }
        catch (System.Exception ex)
        {
          state.AddInconsistencia(
            ""
            , "SvcName.WellCome()"
            , ex
            );
        }
        var response = ResultPack.Pack(oResult, state);
        return response;
      }
    }
    

    [HttpGet, Route("TestService")]
    public async Task<int> TestService(int number)
    {
      // For example, 4 returns 5, and int.MaxValue wraps to int.MinValue in the default unchecked
      // context; with no await, the method completes synchronously.
      int numberPlus1 = number + 1;
      return numberPlus1;
    }
  }

}
