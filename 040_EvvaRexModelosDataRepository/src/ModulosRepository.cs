/*
 * Looks up module configuration: module rows, per-module enterprise parameters, and the header,
 * detail and totals behavior settings, chosen either by the module's default customization or by
 * an explicit customization id. Most lookups use Entity Framework LINQ with FirstOrDefault and
 * return null when nothing matches, while three read a few columns with Dapper over a connection
 * created from the caller's context. Overloads that take no context open their own through
 * Credentials and dispose it before returning, so anything the caller needs later must be eagerly
 * loaded with Include.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Receives the three columns read by GetDefaultBehaviorByModuleAsync; Dapper fills it by
    /// matching column names to these property names, so renaming a property breaks the mapping.
    /// </summary>
    public class DefaultBehavior
    {
        public string DefaultHeaderBehavior { get; set; }
      
        public string DefaultDetailBehavior { get; set; }

        public string NaturalezaCaja { get; set; }
    }

    public static class ModulosRepository
    {
        #region Methods

        /// <summary>
        /// Casts the enum to its integer value to compare with IntIdModulo, and eager-loads the
        /// movement type so the caller can read it without a further query.
        /// </summary>
        public static Merlin_Modulos GetById(Modules IdModulo, EvvaRexEntities context)
        {
            Merlin_Modulos module = context.Merlin_Modulos.Include(i => i.Merlin_INV_TipoMovimiento).Where(x =>
              x.IntIdModulo == (int)IdModulo).FirstOrDefault();

            if (module == null) return null;

            return module;
        }


        /// <summary>
        /// Same lookup by raw integer id, for callers that hold no Modules value.
        /// </summary>
        public static Merlin_Modulos GetById(int IdModulo, EvvaRexEntities context)
        {
            Merlin_Modulos module = context.Merlin_Modulos.Include(i => i.Merlin_INV_TipoMovimiento).Where(x =>
             x.IntIdModulo == IdModulo).FirstOrDefault();

            if (module == null) return null;

            return module;
        }

      
        /// <summary>
        /// Uses its own context, which is disposed on return, so the Include is what keeps the
        /// movement type readable on the returned entity.
        /// </summary>
        public static Merlin_Modulos GetById(Modules IdModulo)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                Merlin_Modulos module = context.Merlin_Modulos.Include(i => i.Merlin_INV_TipoMovimiento).Where(x =>
                   x.IntIdModulo == (int)IdModulo).FirstOrDefault();

                if (module == null) return null;

                return module;

            }

        }

        /// <summary>
        /// Opens a context from Credentials.Db rather than the no-detect-changes one, then
        /// delegates to the overload below.
        /// </summary>
        public static Merlin_ParametrosEmpresa_x_Modulo GetEnterpriseModuleParms(Modules module)
        {
            using (EvvaRexEntities context = Credentials.Db)
            {

                return GetEnterpriseModuleParms(module, context);

            }

        }

        public static Merlin_ParametrosEmpresa_x_Modulo GetEnterpriseModuleParms(Modules module, EvvaRexEntities context)
        {

            // Eager-loads the document type; null when the module has no enterprise parameter row.
            var parms = context.Merlin_ParametrosEmpresa_x_Modulo.Include(i => i.Merlin_TiposDocumentos).Where(x =>
               x.IntIdModulo == (int)module).FirstOrDefault();

            return parms;
        }


        /// <summary>
        /// Picks the detail behavior whose customization belongs to the module and is flagged as
        /// default; with several defaults, whichever row the database returns first wins, since
        /// there is no ordering.
        /// </summary>
        public static Merlin_Modulos_BehaviorsDetalle GetbehaviorDetail(Modules IdModulo)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                var behavior = context
                    .Merlin_Modulos_BehaviorsDetalle
                    .Where(x => x.Merlin_Modulos_BehaviorsCustomization.IntIdModulo == (int)IdModulo
                    && x.Merlin_Modulos_BehaviorsCustomization.IsDefault == true).FirstOrDefault();
                if (behavior == null) return null;

                return behavior;

            }
        }

        /// <summary>
        /// Selects by customization id instead of the default flag: module M with IdCustomization 3
        /// returns the detail row of that customization whether or not it is the default.
        /// </summary>
        public static Merlin_Modulos_BehaviorsDetalle GetbehaviorDetail(Modules IdModulo, int IdCustomization)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                var behavior = context
                    .Merlin_Modulos_BehaviorsDetalle
                    .Where(x => x.Merlin_Modulos_BehaviorsCustomization.IntIdModulo == (int)IdModulo
                    && x.Merlin_Modulos_BehaviorsCustomization.IdCustomization == IdCustomization).FirstOrDefault();
                if (behavior == null) return null;

                return behavior;

            }
        }

        public static Merlin_Modulos_BehaviorsEncabezado GetBehaviorHeader(Modules IdModulo)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                // Unlike the detail and totals lookups, this one eager-loads the customization and
                // its module, so both can be read after the context is disposed.
                var behavior = context.Merlin_Modulos_BehaviorsEncabezado
                    .Include(i => i.Merlin_Modulos_BehaviorsCustomization.Merlin_Modulos)
                    .Where(x => x.Merlin_Modulos_BehaviorsCustomization.IntIdModulo == (int)IdModulo
                    && x.Merlin_Modulos_BehaviorsCustomization.IsDefault == true).FirstOrDefault();
                if (behavior == null) return null;

                return behavior;

            }
        }

        public static Merlin_Modulos_BehaviorsEncabezado GetBehaviorHeader(Modules IdModulo, int IdCustomization)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                var behavior = context.Merlin_Modulos_BehaviorsEncabezado
                    .Include(i => i.Merlin_Modulos_BehaviorsCustomization.Merlin_Modulos)
                    .Where(x => x.Merlin_Modulos_BehaviorsCustomization.IntIdModulo == (int)IdModulo
                    && x.Merlin_Modulos_BehaviorsCustomization.IdCustomization == IdCustomization).FirstOrDefault();
                if (behavior == null) return null;

                return behavior;

            }
        }


        public static Merlin_Modulos_BehaviorsTotales GetbehaviorTotals(Modules IdModulo)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                // There is no Include here, so navigation properties of the returned totals are
                // not eagerly loaded.
                var behavior = context.Merlin_Modulos_BehaviorsTotales
                    .Where(x => x.Merlin_Modulos_BehaviorsCustomization.IntIdModulo == (int)IdModulo
                    && x.Merlin_Modulos_BehaviorsCustomization.IsDefault == true).FirstOrDefault();
                if (behavior == null) return null;

                return behavior;

            }
        }

        public static Merlin_Modulos_BehaviorsTotales GetbehaviorTotals(Modules IdModulo, int IdCustomization)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                var behavior = context.Merlin_Modulos_BehaviorsTotales
                    .Where(x => x.Merlin_Modulos_BehaviorsCustomization.IntIdModulo == (int)IdModulo
                    && x.Merlin_Modulos_BehaviorsCustomization.IdCustomization == IdCustomization).FirstOrDefault();
                if (behavior == null) return null;

                return behavior;

            }
        }



        /// <summary>
        /// Navigates from the billing document header to its module; null when no header has that
        /// id. The await stays inside the using block so the context is still open while the query
        /// runs.
        /// </summary>
        public async static Task<Merlin_Modulos> GetModuleByDocId(string idDocumento) {

            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
               return await context
                    .Merlin_MovimientoDocumentosFacturacion_Enc
                    .Where(x => x.StrIdDocumento == idDocumento)
                    .Select(s => s.Merlin_Modulos)
                    .FirstOrDefaultAsync();
            }

        }


        public static async Task<bool> ModuloAceptaTrasladoCxCByDocAsync(string idDoc, EvvaRexEntities context) {

            using (var dpCx = Credentials.DapperCxFromEfFactory(context)){

                string command = "SELECT BitAceptaTraslados_CxC "+
                                "  FROM Merlin_MovimientoDocumentosFacturacion_Enc" +
                                " INNER JOIN " +
                                "  Merlin_Modulos" +
                                " ON Merlin_MovimientoDocumentosFacturacion_Enc.IntIdModulo = Merlin_Modulos.IntIdModulo " +
                                "  WHERE StrIdDocumento = @StrIdDocumento";


                // A document that doesn't exist yields no rows, and FirstOrDefault turns that into
                // false, so a missing document reads as a module that does not accept transfers.
                bool res = (await dpCx.QueryAsync<bool>(command, new { StrIdDocumento = idDoc })).FirstOrDefault();

                return res;
            }

        }


        public static async Task<DefaultBehavior> GetDefaultBehaviorByModuleAsync(Modules module, EvvaRexEntities context) {


            // The property name in the anonymous object must match @IntIdmodulo in the SQL; null
            // is returned when the module id has no row.
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string cmd = @"select DefaultHeaderBehavior, DefaultDetailBehavior, NaturalezaCaja 
   from Merlin_Modulos 
    where IntIdmodulo = @IntIdmodulo ";

                var defaultBehavior = (await dpCx.QueryAsync<DefaultBehavior>(cmd, new
                {
                    IntIdmodulo = (int)module
                })).FirstOrDefault();

                return defaultBehavior;
            }
        }

        #endregion
    }
}
