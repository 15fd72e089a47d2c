/*
 * Loads one table record by its IntIdMesa, together with its location row, returning null when no
 * table matches. When basicInfo is false it also fills the table's documents, invoices and hotel
 * guest registration with its detail lines. All queries run on one cloned context, which the using
 * block disposes before the result is returned.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ABH
{
    public static partial class UbicacionFuncs
    {
        public static async Task<Merlin_BR_Mesas> GetMesaByIdUbicacion(int idUbicacion, DapperContext context, bool basicInfo)
        {
            var mesa = new Merlin_BR_Mesas();

            using (var dbContext = Cx.Clone(context))
            {
                #region 📌 BASIC INFO
                // WhereClause is called on the fresh instance, and the query result then replaces
                // it.
                mesa = await dbContext.Select<Merlin_BR_Mesas>().Where(mesa.WhereClause(x => x.IntIdMesa == idUbicacion)).FirstOrDefaultAsync();

                if (mesa == null)
                    return null;

                mesa.Merlin_BR_Ubicaciones = await dbContext.Select<Merlin_BR_Ubicaciones>().
                    Where(mesa.Merlin_BR_Ubicaciones.WhereClause(x => x.IntIdUbicacion == mesa.IntIdUbicacion)).WithNoLock().
                    FirstOrDefaultAsync();

                #endregion

                // With basicInfo set, the caller gets only the table and its location.
                if (basicInfo)
                    return mesa;

                #region 📌 SISTEMA 
                mesa.Merlin_BR_Documentos_Mesa = await dbContext.Select<Merlin_BR_Documentos_Mesa>().WithNoLock().Where(x => x.IntIdMesa == idUbicacion).ToObservableAsync();

                mesa.Merlin_Br_FacturasMesa = await dbContext.Select<Merlin_Br_FacturasMesa>().WithNoLock().Where(x => x.IntIdMesa == idUbicacion).ToObservableAsync();
                #endregion

                #region 📌 CONTROL REGISTO HOTEL PAGA X HABITACION
                // Both conditions must hold, so a registration whose IdRegistroHuesped differs
                // from the table's is not loaded.
                mesa.EvvaRex_Hotel_RegistroHuesped = await dbContext.Select<EvvaRex_Hotel_RegistroHuesped>().WithNoLock().Where(x => x.IntIdHabitacion == idUbicacion && x.IdRegistroHuesped == mesa.IdRegistroHuesped).FirstOrDefaultAsync();

                // Detail lines load only for a found registration with a non-zero id.
                if (mesa.EvvaRex_Hotel_RegistroHuesped != null && mesa.EvvaRex_Hotel_RegistroHuesped.IdRegistroHuesped != decimal.Zero)
                    mesa.EvvaRex_Hotel_RegistroHuesped.EvvaRex_Hotel_RegistroHuesped_Detalle = await dbContext.Select<EvvaRex_Hotel_RegistroHuesped_Detalle>().Where(x => x.IdRegsitroHuesped == mesa.EvvaRex_Hotel_RegistroHuesped.IdRegistroHuesped).ToObservableAsync();
                #endregion
            }

            return mesa;
        }
    }
}
