/*
 * Record lookups that each clone the caller's DapperContext and dispose the copy when done. Most
 * methods read one row or value by key. GetTerceroBy instead calls an external HTTP search service
 * whose URL, method, query parameter and optional credentials come from cached parameters. It maps
 * the JSON reply to a person, stores it through CreateFrom, and returns the new contract's id and
 * user name.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.ExternalObjects;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Pos;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Matches on the row's own Id rather than a third-party id, and reads without locks.
        /// </summary>
        public static async Task<EvvaRex_Terceros_OtrasDirecciones> GetDefaultAdress(decimal id, DapperContext context)
        {
            using (var context1 = context.Clone())
                return await context1.Select<EvvaRex_Terceros_OtrasDirecciones>().WithNoLock()
                    .Where<EvvaRex_Terceros_OtrasDirecciones>(x => x.Id == id).FirstOrDefaultAsync<EvvaRex_Terceros_OtrasDirecciones>();
        }

        public static async Task<SearchResults> GetTerceroBy(string creds, string identification, DapperContext context)
        {
            using (var context1 = context.Clone())
            {
                var urlExt = await Cache.GetParmAsync<string>("ServicioExternoBusquedaTercerosUrl", context1);
                var method = await Cache.GetParmAsync<string>("ServicioExternoBusquedaTercerosMethod", context1);
                var parametro = await Cache.GetParmAsync<string>("ServicioExternoBusquedaTercerosParametro", context1);
                using (var http = new HttpClient())
                {
                    // The Basic header is set only when this cached flag is true; otherwise the
                    // request is sent without authentication.
                    if (await Cache.GetParmAsync<bool>("ServicioExternoBusquedaTercerosRequiereValidacion", context1))
                    {
                        var codec = System.Text.Encoding.ASCII;
                        var username = await Cache.GetParmAsync<string>("ServicioExternoBusquedaTercerosUsuario", context1);
                        var password = await Cache.GetParmAsync<string>("ServicioExternoBusquedaTercerosClave", context1);
                        // The "user:password" pair is ASCII-encoded and then Base64-encoded, so
                        // user "a" with password "b" gives the header value "Basic YTpi".
                        var credenciales = codec.GetBytes(username + ":" + password);

                        http.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(credenciales));
                    }

                    // The identification is escaped before it is appended to the query string.
                    var response = await http.GetAsync(urlExt + "/" + method + "?" + parametro + "=" + Uri.EscapeDataString(identification));

                    // Only status 200 continues. Any other status skips the mapping and falls
                    // through to the default return below.
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var resultJson = await response.Content.ReadAsStringAsync();
                        var result = JsonConvert.DeserializeObject<TelmerixPerson>(resultJson);
                        var person = result.GetPerson();
                        var idTipoIdentificacion = await context1.Select<Merlin_Terceros_Tipos_De_Identificacion>()
                        .Where<Merlin_Terceros_Tipos_De_Identificacion>(x => x.StrCodigoDian == result.DocumentType).FirstOrDefaultAsync<Merlin_Terceros_Tipos_De_Identificacion>();
                        // If no identification type has a StrCodigoDian equal to the returned
                        // DocumentType, the id falls back to 13.
                        person.IntIdTipoIdentificacion = idTipoIdentificacion?.IntIdTipoIdentificacion ?? 13;
                        // The contract created here supplies both parts of the result:
                        // NumIdContrato as Key, and that contract's StrNombreUsuario as
                        // DisplayField.
                        var idPerson = await CreateFrom(person, context1);
                        return new SearchResults() { Key = idPerson.NumIdContrato, DisplayField = await context1.Select<Merlin_Contratos>(s => s.StrNombreUsuario).Where<Merlin_Contratos>(x => x.NumIdContrato == idPerson.NumIdContrato).FirstOrDefaultAsync<string>() };
                    }
                }
            }

            return default(SearchResults);
        }

        /// <summary>
        /// A row must match both the third-party id and the document id.
        /// </summary>
        public static async Task<Merlin_Terceros_Documentos_Informes> GetDocInformeFrom(decimal idTercero, string idReporteEmpresa, DapperContext context)
        {
            using (var context1 = context.Clone())
                return await context1.Select<Merlin_Terceros_Documentos_Informes>().WithNoLock().Where<Merlin_Terceros_Documentos_Informes>(x => x.NumIdTercero == idTercero
                && x.StrIdDocumento == idReporteEmpresa).FirstOrDefaultAsync<Merlin_Terceros_Documentos_Informes>();
        }

        /// <summary>
        /// Selects NumIdContrato filtered on that same column, so the result equals numContrato
        /// whenever such a contract exists.
        /// </summary>
        public static async Task<decimal> GetIdOtraDireccion(decimal numContrato, DapperContext context)
        {
            using (var context1 = context.Clone())
                return await context1.Select<Merlin_Contratos>(s => s.NumIdContrato).Where<Merlin_Contratos>(x => x.NumIdContrato == numContrato).FirstOrDefaultAsync<decimal>();
        }

#pragma warning restore CA1303 // No es localizable
    }
}
