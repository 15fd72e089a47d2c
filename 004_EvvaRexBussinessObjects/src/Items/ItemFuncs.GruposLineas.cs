/*
 * Validates and maintains the three product classification levels (classes, lines and groups)
 * against the database through a DapperContext. Validation methods record their outcome on each
 * entity's EstadoValidar and some add property names to the entity's refresh list. Most methods
 * work on a clone taken from the context and dispose it when they finish. Three of the methods
 * that copy group settings down to grupo.Items run every update in one transaction, record any
 * exception as an inconsistency on the group and roll back; each of the four copy methods runs
 * only when its own AplicarCambios flag on the group is set.
 */
using AutoMapper.Internal;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        #region Clases de Productos
        /// <summary>
        /// The compatibility check runs only when ClaseEnUsoAsync reports the class as not in use,
        /// so an in-use class keeps whatever error state it already had. The error condition is the
        /// fixed-asset flag combined with any of the three other control flags. For example,
        /// Bit_AF_EsActivoFijo true with BitSinControl true gives true, while Bit_AF_EsActivoFijo
        /// false gives false whatever the other flags are.
        /// </summary>
        public static async Task ControlOtrosegresosIngresoEnClase(Merlin_ConceptosFacturacion_Clases clase, DapperContext context)
        {
            if (!await ClaseEnUsoAsync(clase, context))
            {
                clase.EstadoValidar.HandleError(
                    clase.Bit_AF_EsActivoFijo && (clase.BitControlInventario || clase.BitControlrecursos || clase.BitSinControl),
                    Errors.ITEMS_ClaseControlInventarioNoCompatibleOtrosControles);
            }
        }


        #endregion

        #region Grupos de Productos

        /// <summary>
        /// A blank code is generated from the group's line and the coding parameters. A filled code
        /// is checked for uniqueness instead. The duplicate error is removed first because the
        /// generation branch never calls HandleError, so without this step an earlier duplicate
        /// error would survive a regenerated code.
        /// </summary>
        public static async Task ValidarCodigoGrupo(Merlin_ConceptosFacturacion_Grupos grupo, DapperContext context)
        {
            using var dpCx = context.CloneOrDefault();
            grupo.EstadoValidar.RemoveError(Errors.ITEMS_CodigoGrupoYaExiste);
            if (grupo.StrCodigoGrupo.IsNullOrEmptyOrWhiteSpace())
            {
                // The line lookup and CodigoGrupo receive the caller's context, while only the
                // coding parameters are read through the clone.
                var linea = await GetLineaAsync(grupo.NumIdLineaProducto, context);
                grupo.StrCodigoGrupo = await CodigoGrupo(linea, 0, await GetParametrosCodificacion(dpCx), context);
            }
            else
            {
                var tmpGrupo = await dpCx.Select<Merlin_ConceptosFacturacion_Grupos>()
                    .Where(grupo.StrCodigoGrupo, nameof(Merlin_ConceptosFacturacion_Grupos.StrCodigoGrupo)).FirstOrDefaultAsync();
                // A match counts as a duplicate only when it belongs to another group. For
                // example, editing group 7 whose code is stored on group 7 gives no error, but a
                // match on group 9 does.
                grupo.EstadoValidar.HandleError(tmpGrupo != null && tmpGrupo.NumIdGrupoProducto != grupo.NumIdGrupoProducto, Errors.ITEMS_CodigoGrupoYaExiste);
            }
            // The code is added to the refresh list next to the id because the branch above may
            // just have generated it.
            grupo.AddToRefreshList(nameof(Merlin_ConceptosFacturacion_Grupos.NumIdGrupoProducto));
            grupo.AddToRefreshList(nameof(Merlin_ConceptosFacturacion_Grupos.StrCodigoGrupo));
        }

        /// <summary>
        /// Looks for a different group, with an id not equal to this one, whose description equals
        /// the trimmed description. A null description is queried as an empty string.
        /// </summary>
        public static async Task ValidarNombreGrupo(Merlin_ConceptosFacturacion_Grupos grupo, DapperContext context)
        {
            using var dpCx = context.CloneOrDefault();
            var s = grupo.EstadoValidar;
            var tmpGrupo = await dpCx.Select<Merlin_ConceptosFacturacion_Grupos>()
                .Where((grupo.StrDescripcion ?? string.Empty).Trim(), nameof(Merlin_ConceptosFacturacion_Grupos.StrDescripcion))
                .Where(grupo.NumIdGrupoProducto, nameof(Merlin_ConceptosFacturacion_Grupos.NumIdGrupoProducto), FilterType.Diferent)
                .FirstOrDefaultAsync();
            s.HandleError(tmpGrupo != null, Errors.ITEMS_OtroGrupoConEsenombre);
            // The required check uses the untrimmed value, so a whitespace-only description fails
            // here even though the query above searched with an empty string.
            grupo.EstadoValidar.HandleError(grupo.StrDescripcion.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_NombreGrupoRequerido);
        }

        /// <summary>
        /// Generic so that any entity can be passed. Anything that is not a group returns false
        /// without a query, although the clone is still created and disposed. A group exists when
        /// the count of rows with its id is above zero.
        /// </summary>
        public static async Task<bool> GrupoExists<T>(T item, DapperContext context)
        {
            using var dpCx = context.CloneOrDefault();
            if (item is Merlin_ConceptosFacturacion_Grupos m)
            {
                var existe = (await dpCx.SelectCount<Merlin_ConceptosFacturacion_Grupos>()
                        .Where(m.NumIdGrupoProducto, nameof(Merlin_ConceptosFacturacion_Grupos.NumIdGrupoProducto)).QueryAsync<int>())
                       .FirstOrDefault();
                return existe > 0;
            }
            else { return false; }
        }

        /// <summary>
        /// Builds an unsaved group under the given line. The context supplies only the creating
        /// user name. Text fields are set to empty strings rather than null, the part count starts
        /// at 0 and the serial mode at 1. The default description ends with a trailing space.
        /// </summary>
        public static Merlin_ConceptosFacturacion_Grupos NuevoGrupo(
            Merlin_ConceptosFacturacion_Lineas linea,
            DapperContext context, string descripcion = null) =>
            new Merlin_ConceptosFacturacion_Grupos()
            {
                NumIdLineaProducto = linea.NumIdLineaProducto,
                StrDescripcion = descripcion ?? $"Nuevo grupo de {linea.StrDescripcion} ",
                StrUsuarioCrea = context.UserName, DatFechaCrea = DateTime.Now,
                StrRGB_BR = string.Empty, StrLinkImagen = string.Empty,
                StrCuentaDestino = string.Empty,
                StrCuentaDestinoDevoluciones = string.Empty,
                StrCuentaDestinoCompras = string.Empty,
                StrCuentaDestinoComprasDevoluciones = string.Empty,
                StrCuentaDestinoGastos = string.Empty,
                StrCuentaDestinoInventario = string.Empty,
                StrCuentaContableDiferido = string.Empty,
                IntNumeroPartes_Ref = 0,
                IntModoSerial = 1,
            };

        /// <summary>
        /// Deletion is blocked while any item still references the group through
        /// NumIdgrupoProducto. The count runs on the caller's context, and the delete runs on a
        /// clone inside its own transaction.
        /// </summary>
        public static async Task EliminarGrupo(Merlin_ConceptosFacturacion_Grupos grupo, DapperContext context)
        {
            var s = grupo.EstadoValidar;
            var contItems = await context.SelectCount<Merlin_ConceptosFacturacion>()
                .Where(grupo.NumIdGrupoProducto, nameof(Merlin_ConceptosFacturacion.NumIdgrupoProducto)).FirstOrDefaultAsync<int>();
            s.HandleError(contItems > 0, Errors.ITEMS_GrupoConItems);
            // The test uses the recorded error rather than the count, so a group-with-items error
            // set earlier also blocks deletion.
            if (!grupo.EstadoValidar.HasError(Errors.ITEMS_GrupoConItems))
            {
                using var dpCx = context.CloneOrDefault();
                using var transaction = dpCx.BeginTransaction();
                try
                {
                    // The transaction is committed only when DeleteAsync returns true. Otherwise
                    // it is rolled back with no error recorded.
                    if (await dpCx.DeleteAsync(grupo)) transaction.Commit();
                    else transaction.Rollback();
                }
                catch (Exception ex)
                {
                    // The exception is stored with empty strings for the other two arguments, and
                    // the transaction is rolled back.
                    grupo.EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }
        }

        /// <summary>
        /// Copies the two commercial discount flags and seven accounting account fields from the
        /// group to each loaded item. If any update throws, every database change is rolled back,
        /// but items already processed keep the copied values in memory.
        /// </summary>
        public static async Task ActualizarItemsInfoDescuentoContable(Merlin_ConceptosFacturacion_Grupos grupo, DapperContext context)
        {
            if (grupo.AplicarCambiosAItemsDescuentosContable)
            {
                using var dpCx = context.CloneOrDefault();
                using var transaction = dpCx.BeginTransaction();
                try
                {
                    foreach (var item in grupo.Items)
                    {
                        item.BitPermiteDesctoComercial = grupo.BitPermiteDesctoComercial;
                        item.BitDescuentoComercialManual = grupo.BitDescuentoComercialManual;
                        item.StrCuentaContableDiferido = grupo.StrCuentaContableDiferido;
                        item.StrCuentaDestino = grupo.StrCuentaDestino;
                        item.StrCuentaDestinoCompras = grupo.StrCuentaDestinoCompras;
                        item.StrCuentaDestinoComprasDevoluciones = grupo.StrCuentaDestinoComprasDevoluciones;
                        item.StrCuentaDestinoDevoluciones = grupo.StrCuentaDestinoDevoluciones;
                        item.StrCuentaDestinoGastos = grupo.StrCuentaDestinoGastos;
                        item.StrCuentaDestinoInventario = grupo.StrCuentaDestinoInventario;
                        // The member names taken from the anonymous object limit the update to
                        // these nine columns, so the item's other fields are not written.
                        await dpCx.UpdateAsync(item, item.GetMemberNames(g => new
                        {
                            g.BitDescuentoComercialManual,
                            g.BitPermiteDesctoComercial,
                            g.StrCuentaDestinoInventario,
                            g.StrCuentaDestinoGastos,
                            g.StrCuentaDestinoDevoluciones,
                            g.StrCuentaDestinoComprasDevoluciones,
                            g.StrCuentaDestinoCompras,
                            g.StrCuentaDestino,
                            g.StrCuentaContableDiferido,
                        }));
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    grupo.EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }
        }


        /// <summary>
        /// Pushes the inventory-control flag and the serial mode to each item in one transaction.
        /// Unlike the discount method, no other item fields are updated.
        /// </summary>
        public static async Task AplicarInfoInvItemsDelGrupo(Merlin_ConceptosFacturacion_Grupos grupo, DapperContext context)
        {
            if (grupo.AplicarCambiosAItemsInventario)
            {
                using var dpCx = context.CloneOrDefault();
                using var transaction = dpCx.BeginTransaction();
                try
                {
                    foreach (var item in grupo.Items)
                    {
                        item.BitControlInventario = grupo.BitControlInventario;
                        // The group's IntModoSerial is cast to int before it is assigned to the
                        // item.
                        item.IntModoSerial = (int)grupo.IntModoSerial;
                        await dpCx.UpdateAsync(item, item.GetMemberNames(g => new { g.BitControlInventario, g.IntModoSerial, }));
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    grupo.EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }
        }

        /// <summary>
        /// Pushes the conditions-group id to each item in one transaction and derives the item's
        /// conditions flag from that id.
        /// </summary>
        public static async Task AplicarInfoABHItemsDelGrupo(Merlin_ConceptosFacturacion_Grupos grupo, DapperContext context)
        {
            if (grupo.AplicarCambiosAItemsAbh)
            {
                using var dpCx = context.CloneOrDefault();
                using var transaction = dpCx.BeginTransaction();
                try
                {
                    foreach (var item in grupo.Items)
                    {
                        // The flag is true only when the group's id is neither zero nor null. For
                        // example, 5 gives true, while 0 or null gives false, and the id itself is
                        // copied as it is.
                        item.BitTieneCondiciones_BR = !grupo.IntIdGrupoCondiciones.IsZeroOrNull();
                        item.IntIdGrupoCondiciones = grupo.IntIdGrupoCondiciones;
                        await dpCx.UpdateAsync(item, item.GetMemberNames(g => new { g.BitTieneCondiciones_BR, g.IntIdGrupoCondiciones, }));
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    grupo.EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }
        }

        /// <summary>
        /// Clones tags onto each item using the group's chosen action. There is no transaction or
        /// catch here, so an exception stops the loop, leaves earlier items already processed and
        /// reaches the caller.
        /// </summary>
        public static async Task ActualizarEtiquetasItemsDeGrupo(Merlin_ConceptosFacturacion_Grupos grupo, DapperContext context)
        {
            if (grupo.AplicarCambiosEtiquetasAItems)
            {
                using var dpCx = context.CloneOrDefault();
                foreach (var item in grupo.Items) await grupo.ClonarTags(item, grupo.AccionClonarEtiquetas, dpCx);
            }
        }

        #endregion Grupos de Productos

        #region Items Obtener Clasificacion

        /// <summary>
        /// Returns null when no group has the given id.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Grupos> GetGrupoByIdAsync(decimal id, DapperContext context)
        {
            using var dpCx = context.CloneOrDefault();
            return await dpCx.Select<Merlin_ConceptosFacturacion_Grupos>().Where(id, nameof(Merlin_ConceptosFacturacion_Grupos.NumIdGrupoProducto)).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Loads group, then line, then class in that order, because each lookup needs an id read
        /// from the level before it. The item must have a group id, since Value throws when it is
        /// null, and the group and line must exist, because their navigation properties are read
        /// right away. This method uses Clone, not CloneOrDefault.
        /// </summary>
        public static async Task SetClasificacionBaseAsync(this Merlin_ConceptosFacturacion item, DapperContext context)
        {
            using var dpCx = context.Clone();
            item.Merlin_ConceptosFacturacion_Grupos = await GetGrupoByIdAsync(item.NumIdgrupoProducto.Value, dpCx);
            item.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas = await GetLineaAsync(item.Merlin_ConceptosFacturacion_Grupos.NumIdLineaProducto, dpCx);
            item.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.Merlin_ConceptosFacturacion_Clases = await GetClaseAsync(item.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.NumIdClaseProducto, dpCx);
        }

        #endregion

        #region Lineas de Productos

        public static async Task<bool> LineaExists<T>(T item, DapperContext context)
        {
            using var dpCx = context.CloneOrDefault();
            if (item is Merlin_ConceptosFacturacion_Lineas m)
            {
                var existe =
                    (await dpCx.SelectCount<Merlin_ConceptosFacturacion_Lineas>()
                        .Where(m.NumIdLineaProducto, nameof(Merlin_ConceptosFacturacion_Lineas.NumIdLineaProducto)).QueryAsync<int>())
                       .FirstOrDefault();
                return existe > 0;
            }
            else { return false; }
        }

        /// <summary>
        /// Mirrors the group code check. A blank code is generated from the line's class, and a
        /// filled code is checked against other lines. This method does not remove an earlier
        /// duplicate error before checking.
        /// </summary>
        public static async Task ValidarCodigoLinea(Merlin_ConceptosFacturacion_Lineas linea, DapperContext context)
        {
            using var dpCx = context.CloneOrDefault();
            if (linea.StrCodigoLinea.IsNullOrEmptyOrWhiteSpace())
            {
                var clase = await GetClaseAsync(linea.NumIdClaseProducto, context);
                linea.StrCodigoLinea = await CodigoLinea(clase, 0, await GetParametrosCodificacion(dpCx), context);
            }
            else
            {
                // The query already excludes this line's id, so any row it returns belongs to a
                // different line.
                var tmpLinea = (await dpCx.Select<Merlin_ConceptosFacturacion_Lineas>()
                    .Where(linea.StrCodigoLinea, nameof(Merlin_ConceptosFacturacion_Lineas.StrCodigoLinea))
                    .Where(linea.NumIdLineaProducto, nameof(Merlin_ConceptosFacturacion_Lineas.NumIdLineaProducto), FilterType.Diferent)
                    .QueryAsync<Merlin_ConceptosFacturacion_Lineas>()).FirstOrDefault();
                linea.EstadoValidar.HandleError(tmpLinea != null && tmpLinea.NumIdLineaProducto != linea.NumIdLineaProducto, Errors.ITEMS_CodigoDeLineaYaExiste);
            }
            // Only the id is added to the refresh list, not the code, even when the code was just
            // generated.
            linea.AddToRefreshList($"{nameof(Merlin_ConceptosFacturacion_Lineas.NumIdLineaProducto)}");
        }

        /// <summary>
        /// Records an error when the description is null, empty or whitespace, and adds the id to
        /// the refresh list.
        /// </summary>
        public static void VldDescripcionLinea(Merlin_ConceptosFacturacion_Lineas linea, DapperContext context)
        {
            linea.EstadoValidar.HandleError(linea.StrDescripcion.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_LineaSinDescripcipon);
            linea.AddToRefreshList($"{nameof(Merlin_ConceptosFacturacion_Lineas.NumIdLineaProducto)}");
        }

        /// <summary>
        /// Builds an unsaved line under the given class. The creating user name comes from the
        /// context, and the default description ends with a trailing space.
        /// </summary>
        public static Merlin_ConceptosFacturacion_Lineas NuevaLinea(
            Merlin_ConceptosFacturacion_Clases clase,
            DapperContext context, string descripcion = null) =>
            new Merlin_ConceptosFacturacion_Lineas()
            {
                NumIdClaseProducto = clase.NumIdClaseProducto,
                StrDescripcion = descripcion ?? $"Nueva Linea de {clase.StrDescripcion} ",
                StrUsuarioCrea = context.UserName,
                DatFechaCrea = DateTime.Now,
                StrRGB_BR = string.Empty,
                StrLinkImagen = string.Empty,
            };

        #endregion Lineas de Productos
    }
}
