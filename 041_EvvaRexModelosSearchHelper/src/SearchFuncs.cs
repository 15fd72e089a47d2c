/*
 * Builds and runs the SQL behind the lookup controls. Each entity region pairs a factory that
 * fills an EasySearchBase with a table (from the CLR type's Name), key, display and search
 * columns, an optional fixed WhereAdicional and callbacks, with a ById method that fetches one row
 * through GetSearchQuery. Buscar turns typed text into parameterised LIKE terms joined with and,
 * adds WhereAdicional and returns at most MaxResults rows. SearchPersonByCode and SearchItemByCode
 * resolve exact codes instead. Query methods run on a CloneOrDefault clone disposed by a using
 * block, except SearchByCodBarras, which uses the context it receives. The static module lists for
 * credit and debit notes are the only shared state.
 */
using Dapper;
using EvvaRex.Common;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Imagenes;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.SearchHelper
{
    public static class SearchFuncs
    {

        /// <summary>
        /// Classification of a typed item code that decides which column SearchItemByCode tries
        /// first. IdentificarEuristica picks the value from the trimmed length and whether the text
        /// is all digits.
        /// </summary>
        private enum EuristicaBusquedaItem
        {

            /// <summary>
            /// Returned when the trimmed length falls outside every range, that is zero characters
            /// or more than 25. SearchItemByCode still runs a barcode lookup for it.
            /// </summary>
            Ninguna = 0,
            Item = 1,
            Referencia = 2,
            CodBarras = 3
        }

        /// <summary>
        /// Tells ProcesarTipoDeItem how to turn one TipoDeItem into a SQL condition.
        /// GetItemTipoItemWhere picks the mode per item type.
        /// </summary>
        private enum ModoProceso
        {
            /// <summary>
            /// The condition compares IntTipoEspecialItem with the enum's numeric value and leaves
            /// out tax items.
            /// </summary>
            ProductoServicio = 0,
            /// <summary>
            /// Each item type maps to its own flag column, or to a small fixed combination of
            /// flags.
            /// </summary>
            Booleano = 1,
            /// <summary>
            /// Yields an empty condition, so the type adds no restriction.
            /// </summary>
            Todos = 2
        }

        /// <summary>
        /// Inclusive length bounds on the trimmed code. IdentificarEuristica tests item, then
        /// reference, then barcode. Because the item and reference ranges overlap, a non-numeric
        /// code of 1 to 15 characters becomes a reference. Only codes of 16 to 25 characters reach
        /// the barcode class directly.
        /// </summary>
        private static int minCharsItem = 1;
        private static int maxCharsItem = 15;
        /// <summary>
        /// Barcode bounds start at 1 but are reached only after the item and reference tests fail,
        /// so in practice they cover lengths 16 to 25.
        /// </summary>
        private static int minCharsCodB = 1;
        private static int maxCharsCodB = 25;
        private static int minCharsRefe = 1;
        private static int maxCharsRefe = 15;


        /// <summary>
        /// Modules whose note lookups use the sales list of Merlin_Modulos.
        /// GetModulosAceptanNotasCr checks the purchase group below first, and a module in neither
        /// group gets null.
        /// </summary>
        private static Shared.Enums.Modules[] ModulosNotasCrDbVentas = { Shared.Enums.Modules.Ventas,
                                                                         Shared.Enums.Modules.ServiciosParaLaSalud_Facturacion,
                                                                         Shared.Enums.Modules.Prestamos,
                                                                         Shared.Enums.Modules.CobroPagoRapido,
                                                                         Shared.Enums.Modules.AppCobros,
                                                                         Shared.Enums.Modules.AppVentas,
                                                                         Modules.Cartera};
        /// <summary>
        /// Modules whose note lookups use the purchase list (BitAplicaCompras = 1).
        /// </summary>
        private static Shared.Enums.Modules[] ModulosNotasCrDbCompras = { Shared.Enums.Modules.Compras,
                                                                          Shared.Enums.Modules.PagosRapidos,
                                                                          Shared.Enums.Modules.AppPagos};
        private static string SModulosVentasAceptanNotaCrDb { get; set; }
        private static string SModulosComprasAceptanNotaCrDb { get; set; }
        /// <summary>
        /// Caches filled by GetModulosAceptanNotasCr the first time each group is asked for. Null
        /// means not loaded yet. The fields are static, so once loaded a list is reused by every
        /// later call whatever context that call passes.
        /// </summary>
        private static List<int> ModulosAceptanNotasVentas { get; set; }
        private static List<int> ModulosAceptanNotasCompras { get; set; }

        #region Info de Cara a los Controles
        /// <summary>
        /// Entry point for free text typed in a lookup control. It decides whether the text is
        /// worth a query, and either splits it into words for the array overload or lists the whole
        /// table.
        /// </summary>
        public static async Task<List<SearchResults>> Buscar(IEasySearchParms MyParms, string filtro, string aditionalFieldName, DapperContext context)
        {
            // A query runs only for text of five or more characters, or text that contains a
            // space. "abc" gives no query, while "ab c" and "abcde" do. This keeps single short
            // fragments from scanning the table.
            if (!filtro.IsNullOrEmptyOrWhiteSpace() && (filtro.Length >= 5 || filtro.Contains(" ")))
            {
                // Splitting on spaces with RemoveEmptyEntries turns "  ana   perez " into ["ana",
                // "perez"]. Each word must then match separately, in any order.
                var filtros = filtro.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                return await Buscar(MyParms, filtros, aditionalFieldName, context);
            }

            // A lone underscore is the request for every row. It goes to GetAll, which has no TOP
            // and no where clause.
            if (filtro == "_")
                return await GetAll(MyParms, new string[0], aditionalFieldName, context);

            // Any other short input returns an empty list rather than null, so callers can tell
            // "not searched" from a failed query, which yields null.
            return new List<SearchResults>();

        }

        /// <summary>
        /// Lists every row of parms.SearchType's table as Key/DisplayField pairs, ordered by the
        /// display column. It ignores WhereAdicional and MaxResults. The Filtros argument does not
        /// take part in the SQL.
        /// </summary>
        public static async Task<List<SearchResults>> GetAll(IEasySearchParms parms, string[] Filtros, string aditionalFieldName, DapperContext context)
        {
            var TmpList = new List<SearchResults>();

            try
            {
                string Predicado = string.Empty;
                using (DapperContext dapContext = context.CloneOrDefault())
                {
                    // The extra column comes from parms.AditionalFieldName and is aliased
                    // AditionalField so Dapper can map it onto SearchResults. When no name is set,
                    // the select list has just Key and DisplayField.
                    var aditionalField = (parms.AditionalFieldName.IsNullOrEmptyOrWhiteSpace() ? "" : ", " + parms.AditionalFieldName + " as AditionalField ");
                    var displayField = (string.IsNullOrEmpty(parms.DisplayField) ? parms.SearchField : parms.DisplayField);

                    // The table name is the CLR type's simple Name. Each SearchType class must
                    // therefore be named exactly like the table or view it reads.
                    var command =
                    "  select " + parms.KeyField + " as [Key] , " + displayField + " as DisplayField " + aditionalField +
                    "      from " + parms.SearchType.Name +
                    "       order by " + displayField;

                    // Dapper maps the [Key], DisplayField and optional AditionalField columns by
                    // name onto SearchResults.
                    var result = (await dapContext.Cx.QueryAsync<SearchResults>(command)).ToList();
                    return result;
                }

            }
            catch (Exception)
            {
            }

            // Reached only when the query throws, because the catch block discards the exception.
            // Callers see null, not an exception.
            return null;
        }
        /// <summary>
        /// Builds one LIKE condition per word and joins them with and, so every word must appear
        /// somewhere in SearchField. It adds the entity's WhereAdicional and runs the query through
        /// GetSearchQuery. It returns null if anything throws.
        /// </summary>
        public static async Task<List<SearchResults>> Buscar(IEasySearchParms MyParms, string[] Filtros, string aditionalFieldName, DapperContext context)
        {
            var TmpList = new List<SearchResults>();

            try
            {
                string Predicado = string.Empty;
                // Latin1_General_CI_AI is a case- and accent-insensitive SQL Server collation.
                // "jose" therefore matches "José" regardless of the column's own collation.
                var Collation = "COLLATE Latin1_General_CI_AI";
                var parametros = new DynamicParameters();
                int indice = 0;

                // Each non-blank word becomes its own parameter. The user text never enters the
                // SQL string; only the parameter names do.
                foreach (string filtro in Filtros)
                {
                    if (!string.IsNullOrEmpty(filtro.Trim()))
                    {
                        // The index grows only for words that are kept. ["ana", "  ", "paz"]
                        // yields @filtro0 and @filtro1 with no gap.
                        var nombreParametro = "@filtro" + indice++;
                        // Wrapping each word in % makes it a contains-match. "ana" becomes the
                        // value "%ana%".
                        parametros.Add(nombreParametro, "%" + filtro + "%");

                        // For ["ana", "paz"] on StrSearchKey the predicate reads " StrSearchKey
                        // like @filtro0 COLLATE ... and StrSearchKey like @filtro1 COLLATE ...".
                        // The first word has no leading and.
                        if (string.IsNullOrEmpty(Predicado))
                            Predicado = string.Format(" {0} like {1} {2}", MyParms.SearchField, nombreParametro, Collation);
                        else
                            Predicado += string.Format(" and {0} like {1} {2}", MyParms.SearchField, nombreParametro, Collation);
                    }
                }
                // The entity filter and the word predicate each get their own parentheses. An or
                // inside WhereAdicional, such as the person role filter "BitCliente = 1 or
                // BitProveedor = 1", then cannot escape and override the word conditions.
                if (!MyParms.WhereAdicional.IsNullOrEmptyOrWhiteSpace())
                    Predicado = string.Format(" ({0}) and ({1}) ", MyParms.WhereAdicional, Predicado);

                // The query runs on a clone of the caller's context, disposed when the using block
                // ends.
                using (DapperContext dapContext = context.CloneOrDefault())
                {
                    var displayField = (string.IsNullOrEmpty(MyParms.DisplayField) ? MyParms.SearchField : MyParms.DisplayField); //La definición de los input de easy se hace en el método GetSearchItemParms

                    // GetSearchQuery adds the TOP limit and the ordering. The parameters collected
                    // above travel alongside the command.
                    var command = GetSearchQuery(MyParms, Predicado);
                    var result = (await dapContext.Cx.QueryAsync<SearchResults>(command, parametros)).ToList();
                    return result;
                }

            }
            catch (Exception)
            {
            }

            // Like GetAll, an exception anywhere above ends here as a null result.
            return null;
        }

        /// <summary>
        /// Shared SQL template for every bounded search. It selects at most MaxResults rows of key,
        /// display and optional extra column from the SearchType table, filtered by the given
        /// predicate and ordered by the display column. It does not read WhereAdicional. Callers
        /// that need that filter fold it into the predicate first, as Buscar does, so the ById and
        /// code lookups match on their own predicate alone.
        /// </summary>
        public static string GetSearchQuery(IEasySearchParms parms, string predicate)
        {
            var aditionalField = (parms.AditionalFieldName.IsNullOrEmptyOrWhiteSpace() ? "" : ", " + parms.AditionalFieldName + " as AditionalField ");
            var displayField = (string.IsNullOrEmpty(parms.DisplayField) ? parms.SearchField : parms.DisplayField);
            // MaxResults is interpolated straight into the text as TOP n. It must be a positive
            // integer for the statement to be valid.
            var top = $" Top {parms.MaxResults} ";

            // For the currency search with MaxResults 50 and predicate "IntIdMoneda =
            // @IntIdMoneda", the result is roughly "select Top 50 IntIdMoneda as [Key],
            // StrNombreMoneda as DisplayField from Merlin_Monedas where IntIdMoneda = @IntIdMoneda
            // order by StrNombreMoneda". KEY is a reserved word in T-SQL, hence the brackets.
            var command =
                "  select " + top + " " + parms.KeyField + " as [Key] , " + displayField + " as DisplayField " + aditionalField +
                "      from " + parms.SearchType.Name +
                "       where " + predicate +
                "       order by " + displayField;

            return command;
        }

        #region Terceros
        /// <summary>
        /// Person search over Merlin_Contratos. It searches and displays StrSearchKey and keys on
        /// NumIdContrato. WhereAdicional holds the OR of the role flags from GetPersonRolFilter.
        /// Exact codes typed by the user go to SearchPersonByCode.
        /// </summary>
        public static IEasySearchParms GetSearchPersonParms(DapperContext context, RolDelTercero[] rols, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            // A null or empty role array produces an empty WhereAdicional, which Buscar skips, so
            // every contract is searchable.
            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrSearchKey",
                Asset = Imagenes.IMG_TerceroHombreMujer,
                KeyField = "NumIdContrato",
                SearchField = "StrSearchKey",
                WhereAdicional = GetPersonRolFilter(rols),
                SearchType = typeof(Merlin_Contratos),
                AllowSearchByCode = true,
                SearchByCode = SearchPersonByCode,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };

            return parms;
        }

        /// <summary>
        /// Turns roles into an OR of flag conditions on the contract row, so a person matches when
        /// they hold any of the requested roles. Roles that have no flag column add nothing.
        /// </summary>
        public static string GetPersonRolFilter(RolDelTercero[] roles)
        {
            // A null array is treated as empty, and the result is then an empty string.
            roles = roles ?? new RolDelTercero[] { };
            string filtro = string.Empty;

            foreach (RolDelTercero rol in roles)
            {
                string campo = string.Empty;

                // Ninguno, Prospecto, Director, Analista and Funcionario leave campo empty. The
                // default branch does the same for any other value, so those roles never restrict
                // the search.
                switch (rol)
                {
                    case RolDelTercero.Ninguno:
                    case RolDelTercero.Prospecto:
                    case RolDelTercero.Director:
                    case RolDelTercero.Analista:
                        break;
                    case RolDelTercero.Empleado:
                        campo = "BitEmpleado = 1";
                        break;
                    case RolDelTercero.Vendedor:
                        campo = "BitVendedor = 1";
                        break;
                    case RolDelTercero.Funcionario:
                        break;
                    case RolDelTercero.Paciente:
                        campo = "BitPaciente = 1";
                        break;
                    case RolDelTercero.Aseguradora:
                        campo = "BitAseguradora = 1";
                        break;
                    case RolDelTercero.Cliente:
                        campo = "BitCliente = 1";
                        break;
                    case RolDelTercero.Proveedor:
                        campo = "BitProveedor = 1";
                        break;
                    default:
                        campo = string.Empty;
                        break;
                }

                // The first non-empty condition is written bare, and later ones are prefixed with
                // " or ". [Prospecto, Cliente, Proveedor] gives "BitCliente = 1 or BitProveedor =
                // 1". Repeating a role repeats its term, which does not change the result.
                filtro += filtro.IsNullOrEmptyOrWhiteSpace() ? campo.IsNullOrEmptyOrWhiteSpace() ? string.Empty : campo : campo.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " or " + campo;
            }

            return filtro;
        }

        /// <summary>
        /// Resolves a code typed into the person control to one contract. It tries the tax id (NIT)
        /// first and falls back to the contract id only for numeric input. It returns null when
        /// neither matches.
        /// </summary>
        public static async Task<SearchResults> SearchPersonByCode(IEasySearchParms parms, string filter)
        {
            using (DapperContext dpCx = parms.Context.CloneOrDefault())
            {
                //Primero buscamos por el Nit
                var predicado = " StrNitUsuario = @StrNitUsuario ";
                // The NIT test is an exact equality, not a LIKE. Only the first row is kept if
                // several contracts share the NIT.
                var found = (await dpCx.QueryAsync<SearchResults>(GetSearchQuery(parms, predicado), new { StrNitUsuario = filter })).FirstOrDefault();
                //Si no encontramos nada y el filtro es numérico, buscamos por el id
                if (found == null && filter.IsNumericString())
                {
                    // Reached only when the NIT found nothing and the text is numeric. It is
                    // parsed as decimal because NumIdContrato is compared as a number, so "00123"
                    // finds contract 123.
                    predicado = " NumIdContrato = @NumIdContrato ";
                    found = (await dpCx.QueryAsync<SearchResults>(GetSearchQuery(parms, predicado), new { NumIdContrato = decimal.Parse(filter) })).FirstOrDefault();
                }

                return found;
            }
        }

        /// <summary>
        /// Fetches the display row for one contract id. The parms are built with no roles or
        /// callbacks, only to reuse the column and table names.
        /// </summary>
        public static async Task<SearchResults> GetSearhPersonById(decimal? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                // The id is passed as is, without the null guard the other ById helpers use, so
                // the outcome for a null id rests on how the database compares NULL.
                string query = GetSearchQuery(GetSearchPersonParms(context, null, null, null), $" NumIdContrato = @NumIdContrato ");
                var found = (await dpCx.QueryAsync<SearchResults>(query, new { NumIdContrato = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion Terceros
        #region TipoDocumento
        /// <summary>
        /// Document type lookup over Merlin_TiposDocumentos by StrNombreDocumento, keyed on
        /// IntIdDocumento. No code search and no fixed filter.
        /// </summary>
        public static IEasySearchParms GetSearchTipoDocumentoParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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

            return parms;
        }

        /// <summary>
        /// The ById pattern shared by the lookups below. It rebuilds the entity's parms without
        /// callbacks, asks GetSearchQuery for the row whose key equals the parameter, and returns
        /// the first match or null.
        /// </summary>
        public static async Task<SearchResults> GetTipoDocumentoById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchTipoDocumentoParms(context, null, null), $" IntIdDocumento = @IntIdDocumento ");
                // A null id returns an empty SearchResults object, not null. Callers therefore get
                // null only when a real id has no row.
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdDocumento = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion TipoDocumento
        #region ListaPrecios
        /// <summary>
        /// Price list lookup over Merlin_ListasPrecios by StrNombreLista, keyed on IntIdLista.
        /// </summary>
        public static IEasySearchParms GetSearchListaPreciosParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreLista",
                KeyField = "IntIdLista",
                SearchField = "StrNombreLista",
                SearchType = typeof(Merlin_ListasPrecios),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };

            return parms;
        }

        /// <summary>
        /// Same ById pattern: a null id gives an empty result, and an unknown id gives null.
        /// </summary>
        public static async Task<SearchResults> GetListaPreciosById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchListaPreciosParms(context, null, null), $" IntIdLista = @IntIdLista ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdLista = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion ListaPrecios
        #region ConceptoTransaccional
        /// <summary>
        /// Lookup of transactional concepts by their description, keyed on
        /// IntIdConceptoTransaccional.
        /// </summary>
        public static IEasySearchParms GetSearchConceptoTransaccionalParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionConceptoTransaccional",
                KeyField = "IntIdConceptoTransaccional",
                SearchField = "StrDescripcionConceptoTransaccional",
                SearchType = typeof(Merlin_ConceptosTransaccionales),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };

            return parms;
        }

        /// <summary>
        /// Same ById pattern over Merlin_ConceptosTransaccionales.
        /// </summary>
        public static async Task<SearchResults> GetConceptoTransaccionalById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchConceptoTransaccionalParms(context, null, null), $" IntIdConceptoTransaccional = @IntIdConceptoTransaccional ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdConceptoTransaccional = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion ConceptoTransaccional
        #region Moneda
        /// <summary>
        /// Currency lookup over Merlin_Monedas by StrNombreMoneda, keyed on IntIdMoneda.
        /// </summary>
        public static IEasySearchParms GetSearchMonedaParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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

            return parms;
        }

        /// <summary>
        /// Same ById pattern; a null id yields an empty SearchResults.
        /// </summary>
        public static async Task<SearchResults> GetMonedaById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchMonedaParms(context, null, null), $" IntIdMoneda = @IntIdMoneda ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdMoneda = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion Moneda
        #region TipoMovInventario
        /// <summary>
        /// Inventory movement type lookup over Merlin_INV_TipoMovimiento by its description, keyed
        /// on IntIdMovimientoInv.
        /// </summary>
        public static IEasySearchParms GetSearchTipoMovInvParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionMovimientoInv",
                KeyField = "IntIdMovimientoInv",
                SearchField = "StrDescripcionMovimientoInv",
                SearchType = typeof(Merlin_INV_TipoMovimiento),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };

            return parms;
        }

        /// <summary>
        /// Same ById pattern for inventory movement types.
        /// </summary>
        public static async Task<SearchResults> GetTipoMovInvById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchTipoMovInvParms(context, null, null), $" IntIdMovimientoInv = @IntIdMovimientoInv ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdMovimientoInv = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion TipoMovInventario
        #region CajaBanco
        /// <summary>
        /// Cash box and bank lookup over Merlin_cajas by StrNombreCaja, keyed on IntIdCaja.
        /// </summary>
        public static IEasySearchParms GetSearchCajaBancoParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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

            return parms;
        }

        /// <summary>
        /// Same ById pattern for cash boxes and banks.
        /// </summary>
        public static async Task<SearchResults> GetCajaById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchCajaBancoParms(context, null, null), $" IntIdCaja = @IntIdCaja ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdCaja = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion CajaBanco
        #region MediosPago
        /// <summary>
        /// Payment method lookup over Merlin_MediosPago. The key column is spelled IntIdmedioPago,
        /// and the ById query below uses that same spelling.
        /// </summary>
        public static IEasySearchParms GetSearchMediosPagoParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionMedioPago",
                KeyField = "IntIdmedioPago",
                SearchField = "StrDescripcionMedioPago",
                SearchType = typeof(Merlin_MediosPago),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };

            return parms;
        }

        public static async Task<SearchResults> GetMedioPagoById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchMediosPagoParms(context, null, null), $" IntIdmedioPago = @IntIdmedioPago ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdmedioPago = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion MediosPago
        #region Bodegas
        /// <summary>
        /// Warehouse lookup over Merlin_INV_Bodegas by StrNombreBodega, keyed on IntIdBodega.
        /// </summary>
        public static IEasySearchParms GetSearchBodegaParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrNombreBodega",
                KeyField = "IntIdBodega",
                SearchField = "StrNombreBodega",
                SearchType = typeof(Merlin_INV_Bodegas),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };

            return parms;
        }

        /// <summary>
        /// Same ById pattern for warehouses.
        /// </summary>
        public static async Task<SearchResults> GetBodegaById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchBodegaParms(context, null, null), $" IntIdBodega = @IntIdBodega ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdBodega = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion Bodegas
        #region Documentos GLOBAL
        /// <summary>
        ///     Busca en Merlin_MovimientoDocumentosFacturacion_Enc
        /// </summary>
        /// <param name="context"></param>
        /// <param name="module"></param>
        /// <param name="callBack"></param>
        /// <param name="asynCallBack"></param>
        public static IEasySearchParms GetSearchDocumentByModuleParms(DapperContext context, Modules module, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {

            // StrIdDocumento serves as key, display and search column at once, so the user
            // searches and sees the document identifier itself.
            var parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrIdDocumento",
                KeyField = "StrIdDocumento",
                SearchField = "StrIdDocumento",
                SearchType = typeof(Merlin_MovimientoDocumentosFacturacion_Enc),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };
            // Sets WhereAdicional after construction, so the module restriction replaces anything
            // set in the initializer.
            AsignarModuloABusquedaDocumentos(parms, module);
            return parms;
        }

        /// <summary>
        ///     Filtra por el IntIdModulo == module
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="module"></param>
        public static void AsignarModuloABusquedaDocumentos(IEasySearchParms parms, Modules module)
        {
            // Modules.Ninguno clears the filter and searches documents of every module. Any other
            // module becomes " IntIdModulo = n ", with n the enum's numeric value written into the
            // text.
            parms.WhereAdicional = module == Modules.Ninguno ? "" : string.Format(" IntIdModulo = {0} ", (int)module);
        }

        /// <summary>
        ///     Access to Merlin_Modulos Database View
        /// </summary>
        /// <param name="module"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<int>> GetModulosAceptanNotasCr(Modules module, DapperContext context)
        {
            // Stays null when the module belongs to neither note group. Callers then receive null
            // rather than an empty list.
            List<int> aceptan = null;
            using (var dPcx = context.CloneOrDefault())
            {
                // Purchase-side modules are checked first. The two arrays share no module, so the
                // order matters only if one is later added to both.
                if (ModulosNotasCrDbCompras.Contains(module))
                {
                    // The database is queried only while the cache is null. Later calls return the
                    // same List instance, so a caller that modifies it changes what everyone gets
                    // afterwards.
                    if (ModulosAceptanNotasCompras == null)
                    {
                        var cmd = "select IntIdModulo " +
                                   "   from Merlin_Modulos " +
                                   "   where BitAceptaNotasCrDb = 1 " +
                                   "       and BitAplicaCompras = 1";
                        // Reads the ids of modules flagged to accept credit or debit notes that
                        // also apply to purchases.
                        ModulosAceptanNotasCompras = (await dPcx.QueryAsync<int>(cmd)).ToList();
                    }
                    aceptan = ModulosAceptanNotasCompras;
                    // Also keeps a text form of the list in a static property.
                    SModulosComprasAceptanNotaCrDb = ListHelper.NumberListToString(aceptan);
                }
                else if (ModulosNotasCrDbVentas.Contains(module))
                {
                    // Same load-once logic for sales-side modules, with BitAplicaVentas in place
                    // of BitAplicaCompras.
                    if (ModulosAceptanNotasVentas == null)
                    {
                        var cmd = "select * " +
                                  "   from Merlin_Modulos " +
                                  "   where BitAceptaNotasCrDb = 1 " +
                                  "       and BitAplicaVentas = 1";
                        ModulosAceptanNotasVentas = (await dPcx.QueryAsync<int>(cmd)).ToList();
                    }
                    aceptan = ModulosAceptanNotasVentas;
                    SModulosVentasAceptanNotaCrDb = ListHelper.NumberListToString(aceptan);
                }
            }
            return aceptan;
        }

        /// <summary>
        /// Search for the documents a credit or debit note can be based on. It keeps documents of
        /// the given contract whose module is one of those that accept notes for the module's
        /// group.
        /// </summary>
        public static async Task<IEasySearchParms> GetSearchDocumentBaseNotaByModuleParms(DapperContext context, Modules module, decimal idTercero, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            // Loads, or reuses, the cached module list for the sales or purchase group.
            var modulosQueAceptanNotas = await GetModulosAceptanNotasCr(module, context);
            var lista = modulosQueAceptanNotas.NumberListToString();

            var search = GetSearchDocumentByModuleParms(context, module, callBack, asynCallBack);
            // This overwrites the single-module filter set by GetSearchDocumentByModuleParms. G0
            // writes the decimal in general format without grouping, so contract 900123 becomes
            // "NumIdContrato = 900123". When the list text is null it falls back to "0", which
            // keeps the in (...) clause complete.
            search.WhereAdicional = $" NumIdContrato = {idTercero.ToString("G0")} and IntIdModulo in ({lista ?? "0"})";

            return search;
        }

        /// <summary>
        /// Looks up one document by StrIdDocumento across all modules. It uses the document parms
        /// only for their table and columns.
        /// </summary>
        public static async Task<SearchResults> GetDocumentById(string id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                var parms = GetSearchDocumentByModuleParms(context, Modules.Ninguno, null, null);
                // Clearing WhereAdicional makes explicit that no module filter applies.
                // GetSearchQuery does not read it in any case.
                parms.WhereAdicional = null;
                string query = GetSearchQuery(parms, $" StrIdDocumento = @StrIdDocumento ");
                // A null id yields an empty SearchResults; an unknown id yields null.
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { StrIdDocumento = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion Documentos
        #region Items
        /// <summary>
        /// Convenience overload: a single item type and no tags. It forwards to the full overload.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, TipoDeItem tipoDeItem, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, null, new List<TipoDeItem>() { tipoDeItem }, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        /// <summary>
        /// Convenience overload: a single tag and no type restriction.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, EvvaRexTags tag, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, new List<EvvaRexTags>() { tag }, null, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        public static IEasySearchParms GetSearchItemParms(DapperContext context, List<TipoDeItem> tiposDeItem, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, null, tiposDeItem, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        public static IEasySearchParms GetSearchItemParms(DapperContext context, List<EvvaRexTags> tags, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, tags, null, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        public static IEasySearchParms GetSearchAllItemsParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender = null)
        {
            return GetSearchItemParms(context, null, new List<TipoDeItem>() { TipoDeItem.TodosSinFiltro }, callBack, asynCallBack, asynSenderCallBack, sender);
        }

        /// <summary>
        /// Builds the item search over Merlin_ConceptosFacturacion. Tag and type conditions are
        /// joined with and, wrapped in parentheses and followed by the active or inactive clause
        /// from FitlroItemActivo. Display is StrDescripcionConcepto, while matching uses
        /// StrSearchKey. Exact codes go to SearchItemByCode, and hovering uses a stored-procedure
        /// tooltip.
        /// </summary>
        public static IEasySearchParms GetSearchItemParms(DapperContext context, List<EvvaRexTags> tags, List<TipoDeItem> tiposDeItem, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender)
        {

            string TagsWhere = GetItemTagWhere(tags);
            string TipoItemWhere = GetItemTipoItemWhere(tiposDeItem);

            // A null type condition becomes empty, so the string concatenations below always work
            // on a string.
            string Where = TipoItemWhere ?? string.Empty;

            // With both parts present the result is "types and tags". If only one is present, that
            // one is used alone. With neither, the result stays blank.
            Where += Where.IsNullOrEmptyOrWhiteSpace() ? (TagsWhere.IsNullOrEmptyOrWhiteSpace() ? string.Empty : TagsWhere) : (TagsWhere.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " and " + TagsWhere + " ");
            Where = Where.IsNullOrEmptyOrWhiteSpace() ? " (1=1) " + FitlroItemActivo(tiposDeItem) + " " : " (" + Where + ") " + FitlroItemActivo(tiposDeItem) + " ";

            IEasySearchParms parms;

            // Asset and the sender callback pair are set only for items and a few other lookups.
            // Other entity factories leave them at their defaults.
            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcionConcepto",
                Asset = Imagenes.IMG_Item,
                KeyField = "NumIdConcepto",
                SearchField = "StrSearchKey",
                SearchType = typeof(Merlin_ConceptosFacturacion),
                AllowSearchByCode = true,
                SearchByCode = SearchItemByCode,
                WhereAdicional = Where,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender,
                GetToolTip = async r =>
                {
                    // The lambda captures the factory's context and clones it on each call. The
                    // tooltip therefore still works after the caller's own clone is disposed.
                    using (DapperContext dpCx = context.CloneOrDefault())
                    {
                        // The stored procedure returns one string per tooltip line for the hovered
                        // item. With no hovered row, no query runs and the tooltip is empty.
                        var data = r == null ? new List<string>() : (await dpCx.QueryAsync<string>("[dbo].[Merlin_TooltipItem] @NumIdConcepto", new { NumIdConcepto = r.Key })).ToList();
                        return new ObservableCollection<string>(data);
                    }
                }
            };

            return parms;
        }

        /// <summary>
        /// Resolves a code typed into the item control to one item. It picks a first lookup from
        /// the shape of the code and falls back to barcodes on any miss. The result is also written
        /// to parms.SelectedItem.
        /// </summary>
        public static async Task<SearchResults> SearchItemByCode(IEasySearchParms parms, string filtro)
        {
            using (DapperContext dpCx = parms.Context.CloneOrDefault())
            {
                // Examples: "12345" is Item; "ABC-12" is Reference; a 20-character text is
                // Barcode. A 13-digit EAN such as "7701234567890" counts as Item first, because it
                // is all digits and no longer than 15, and reaches the barcode lookup only through
                // the fallback below.
                var euristica = IdentificarEuristica(filtro);
                Merlin_ConceptosFacturacion concepto;
                SearchResults found = null;

                switch (euristica)
                {
                    case EuristicaBusquedaItem.Item:
                        // The parse is guarded by the all-digits test in IdentificarEuristica, and
                        // 15 digits fit easily in a decimal.
                        decimal item = decimal.Parse(filtro);
                        concepto = await dpCx.Select<Merlin_ConceptosFacturacion>().Where(item, nameof(concepto.NumIdConcepto)).FirstOrDefaultAsync();
                        found = concepto != null ? new SearchResults { Key = concepto.NumIdConcepto, DisplayField = concepto.StrDescripcionConcepto } : null;
                        break;
                    case EuristicaBusquedaItem.Referencia:
                        // Reference codes are compared for equality against StrItemCodigo.
                        concepto = await dpCx.Select<Merlin_ConceptosFacturacion>().Where(filtro, nameof(concepto.StrItemCodigo)).FirstOrDefaultAsync();
                        found = concepto != null ? new SearchResults { Key = concepto.NumIdConcepto, DisplayField = concepto.StrDescripcionConcepto } : null;
                        break;
                    case EuristicaBusquedaItem.CodBarras:
                        found = (await SearchByCodBarras(filtro, dpCx));
                        break;
                    case EuristicaBusquedaItem.Ninguna:
                    default:
                        found = (await SearchByCodBarras(filtro, dpCx));
                        break;
                }
                // Any miss so far ends with a barcode lookup. An unknown numeric id or reference
                // can still match a barcode.
                found = found ?? await SearchByCodBarras(filtro, dpCx);
                // Assigned even when nothing was found, so a failed lookup also clears the
                // previous selection on parms.
                parms.SelectedItem = found;
                return found;
            }
        }

        /// <summary>
        /// Finds an item by barcode. It checks the item's main StrCodBarras first, then the
        /// additional codes in Merlin_ConceptosFacturacion_Ean13, whose row points back to the item
        /// by NumidConcepto. It returns null when neither holds the code. It runs on the given
        /// context without cloning, so the caller owns its lifetime.
        /// </summary>
        public static async Task<SearchResults> SearchByCodBarras(string filtro, DapperContext context)
        {
            Merlin_ConceptosFacturacion cod = await context.Select<Merlin_ConceptosFacturacion>().Where(filtro, nameof(cod.StrCodBarras)).FirstOrDefaultAsync();

            if (cod == null)
            {
                // Only when the main barcode column has no match does the second table get
                // queried.
                Merlin_ConceptosFacturacion_Ean13 cod13 = await context.Select<Merlin_ConceptosFacturacion_Ean13>().Where(filtro, nameof(cod13.StrCodBarras)).FirstOrDefaultAsync();
                // The second step loads the item itself, so the result shows the item's current
                // description. If the link row points to an item that no longer exists, the result
                // is null.
                Merlin_ConceptosFacturacion item = cod13 == null ? null : await context.Select<Merlin_ConceptosFacturacion>().Where(cod13.NumidConcepto, nameof(item.NumIdConcepto)).FirstOrDefaultAsync();
                cod = item;
            }

            return cod != null ? new SearchResults { Key = cod.NumIdConcepto, DisplayField = cod.StrDescripcionConcepto } : null;
        }

        /// <summary>
        /// Classifies a code by trimmed length and content. Tests run in order, so the first
        /// matching range wins.
        /// </summary>
        private static EuristicaBusquedaItem IdentificarEuristica(string filtro)
        {
            // Length is measured after trimming, but the digit test below runs on the raw text. "
            // 123" therefore fails the test and is treated as a reference.
            int numChars = filtro.Trim().Length;
            // The anchored pattern requires the whole string to be digits. "12A" fails and falls
            // through to the reference test.
            if (numChars >= minCharsItem && numChars <= maxCharsItem && Regex.Match(filtro, @"(^\d+$)").Length > 0)
                return EuristicaBusquedaItem.Item;
            else if (numChars >= minCharsRefe && numChars <= maxCharsRefe)
                return EuristicaBusquedaItem.Referencia;
            else if (numChars >= minCharsCodB && numChars <= maxCharsCodB)
                return EuristicaBusquedaItem.CodBarras;
            else
                return EuristicaBusquedaItem.Ninguna;
        }

        /// <summary>
        /// Fetches one item's display row by NumIdConcepto. A null id gives an empty SearchResults.
        /// </summary>
        public static async Task<SearchResults> GetItemById(decimal? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                // Seven arguments select the full overload, with null tags and null types. The
                // type and tag filters only reach WhereAdicional, which this query does not use.
                string query = GetSearchQuery(GetSearchItemParms(context, null, null, null, null, null, null), $" NumIdConcepto = @NumIdConcepto ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { NumIdConcepto = id })).FirstOrDefault();
                return found;
            }
        }

        /// <summary>
        /// Builds a subquery limiting items to those labelled with any of the given tags in
        /// EvvaRex_Tags_EntidadesEtiquetadas. IdTipoEntidad = 1 selects item entities, and
        /// IdEntidad is cast to numeric to compare with NumIdConcepto.
        /// </summary>
        private static string GetItemTagWhere(List<EvvaRexTags> tags)
        {
            // Null means no tag restriction, and the empty result is then skipped by the caller.
            if (tags == null)
                return string.Empty;

            string aux = string.Empty;
            // Tag values are joined with commas. Tags with numeric values 3 and 5 give "IdTag in
            // (3,5)". They are enum integers, so only digits and commas reach the SQL.
            foreach (EvvaRexTags tag in tags)
            {
                if (string.IsNullOrEmpty(aux))
                    aux += ((int)tag).ToString().Trim();
                else
                    aux = aux + "," + ((int)tag).ToString().Trim();
            }
            string tagwhere = string.Format(" NumIdConcepto in("
                                            + "  select "
                                            + "  cast(IdEntidad as numeric) as NumIdConcepto "
                                            + "   from EvvaRex_Tags_EntidadesEtiquetadas "
                                            + "       where IdTipoEntidad = 1 "
                                            + "           and IdTag in ({0}))", aux);
            return tagwhere;
        }

        private static string GetItemTipoItemWhere(List<TipoDeItem> tipos)
        {
            ModoProceso Modo;
            string Where;

            if (tipos == null || tipos.Where(x => x == TipoDeItem.Todos).Count() > 0)
                return string.Empty;//No hace falta filtrar, se quiere cualquier item

            // Initial mode only. The switch below sets the mode for every type in turn.
            Modo = ModoProceso.Todos;//Filtro de ProductoServicio o de lo contrario el básico
            Where = null;
            foreach (TipoDeItem tipo in tipos)
            {
                // The four "Otros" types that are products or services use their numeric value
                // against IntTipoEspecialItem. Every other type gets its own flag column through
                // Booleano.
                switch (tipo)
                {
                    case TipoDeItem.OtrosMaterial_Insumo:
                        Modo = ModoProceso.ProductoServicio;
                        break;
                    case TipoDeItem.OtrosKit:
                        Modo = ModoProceso.ProductoServicio;
                        break;
                    case TipoDeItem.OtrosServicio:
                        Modo = ModoProceso.ProductoServicio;
                        break;
                    case TipoDeItem.OtrosEstado:
                        Modo = ModoProceso.ProductoServicio;
                        break;
                    case TipoDeItem.Todos:
                        Modo = ModoProceso.Todos;
                        break;
                    default:
                        Modo = ModoProceso.Booleano;
                        break;
                }
                // Types without a mapping come back as an empty string.
                string filtro = ProcesarTipoDeItem(tipo, Modo);
                // The first type's condition is taken as is, padded with spaces. Later conditions
                // are added with " or " and only when not blank. [Impuestos, Retenciones] gives "
                // BitEsImpuesto = 1  or (BitEsretencion = 1 and IntIdTipoRetencion is not null) ".
                Where += Where == null ? " " + filtro + " " : filtro.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " or " + filtro + " ";
            }

            return Where;
        }

        /// <summary>
        /// Maps one item type and mode to a SQL condition on the item row. An empty string means
        /// the type adds no condition.
        /// </summary>
        private static string ProcesarTipoDeItem(TipoDeItem tipo, ModoProceso Modo)
        {
            string where = "";

            switch (Modo)
            {
                // With OtrosKit the condition compares IntTipoEspecialItem to that enum's integer
                // value and also excludes rows flagged as taxes.
                case ModoProceso.ProductoServicio:
                    where = string.Format(@"(IntTipoEspecialItem = {0} and BitEsImpuesto = 0 )", (int)tipo);
                    break;

                case ModoProceso.Todos:
                    where = "";
                    break;

                case ModoProceso.Booleano:
                    // Each case tests a flag or a small combination. Gastos and
                    // Impuestos_Anticipos both require BitOtrosItms_Anticipos together with an
                    // income or an expense flag. Types with no case here leave the condition
                    // empty.
                    switch (tipo)
                    {
                        case TipoDeItem.OtrosMaterial_Insumo:
                            where = " IntTipoEspecialItem = 1 ";
                            break;
                        case TipoDeItem.Impuestos:
                            where = "BitEsImpuesto = 1 ";
                            break;
                        case TipoDeItem.Retenciones:
                            where = @"(BitEsretencion = 1 and IntIdTipoRetencion is not null)";
                            break;
                        case TipoDeItem.OtrosAnticipos:
                            where = @"BitOtrosItms_Anticipos=1";
                            break;
                        case TipoDeItem.OtrosCargos:
                            where = @"BitOtrosItms_DeEgreso = 1";
                            break;
                        case TipoDeItem.OtrosDescuentos:
                            where = @"BitOtrosItms_DeIngreso = 1";
                            break;
                        case TipoDeItem.OtrosMaterialEmpaque:
                            where = @"BitEsMaterialDeEmpaque=1";
                            break;
                        case TipoDeItem.OtrosMaterialRetornable:
                            where = @"BitEsMaterialDeEmpaqueRetornable=1";
                            break;
                        case TipoDeItem.Produccion:
                            where = "BitProducido = 1";
                            break;
                        case TipoDeItem.Inventariables:
                            where = "BitControlInventario = 1";
                            break;
                        case TipoDeItem.SoloProductos:
                            where = @"(IntTipoEspecialItem = 1 and BitControlInventario = 0)";
                            break;
                        case TipoDeItem.ActivosFijos:
                            where = @"Bit_AF_EsActivoFijo =1";
                            break;
                        case TipoDeItem.Inactivos:
                            where = "Inactivo=1";
                            break;
                        case TipoDeItem.SoloActivos:
                            where = "Inactivo=0";
                            break;
                        case TipoDeItem.DispHoteles:
                            where = "EsTarifaHospedaje=1";
                            break;
                        case TipoDeItem.ConcAporteCooperativas:
                            where = "BitConceptoAporteCooperativas=1";
                            break;
                        case TipoDeItem.OtrosMantoDeObra:
                            where = "BitEsManoDeObra=1";
                            break;
                        case TipoDeItem.Kit:
                            where = "BitEsKit=1";
                            break;
                        case TipoDeItem.ConceptoCostoIndirecto:
                            where = "BitEsCostoIndirectoCIF=1";
                            break;
                        case TipoDeItem.InteresesMora:
                            where = "BitInteresPorMora=1";
                            break;
                        case TipoDeItem.InteresesCorrientes:
                            where = "BitInteresCorriente=1";
                            break;
                        case TipoDeItem.Gastos:
                            where = "(BitOtrosItms_Anticipos=1 and BitOtrosItms_DeIngreso = 1)";
                            break;
                        case TipoDeItem.Impuestos_Anticipos:
                            where = "(BitOtrosItms_Anticipos=1 and BitOtrosItms_DeEgreso = 1)";
                            break;
                    }
                    break;
            }


            return where;
        }

        private static string FitlroItemActivo(List<TipoDeItem> tipos)
        {
            tipos = tipos ?? new List<TipoDeItem>();
            string Where = string.Empty;

            if (tipos.Contains(TipoDeItem.OtrosMaterial_Insumo) || tipos.Contains(TipoDeItem.Todos))
            {
                // The leading " and" relies on the caller placing this after a parenthesised
                // condition or " (1=1) ".
                Where = tipos.Contains(TipoDeItem.Inactivos) ? " and ( Inactivo = 1 )" : " and ( Inactivo = 0 )";
            }
            return Where;
        }
        #endregion Items
        #region CentroCostos
        /// <summary>
        /// Cost centre lookup over Merlin_ParametrosEmpresa_CentrosDeCosto by name, keyed on
        /// IntIdCentroDeCostos.
        /// </summary>
        public static IEasySearchParms GetSearchCentroCostosParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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

            return parms;
        }

        /// <summary>
        /// Same ById pattern for cost centres.
        /// </summary>
        public static async Task<SearchResults> GetCentroCostosById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchCentroCostosParms(context, null, null), $" IntIdCentroDeCostos = @IntIdCentroDeCostos ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdCentroDeCostos = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion CentroCostos
        #region UnidadMedida
        /// <summary>
        /// Unit of measure lookup by StrDescripcion, keyed on IntIdUM. It also carries the sender
        /// callback and the sender object.
        /// </summary>
        public static IEasySearchParms GetSearchUnidadMedidaParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asyncCallBack, Func<object, SearchResults, DapperContext, Task<bool>> senderAsyncCallBack, object sender)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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
                Sender = sender
            };

            return parms;
        }

        /// <summary>
        /// Same ById pattern; the sender-related arguments are null because only the columns are
        /// needed.
        /// </summary>
        public static async Task<SearchResults> GetUnidadMedidaById(int? id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchUnidadMedidaParms(context, null, null, null, null), $" IntIdUM = @IntIdUM ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdUM = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion UnidadMedida
        #region InformesDian
        /// <summary>
        /// Report lookup over Merlin_ParametrosEmpresa_Documentos_Informes, keyed on
        /// StrIdDocumento. Text searches see only rows with IntNivel = 3.
        /// </summary>
        public static IEasySearchParms GetSearchInformeParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "StrDescripcion",
                KeyField = "StrIdDocumento",
                SearchField = "StrDescripcion",
                SearchType = typeof(Merlin_ParametrosEmpresa_Documentos_Informes),
                WhereAdicional = " IntNivel = 3 ",
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack
            };

            return parms;
        }

        /// <summary>
        /// Lookup by StrIdDocumento through GetSearchQuery. The IntNivel = 3 filter in
        /// WhereAdicional does not take part in this query. A null id gives an empty SearchResults.
        /// </summary>
        public static async Task<SearchResults> GetInformeById(string id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchInformeParms(context, null, null), $" StrIdDocumento = @StrIdDocumento ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { StrIdDocumento = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion #InformesDian
        #region Municipios
        /// <summary>
        /// City lookup over Merlin_Geo_Ubicaciones. Text searches keep only rows with IntNivel = 3,
        /// keyed by the string StrCodigoGeo.
        /// </summary>
        public static IEasySearchParms GetSearchCiudadParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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

            return parms;
        }

        /// <summary>
        /// The key is a string, so null, not zero, marks the empty case here.
        /// </summary>
        public static async Task<SearchResults> GetCiudadById(string id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchCiudadParms(context, null, null), $" StrCodigoGeo = @StrCodigoGeo ");
                var found = id == null ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { StrCodigoGeo = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion Municipios
        #region TipoEmpaque
        /// <summary>
        /// Packaging type lookup over EvvaRex_TipoEmpaque. The empty WhereAdicional is skipped by
        /// Buscar.
        /// </summary>
        public static IEasySearchParms GetSearchTipoEmpaqueParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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

            return parms;
        }

        /// <summary>
        /// The id is a non-nullable int, so 0 plays the role of "no value" and returns an empty
        /// SearchResults.
        /// </summary>
        public static async Task<SearchResults> GetTipoEmpaqueById(int id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchTipoEmpaqueParms(context, null, null), $" IdTipoEmpaque = @IdTipoEmpaque ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IdTipoEmpaque = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion TipoEmpaque
        #region GrupoCondicionesServir

        /// <summary>
        /// Lookup of condition groups in Merlin_BR_Condiciones_Item_Grupos by their description.
        /// </summary>
        public static IEasySearchParms GetSearchGrupoCondicionesServirParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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

            return parms;
        }

        /// <summary>
        /// Same int ById pattern: 0 gives an empty result, and an unknown id gives null.
        /// </summary>
        public static async Task<SearchResults> GetGrupoCondicionesServirById(int id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchGrupoCondicionesServirParms(context, null, null), $" IntIdGrupoCondiciones = @IntIdGrupoCondiciones ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdGrupoCondiciones = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion GrupoCondicionesServir
        #region TiemposServir

        /// <summary>
        /// Lookup over Merlin_BR_Tiempos by StrDescripcion, keyed on IntIdTiempo, with the sender
        /// callback pair.
        /// </summary>
        public static IEasySearchParms GetSearchTiemposServirParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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
                Sender = sender
            };

            return parms;
        }

        /// <summary>
        /// Same int ById pattern: 0 gives an empty result, and an unknown id gives null.
        /// </summary>
        public static async Task<SearchResults> GetTiempoServirById(int id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchTiemposServirParms(context, null, null, null, null), $" IntIdTiempo = @IntIdTiempo ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { IntIdTiempo = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion GrupoCondicionesServir
        #region GrupoItem

        /// <summary>
        /// Item group lookup over Merlin_ConceptosFacturacion_Grupos, keyed on the decimal
        /// NumIdGrupoProducto.
        /// </summary>
        public static IEasySearchParms GetSearchGrupoItemParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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
                Sender = sender
            };

            return parms;
        }

        /// <summary>
        /// A decimal id of 0 returns an empty SearchResults without querying.
        /// </summary>
        public static async Task<SearchResults> GetGrupoItemById(decimal id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchGrupoItemParms(context, null, null, null, null), $" NumIdGrupoProducto = @NumIdGrupoProducto ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { NumIdGrupoProducto = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion GrupoItem
        #region Archivos

        /// <summary>
        /// File search over Merlin_Archivos by StrNombre. Unlike the other factories, parms carries
        /// the Files context, so code that reads parms.Context queries through that connection.
        /// FileType may narrow the names to image extensions.
        /// </summary>
        public static IEasySearchParms GetSearchArchivosParms(FileType type, DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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
                Sender = sender
            };

            return parms;
        }

        private static string GetWhereArchivosByFileType(FileType type, DapperContext context)
        {
            switch (type)
            {
                case FileType.ImagenFondo:
                    return " (StrNombre like '%.png' or StrNombre like '%.bmp' or StrNombre like '%.jpg')";
                case FileType.Todos:
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Fetches one file row by IntIdArchivo through the Files connection of the clone. A null,
        /// empty or blank id gives an empty SearchResults.
        /// </summary>
        public static async Task<SearchResults> GetFileById(string id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchArchivosParms(FileType.Todos, context, null, null, null, null), $" IntIdArchivo = @IntIdArchivo ");
                // The query goes through dpCx.Files rather than dpCx itself, matching the Files
                // context the parms for files carry.
                var found = id.IsNullOrEmptyOrWhiteSpace() ? new SearchResults() : (await dpCx.Files.QueryAsync<SearchResults>(query, new { IntIdArchivo = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion Archivos
        #region EvvaRex_Tags
        public static IEasySearchParms GetSearchcTagsParms(DapperContext context, EvvaRexTagsGroups grupo, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack, Func<object, SearchResults, DapperContext, Task<bool>> asynSenderCallBack, object sender)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
            {
                Context = context,
                DisplayField = "NombreTag",
                KeyField = "IdTag",
                SearchField = "NombreTag",
                SearchType = typeof(EvvaRex_Tags),
                WhereAdicional = grupo == EvvaRexTagsGroups.Todos ? string.Empty : string.Format(" IdGrupoTag = {0} ", (int)grupo),
                AllowSearchByCode = false,
                SelectedItemCallBack = callBack,
                AsyncSelectedItemCallBack = asynCallBack,
                AsyncSelectedItemWithSenderCallBack = asynSenderCallBack,
                Sender = sender
            };
            return parms;
        }

        /// <summary>
        /// Looks up a tag by IdTag using the unfiltered group. An id of 0 gives an empty
        /// SearchResults.
        /// </summary>
        public static async Task<SearchResults> GetTagById(int id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                // The placeholder is @Id, so the anonymous object's member must be named Id for
                // Dapper to bind it.
                string query = GetSearchQuery(GetSearchcTagsParms(context, EvvaRexTagsGroups.Todos, null, null, null, null), $" IdTag = @Id ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion EvvaRex_Tags
        #region Modulos

        /// <summary>
        /// Module lookup over Merlin_Modulos by NombreCorto, keyed on IntIdModulo. This is the same
        /// table GetModulosAceptanNotasCr reads.
        /// </summary>
        public static IEasySearchParms GetSearchcModuleParms(DapperContext context, Func<SearchResults, DapperContext, bool> callBack, Func<SearchResults, DapperContext, Task<bool>> asynCallBack)
        {
            IEasySearchParms parms;

            parms = new EasySearchBase()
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
            return parms;
        }

        public static async Task<SearchResults> GetModuloById(int id, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string query = GetSearchQuery(GetSearchcModuleParms(context, null, null), $" IntIdModulo = @Id ");
                var found = id == 0 ? new SearchResults() : (await dpCx.QueryAsync<SearchResults>(query, new { Id = id })).FirstOrDefault();
                return found;
            }
        }
        #endregion Modulos
        #endregion Info de Cara a los Controles
    }
}
