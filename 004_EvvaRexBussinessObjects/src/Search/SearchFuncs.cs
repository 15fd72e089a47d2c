/*
 * Builds search configurations for many database tables and views, and runs the queries behind
 * them with Dapper. The Get...Parms factories fill an EasySearchBase with the table type, the key,
 * display and search columns, an optional extra WHERE fragment and the selection callbacks.
 * GetSearchQuery turns such a configuration plus a predicate into one SELECT TOP statement.
 * Buscar, GetAll, the ...ByCode lookups and the ...ById helpers run that statement on a cloned
 * DapperContext. Item code lookups choose a strategy by text length, using ranges read once from
 * company parameters and kept in static properties; the credit/debit-note module lists are cached
 * statically the same way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Dapper;
using NReco.PivotData;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared;
using EvvaRex.Tools.Dapper;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;
using Merlin_BR_Tiempos = EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Tiempos;

namespace EvvaRex.BussinessObjects.Search
{
    /// <summary>
    /// All members are static, so the fields and static properties declared here are shared by
    /// every caller in the process. They act as lazily filled caches: item length ranges and
    /// credit/debit-note module lists.
    /// </summary>
    public static class SearchFuncs
    {
        /// <summary>
        /// Sales-side module set. GetModulosAceptanNotasCr consults it with Contains only after the
        /// purchases set has not matched.
        /// </summary>
        private static Modules[] ModulosNotasCrDbVentas;
        /// <summary>
        /// Purchases-side module set. GetModulosAceptanNotasCr checks it first, so a module present
        /// in both sets is treated as purchases.
        /// </summary>
        private static Modules[] ModulosNotasCrDbCompras;

        /// <summary>
        /// Gate using a fixed threshold of 5 characters; MyParms.MinimumCharsToStartSearching is
        /// not read here. The parms, additional field name and context arguments do not affect the
        /// result.
        /// </summary>
        public static bool CanSearch(IEasySearchParms MyParms, string filtro, string aditionalFieldName, DapperContext context)
        {

            // A filter passes when it is not blank and is either at least 5 characters long or
            // contains a space. For example "abcd" gives false, "ab c" gives true and "   " gives
            // false.
            if (!filtro.IsNullOrEmptyOrWhiteSpace() && (filtro.Length >= 5 || filtro.Contains(" ")))
                return true;
            return false;

        }

        /// <summary>
        /// Realiza los querys basandose en las configuraciones de los parametros.
        /// </summary>
        /// <param name="filtro"></param>
        /// <param name="MyParms"></param>
        /// <returns></returns>
        public async static Task<List<SearchResults>> Buscar(IEasySearchParms MyParms, string filtro, string aditionalFieldName, DapperContext context)
        {
            // A space lets a short multi-word filter through. With a minimum of 5, "ab c" (length
            // 4) still searches, because it contains a space, and becomes the words "ab" and "c".
            if (!filtro.IsNullOrEmptyOrWhiteSpace() && (filtro.Length >= MyParms.MinimumCharsToStartSearching || filtro.Contains(" ")))
            {
                // RemoveEmptyEntries drops the gaps left by repeated spaces, so "ana  gomez"
                // yields two words and no empty one. Each word later becomes its own LIKE
                // condition.
                string[] filtros = filtro.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return await Buscar(MyParms, filtros, aditionalFieldName, context);
            }

            // "_" is the show-all request. It reaches this test only when its length (1) is below
            // MinimumCharsToStartSearching. With a minimum of 1, it is caught by the branch above
            // and searched as the text "%_%" instead.
            if (filtro == "_")
                return await GetAll(MyParms, context);

            // Null, blank or too-short filters give an empty list. Only the query paths can return
            // null, and they do so when an exception occurs.
            return new List<SearchResults>();
        }


        /// <summary>
        /// Realiza los querys basandose en las configuraciones de los parametros.
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async static Task<List<SearchResults>> GetAll(IEasySearchParms parms, DapperContext context)
        {
            List<SearchResults> TmpList = new List<SearchResults>();

            try
            {
                string Predicado = string.Empty;

                // The query runs on a clone of the caller's context, and the using block disposes
                // the clone when the method returns.
                using (var dapContext = context.Clone())
                {
                    var aditionalField = parms.AditionalFieldName.IsNullOrEmptyOrWhiteSpace()
                                               ? string.Empty
                                               : ", " + parms.AditionalFieldName + " as AditionalField ";
                    var displayField = string.IsNullOrEmpty(parms.DisplayField) ? parms.SearchField : parms.DisplayField;
                    // This query goes through GetSearchQuery with an always-true predicate, so
                    // WhereAdicional and the result cap set on the parms still apply.
                    var command = GetSearchQuery(parms, " 1=1 ");
                    // ToList materialises the rows while the cloned context is still open. The
                    // caller receives a finished list, not a sequence that depends on the disposed
                    // clone.
                    var result = (await dapContext.Cx.QueryAsync<SearchResults>(command)).ToList();
                    return result;
                }
            }
            catch (Exception Ex)
            {
                // Any failure, whether in connecting or in the SQL assembled from the parms, is
                // swallowed and reported as null. Callers must tell a null result apart from an
                // empty list.
                return null;
            }
        }



        /// <summary>
        /// Realiza los querys basandose en las configuraciones de los parametros.
        /// </summary>
        /// <param name="MyParms"></param>
        /// <param name="Filtros"></param>
        /// <returns></returns>
        public async static Task<List<SearchResults>> Buscar(IEasySearchParms MyParms, string[] Filtros, string aditionalFieldName, DapperContext context)
        {
            List<SearchResults> TmpList = new List<SearchResults>();

            try
            {
                string Predicado = string.Empty;

                // This SQL Server collation is appended after each LIKE. The CI and AI parts make
                // matching case- and accent-insensitive, so "jose" matches "José".
                string Collation = "COLLATE Latin1_General_CI_AI";

                // Collects one named parameter per search word. The words are bound as values, so
                // they never become part of the SQL text itself.
                var parametros = new DynamicParameters();
                // Increments only for non-blank words, so the parameter names stay consecutive
                // (SearchFiltro0, SearchFiltro1, …) even when blank entries are skipped.
                int indiceFiltro = 0;

                foreach (string filtro in Filtros)
                {
                    // Blank words are skipped. The string overload of Buscar already removes empty
                    // entries, so this matters only when callers pass their own array.
                    if (!string.IsNullOrEmpty(filtro.Trim()))
                    {
                        var nombreParametro = "SearchFiltro" + indiceFiltro;
                        indiceFiltro++;
                        // The word is wrapped in % so it may match anywhere in the column, and
                        // single quotes are removed first. For example "o'neil" is bound as
                        // "%oneil%".
                        parametros.Add(nombreParametro, "%" + filtro.Replace("'", "") + "%");
                        // The first condition starts the predicate and later ones are joined with
                        // " and ", so every word must appear, in any order. For example, with
                        // SearchField StrSearchKey the words ["ana","gom"] give "StrSearchKey like
                        // @SearchFiltro0 COLLATE … and StrSearchKey like @SearchFiltro1 COLLATE
                        // …".
                        if (string.IsNullOrEmpty(Predicado))
                            Predicado = string.Format(" {0} like @{1} {2}", MyParms.SearchField, nombreParametro, Collation);
                        else
                            Predicado += string.Format(" and {0} like @{1} {2}", MyParms.SearchField, nombreParametro, Collation);
                    }
                }


                using (var dapContext = context.Clone())
                {
                    var displayField = string.IsNullOrEmpty(MyParms.DisplayField) ? MyParms.SearchField : MyParms.DisplayField;

                    // The predicate is combined with WhereAdicional, the Top limit and the
                    // ordering in GetSearchQuery.
                    var command = GetSearchQuery(MyParms, Predicado);
                    // parametros supplies the @SearchFiltroN values that the predicate refers to
                    // by name.
                    var result = (await dapContext.Cx.QueryAsync<SearchResults>(command, parametros)).ToList();
                    return result;
                }
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Assembles the SQL text shared by free-text search, GetAll, the ...ByCode lookups and
        /// every ...ById helper. The columns are aliased as [Key], DisplayField and optionally
        /// AditionalField so Dapper can map the rows onto SearchResults by name. The caller's
        /// predicate is used verbatim.
        /// </summary>
        public static string GetSearchQuery(IEasySearchParms parms, string predicate)
        {
            // The extra column comes from parms.AditionalFieldName, not from the
            // aditionalFieldName argument that Buscar receives. For example "StrNitUsuario" adds
            // ", StrNitUsuario as AditionalField ".
            var aditionalField = parms.AditionalFieldName.IsNullOrEmptyOrWhiteSpace()
                                               ? string.Empty
                                               : ", " + parms.AditionalFieldName + " as AditionalField ";
            // An empty DisplayField falls back to SearchField, so the list shows the same column
            // the user types against.
            var displayField = string.IsNullOrEmpty(parms.DisplayField) ? parms.SearchField : parms.DisplayField;
            // MaxResults caps the row count; a value of 50 produces " Top 50 ".
            var top = string.Format(" Top {0} ", parms.MaxResults);
            // Only a null OrderBy falls back to the display column.
            // GetSearchParametrosEmpresaParms sets OrderBy to two columns instead.
            var orderBy = parms.OrderBy ?? displayField;
            // The table or view name is the CLR name of SearchType, read under the NOLOCK hint.
            // When WhereAdicional has text, it is placed before the predicate with " and " and no
            // extra parentheses. The non-empty WhereAdicional text comes from the factory methods,
            // which build it by concatenating values into SQL text.
            var command = parms.WhereAdicional.IsNullOrEmptyOrWhiteSpace() ?
                                        @"  select " + top + " " + parms.KeyField + @" as [Key] , " + displayField + @" as DisplayField " + aditionalField + @" 
                                      from " + parms.SearchType.Name + @" with(nolock) 
                                      where " + predicate + @" 
                                      order by " + orderBy + " " :
                                       @"  select " + top + " " + parms.KeyField + @" as [Key] , " + displayField + @" as DisplayField " + aditionalField + @" 
                                      from " + parms.SearchType.Name + @" with(nolock) 
                                      where " + parms.WhereAdicional + @" and " + predicate + @" 
                                      order by " + orderBy;
            return command;


        }

        /// <summary>
        /// Extension that fetches one row by key for any configuration. The query goes through
        /// GetSearchQuery, so a row excluded by WhereAdicional is not found, and FirstOrDefault
        /// yields null when nothing matches.
        /// </summary>
        public async static Task<SearchResults> GetSearchresultsByIdAsync(this IEasySearchParms parms, object value, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(parms, " " + parms.KeyField + " = @value ");
                var found = (await dpCx.QueryAsync<SearchResults>(query, new { value })).FirstOrDefault();
                return found;
            }
        }



        #region Masotas


        /// <summary>
        /// Convenience overload with owner 0, which means the pet search is not limited to any
        /// owner.
        /// </summary>
        public static IEasySearchParms GetSearchMascotaParms(this DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            return GetSearchMascotaParms(context, 0, callBack, asynCallBack);
        }

        /// <summary>
        /// Pet search over Merlin_vet_pacientes, keyed by NumIdPacienteVeterinario and searched and
        /// shown by Nombre. Code search is disabled.
        /// </summary>
        public static IEasySearchParms GetSearchMascotaParms(this DapperContext context, decimal idPropietario, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "Nombre",
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Dog-WF.png",
                KeyField = "NumIdPacienteVeterinario",
                SearchField = "Nombre",
                WhereAdicional = idPropietario == 0 ? string.Empty : $"NumIdTercero={idPropietario} ",
                SearchType = typeof(Merlin_vet_pacientes),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }

        /// <summary>
        /// Re-targets an existing pet search to another owner by replacing WhereAdicional with the
        /// same rule the factory uses. Passing 0 clears the restriction.
        /// </summary>
        public static void SetPropietarioMascota(this IEasySearchParms parms, decimal idPropietario)
        {
            parms.WhereAdicional = idPropietario == 0 ? string.Empty : $"NumIdTercero={idPropietario} ";
        }


        /// <summary>
        /// Unlike most ...ById helpers, an id of 0 returns null rather than an empty SearchResults.
        /// </summary>
        public static async Task<SearchResults> GetMascotaById(decimal id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                if (id == 0)
                    return null;
                // The two-null call binds to the three-argument overload, so owner 0 is used and
                // the lookup ignores ownership.
                var query = GetSearchQuery(GetSearchMascotaParms(context, null, null), " NumIdPacienteVeterinario = @Id ");
                var found = (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }


        #endregion

        #region ContratoNominas
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchContratoNominaParms(DapperContext context, bool? activo, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreUsuario",
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Man-Woman.png",
                KeyField = "NumIdContrato",
                SearchField = "StrNombreUsuario",
                WhereAdicional = !activo.HasValue ? string.Empty
                                : activo.Value ? " ContratoActivo = 1 "
                                               : " ContratoActivo = 0 ",
                SearchType = typeof(EvvaRex_vw_NM_Contratos),
                AllowSearchByCode = true,
                SearchByCode = new Func<IEasySearchParms, string, Task<SearchResults>>(SearchPersonByCode),
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }

        /// <summary>
        /// Returns null for id 0. Otherwise it matches the view's Id column, and passing null for
        /// activo means inactive contracts are found as well.
        /// </summary>
        public static async Task<SearchResults> GetContratoNominaById(decimal id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                if (id == 0)
                    return null;
                var query = GetSearchQuery(GetSearchContratoNominaParms(context, null, null, null), $" Id = @Id ");
                var found = (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region Personas
        /// <summary>
        /// devuele los parametros standar dpara la busqueda de un contratos basado en su Nombre
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static IEasySearchParms GetStadardPerson(this IEasySearchParms parms)
        {
            parms.DisplayField = "StrNombreUsuario";
            return parms;
        }
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchPersonParms(DapperContext context, RolDelTercero rol, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            // A single role is wrapped in an array. EvvaRexTags.None makes the builder use the
            // role filter.
            return GetSearchPersonParms(context, new RolDelTercero[] { rol }, EvvaRexTags.None, callBack, asynCallBack);
        }

        /// <summary>
        /// Several roles are combined with OR by GetPersonRolFilter, so a contract matching any
        /// listed role qualifies.
        /// </summary>
        public static IEasySearchParms GetSearchPersonParms(DapperContext context, RolDelTercero[] rols, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            return GetSearchPersonParms(context, rols, EvvaRexTags.None, callBack, asynCallBack);
        }


        /// <summary>
        /// Tag-based person search; the role array is null because a tag other than None takes the
        /// tag branch in the builder.
        /// </summary>
        public static IEasySearchParms GetSearchPersonParms(DapperContext context, EvvaRexTags tag, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            return GetSearchPersonParms(context, null, tag, callBack, asynCallBack);
        }

        /// <summary>
        /// Shared builder over Merlin_Contratos. A tag other than EvvaRexTags.None wins, and the
        /// roles are then ignored. Otherwise the role filter applies, which may be empty.
        /// </summary>
        private static IEasySearchParms GetSearchPersonParms(DapperContext context, RolDelTercero[] rols, EvvaRexTags tag, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrSearchKey",
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Man-Woman.png",
                KeyField = "NumIdContrato",
                SearchField = "StrSearchKey",
                WhereAdicional = tag == EvvaRexTags.None ? GetPersonRolFilter(rols) : GetPersonTagFilter(tag),
                SearchType = typeof(Merlin_Contratos),
                AllowSearchByCode = true,
                SearchByCode = new Func<IEasySearchParms, string, Task<SearchResults>>(SearchPersonByCode),
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }

        /// <summary>
        /// devuelve el filtro de personas que tienen la etiqueta indicada
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static string GetPersonTagFilter(EvvaRexTags tag)
        {
            var filter = $@" NumIdContrato in (select cast(IdEntidad as decimal)        from EvvaRex_Tags_EntidadesEtiquetadas        where IdTag = {(int)tag}) ";
            return filter;
        }

        /// <summary>
        /// Maps roles to flag columns and joins them with OR. For example [Cliente, Proveedor]
        /// gives "BitCliente = 1 or BitProveedor = 1". Roles without a column, such as Asociado or
        /// Auditor, contribute nothing, so [Asociado] alone gives "" and no restriction.
        /// </summary>
        private static string GetPersonRolFilter(RolDelTercero[] roles)
        {
            // A null array is treated as empty, and the result is then "".
            roles = roles ?? new RolDelTercero[] { };
            var filtro = string.Empty;
            foreach (var rol in roles)
            {
                string f = string.Empty;
                switch (rol)
                {
                    case RolDelTercero.RolNoDefinido:
                        break;
                    case RolDelTercero.Asociado:
                        break;
                    case RolDelTercero.Coordinador:
                        break;
                    case RolDelTercero.Auditor:
                        break;
                    case RolDelTercero.Empleado:
                        f = "BitEmpleado = 1";
                        break;
                    case RolDelTercero.Vendedor:
                        f = "BitVendedor = 1";
                        break;
                    case RolDelTercero.Doctote:
                        break;
                    case RolDelTercero.Aseguradora:
                        f = "BitAseguradora = 1";
                        break;
                    case RolDelTercero.Paciente:
                        f = "BitPaciente = 1";
                        break;
                    case RolDelTercero.Cliente:
                        f = "BitCliente = 1";
                        break;
                    case RolDelTercero.Proveedor:
                        f = "BitProveedor = 1";
                        break;
                    default:
                        f = string.Empty;
                        break;

                }
                // The first non-empty fragment is appended bare, later ones with " or ", and empty
                // ones are skipped. For example [Asociado, Cliente, Vendedor] gives "BitCliente =
                // 1 or BitVendedor = 1".
                filtro += filtro.IsNullOrEmptyOrWhiteSpace() ? f.IsNullOrEmptyOrWhiteSpace() ? string.Empty : f
                                                     : f.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " or " + f;
            }
            return filtro;
        }


        /// <summary>
        /// metodo que se encarga de buscar un cliente
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static async Task<SearchResults> SearchPersonByCode(IEasySearchParms parms, string filter)
        {
            using (var dpCx = ((DapperContext)parms.Context).Clone())
            {
                // The first attempt is an exact match on the identification number column
                // StrNitUsuario.
                var predicate = " StrNitUsuario = @StrNitUsuario ";
                var found = (await dpCx.QueryAsync<SearchResults>(GetSearchQuery(parms, predicate), new { StrNitUsuario = filter })).FirstOrDefault();
                // Only when the NIT finds nothing and the text is numeric is it retried as a
                // contract id. For example "900123" with no such NIT looks up NumIdContrato
                // 900123.
                if (found == null && filter.IsNumericString())
                {
                    predicate = " NumIdContrato = @NumIdContrato ";
                    found = (await dpCx.QueryAsync<SearchResults>(GetSearchQuery(parms, predicate), new { NumIdContrato = decimal.Parse(filter) })).FirstOrDefault();
                }

                return found;
            }
        }




        /// <summary>
        /// Busca la persona que coincida con el id recibido.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetSearhPersonByIdAsync(decimal? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                if (!id.HasValue)
                    return null;
                // The argument list (context, null, null, null) can only bind to the
                // RolDelTercero[] overload, because the other second parameters are enums.
                var query = GetSearchQuery(GetSearchPersonParms(context, null, null, null), " NumIdContrato = @NumIdContrato ");
                var found = (await dpCx.QueryAsync<SearchResults>(query, new { NumIdContrato = id })).FirstOrDefault();
                return found;
            }
        }

        /// <summary>
        /// Synchronous twin of GetSearhPersonByIdAsync, with the same role-free parms and the same
        /// null handling, using Query instead of QueryAsync.
        /// </summary>
        public static SearchResults GetSearhPersonById(decimal? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                if (!id.HasValue)
                    return null;
                var query = GetSearchQuery(GetSearchPersonParms(context, null, null, null), " NumIdContrato = @NumIdContrato ");
                var found = dpCx.Query<SearchResults>(query, new { NumIdContrato = id }).FirstOrDefault();
                return found;
            }
        }

        public static async Task<Modelos.Shared.SearchResults> GetSearhPersonByIdentification(string id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchPersonParms(context, null, null, null), " StrNitUsuario = @NumIdContrato ");
                var found = (await dpCx.QueryAsync<Modelos.Shared.SearchResults>(query, new { NumIdContrato = id })).FirstOrDefault();
                return found;
            }
        }

        #endregion
        #region TiposDocumentos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchTipoDocumentoParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreDocumento",
                KeyField = "IntIdDocumento",
                SearchField = "StrNombreDocumento",
                SearchType = typeof(Merlin_TiposDocumentos),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }


        /// <summary>
        /// A null id returns an empty SearchResults instead of null. The query text is built either
        /// way but runs only when an id is present.
        /// </summary>
        public static async Task<SearchResults> GetTipoDocumentoById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchTipoDocumentoParms(context, null, null), " IntIdDocumento = @IntIdDocumento ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdDocumento = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region Permisos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchPermisosParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asyncCallBack)
        {

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "ShortDescription",
                KeyField = "Name",
                SearchField = "LongDescription",
                SearchType = typeof(Segu_Flags),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asyncCallBack

            };
            return myParms;
        }

        #endregion
        #region ListaPrecios
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchListaPreciosParms(DapperContext context, TiposListaPrecios tipoLista, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreLista",
                KeyField = "IntIdLista",
                SearchField = "StrNombreLista",
                SearchType = typeof(Merlin_ListasPrecios),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                WhereAdicional = tipoLista == TiposListaPrecios.Ninguna ? string.Empty : string.Format(" IntIdTipoLista = {0} ", (int)tipoLista),
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }

        /// <summary>
        /// Overload that searches every price list type.
        /// </summary>
        public static IEasySearchParms GetSearchListaPreciosParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            TiposListaPrecios tipoLista = TiposListaPrecios.Ninguna;
            return GetSearchListaPreciosParms(context, tipoLista, callBack, asynCallBack);
        }

        /// <summary>
        /// The three-argument call binds to the overload without tipoLista, so lists of every type
        /// can be found by id.
        /// </summary>
        public static async Task<SearchResults> GetListaPreciosById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchListaPreciosParms(context, null, null), " IntIdLista = @IntIdLista ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdLista = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region InMuebles
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchInmuebleParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "NombreInMueble",
                KeyField = "IdInmueble",
                SearchField = "NombreInMueble",
                SearchType = typeof(EvvaRex_PH_Inmuebles),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }


        /// <summary>
        /// Missing id gives an empty result; no extra filter applies to the id query.
        /// </summary>
        public static async Task<SearchResults> GetInmuebleById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchInmuebleParms(context, null, null), " IdInmueble = @IdInmueble ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IdInmueble = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region ConceptosTransaccionales
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchConceptoTransaccionalParms(DapperContext context, TipoConceptoTransaccional tipoConcepto, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionConceptoTransaccional",
                KeyField = "IntIdConceptoTransaccional",
                SearchField = "StrDescripcionConceptoTransaccional",
                SearchType = typeof(Merlin_ConceptosTransaccionales),
                AllowSearchByCode = false,
                WhereAdicional = GetTipoTransFilter(tipoConcepto),
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }



        public static async Task<SearchResults> GetConceptoTransaccionalById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchConceptoTransaccionalParms(context, TipoConceptoTransaccional.Todos, null, null), " IntIdConceptoTransaccional = @IntIdConceptoTransaccional ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdConceptoTransaccional = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region Vehiculos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchVehiculosParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrIdentificacion",
                KeyField = "IntIdVehiculo",
                SearchField = "StrIdentificacion",
                SearchType = typeof(Merlin_vehiculos_MaestroVehiculos),
                AllowSearchByCode = false,
                WhereAdicional = null,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }

        /// <summary>
        /// Busca el vehiculo que coincida con el id recibido.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetVehiculoById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchVehiculosParms(context, null, null), " IntIdVehiculo = @IntIdVehiculo ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdVehiculo = id })).FirstOrDefault();
                return found;
            }
        }

        #endregion
        #region GuiaDeTransporte
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchGuiaTransporteParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrSearchKey",
                KeyField = "NumIdTransaccion",
                SearchField = "StrIdDocumentoRemision",
                SearchType = typeof(Merlin_vw_GuiaTpteInfoBasica),
                AllowSearchByCode = false,
                WhereAdicional = null,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }

        /// <summary>
        /// Busca la guia de transporte que coincida con el id recibido.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetGuiaTransporteById(decimal id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchGuiaTransporteParms(context, null, null), " NumIdTransaccion = @NumIdTransaccion ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { NumIdTransaccion = id })).FirstOrDefault();
                return found;
            }
        }

        #endregion
        #region MonedaDefault
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchMonedaParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreMoneda",
                KeyField = "IntIdMoneda",
                SearchField = "StrNombreMoneda",
                SearchType = typeof(Merlin_Monedas),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }

        public static string GetTipoTransFilter(TipoConceptoTransaccional tipo)
        {
            switch (tipo)
            {
                case TipoConceptoTransaccional.Todos:
                    return string.Empty;
                case TipoConceptoTransaccional.Venta:
                    return " IntIdTipoTransaccion = 1 ";
                case TipoConceptoTransaccional.Compra:
                    return " IntIdTipoTransaccion = 2 ";
                case TipoConceptoTransaccional.OtrosIngresos:
                    return " IntIdTipoTransaccion = 2 and BitDefaultOtrosIngEgr = 1 ";
                case TipoConceptoTransaccional.OtrosEgresos:
                    return " IntIdTipoTransaccion = 2 and BitDefaultOtrosIngEgr = 2 ";
                case TipoConceptoTransaccional.AnticiposEnVentas:
                    return " IntIdTipoTransaccion = 1 and BitDefaultAnticipos = 1 ";
                case TipoConceptoTransaccional.AnticiposEnCompras:
                    return " IntIdTipoTransaccion = 2 and BitDefaultAnticipos = 1 ";
                case TipoConceptoTransaccional.Inventarios:
                    return string.Empty;
                case TipoConceptoTransaccional.Reparacion:
                    return string.Empty;
                case TipoConceptoTransaccional.ConveVntaContado:
                    return " IntIdTipoTransaccion = 1 and BitTransaccionCredito = 0 ";
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Null id returns an empty SearchResults; currencies have no extra filter.
        /// </summary>
        public static async Task<SearchResults> GetMonedaById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchMonedaParms(context, null, null), " IntIdMoneda = @IntIdMoneda ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdMoneda = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region ListaDescuntos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchListaDescuentoParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreLista",
                KeyField = "IntIdLista",
                SearchField = "StrNombreLista",
                SearchType = typeof(Merlin_ListasDescuentos),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }




        /// <summary>
        /// Busca la lista de descuentos que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetListaDescuentosById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchListaDescuentoParms(context, null, null), " IntIdLista = @IntIdLista ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdLista = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region ListaComisiones
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchListaComisionesParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreLista",
                KeyField = "IntIdLista",
                SearchField = "StrNombreLista",
                SearchType = typeof(Merlin_ListasComisiones),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }



        /// <summary>
        /// Busca la lista de comisiones que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetListaComisionesById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchListaComisionesParms(context, null, null), " IntIdLista = @IntIdLista ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdLista = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region TipoMovimientos

        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchTipoMovInvParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, SentidoMovinventario tipo = SentidoMovinventario.Ninguno)
        {


            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionMovimientoInv",
                KeyField = "IntIdMovimientoInv",
                SearchField = "StrDescripcionMovimientoInv",
                SearchType = typeof(Merlin_INV_TipoMovimiento),
                WhereAdicional = GetTipoMovInvWhere(),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;

            // Local function declared after the return statement; C# allows a local function to be
            // used before its declaration. It reads the captured tipo parameter.
            string GetTipoMovInvWhere()
            {
                string sentido = string.Empty;
                // Maps the direction to its single-letter code: Entradas "I", Salidas "O",
                // Traslados "T".
                switch (tipo)
                {
                    case SentidoMovinventario.Entradas:
                        sentido = "I";
                        break;
                    case SentidoMovinventario.Salidas:
                        sentido = "O";
                        break;
                    case SentidoMovinventario.Traslados:
                        sentido = "T";
                        break;
                    default:
                        sentido = "";
                        break;
                }
                // Ninguno gives no filter; otherwise, for example, Salidas gives "StrSentido=
                // 'O'". Any other value reaches the default branch and produces "StrSentido= ''".
                return tipo == SentidoMovinventario.Ninguno ? string.Empty : $"StrSentido= '{sentido.Trim()}'";
            }
        }



        /// <summary>
        /// Busca el tipo de movimiento de inventario que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetTipoMovInvById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchTipoMovInvParms(context, null, null),
                    " IntIdMovimientoInv = @IntIdMovimientoInv ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdMovimientoInv = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region Bancos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchCajaBancoParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreCaja",
                KeyField = "IntIdCaja",
                SearchField = "StrNombreCaja",
                SearchType = typeof(Merlin_cajas),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }




        /// <summary>
        /// Busca la Caja / banco que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetCajaById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchCajaBancoParms(context, null, null), " IntIdCaja = @IntIdCaja ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdCaja = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region MedioDePago
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchMediosPagoParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, bool soloActivos = true)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionMedioPago",
                KeyField = "IntIdmedioPago",
                SearchField = "StrDescripcionMedioPago",
                SearchType = typeof(Merlin_MediosPago),
                WhereAdicional = GetMediosPagoActiveFilter(),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;

            // Reads the captured soloActivos flag; false leaves WhereAdicional empty.
            string GetMediosPagoActiveFilter()
            {
                return soloActivos ? " Activo = 1 " : string.Empty;
            }
        }




        /// <summary>
        /// Busca el medio de pago que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetMedioPagoById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchMediosPagoParms(context, null, null), " IntIdmedioPago = @IntIdmedioPago ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdmedioPago = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region CanalVentas
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchCanalVentasParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionCanalVentas",
                KeyField = "IntIdCanalVentas",
                SearchField = "StrDescripcionCanalVentas",
                SearchType = typeof(Merlin_Ventas_Canales),
                AllowSearchByCode = false,
                WhereAdicional = " BitParent = 0 ",
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                CanCreateNew = true
            };
            return myParms;
        }



        /// <summary>
        /// Only id 0 short-circuits to an empty result. A null short? is not equal to 0, so it goes
        /// to the query. The BitParent = 0 filter also applies to the id lookup.
        /// </summary>
        public static async Task<SearchResults> GetCanalVentasById(short? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchCanalVentasParms(context, null, null), " IntIdCanalVentas = @IntIdCanalVentas ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdCanalVentas = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region Cargos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchCargoNominaParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "Descripcion",
                KeyField = "Id",
                SearchField = "Descripcion",
                SearchType = typeof(EvvaRex_NM_Cargos),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                CanCreateNew = true
            };
            return myParms;
        }



        /// <summary>
        /// An id of 0 returns an empty result; otherwise the first position with that Id, or null.
        /// </summary>
        public static async Task<SearchResults> GetCargoNominaById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchCargoNominaParms(context, null, null), " Id = @Id ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }

        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchProfesionesParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionProfesion",
                KeyField = "IntIdProfesion",
                SearchField = "StrDescripcionProfesion",
                SearchType = typeof(Merlin_Terceros_Profesiones),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                CanCreateNew = true
            };
            return myParms;
        }

        /// <summary>
        /// The predicate matches an Id column rather than the KeyField, and 0 returns an empty
        /// result.
        /// </summary>
        public static async Task<SearchResults> GetprofesionById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchProfesionesParms(context, null, null), " Id = @Id ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region TipoDeConceptoNomina
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchConceptoNominaParms(DapperContext context, bool? incluirConceptosEmpleador, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "Nombre",
                KeyField = "Id",
                SearchField = "Nombre",
                SearchType = typeof(EvvaRex_NM_ConceptosDeNomina),
                AllowSearchByCode = false,
                WhereAdicional = !incluirConceptosEmpleador.HasValue ? string.Empty
                                                                     : (incluirConceptosEmpleador.Value ? " AporteEmpleador = 1 "
                                                                                                        : " AporteEmpleador = 0 "),
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                CanCreateNew = true
            };
            return myParms;
        }



        /// <summary>
        /// Passes null for the employer flag, so concepts are found by id whether or not they are
        /// employer contributions.
        /// </summary>
        public static async Task<SearchResults> GetConceptoNominaById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchConceptoNominaParms(context, null, null, null), " Id = @Id ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region TipoBodegas
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchBodegaParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, TipoBodega tipo = TipoBodega.Ninguno)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreBodega",
                KeyField = "IntIdBodega",
                SearchField = "StrNombreBodega",
                SearchType = typeof(Merlin_INV_Bodegas),
                WhereAdicional = tipo == TipoBodega.Ninguno ? string.Empty
                                                            : $" IntIdTipoBodega = {(int)tipo}",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }

        /// <summary>
        /// Uses the default Ninguno type, so a warehouse of any type can be fetched; a null id
        /// returns an empty result.
        /// </summary>
        public static async Task<SearchResults> GetBodegaById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchBodegaParms(context, null, null), " IntIdBodega = @IntIdBodega ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdBodega = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region PrefijoPedido
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchDocumentByModuleParms(DapperContext context, Modules module, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            return GetSearchDocumentByModuleParms(context, new Modules[] { module }, callBack, asynCallBack);
        }


        /// <summary>
        /// Document header search keyed by StrIdDocumento and searched and shown by
        /// StrIdDocumentoFinal. WhereAdicional is assigned after construction by
        /// AsignarModuloABusquedaDocumentos.
        /// </summary>
        public static IEasySearchParms GetSearchDocumentByModuleParms(DapperContext context, Modules[] modules, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrIdDocumentoFinal",
                KeyField = "StrIdDocumento",
                SearchField = "StrIdDocumentoFinal",
                SearchType = typeof(Merlin_MovimientoDocumentosFacturacion_Enc),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            AsignarModuloABusquedaDocumentos(myParms, modules.ToList());
            return myParms;
        }

        /// <summary>
        /// Replaces WhereAdicional with a module restriction. An empty list, or a list holding only
        /// Modules.Nodefinido, clears it. Otherwise the module ids form an IN list over
        /// IntIdModulo.
        /// </summary>
        public static void AsignarModuloABusquedaDocumentos(IEasySearchParms parms, List<Modules> modules)
        {

            // Cast<int> turns each enum value into its underlying integer for the IN list.
            var mods = modules.Cast<int>().ToList();
            parms.WhereAdicional = modules.Count() == 0 || (modules.Count() == 1 && modules.First() == Modules.Nodefinido) ?
                                        "" : $" IntIdModulo in ({mods.NumberListToString(",")}) ";
        }

        /// <summary>
        /// Builds a document search for choosing the base document of a note. The module filter set
        /// by the builder is overwritten with the third party's contract plus the modules allowed
        /// to take credit/debit notes.
        /// </summary>
        public static async Task<IEasySearchParms> GetSearchDocumentBaseNotaByModuleParms(DapperContext context, Modules module, decimal idTercero, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var modulosQueAceptanNotas = await GetModulosAceptanNotasCr(module, context);
            var lista = modulosQueAceptanNotas.NumberListToString(",");
            var search = GetSearchDocumentByModuleParms(context, module, callBack, asynCallBack);
            // The contract id is written with the "G0" format. When the module list text is null,
            // "0" is used, which gives IN (0).
            search.WhereAdicional = $" NumIdContrato = {idTercero.ToString("G0")} and IntIdModulo in ({lista ?? "0"})";
            return search;
        }

        /// <summary>
        /// Looks up any document by StrIdDocumento regardless of module. A null id returns an empty
        /// SearchResults.
        /// </summary>
        public static async Task<SearchResults> GetDocumentById(string id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var parms = GetSearchDocumentByModuleParms(context, Modules.Nodefinido, null, null);
                // Nodefinido already yields an empty module filter; setting null here removes any
                // restriction before the query is built.
                parms.WhereAdicional = null;
                var query = GetSearchQuery(parms, " StrIdDocumento = @StrIdDocumento ");
                var found = id==null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { StrIdDocumento = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region Items
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, TipoDeItem tipoDeItem, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, null, new List<TipoDeItem> { tipoDeItem }, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        /// <summary>
        /// Variant for a synchronous callback that also receives a sender. It is passed by name as
        /// senderCallBack, and the async callbacks are left null.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, TipoDeItem tipoDeItem, Action<object, SearchResults, object> senderCallBack, object sender)
        {
            return GetSearchItemParms(context, null, new List<TipoDeItem> { tipoDeItem }, null, null, null, sender, senderCallBack: senderCallBack);
        }

        /// <summary>
        /// One-tag overload; the tag becomes a one-element list and no item-type restriction is
        /// added.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, EvvaRexTags tag, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, new List<EvvaRexTags> { tag }, null, callBack, asynCallBack, asynSenderCallBack, sender);
        }


        /// <summary>
        /// Several item types, OR-combined by GetItemTipoItemWhere, with no tag filter.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, List<TipoDeItem> tiposDeItem, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, null, tiposDeItem, callBack, asynCallBack, asynSenderCallBack, sender);

        }

        /// <summary>
        /// Tag list overload; an item qualifies when it carries any of the listed tags.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, List<EvvaRexTags> tags, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, tags, null, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        /// <summary>
        /// Tag-group overload; the group filter in GetItemTagWhere takes precedence over any tag
        /// list.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, EvvaRexTagsGroups grupo, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, null, null, callBack, asynCallBack, asynSenderCallBack, sender, grupo);
        }

        /// <summary>
        /// Uses ServiciosCompleto, which produces only a blank type fragment and disables the
        /// active-item condition. The result is " (1=1)  ", so every item, inactive ones included,
        /// is searchable.
        /// </summary>
        public static IEasySearchParms GetSearchAllItemsParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, null, new List<TipoDeItem> { TipoDeItem.ServiciosCompleto }, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        /// <summary>
        /// Main item search builder over Merlin_ConceptosFacturacion. It combines the tag or group
        /// filter, the item-type filter and the active-item rule into WhereAdicional, and wires up
        /// code lookup and the tooltip loader.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, List<EvvaRexTags> tags, List<TipoDeItem> tiposDeItem, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender, EvvaRexTagsGroups tagGroup = EvvaRexTagsGroups.None, Action<object, SearchResults, object> senderCallBack = null)
        {
            var filtroTags = GetItemTagWhere(tags, tagGroup);
            var filtroTipos = GetItemTipoItemWhere(tiposDeItem);

            // A null type filter is treated as empty so the concatenations below work on a string.
            var filtro = filtroTipos ?? string.Empty;


            // Tag and type filters are joined with " and ", and empty ones are dropped. For
            // example a type filter " BitEsKit=1 " plus a tag filter gives " BitEsKit=1  and
            // NumIdConcepto in(…) ".
            filtro += filtro.IsNullOrEmptyOrWhiteSpace() ? filtroTags.IsNullOrEmptyOrWhiteSpace() ? string.Empty : filtroTags
                                                 : filtroTags.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " and " + filtroTags + " ";
            // The combined filter is parenthesised so that OR-joined types stay grouped before the
            // active condition is appended. [Producto] gives " ( BitControlInventario = 1 ) and (
            // Inactivo = 0 ) "; no filters gives " (1=1) and ( Inactivo = 0 ) ".
            filtro = filtro.IsNullOrEmptyOrWhiteSpace() ?
                        " (1=1) " + FitlroItemActivo(tiposDeItem) + " " :
                        " (" + filtro + ") " + FitlroItemActivo(tiposDeItem) + " ";

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionConcepto",
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Basket.png",
                KeyField = "NumIdConcepto",
                SearchField = "StrSearchKey",
                SearchType = typeof(Merlin_ConceptosFacturacion),
                AllowSearchByCode = true,
                SearchByCode = new Func<IEasySearchParms, string, Task<SearchResults>>(SearchItemByCode),
                WhereAdicional = filtro,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                SelectedItemWithSenderCallBack = senderCallBack,
                Sender = sender,
                GetToolTip = async (r) =>
                {
                    using (var dpCx = context.Clone())
                    {
                        // A null result gets an empty list. Otherwise each row returned for the
                        // item's Key becomes one string.
                        List<string> data = r==null? new List<string>(): (await dpCx.QueryAsync<string>("[dbo].[Merlin_TooltipItem] @NumIdConcepto", new { NumIdConcepto = r.Key })).ToList();
                        return new ObservableCollection<string>(data);
                    }
                }
            };
            return myParms;
        }

        /// <summary>
        /// metodo que se encarga de buscar un Item
        /// </summary>
        /// <param name="filtro"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static async Task<SearchResults> SearchItemByCode(IEasySearchParms parms, string filtro)
        {
            using (var dpCx = ((DapperContext)parms.Context).Clone())
            {
                // Must run first: until the ranges are loaded they are all 0, and
                // IdentificarEuristica would then classify nothing.
                await LoadEurusticasItem(dpCx);

                var euristica = IdentificarEuristica(filtro);
                SearchResults found = null;
                switch (euristica)
                {
                    case EuristicaBusquedaItem.Item:
                        var query = GetSearchQuery(parms, " NumIdConcepto = @NumIdConcepto ");
                        // Only the item-id strategy goes through GetSearchQuery, so only here do
                        // the configuration's type, tag and active filters apply.
                        var result = (await dpCx.QueryAsync<SearchResults>(query, new { NumIdConcepto = filtro })).ToList();
                        found = result == null || result.Count == 0 ? null : result.First();
                        break;
                    case EuristicaBusquedaItem.Referencia:
                        // Matches the code against StrItemCodigo directly on the table. The
                        // SearchResults is built from the entity, so no WhereAdicional applies.
                        var concepto = (await dpCx.Select<Merlin_ConceptosFacturacion>().Where(filtro, "StrItemCodigo").FirstOrDefaultAsync<Merlin_ConceptosFacturacion>());
                        found = concepto == null ? null : new SearchResults { Key = concepto.NumIdConcepto, DisplayField = concepto.StrDescripcionConcepto };
                        break;
                    case EuristicaBusquedaItem.CodBarras:
                        found = await SearchByCodBarras(filtro, dpCx);
                        break;
                    default:
                        found = await SearchByCodBarras(filtro, dpCx);
                        break;
                }

                // Fallback for a strategy that found nothing. For example "12345" classified as
                // Item with no such id is retried as a barcode. In the barcode and default
                // branches this repeats the same search.
                found = found ?? await SearchByCodBarras(filtro, dpCx);

                parms.SelectedItem = found;
                return found;

            }
        }

        /// <summary>
        /// Two-step barcode lookup. The concept's own StrCodBarras is tried first. Next,
        /// Merlin_ConceptosFacturacion_Ean13 maps extra barcodes to an item id, and that item is
        /// loaded. Returns null when neither finds anything.
        /// </summary>
        public static async Task<SearchResults> SearchByCodBarras(string filtro, DapperContext context)
        {
            var concepto = await context.Select<Merlin_ConceptosFacturacion>().Where(filtro, nameof(Merlin_ConceptosFacturacion.StrCodBarras)).FirstOrDefaultAsync<Merlin_ConceptosFacturacion>();
            if (concepto == null)
            {
                var cod = await context.Select<Merlin_ConceptosFacturacion_Ean13>().Where<Merlin_ConceptosFacturacion_Ean13>(x => x.StrCodBarras == filtro).FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Ean13>();
                concepto = cod == null ? null : await context.Select<Merlin_ConceptosFacturacion>().Where<Merlin_ConceptosFacturacion>(x => x.NumIdConcepto == cod.NumidConcepto).FirstOrDefaultAsync<Merlin_ConceptosFacturacion>();
            }

            return concepto == null ? null
                 : new SearchResults { Key = concepto.NumIdConcepto, DisplayField = concepto.StrDescripcionConcepto };
        }

        /// <summary>
        /// Inclusive length ranges for the item-id, barcode and reference strategies. They are
        /// shared process-wide; minCharsItem == 0 marks them as not loaded yet.
        /// </summary>
        private static int minCharsItem { get; set; }
        private static int maxCharsItem { get; set; }
        private static int minCharsCodB { get; set; }
        private static int maxCharsCodB { get; set; }
        private static int minCharsRefe { get; set; }
        private static int maxCharsRefe { get; set; }


        /// <summary>
        /// Checks run in a fixed order, so the item id wins over reference, and reference wins over
        /// barcode, when ranges overlap. With item 1–6, reference 3–20 and barcode 8–14, "4512" is
        /// Item, "AB-45" is Referencia and "7701234567890" is also Referencia.
        /// </summary>
        private static EuristicaBusquedaItem IdentificarEuristica(string filtro)
        {
            // The length is measured on the trimmed text, but the digit check below runs on the
            // original. Surrounding spaces therefore make a numeric code fail the Item test.
            var len = filtro.Trim().Length;
            if (len >= minCharsItem && len <= maxCharsItem && Regex.Match(filtro, @"(^\d+$)").Length > 0)
                return EuristicaBusquedaItem.Item;
            else if (len >= minCharsRefe && len <= maxCharsRefe)
                return EuristicaBusquedaItem.Referencia;
            else if (len >= minCharsCodB && len <= maxCharsCodB)
                return EuristicaBusquedaItem.CodBarras;
            // No range fits; SearchItemByCode treats Ninguna like a barcode.
            return EuristicaBusquedaItem.Ninguna;
        }


        /// <summary>
        /// Loads the six length limits on first use and keeps them for the life of the process. A
        /// stored item minimum of 0 leaves the sentinel unchanged, so the values are read again on
        /// every call.
        /// </summary>
        private static async Task LoadEurusticasItem(DapperContext context)
        {
            if (minCharsItem == 0)
            {
                using (var dpCx = context.Clone())
                {
                    // Each limit is a separate query returning the first Merlin_ParametrosEmpresa
                    // row's value, or 0 when the table is empty.
                    minCharsItem = await dpCx.Select<Merlin_ParametrosEmpresa>(x => x.NumCapturaItm_LongItemMin).FirstOrDefaultAsync<int>();
                    maxCharsItem = await dpCx.Select<Merlin_ParametrosEmpresa>(x => x.NumCapturaItm_LongItemMax).FirstOrDefaultAsync<int>();
                    minCharsCodB = await dpCx.Select<Merlin_ParametrosEmpresa>(x => x.NumCapturaItm_LongCbarrMin).FirstOrDefaultAsync<int>();
                    maxCharsCodB = await dpCx.Select<Merlin_ParametrosEmpresa>(x => x.NumCapturaItm_LongCbarrMax).FirstOrDefaultAsync<int>();
                    minCharsRefe = await dpCx.Select<Merlin_ParametrosEmpresa>(x => x.NumCapturaItm_LongReferMin).FirstOrDefaultAsync<int>();
                    maxCharsRefe = await dpCx.Select<Merlin_ParametrosEmpresa>(x => x.NumCapturaItm_LongReferMax).FirstOrDefaultAsync<int>();
                }
            }
        }
        /// <summary>
        /// Busca el item
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetItemById(decimal? id, DapperContext context)
        {

            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchItemParms(context, null, null, null, null, null, null), " NumIdConcepto = @NumIdConcepto ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { NumIdConcepto = id })).FirstOrDefault();
                return found;
            }
        }

        /// <summary>
        /// Builds the item tag condition. A null list with no group gives "". A group selects every
        /// tag in that group and takes precedence over the list. Only tagged-entity rows with
        /// IdTipoEntidad = 1 are considered.
        /// </summary>
        private static string GetItemTagWhere(List<EvvaRexTags> tags, EvvaRexTagsGroups group = EvvaRexTagsGroups.None)
        {
            string filtro = null;
            if (tags == null && group == EvvaRexTagsGroups.None)
                return string.Empty;

            if (group != EvvaRexTagsGroups.None)
            {
                filtro = $@" NumIdConcepto in (select cast(IdEntidad as decimal)        from EvvaRex_Tags_EntidadesEtiquetadas        where IdTipoEntidad = 1 and IdTag in (select IdTag from EvvaRex_Tags where IdGrupoTag = {(int)group})) ";
            }
            else
            {
                var ids = string.Empty;

                foreach (var tag in tags)
                {
                    // The first id is appended bare and later ones after a comma. Tags with values
                    // 4 and 9 give "IdTag in (4,9)".
                    if (string.IsNullOrEmpty(ids))
                        ids += ((int)tag).ToString().Trim();
                    else
                        ids = ids + "," + ((int)tag).ToString().Trim();

                }

                filtro = $@" NumIdConcepto in(  select  cast(IdEntidad as numeric) as NumIdConcepto    from EvvaRex_Tags_EntidadesEtiquetadas        where IdTipoEntidad = 1            and IdTag in ({ids}))";
            }

            return filtro;
        }

        private static string GetItemTipoItemWhere(List<TipoDeItem> tipos)
        {
            ModoProceso modo;
            string severalFilter;
            string filtro = null;
            if (tipos == null || tipos.Where(x => x == TipoDeItem.TodosLosItems).Count() > 0)
            {
                return string.Empty;
            }
            else
            {
                modo = ModoProceso.Todos;
                severalFilter = null;
                foreach (var tipo in tipos)
                {

                    // Servicio, Paquete, MateriasPrimas and Consignacion are compared through
                    // IntTipoEspecialItem using the enum's value. Every other type is tested
                    // through its own flag column in ProcesarTipoDeItem.
                    switch (tipo)
                    {
                        case TipoDeItem.Servicio:
                            modo = ModoProceso.ProductoServicio;
                            break;
                        case TipoDeItem.Paquete:
                            modo = ModoProceso.ProductoServicio;
                            break;
                        case TipoDeItem.MateriasPrimas:
                            modo = ModoProceso.ProductoServicio;
                            break;
                        case TipoDeItem.Consignacion:
                            modo = ModoProceso.ProductoServicio;
                            break;
                        case TipoDeItem.TodosLosItems:
                            modo = ModoProceso.Todos;
                            break;



                        default:
                            modo = ModoProceso.Booleano;
                            break;
                    }
                    var filter = ProcesarTipoDeItem(tipo, modo);
                    // The first fragment is kept even when empty. Later ones are added with " or "
                    // unless blank. For example [Producto, Kit] gives " BitControlInventario = 1
                    // or BitEsKit=1 ".
                    severalFilter += severalFilter==null ? " " + filter + " " : filter.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " or " + filter + " ";
                }

                filtro = severalFilter;

            }


            return filtro;
        }

        /// <summary>
        /// Replaces the whole WhereAdicional, including any type, tag and active filters, with
        /// items configured in Merlin_Configuracion_CBC for the given IntTipoAsociado.
        /// </summary>
        public static void AplicarFiltroTipoDeContrato(this IEasySearchParms parm, int IdTipoContrato)
        {
            parm.WhereAdicional = $" NumIdConcepto in ( select NumIdConcepto from Merlin_Configuracion_CBC where IntTipoAsociado = {IdTipoContrato})";

        }

        private static string ProcesarTipoDeItem(TipoDeItem tipo, ModoProceso Modo)
        {
            string severalFilter = "";
            switch (Modo)
            {
                case ModoProceso.ProductoServicio:
                    // For example TipoDeItem.Paquete becomes "(IntTipoEspecialItem = n and
                    // BitEsImpuesto = 0 )", where n is Paquete's integer value.
                    severalFilter = $"(IntTipoEspecialItem = {(int)tipo} and BitEsImpuesto = 0 )";
                    break;
                case ModoProceso.Todos:
                    severalFilter = string.Empty;
                    break;
                case ModoProceso.Booleano:
                    switch (tipo)
                    {
                        case TipoDeItem.Servicio:
                            severalFilter = " IntTipoEspecialItem = 1 ";
                            break;
                        case TipoDeItem.Impuesto:
                            severalFilter = "BitEsImpuesto = 1 ";
                            break;
                        case TipoDeItem.Retencion:
                            severalFilter = "(BitEsretencion = 1 and IntIdTipoRetencion is not null)";
                            break;
                        case TipoDeItem.OtrosIngresosAnticipos:
                            severalFilter = "BitOtrosItms_Anticipos=1";
                            break;
                        case TipoDeItem.OtrosIngresosEgresos:
                            severalFilter = "BitOtrosItms_DeEgreso = 1";
                            break;
                        case TipoDeItem.OtrosIngresosGenerales:
                            severalFilter = "BitOtrosItms_DeIngreso = 1";
                            break;
                        case TipoDeItem.MaterialDeEmpaque:
                            severalFilter = "BitEsMaterialDeEmpaque=1";
                            break;
                        case TipoDeItem.MaterialDeEmpaqueRetornable:
                            severalFilter = "BitEsMaterialDeEmpaqueRetornable=1";
                            break;
                        case TipoDeItem.Producido:
                            severalFilter = "BitProducido = 1";
                            break;
                        case TipoDeItem.Producto:
                            severalFilter = "BitControlInventario = 1";
                            break;
                        case TipoDeItem.ProductosDeTerceros:
                            severalFilter = $"(IntTipoEspecialItem = 1 and BitControlInventario = 0)";
                            break;
                        case TipoDeItem.ActivoFijo:
                            severalFilter = "Bit_AF_EsActivoFijo =1";
                            break;
                        case TipoDeItem.ActivoFijoAlquiler:
                            severalFilter = "Bit_AF_Alquiler=1";
                            break;
                        case TipoDeItem.Inactivos:
                            severalFilter = "Inactivo=1";
                            break;
                        case TipoDeItem.NoInactivos:
                            severalFilter = "Inactivo=0";
                            break;
                        case TipoDeItem.hospedaje:
                            severalFilter = "EsTarifaHospedaje=1";
                            break;
                        case TipoDeItem.CuotaAdmon:
                            severalFilter = "BitConceptoAporteCooperativas=1";
                            break;
                        case TipoDeItem.ManoDeObra:
                            severalFilter = "BitEsManoDeObra=1";
                            break;
                        case TipoDeItem.Kit:
                            severalFilter = "BitEsKit=1";
                            break;
                        case TipoDeItem.CostoIndirecto:
                            severalFilter = "BitEsCostoIndirectoCIF=1";
                            break;
                        case TipoDeItem.InteresMoratorio:
                            severalFilter = "BitInteresPorMora=1";
                            break;
                        case TipoDeItem.InteresCorriente:
                            severalFilter = "BitInteresCorriente=1";
                            break;

                        case TipoDeItem.OtrosIngresosAnticiposIngreso:
                            severalFilter = "(BitOtrosItms_Anticipos=1 and BitOtrosItms_DeIngreso = 1)";
                            break;
                        case TipoDeItem.OtrosIngresosAnticiposEgreso:
                            severalFilter = "(BitOtrosItms_Anticipos=1 and BitOtrosItms_DeEgreso = 1)";
                            break;

                    }

                    break;
            }
            return severalFilter;
        }


        private static string FitlroItemActivo(List<TipoDeItem> tipos)
        {
            tipos = tipos ?? new List<TipoDeItem>();
            // Checked first, so a list holding both NoInactivos and Inactivos still restricts to
            // active items.
            if (tipos.Contains(TipoDeItem.NoInactivos))
            {
                return " and ( Inactivo = 0 ) ";
            }
            else if (tipos.Contains(TipoDeItem.Inactivos) || tipos.Contains(TipoDeItem.TodosLosItems) || tipos.Contains(TipoDeItem.ServiciosCompleto))
                return string.Empty;
            return " and ( Inactivo = 0 ) ";
        }
        #endregion
        #region CentroDeCostos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchCentroCostosParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreCentroDeCostos",
                KeyField = "IntIdCentroDeCostos",
                SearchField = "StrNombreCentroDeCostos",
                SearchType = typeof(Merlin_ParametrosEmpresa_CentrosDeCosto),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }



        /// <summary>
        /// Null id returns an empty SearchResults; otherwise the first centre with that id, or
        /// null.
        /// </summary>
        public static async Task<SearchResults> GetCentroCostosById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchCentroCostosParms(context, null, null), " IntIdCentroDeCostos = @IntIdCentroDeCostos ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdCentroDeCostos = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region Menu
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetMenuSearchParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asyncCallBack, Func<object, SearchResults, object, Task<bool>> senderAsyncCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrOptionName",
                KeyField = "IntIdApp",
                SearchField = "StrOptionName",
                SearchType = typeof(Merlin_menu),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asyncCallBack,
                AsyncSelectedItemWithSenderCallBack = senderAsyncCallBack,
                Sender = sender,
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/buscar.png",
            };
            return myParms;
        }

        /// <summary>
        /// An id of 0 returns an empty result without querying; the parms are built with every
        /// callback null.
        /// </summary>
        public static async Task<SearchResults> GetMenuItemById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetMenuSearchParms(context, null, null, null, null), " IntIdApp = @IntIdApp ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdApp = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region UnidadesDeMedida
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchUnidadMedidaParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asyncCallBack, Func<object, SearchResults, object, Task<bool>> senderAsyncCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcion",
                KeyField = "IntIdUM",
                SearchField = "StrDescripcion",
                SearchType = typeof(Merlin_UnidadesDeMedida),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asyncCallBack,
                AsyncSelectedItemWithSenderCallBack = senderAsyncCallBack,
                Sender = sender,
            };
            return myParms;
        }


        /// <summary>
        /// Null id returns an empty result; otherwise the first unit with that IntIdUM, or null.
        /// </summary>
        public static async Task<SearchResults> GetUnidadMedidaById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchUnidadMedidaParms(context, null, null, null, null), " IntIdUM = @IntIdUM ");
                var found = !id.HasValue ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdUM = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region ServiciosEfectuados
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchServiciosEfectuadosTiposParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreServicio",
                KeyField = "IntIdServicio",
                SearchField = "StrNombreServicio",
                SearchType = typeof(Merlin_ServiciosEfectuados_Tipos),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }




        /// <summary>
        /// Busca el tipo de servicio que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetTipoEventoServicioById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchServiciosEfectuadosTiposParms(context, null, null),
                    " IntIdServicio = @IntIdServicio ");
                var found = (await dpCx.QueryAsync<SearchResults>(query, new { IntIdServicio = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion


        #region Informes
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchInformeParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcion",
                KeyField = "StrIdDocumento",
                SearchField = "StrDescripcion",
                SearchType = typeof(Merlin_ParametrosEmpresa_Documentos_Informes),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }




        /// <summary>
        /// Busca el informe que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetInformeById(string id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchInformeParms(context, null, null),
                    " StrIdDocumento = @StrIdDocumento ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { StrIdDocumento = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region Ciudades
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchCiudadParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrUbicacionGeografica",
                KeyField = "StrCodigoGeo",
                SearchField = "StrUbicacionGeografica",
                SearchType = typeof(Merlin_Geo_Ubicaciones),
                WhereAdicional = " IntNivel = 3 ",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }




        /// <summary>
        /// Busca la ciudad que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetCiudadById(string id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchCiudadParms(context, null, null), " StrCodigoGeo = @StrCodigoGeo ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { StrCodigoGeo = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region DiagnosticosCIE10
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchCie10Parms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "DescripcionDiagnostico",
                KeyField = "IdDiagnostico",
                SearchField = "DescripcionDiagnostico",
                SearchType = typeof(Merlin_cie10),
                WhereAdicional = string.Empty,
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                Sender = sender
            };
            return myParms;
        }




        /// <summary>
        /// Busca el diagnostico que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetCiu10ById(string id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchCie10Parms(context, null, null, null), " IdDiagnostico = @IdDiagnostico ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IdDiagnostico = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region TipoEmpaque
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchTipoEmpaqueParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "DescripcionTipoEmpaque",
                KeyField = "IdTipoEmpaque",
                SearchField = "DescripcionTipoEmpaque",
                SearchType = typeof(EvvaRex_TipoEmpaque),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }




        /// <summary>
        /// Busca el tipo de empaque que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetTipoEmpaqueById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchTipoEmpaqueParms(context, null, null),
                    " IdTipoEmpaque = @IdTipoEmpaque ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IdTipoEmpaque = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region GrupoCondicionesServi
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchGrupoCondicionesServirParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionGrupo",
                KeyField = "IntIdGrupoCondiciones",
                SearchField = "StrDescripcionGrupo",
                SearchType = typeof(Merlin_BR_Condiciones_Item_Grupos),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }




        /// <summary>
        /// Busca el CondicionServir que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetGrupoCondicionesServirById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchGrupoCondicionesServirParms(context, null, null),
                    " IntIdGrupoCondiciones = @IntIdGrupoCondiciones ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdGrupoCondiciones = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region TiempoServir
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchTiemposServirParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcion",
                KeyField = "IntIdTiempo",
                SearchField = "StrDescripcion",
                SearchType = typeof(Merlin_BR_Tiempos),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }




        /// <summary>
        /// Busca el tiempo de servir que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetTiempoServirById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchTiemposServirParms(context, null, null, null, null), " IntIdTiempo = @IntIdTiempo ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdTiempo = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region GruposItems
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchGrupoItemParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcion",
                KeyField = "NumIdGrupoProducto",
                SearchField = "StrDescripcion",
                SearchType = typeof(Merlin_ConceptosFacturacion_Grupos),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }




        /// <summary>
        /// Busca el grupo de items que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetGrupoItemById(decimal id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchGrupoItemParms(context, null, null, null, null),
                    " NumIdGrupoProducto = @NumIdGrupoProducto ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { NumIdGrupoProducto = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region ItemsLineaProductos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchLineaItemParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcion",
                KeyField = "NumIdLineaProducto",
                SearchField = "StrDescripcion",
                SearchType = typeof(Merlin_ConceptosFacturacion_Lineas),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }
        #endregion
        #region ItemsClase
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchClaseItemParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcion",
                KeyField = "NumIdClaseProducto",
                SearchField = "StrDescripcion",
                SearchType = typeof(Merlin_ConceptosFacturacion_Clases),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }
        #endregion

        #region Archivos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchArchivosParms(FileType type, DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context.Files,
                DisplayField = "StrNombre",
                KeyField = "IntIdArchivo",
                SearchField = "StrNombre",
                SearchType = typeof(Merlin_Archivos),
                WhereAdicional = GetWhereArchivosByFileType(type, context),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }

        /// <summary>
        /// Image matches names ending in .png, .bmp or .jpg, and Report matches .imp2. Any other
        /// type, such as Document, adds no filter.
        /// </summary>
        private static string GetWhereArchivosByFileType(FileType type, DapperContext context)
        {
            switch (type)
            {
                case FileType.Image:
                    return " (StrNombre like '%.png' or StrNombre like '%.bmp' or StrNombre like '%.jpg')";
                case FileType.Report:
                    return " (StrNombre like '%.imp2')";
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds with FileType.Document, so there is no suffix filter, and runs on the clone's
        /// Files context. A blank or null id returns an empty result.
        /// </summary>
        public static async Task<SearchResults> GetFileById(string id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchArchivosParms(FileType.Document, context, null, null, null, null),
                    " IntIdArchivo = @IntIdArchivo ");
                var found = id.IsNullOrEmptyOrWhiteSpace() ? new SearchResults() : (await dpCx.Files.QueryAsync<SearchResults>(query, new { IntIdArchivo = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region EvvaRexTags
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchTagsParms(DapperContext context, string className, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            return GetSearchTagsParms(context, EvvaRexTagsGroups.None, className, callBack, asynCallBack, asynSenderCallBack, sender);
        }
        /// <summary>
        /// Group overload with no class name.
        /// </summary>
        public static IEasySearchParms GetSearchTagsParms(DapperContext context, EvvaRexTagsGroups grupo, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            return GetSearchTagsParms(context, grupo, null, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        /// <summary>
        /// Tag search over EvvaRex_Tags: typed text is matched against Searchkey, the list shows
        /// NombreTag, and codes are resolved by SearchTagByCode.
        /// </summary>
        public static IEasySearchParms GetSearchTagsParms(DapperContext context, EvvaRexTagsGroups grupo, string className, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "NombreTag",
                KeyField = "IdTag",
                SearchField = "Searchkey",
                SearchType = typeof(EvvaRex_Tags),
                WhereAdicional = GetTagsWhere(),
                AllowSearchByCode = true,
                SearchByCode = new Func<IEasySearchParms, string, Task<SearchResults>>(SearchTagByCode),
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;

            // A class name takes precedence over the group and limits tags to the groups linked to
            // that table. Quotes are doubled so the name stays one SQL literal; "O'Brien" becomes
            // 'O''Brien'.
            string GetTagsWhere()
            {
                if (!className.IsNullOrEmptyOrWhiteSpace())
                {
                    return "IdGrupoTag in ( select Grupo    from EvvaRex_Tags_GruposEntidad    where IdEntidad in (select Id                            from EvvaRex_Tags_EntidadesEtiquetables                            where Tabla = '" + className.Replace("'", "''") + "'))";
                }
                // A group whose integer value is 0 adds no filter; any other value restricts
                // IdGrupoTag to it.
                return (int)grupo == 0 ? string.Empty : $" IdGrupoTag = {(int)grupo} ";
            }
        }


        /// <summary>
        /// metodo que se encarga de buscar un tag
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        private static async Task<SearchResults> SearchTagByCode(IEasySearchParms parms, string filter)
        {
            using (var dpCx = ((DapperContext)parms.Context).Clone())
            {
                var predicate = $" Codigo = @Codigo ";
                var found = (await dpCx.QueryAsync<SearchResults>(GetSearchQuery(parms, predicate), new { Codigo = filter })).FirstOrDefault();
                return found;
            }
        }

        /// <summary>
        /// Binds to the group overload with no class name; an id of 0 returns an empty result.
        /// </summary>
        public static async Task<SearchResults> GetTagById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchTagsParms(context, EvvaRexTagsGroups.None, null, null, null, null), " IdTag = @Id ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion
        #region Modulos
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchcModuleParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "NombreCorto",
                KeyField = "IntIdModulo",
                SearchField = "NombreCorto",
                SearchType = typeof(Merlin_Modulos),
                WhereAdicional = string.Empty,
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            return myParms;
        }



        /// <summary>
        /// Busca el modulo que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetModuloById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchcModuleParms(context, null, null), " IntIdModulo = @Id ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }

        /// <summary>
        /// Text forms of the module lists. GetModulosAceptanNotasCr refreshes them each time it
        /// returns a list.
        /// </summary>
        private static string SModulosVentasAceptanNotaCrDb { get; set; }
        private static string SModulosComprasAceptanNotaCrDb { get; set; }
        /// <summary>
        /// Process-wide caches, filled on the first request for each side and never reloaded
        /// afterwards.
        /// </summary>
        private static List<int> ModulosAceptanNotasVentas { get; set; }
        private static List<int> ModulosAceptanNotasCompras { get; set; }

        /// <summary>
        /// devuelve los modulos que aceptan notas credito / debito para el modulo indicado.
        /// </summary>
        /// <param name="module"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<int>> GetModulosAceptanNotasCr(Modules module, DapperContext context)
        {
            List<int> aceptan = null;
            using (var dPcx = context.Clone())
            {
                if (ModulosNotasCrDbCompras.Contains(module))
                {
                    // The first purchases-side request loads the list; later calls reuse it
                    // without querying.
                    if (ModulosAceptanNotasCompras == null)
                    {
                        var cmd = "select IntIdModulo    from Merlin_Modulos    where BitAceptaNotasCrDb = 1        and BitAplicaCompras = 1";
                        ModulosAceptanNotasCompras = (await dPcx.QueryAsync<int>(cmd, null)).ToList();
                    }
                    aceptan = ModulosAceptanNotasCompras;
                    SModulosComprasAceptanNotaCrDb = aceptan.NumberListToString(",");
                }
                else if (ModulosNotasCrDbVentas.Contains(module))
                {
                    // Same lazy load for the sales side, cached separately from purchases.
                    if (ModulosAceptanNotasVentas == null)
                    {
                        var cmd = "select *    from Merlin_Modulos    where BitAceptaNotasCrDb = 1        and BitAplicaVentas = 1";
                        ModulosAceptanNotasVentas = (await dPcx.QueryAsync<int>(cmd, null)).ToList();
                    }
                    aceptan = ModulosAceptanNotasVentas;
                    SModulosVentasAceptanNotaCrDb = aceptan.NumberListToString(",");
                }
                return aceptan;
            }
        }
        #endregion

        #region TipoIdentificacion
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchTipoIdentificacionParms(DapperContext context, Func<SearchResults, object, bool> callBack
                                                                    , Func<SearchResults, object, Task<bool>> asynCallBack
                                                                    , Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionTipoIdentificacion",
                KeyField = "IntIdTipoIdentificacion",
                SearchField = "StrDescripcionTipoIdentificacion",
                SearchType = typeof(Merlin_Terceros_Tipos_De_Identificacion),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }




        /// <summary>
        /// Busca el tipo de identificacion que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetTipoIdentificacionById(int id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchTipoIdentificacionParms(context, null, null, null, null),
                    " IntIdTipoIdentificacion = @IntIdTipoIdentificacion ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdTipoIdentificacion = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region ZonasSectores

        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchZonaSectorParms(DapperContext context, Func<SearchResults, object, bool> callBack
                                                            , Func<SearchResults, object, Task<bool>> asynCallBack
                                                            , Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreSector",
                KeyField = "NumIdSector",
                SearchField = "StrNombreSector",
                SearchType = typeof(Merlin_Sectores),
                WhereAdicional = "",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }

        /// <summary>
        /// Busca el sector que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetZonaSectorById(decimal id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchZonaSectorParms(context, null, null, null, null),
                    " NumIdSector = @NumIdSector ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { NumIdSector = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        #region Sedes
        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchSedeParms(DapperContext context, Func<SearchResults, object, bool> callBack, Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {
            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "Descripcion",
                KeyField = "Id",
                SearchField = "Descripcion",
                SearchType = typeof(EvvaRex_Sedes),
                WhereAdicional = string.Empty,
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }




        /// <summary>
        /// Busca cualquier Sede que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetSedeById(int? id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchSedeParms(context, null, null, null, null), " Id = @Id ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }

        #endregion
        #region ParametrosEmpresa

        /// <summary>
        /// devuelve los parametros necesarios para la busqueda.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static IEasySearchParms GetSearchParametrosEmpresaParms(ParametrosFlexGrupo grupo, DapperContext context, Func<SearchResults, object, bool> callBack
                                                            , Func<SearchResults, object, Task<bool>> asynCallBack, Func<object, SearchResults, object, Task<bool>> asynSenderCallBack, object sender)
        {

            var myParms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcion",
                KeyField = "StrNombreParametro",
                OrderBy = "IntIdGrupoParametros,Intorden",
                SearchField = "StrDescripcion",
                SearchType = typeof(Merlin_parametrosEmpresa_Flex),
                WhereAdicional = (int)grupo == (int)ParametrosFlexGrupo.Todos ? string.Empty
                                                                    : $" IntIdGrupoParametros = {(int)grupo} ",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
            };
            return myParms;
        }

        /// <summary>
        /// Busca el parametro de empresa que coincida con el id especificado.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<SearchResults> GetParametroEmpresaById(string id, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var query = GetSearchQuery(GetSearchParametrosEmpresaParms(ParametrosFlexGrupo.Todos, context, null, null, null, null),
                    " Id = @Id ");
                var found = id.IsNullOrEmptyOrWhiteSpace() ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion

        /// <summary>
        /// Lookup strategy chosen by IdentificarEuristica from the code's length; Ninguna is
        /// handled like a barcode in SearchItemByCode.
        /// </summary>
        private enum EuristicaBusquedaItem
        {
            Ninguna = 0,
            Item = 1,
            Referencia = 2,
            CodBarras = 3,
        }

        /// <summary>
        /// How GetItemTipoItemWhere asks ProcesarTipoDeItem to render a type: IntTipoEspecialItem
        /// comparison, flag column, or no condition.
        /// </summary>
        private enum ModoProceso
        {
            ProductoServicio = 0,
            Booleano = 1,
            Todos = 2,
        }
    }
}
