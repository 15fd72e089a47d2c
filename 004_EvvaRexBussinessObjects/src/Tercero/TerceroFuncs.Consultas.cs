/*
 * Static async lookups for third-party records, contracts, sectors and retention types, built on
 * the Dapper query builder. Each method opens its own DapperContext from Cx.Clone of the caller's
 * context inside a using block, so that context is disposed once the query finishes. Most methods
 * just return the first matching row or a list. The address method instead fills the contract
 * passed in and adds a default "Principal" address when none is stored.
 */
using Dapper;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data;
using System.Threading.Tasks;
using static Dapper.SqlMapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.BussinessObjects.Tercero;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        #region Validaciones Método Cx
        /// <summary>
        /// Both conditions must match: the third-party id and the document id string. When no row
        /// matches, FirstOrDefault yields the type's default.
        /// </summary>
        public static async Task<Merlin_Terceros_Documentos_Informes> FirstOrDefaultTerceroDocInformeByIdAndPoSAsync(decimal idTercero, string idReporteEmpresa, DapperContext context)
        {
            using (DapperContext db = Cx.Clone(context))
            {
                return await db.Select<Merlin_Terceros_Documentos_Informes>().Where(x => x.NumIdTercero == idTercero && x.StrIdDocumento == idReporteEmpresa).FirstOrDefaultAsync<Merlin_Terceros_Documentos_Informes>();
            }
        }
        #endregion Validaciones Método Cx

        #region Trae lista precios configurada en contrato
        public static async Task<int> GetIdListaPreciosbyTerceroAsync(decimal idTercero, DapperContext context)
        {
            using (DapperContext db = Cx.Clone(context))
            {
                // Compares the contract's NumIdContrato with the third-party id and reads only
                // IntIdListaPrecios. If no contract matches, the int default of 0 comes back.
                return await db.Select<Merlin_Contratos>(x => x.IntIdListaPrecios).WithNoLock().Where(x => x.NumIdContrato == idTercero).FirstOrDefaultAsync<int>();
            }
        }
        #endregion Trae lista precios configurada en contrato

        #region Líneas de Otras Direcciones Terceros Por Lista de Precio
        /// <summary>
        /// Returns nothing: the result is written into ter.EvvaRex_Terceros_OtrasDirecciones,
        /// replacing whatever collection it held.
        /// </summary>
        public static async Task GetLineasOtrasDireccionesTercerosAsync(Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext db = Cx.Clone(context))
            {
                List<EvvaRex_Terceros_OtrasDirecciones> EvvaRex_Terceros_OtrasDirecciones = await db.Select<EvvaRex_Terceros_OtrasDirecciones>().Where(x => x.IdTercero == ter.NumIdContrato).ToListAsync();

                // The null check guarantees the collection is never null, so the Count test below
                // is safe.
                ter.EvvaRex_Terceros_OtrasDirecciones = EvvaRex_Terceros_OtrasDirecciones == null ? new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Terceros_OtrasDirecciones>() : new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Terceros_OtrasDirecciones>(EvvaRex_Terceros_OtrasDirecciones);

                if (ter.EvvaRex_Terceros_OtrasDirecciones.Count == 0)
                {
                    // When no address is stored, a default is built from the contract's own
                    // StrDireccion and marked as the predetermined one. GetNuevaDireccion gets the
                    // caller's context, while the validation below uses the cloned db.
                    var EvvaRex_Terceros_OtrasDirecciones_Predeterminado = GetNuevaDireccion(ter, context);
                    EvvaRex_Terceros_OtrasDirecciones_Predeterminado.Direccion = ter.StrDireccion;
                    EvvaRex_Terceros_OtrasDirecciones_Predeterminado.Predeterminada = true;
                    EvvaRex_Terceros_OtrasDirecciones_Predeterminado.Descripcion = "Principal";
                    // Validation runs before Add, so the new entry is checked while the collection
                    // is still empty.
                    await ValidarOtraDireccion(ter, EvvaRex_Terceros_OtrasDirecciones_Predeterminado, default, db);
                    ter.EvvaRex_Terceros_OtrasDirecciones.Add(EvvaRex_Terceros_OtrasDirecciones_Predeterminado);
                }
            }
        }
        #endregion Líneas de Otras Direcciones Terceros Por Lista de Precio

        #region Trae el Sector
        public static async Task<Merlin_Sectores> FirstOrDefaultGetSectorByIdAsync(decimal idSector, DapperContext context)
        {
            using (DapperContext db = Cx.Clone(context))
            {
                return await db.Select<Merlin_Sectores>().Where(x => x.NumIdSector == idSector).FirstOrDefaultAsync<Merlin_Sectores>();
            }
        }

        #endregion Trae el Sector

        #region Obtener Lista de Tipos de Retencion Del Tercero
        public static async Task<List<Merlin_Terceros_Tipos_de_Retencion>> GetListaTiposdeRetencionbyTerceroAsync(decimal idTercero, DapperContext context)
        {
            using (DapperContext db = Cx.Clone(context))
            {
                // Returns every retention-type row linked to the third party, as a list.
                return await db.Select<Merlin_Terceros_Tipos_de_Retencion>().Where(x => x.NumIdTercero == idTercero).ToListAsync();
            }
        }
        #endregion Obtener Lista de Tipos de Retencion Del Tercero
    }
}
