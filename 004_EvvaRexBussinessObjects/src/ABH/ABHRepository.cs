/*
 * Location and order queries, each opening its own Dapper context for one call and passing it to
 * UbicacionFuncs, GrupoUbicacionFuncs, EngineFuncs or a repository, or running its own SQL on it.
 * Dp picks that context: one built from the Entity Framework context given, or the default one
 * when the argument is null or the method takes no context. Each method disposes its context
 * through a using declaration once its awaited work ends, so no context is shared between calls
 * and the methods can be called in any order.
 */
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using Dapper;

namespace EvvaRex.BussinessObjects.ABH
{
    /// <summary>
    /// The older name of the location functions that GestorUbicaciones and DomiciliosHelper (and 051's services) still
    /// call, with the Entity Framework context of that time: each member hands on to UbicacionFuncs/GrupoUbicacionFuncs
    /// over a Dapper context made from it; members called without a context use the default one.
    /// </summary>
    public static class ABHRepository
    {
        /// <summary>
        /// A null context gives Cx.CloneOrDefault(null); any other is turned into a Dapper context
        /// by ConnectionHelper, so callers passing their Entity Framework context get a context
        /// made from it.
        /// </summary>
        static DapperContext Dp(EvvaRexEntities context) => context == null ? Cx.CloneOrDefault(null) : ConnectionHelper.DapperContextFromEfFactory(context);

        public static async Task<List<Merlin_BR_ComensalesMesa>> GetComensalesUbicacionAsync(int idUbicacion, int idComensal, EvvaRexEntities context)
        {
            // The using declaration disposes dpCx at the end of the method, after the awaited call
            // has finished, so the query never runs on a disposed context.
            using var dpCx = Dp(context);
            return await UbicacionFuncs.GetComensalesUbicacionAsync(idUbicacion, idComensal, dpCx);
        }

        public static async Task<Merlin_BR_Documentos_Mesa> GetDocUbicacionAsync(int idUbicacion, string idDocumento)
        {
            // This method takes no context, so it always works on the default one from Dp(null).
            using var dpCx = Dp(null);
            return await GrupoUbicacionFuncs.GetDocUbicacionAsync(idUbicacion, idDocumento, dpCx);
        }

        public static async Task<Merlin_BR_Mesas> GetUbicacionInfoByIdAsync(int idUbicacion, bool incluirInfo, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            return await UbicacionFuncs.GetUbicacionByIdAsync(idUbicacion, incluirInfo, dpCx);
        }

        /// <summary>The room's latest guest registration (by check-in), or null when it has none.</summary>
        public static async Task<EvvaRex_Hotel_RegistroHuesped> GetUltimoRegistroByUbicacionAsync(int idUbicacion, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            // TOP 1 with the second sort key picks a single row even when two registrations share
            // a check-in date; FirstOrDefault gives null when the room has no rows.
            return (await dpCx.QueryAsync<EvvaRex_Hotel_RegistroHuesped>(
                "SELECT TOP 1 * FROM EvvaRex_Hotel_RegistroHuesped WHERE IntIdHabitacion = @idUbicacion ORDER BY CheckInFecha DESC, IdRegistroHuesped DESC",
                new { idUbicacion })).FirstOrDefault();
        }

        public static async Task<bool> UbicacionTienePedidosAbiertosAsync(int idUbicacion)
        {
            using var dpCx = Dp(null);
            return await UbicacionFuncs.UbicacionTienePedidosAbiertosAsync(idUbicacion, dpCx);
        }

        public static async Task<List<Merlin_vw_Br_FacturasMesa>> GetFacturasEnUbicacionResumenByIdAsync(int idUbicacion)
        {
            using var dpCx = Dp(null);
            return await UbicacionFuncs.GetInfoFacturasUbicacion(idUbicacion, dpCx);
        }

        /// <summary>The location's invoices that have no movement lines (left behind by an interrupted sale).</summary>
        public static async Task<List<string>> ListaHuerfanosUbicacion(int idUbicacion, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            // The LEFT JOIN keeps invoices with no matching movements, and their SUM over the null
            // columns is NULL. Example: invoice A with lines of quantity 2 and 1 sums to 3 and is
            // left out, while invoice B with no lines sums to NULL and is listed. An invoice whose
            // lines all hold a null quantity is listed too.
            return (await dpCx.QueryAsync<string>(@"SELECT fm.StrIdDocumentoFactura
   FROM Merlin_Br_FacturasMesa AS fm LEFT OUTER JOIN Merlin_Movimientos AS M ON fm.StrIdDocumentoFactura = M.StrIdDocumento
   WHERE fm.IntIdMesa = @idUbicacion
   GROUP BY fm.StrIdDocumentoFactura
   HAVING SUM(M.NumCantidad) IS NULL", new { idUbicacion })).ToList();
        }

        public static async Task<bool> CleanUpUbicacionByIdAsync(int idUbicacion, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            return await UbicacionFuncs.CleanUpUbicacionByIdAsync(idUbicacion, dpCx);
        }

        /// <summary>The third party that the location is assigned to (its NumIdTercero), or null when it has none.</summary>
        public static async Task<Merlin_Contratos> GetTerceroAsociadoUbicacionById(int idUbicacion)
        {
            using var dpCx = Dp(null);
            // incluirInfo is false because only NumIdTercero is read from the location.
            var ubicacion = await UbicacionFuncs.GetUbicacionByIdAsync(idUbicacion, false, dpCx);
            // A missing location or a NumIdTercero of 0 returns null without a second query;
            // otherwise the third party is read on the same dpCx.
            return (ubicacion?.NumIdTercero ?? 0) == 0 ? null : await Modelos.DataRepository.TercerosRepository.GetByIdAsync(ubicacion.NumIdTercero, dpCx);
        }

        /// <summary>The customer's delivery location (ConstantesABH.Domicilios + customer id), or null when it has none yet.</summary>
        public static async Task<T> GetUbicacionDomicilioByIdtercero<T>(decimal idTercero, EvvaRexEntities context) where T : Merlin_BR_Mesas
        {
            using var dpCx = Dp(context);
            // Delivery locations sit at an offset: for customer 57 the id is
            // ConstantesABH.Domicilios + 57. Convert.ToInt32 rounds a fractional id to the nearest
            // integer and throws OverflowException outside the int range; the as cast gives null
            // when the location found is not a T.
            return await UbicacionFuncs.GetUbicacionByIdAsync(ConstantesABH.Domicilios + Convert.ToInt32(idTercero), false, dpCx) as T;
        }
    
        public static async Task<List<Merlin_BR_Ubicaciones>> GetGruposUbicacionesByTypeAsync(string type, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            // The group list is read as Merlin_BR_Ubicaciones, the type argument given to the
            // generic call.
            return await GrupoUbicacionFuncs.GetGruposUbicacionesByTypeAsync<Merlin_BR_Ubicaciones>(type, dpCx);
        }

        public static async Task<List<Merlin_BR_Mesas>> GetUbicacionesBytTypeAsync(string type, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            return await GrupoUbicacionFuncs.GetUbicacionesBytTypeAsync(type, dpCx);
        }
    
        public static async Task<List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>> GetDetallePedidoByIdDocAsync(string idDoc, decimal idTransaccion, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            return await DocEngine.Validations.EngineFuncs.GetDetallePedidoByIdDocAsync(idDoc, idTransaccion, dpCx);
        }

        public static async Task<List<EvvaRex.Modelos.Shared.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>> GetDetalleProduccionPedidoAsync(string idDoc, string idProduccion)
        {
            using var dpCx = Dp(null);
            return await GrupoUbicacionFuncs.GetDetalleProduccionPedidoAsync(idDoc, idProduccion, dpCx);
        }

        public static async Task<List<EvvaRex.Modelos.Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>> GetComponentesVariablesByDocAsync(string idDocumento, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            return await DocEngine.Validations.EngineFuncs.GetComponentesVariablesByDocAsync(idDocumento, dpCx);
        }

        public static async Task<List<Merlin_BR_Condiciones_x_Pedido>> GetCondicionesByDocAsync(string idDocumento)
        {
            using var dpCx = Dp(null);
            return await GrupoUbicacionFuncs.GetCondicionesByDocAsync(idDocumento, dpCx);
        }

        public static async Task<Merlin_Movimientos_Produccion_ComponentesVariables> AdminComponentesVariables(Merlin_Movimientos_Produccion_ComponentesVariables componenteVariable, EvvaRexEntities context)
        {
            using var dpCx = Dp(context);
            return await GrupoUbicacionFuncs.AdminComponentesVariables(componenteVariable, dpCx);
        }

        /// <summary>Rebuilds the document's kitchen order (its last version) for printing.</summary>
        public static async Task ConstruirComanda(string idDocumento)
        {
            using var dpCx = Dp(null);
            // LastVersion makes the order be built from the document's latest version.
            await DocEngine.Validations.EngineFuncs.ConstruirComandaAsync(idDocumento, EvvaRex.Modelos.Shared.Enums.PrintVersionOptions.LastVersion, dpCx);
        }

        /// <summary>The older operation enum: Remove is the delete of the condition.</summary>
        public static async Task<ResultadoAdminCondiciones> AdminCondicionesPedidoAsync(string idDocumento, decimal idTransaccion, int idCondicion, EvvaRex.Common.Enums.CrudeOperations operation, int idGrupo, string descripcion)
        {
            using var dpCx = Dp(null);
            // Remove maps to Delete; every other value is cast through its number, so those
            // members must keep the same numbers in both enums or the operation changes meaning.
            var op = operation == EvvaRex.Common.Enums.CrudeOperations.Remove ? EvvaRex.Modelos.Shared.Enums.CrudOperation.Delete : (EvvaRex.Modelos.Shared.Enums.CrudOperation)(int)operation;
            // The mapped operation, not the one given, is what reaches GrupoUbicacionFuncs, on the
            // default context.
            return await GrupoUbicacionFuncs.AdminCondicionesPedidoAsync(idDocumento, idTransaccion, idCondicion, op, idGrupo, descripcion, dpCx);
        }
}
}
