using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Lookups for business partners (rows of Merlin_Contratos). Overloads that take no context
    /// open and dispose their own; overloads that take one leave its lifetime to the caller.
    /// </summary>
    public static class TercerosRepository
    {
        /// <summary>
        /// Obtiene el tercero que representa el sistema (el tercero de la compañía).
        /// No use este método cuando quiera representar a la misma aplicacion examinando su configuracion previa (ej: 
        /// uso del EvvaRex.App.config), pues no es lo mismo.
        /// </summary>
        /// <returns></returns>
        public static Merlin_Contratos TerceroDelSistema(EvvaRexEntities dbContext)
        {
            // The company's own party is the row whose contract number is 0. Returns null if that
            // row does not exist.
            var ter = dbContext.Merlin_Contratos.FirstOrDefault(x => x.NumContratoNumero == 0);
            return ter;
        }

        /// <summary>
        /// Obtiene el tercero que representa el sistema (el tercero de la compañía).
        /// No use este método cuando quiera representar a la misma aplicacion examinando su configuracion previa (ej: 
        /// uso del EvvaRex.App.config), pues no es lo mismo.
        /// </summary>
        /// <returns></returns>
        public static Merlin_Contratos TerceroDelSistema()
        {
            // The context is disposed on return, so the entity comes back detached. AsNoTracking
            // keeps it out of the change tracker.
            using (var dbContext = Credentials.DbNoDetectChanges)
            {
                var ter = dbContext.Merlin_Contratos.AsNoTracking().FirstOrDefault(x => x.NumContratoNumero == 0);

                return ter;
            }
        }

        /// <summary>
        /// Determina si un tercero está etiquetado con un tag específico
        /// </summary>
        /// <param name="IdTercero">Id del Tercero a consultar</param>
        /// <param name="Idtag">Id del tag a revisar</param>
        /// <returns></returns>
        public static bool TerceroIsTaged(decimal IdTercero, decimal Idtag)
        {
            using (var db = Credentials.Db)
            {
                // The tag id is narrowed to int to match IdTag. The result is true only when that
                // tag has at least one link to the party.
                var verificacion = db.EvvaRex_Tags
                    .FirstOrDefault(x => x.IdTag == (int) Idtag && x.EvvaRex_TagsXTercero.Any(t => t.IdEntidad == IdTercero));
                return verificacion != null;
            }
        }


        /// <summary>
        /// Obtiene un tercero por su consecutivo en la base de datos (Merlin_Contratos.NumIdContrato)
        /// </summary>
        /// <param name="TerceroId">Id del tercero (Merlin_Contratos.NumIdContrato)</param>
        /// <param name="context">Contexto de datos a utilizar</param>
        /// <returns></returns>
        public static async Task<Merlin_Contratos> GetByIdAsync(decimal TerceroId, DapperContext context)
        {
            using (var dpCx = CloneCx.Invoke(context))
            {
                var cmd = @"select *
                    from Merlin_Contratos
                    where NumIdContrato = @NumIdContrato ";
                // First() throws when no row matches, unlike the Entity Framework overload, which
                // returns null.
                var res = (await dpCx.Cx.QueryAsync<Merlin_Contratos>(cmd, new {NumIdContrato = TerceroId}))
                    .First();
                return res;
            }
        }

        /// <summary>
        /// Obtiene un tercero por su consecutivo en la base de datos (Merlin_Contratos.NumIdContrato)
        /// </summary>
        /// <param name="TerceroId">Id del tercero (Merlin_Contratos.NumIdContrato)</param>
        /// <returns></returns>
        public static async Task<Merlin_Contratos> GetByIdAsync(decimal TerceroId)
        {
            using (var context = Credentials.Db)
            {
                return await GetByIdAsync(TerceroId, context);
            }
        }

        /// <summary>
        /// Obtiene un tercero por su consecutivo en la base de datos (Merlin_Contratos.NumIdContrato)
        /// </summary>
        /// <param name="TerceroId">Id del tercero (Merlin_Contratos.NumIdContrato)</param>
        /// <param name="context">Contexto de datos a utilizar</param>
        /// <returns></returns>
        public static async Task<Merlin_Contratos> GetByIdAsync(decimal TerceroId, EvvaRexEntities context)
        {
            var ter = await context.Merlin_Contratos.FirstOrDefaultAsync(x => x.NumIdContrato == TerceroId);
            return ter;
        }

        /// <summary>
        /// Obtiene la lista de la configuración de CBC para tipo de contrato.
        /// </summary>
        /// <param name="idContractType">Tipo de contrado</param>
        /// <returns></returns>
        public static async Task<List<Merlin_Configuracion_CBC>> GetCBCDetailByContractType(decimal idContractType)
        {
            using (var context = Credentials.Db)
            {
                return await GetCBCDetailByContractType(idContractType, context);
            }
        }

        public static async Task<List<Merlin_Configuracion_CBC>> GetCBCDetailByContractType(decimal idContractType,
            EvvaRexEntities context)
        {
            // An id of 0 or less means no filter, so every CBC configuration row is returned.
            if (idContractType > 0)
                return await context.Merlin_Configuracion_CBC.Where(x => x.IntTipoAsociado == idContractType).ToListAsync();
            else
                return await context.Merlin_Configuracion_CBC.ToListAsync();
        }
        
        /// <summary>
        /// Obtiene un nuevo consecutivo para el campo NumContratoNumero en la base de datos.
        /// </summary>
        /// <returns></returns>
        public static async Task<decimal> GetNewContratNumberAsync()
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                // Takes the highest existing contract number and adds one. The cast to decimal?
                // makes Max return null on an empty table, and null + 1 stays null, so the first
                // number issued is 1. Example: highest 57 gives 58.
                var aux = await context.Merlin_Contratos
                              .MaxAsync(m => (decimal?) m.NumContratoNumero) + 1 ?? 1;
                return aux;
            }
        }

        /// <summary>
        /// Obtiene un tercero por el nit provisto
        /// </summary>
        /// <param name="TerceroId"></param>
        /// <returns></returns>
        public static async Task<Merlin_Contratos> GetByIdentificationAsync(string TerceroId)
        {
            using (var context = Credentials.Db)
            {
                return await GetByIdentificationAsync(TerceroId, context);
            }
        }

        /// <summary>
        /// Obtiene un tercero por el nit provisto
        /// </summary>
        /// <param name="TerceroId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<Merlin_Contratos> GetByIdentificationAsync(string TerceroId, EvvaRexEntities context)
        {
            // Spaces around the value are ignored on both the stored column and the argument, so "
            // 900123 " matches "900123".
            var ter = await context.Merlin_Contratos
                .Where(x => x.StrNitUsuario.Trim() == TerceroId.Trim())
                .FirstOrDefaultAsync();

            return ter;
        }

        /// <summary>
        /// Obtiene un tercero por el nit provisto
        /// </summary>
        /// <param name="TerceroId"></param>
        /// <returns></returns>
        public static async Task<Merlin_Contratos> GetByIdentificationAsync(string TerceroId, DapperContext context)
        {
            using (CloneCx.Invoke(context))
            {
                var cmd = @"select *
                    from Merlin_Contratos
                    where StrNitUsuario = @StrNitUsuario ";
                // This lookup compares the tax id exactly, with no trimming, unlike the Entity
                // Framework overload.
                var ter = (await context.Cx.QueryAsync<Merlin_Contratos>(cmd, new {StrNitUsuario = TerceroId}))
                    .FirstOrDefault();
                return ter;
            }
        }

        /// <summary>
        /// Obtiene un tercero por el Numero de Contrato
        /// </summary>
        /// <param name="contratNumber"></param>
        /// <returns></returns>
        public static async Task<Merlin_Contratos> GetByContratNumberAsync(decimal contratNumber)
        {
            using (var context = Credentials.Db)
            {
                return await GetByContratNumberAsync(contratNumber, context);
            }
        }

        /// <summary>
        /// Obtiene un tercero por el Numero de Contrato
        /// </summary>
        /// <param name="contratNumber"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<Merlin_Contratos> GetByContratNumberAsync(decimal contratNumber,
            EvvaRexEntities context)
        {
            var ter = await context.Merlin_Contratos
                .Where(x => x.NumContratoNumero == contratNumber)
                .FirstOrDefaultAsync();

            return ter;
        }


        /// <summary>
        /// Obtiene la información básica de todos los contratos
        /// </summary>

        public static async Task<List<TerceroInfoBasica>> GetAllBasicInfoAsync()
        {
            using (var context = Credentials.Db)
            {
                // This is a read-only projection of three columns for every contract, with no
                // tracking.
                return await context.Merlin_Contratos.AsNoTracking()
                    .Select(s => new TerceroInfoBasica
                    {
                        NumContratoNumero = s.NumContratoNumero,
                        NumIdContrato = s.NumIdContrato,
                        StrNitUsuario = s.StrNitUsuario
                    }).ToListAsync();
            }
        }

        /// <summary>
        /// Obtiene si la Cartera de EvvaRex (o sea, CxC y CxP) está habilitada o no para el tercero provisto
        /// </summary>
        /// <param name="idTercero"></param>
        /// <returns></returns>
        public static async Task<bool> CarteraEvvaRexInicializada(decimal idTercero)
        {
            using (var context = Credentials.Db)
            {
                // When no party has this id, FirstOrDefault gives false, the same result as a
                // party whose receivables and payables are not enabled.
                var res = await context.Merlin_Contratos
                    .Where(x => x.NumIdContrato == idTercero)
                    .Select(s => s.CarteraEvvaRexInicializada)
                    .FirstOrDefaultAsync();
                return res;
            }
        }


        /// <summary>
        /// Obtiene el idTercero partiendo del numero de contrato. Si no se encuentra el tercero, se devuelve 0
        /// </summary>
        /// <param name="contractNumber"></param>
        /// <returns></returns>
        public static async Task<decimal> GetTercIdByContractNumberAsync(decimal contractNumber)
        {
            using (var context = Credentials.Db)
            {
                // Projecting to an anonymous type makes a missing row come back as null rather
                // than as a zero id. That is why a result of 0 below means "not found".
                var res = await context.Merlin_Contratos
                    .Where(x => x.NumContratoNumero == contractNumber)
                    .Select(s => new
                    {
                        s.NumIdContrato
                    })
                    .FirstOrDefaultAsync();
                
                // Returns 0 when no party has this contract number.
                return res?.NumIdContrato ?? 0;
            }
        }

        /// <summary>
        /// Obtiene los movimientos en que relaciona un tercero, sea como cliente o como proveedor.
        /// La lista estará ordenada por la fecha del documento
        /// </summary>
        /// <param name="idTercero"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_vw_InfoContratoMovimiento>> GetMovByTercAsync(decimal idTercero)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                // The movements cover the party as either customer or supplier. They are sorted by
                // document date, oldest first.
                var movs = await context.EvvaRex_vw_InfoContratoMovimiento
                    .Where(x => x.NumIdContrato == idTercero)  
                    .OrderBy(o=>o.DatFechaDocumento).ToListAsync();
                
                return movs;
            }
        }

        public static async Task<TerceroCondicionesComerciales> GetCondicionesComercialesAppAsync(decimal idTercero)
        {
            using (var context = Credentials.Db)
            {
                return await GetCondicionesComercialesAppAsync(idTercero, context);
            }
        }

        public static async Task<TerceroCondicionesComerciales> GetCondicionesComercialesAppAsync(
            decimal idTercero, EvvaRexEntities context)
        {
            // A party that does not exist gives null.
            var ter = await context.Merlin_Contratos.Where(x => x.NumIdContrato == idTercero)
                .Select(s =>
                    new TerceroCondicionesComerciales
                    {
                        IdTercero = s.NumIdContrato,
                        Nombre = s.StrNombreUsuario,
                        IdListaPrecios = s.IntIdListaPrecios
                    }).FirstOrDefaultAsync();

            if (ter == null) return null;

            // A party whose price list does not exist gets a null ListaPrecios.
            ter.ListaPrecios = await context.Merlin_ListasPrecios
                .Where(x => x.IntIdLista == ter.IdListaPrecios)
                .Select(s => new {s.IntIdLista, s.StrNombreLista}).FirstOrDefaultAsync().ContinueWith(t =>
                {
                    if (t.Result == null) return null;
                    // Only the list's id and name are loaded, and they are wrapped as a key and
                    // display pair.
                    return new SearchResultsB
                    {
                        Key = t.Result.IntIdLista,
                        DisplayField = (t.Result.StrNombreLista)
                    };
                });
            return ter;
        }

        public static async Task<EvvaRex_Person> GetEvvaRexPersonByIdAsync(decimal personId)
        {
            using (var context = Credentials.Db)
            {
                return await GetEvvaRexPersonByIdAsync(personId, context);
            }
        }


        public static async Task<EvvaRex_Person> GetEvvaRexPersonByIdAsync(decimal personId, EvvaRexEntities context)
        {
            // The Dapper connection is built from the given Entity Framework context, so both
            // query the same database.
            using (var dpCx = Credentials.DapperCxFromEfFactory.Invoke(context))
            {
                // Only the columns mapped by EvvaRex_Person are selected.
                var command = @"  select 
       IntIdempresa 
      ,NumIdContrato 
      ,NumContratoNumero 
      ,IntDigitoVerificacion 
      ,StrNitUsuario 
      ,PrimerNombre 
      ,SegundoNombre 
      ,PrimerApellido 
      ,SegundoApellido 
      ,StrNombreUsuario
      ,StrNombreComercial 
      ,IntIdListaPrecios 
      ,StrEmail 
      ,StrTelefono 
      ,StrTeleFonoMoviltercero 
      ,StrDireccion
      ,IntIdTipoIdentificacion
      ,BitCliente
      ,BitEsContrato
      ,BitProveedor
  from Merlin_Contratos  where NumIdContrato = @NumIdContrato";
                // Returns null when no party has this id.
                var person = (await dpCx.QueryAsync<EvvaRex_Person>(command, new {NumIdContrato = personId})).FirstOrDefault();

                return person;
            }
        }

        /// <summary>
        /// Obtiene el id del tercero ligado al usuario de la empresa actual
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<decimal?> GetPersonIdByLoginNameAsync(string loginName, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory.Invoke(context))
            {
                // The match ignores case and surrounding spaces on both the stored name and the
                // argument.
                var cmd = @"select NumIdTercero
                    from Segu_Usuarios_PropiedadesExtendidas
                    where lower(ltrim(rtrim(StrUsuario))) = lower(ltrim(rtrim(@StrUsuario))) ";
                // Reading as decimal means that when no user matches, FirstOrDefault gives 0, not
                // null, even though the return type allows null.
                var id = (await dpCx.QueryAsync<decimal>(cmd, new {StrUsuario = loginName })).FirstOrDefault();
                return id;
            }
        }
        
        public static async Task<decimal?> SystemUserHasPerson(string user, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory.Invoke(context))
            {
                // The collation makes the match ignore case and accents. Only the stored user name
                // is trimmed; the argument is compared as given.
                var cmd = @"select NumIdTercero
                    from Segu_Usuarios_PropiedadesExtendidas with (nolock)
                    where ltrim(rtrim(StrUsuario)) = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI ";
                // The id is read as int and widened, so when the user has no linked party the
                // result is 0, never null.
                decimal? counter = (await dpCx.QueryAsync<int>(cmd, new {StrUsuario = user})).FirstOrDefault();
                return counter;
            }
            
        }
    }
}
