/*
 * Creates, loads, numbers, deletes and validates billing items (Merlin_ConceptosFacturacion)
 * against the database and the cache, reporting problems through each item's EstadoValidar rather
 * than throwing. A new item starts from a default template, takes its accounts and discount rules
 * from its group, its inventory control from the class, and its taxes and withholdings from the
 * line; the group, line and class are reached in that order. Most methods open a cloned
 * DapperContext for their own work and dispose it on exit. GetItemFullAsync reads an item together
 * with its related records in one multi-mapped query.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

#endregion

namespace EvvaRex.BussinessObjects.Items;

public static partial class ItemFuncs
{
    /// <summary>
    /// Static, so each of these instances is shared by every caller of the class across all
    /// requests and contexts.
    /// </summary>
    private static Merlin_ConceptosFacturacion _item { get; set; } = new Merlin_ConceptosFacturacion();
    private static Merlin_ConceptosFacturacion_Clases _clase { get; set; } = new Merlin_ConceptosFacturacion_Clases();
    private static Merlin_ConceptosFacturacion_Lineas _linea { get; set; } = new Merlin_ConceptosFacturacion_Lineas();
    private static Merlin_ConceptosFacturacion_Grupos _grupo { get; set; } = new Merlin_ConceptosFacturacion_Grupos();
    private static Merlin_ConceptosFacturacion_RetencionesXConcepto _rteItem = new Merlin_ConceptosFacturacion_RetencionesXConcepto();
    private static Merlin_Impuestos_x_Concepto _impItem = new Merlin_Impuestos_x_Concepto();
    private static Merlin_ConceptosFacturacion_ImpuestosxLinea _impLinea = new Merlin_ConceptosFacturacion_ImpuestosxLinea();
    private static InfoBaseImportarItem Sample { get; set; } = new InfoBaseImportarItem();

    /// <summary>
    /// Builds an unsaved item for a group: the group's line is loaded first because its
    /// NumIdClaseProducto selects the class. Then a code is assigned, the line's withholdings and
    /// taxes are copied, and tax classification is applied last so that it sees the copied lists.
    /// </summary>
    public static async Task<Merlin_ConceptosFacturacion> NuevoItem(Merlin_ConceptosFacturacion_Grupos grupo,
                                                                    DapperContext context)
    {
        using (context.Clone())
        {
            var linea = await GetLineaAsync(grupo.NumIdLineaProducto, context);
            var clase = await GetClaseAsync(linea.NumIdClaseProducto, context);
            var item = NuevoItemTemplate(grupo, context, linea, clase);

            await ValidarCodigo(item, context);

            // A fresh list replaces whatever the template holds, so the item carries exactly the
            // line's withholdings, stamped with the current user and time.
            item.Merlin_ConceptosFacturacion_RetencionesXConcepto = [];
            foreach (var rete in linea.Merlin_ConceptosFacturacion_RetencionesxLinea)
            {
                item.Merlin_ConceptosFacturacion_RetencionesXConcepto.Add(new Merlin_ConceptosFacturacion_RetencionesXConcepto
                {
                    NumIdConcepto_Retencion = rete.NumIdConcepto_Retencion,
                    DatFechaCrea = DateTime.Now,
                    StrUsuarioCrea = context.UserName
                });
            }

            item.Merlin_Impuestos_x_Concepto = [];
            // Each tax is copied with NumValorImpuesto 0; the following classification step runs
            // after this with the item's tax list already filled.
            foreach (var imp in linea.Merlin_ConceptosFacturacion_ImpuestosxLinea)
            {
                item.Merlin_Impuestos_x_Concepto.Add(new Merlin_Impuestos_x_Concepto
                {
                    NumIdConcepto_Impuesto = imp.NumIdConcepto_Impuesto,
                    NumValorImpuesto = 0,
                });
            }

            await Impuestos.AplicarClasificacionImpuestosNuevoItemAsync(item, context);


            return item;
        }
    }

    /// <summary>
    /// Overlays the group, line and class settings on the base template; null account strings from
    /// the group fall back to empty, so no account field is left null.
    /// </summary>
    private static Merlin_ConceptosFacturacion NuevoItemTemplate(Merlin_ConceptosFacturacion_Grupos grupo,
                                                                DapperContext context,
                                                                Merlin_ConceptosFacturacion_Lineas linea,
                                                                Merlin_ConceptosFacturacion_Clases clase)
    {
        var item = NuevoItemTemplate(context);
        item.NumIdgrupoProducto = grupo.NumIdGrupoProducto;

        item.StrCuentaDestino = grupo.StrCuentaDestino ?? string.Empty;
        item.StrCuentaContableDiferido = grupo.StrCuentaContableDiferido ?? string.Empty;
        item.StrCuentaDestinoCompras = grupo.StrCuentaDestinoCompras ?? string.Empty;
        item.StrCuentaDestinoComprasDevoluciones = grupo.StrCuentaDestinoComprasDevoluciones ?? string.Empty;
        item.StrCuentaDestinoDevoluciones = grupo.StrCuentaDestinoDevoluciones ?? string.Empty;
        item.StrCuentaDestinoGastos = grupo.StrCuentaDestinoGastos ?? string.Empty;
        item.StrCuentaDestinoInventario = grupo.StrCuentaDestinoInventario ?? string.Empty;
        item.BitControlInventario = clase.BitControlInventario;
        item.BitDescuentoComercialManual = grupo.BitDescuentoComercialManual;
        item.BitPermiteDesctoComercial = grupo.BitPermiteDesctoComercial;
        // True as soon as the line lists at least one tax; for example, a line with two taxes and
        // no withholdings gives BitAplicanImpuestos true and BitAplicaRetenciones false.
        item.BitAplicanImpuestos = linea.Merlin_ConceptosFacturacion_ImpuestosxLinea.Count() > 0;
        item.BitAplicaRetenciones = linea.Merlin_ConceptosFacturacion_RetencionesxLinea.Count() > 0;
        item.IntIdGrupoCondiciones = grupo.IntIdGrupoCondiciones;
        return item;

    }

    /// <summary>
    /// Base defaults for any new item: strings empty rather than null, creator set to the context
    /// user, creation time from the local clock.
    /// </summary>
    private static Merlin_ConceptosFacturacion NuevoItemTemplate(DapperContext context)
    {
        return new Merlin_ConceptosFacturacion
        {
            StrDescripcionConcepto = string.Empty,
            NumIdgrupoProducto = null,
            StrLinkImagen = string.Empty,
            StrReferencia = string.Empty,
            StrTipoCartera = string.Empty,
            StrHTSCodigoArancelario = string.Empty,

            StrCuentaDestino = string.Empty,
            StrCuentaContableDiferido = string.Empty,
            StrCuentaDestinoCompras = string.Empty,
            StrCuentaDestinoComprasDevoluciones = string.Empty,
            StrCuentaDestinoDevoluciones = string.Empty,
            StrCuentaDestinoGastos = string.Empty,
            StrCuentaDestinoInventario = string.Empty,

            BitExento_Excluido = 2,
            BitEsretencion = false,
            StrIdCodigo = string.Empty,
            BitaplicaParaInterfase = true,
            BitControlInventario = false,
            IntModoSerial = 1,
            BitDescuentoComercialManual = false,
            BitPermiteDesctoComercial = false,
            BitUsaUMOpcional = false,
            IntTipoEspecialItem = 1,
            BitAplicanImpuestos = false,
            BitAplicaRetenciones = false,
            BitSerializarAutomatico = false,
            IntIdGrupoCondiciones = null,

            StrUsuariocrea = context.UserName,
            DatFechaCrea = DateTime.Now
        };

    }

    /// <summary>
    /// Returns true only when the item is not in use and every delete commits; otherwise the
    /// transaction is rolled back and false is returned, with any exception recorded on the item.
    /// </summary>
    public static async Task<bool> EliminarItem(Merlin_ConceptosFacturacion item, DapperContext context)
    {
        var eliminado = false;
        using (var dpCx = context.Clone())
        {
            using (var transaction = dpCx.BeginTransaction())
            {
                try
                {
                    if (await ItemEnUso(item, context))
                    {
                        transaction.Rollback();
                    }
                    else
                    {
                        // Dependent rows (taxes, withholdings, active and stored price-list
                        // details) are deleted before the item row itself, all in one batch
                        // sharing the @NumIdConcepto parameter.
                        string cmd = "delete from Merlin_Impuestos_x_Concepto where NumIdConcepto = @NumIdConcepto \n" +
                                     "delete from Merlin_ConceptosFacturacion_RetencionesXConcepto where NumIdConcepto = @NumIdConcepto \n" +
                                     "delete from merlin_ListaPreciosDetalle_Activa where NumIdConcepto = @NumIdConcepto \n" +
                                     "delete from Merlin_ListaPreciosdetalle where NumIdConcepto = @NumIdConcepto \n" +
                                     "delete from Merlin_ConceptosFacturacion where NumIdConcepto = @NumIdConcepto \n" +
                                     "";
                        await dpCx.ExecuteAsync(cmd, new { NumIdConcepto = item.NumIdConcepto });

                        transaction.Commit();
                        eliminado = true;
                    }
                }
                catch (Exception e)
                {
                    item.EstadoValidar.AddInconsistencia("", "", e);
                    transaction.Rollback();
                }
            }
        }
        return eliminado;
    }

    /// <summary>
    /// Proposes the next id as the current maximum NumIdConcepto plus one, for example 41 gives 42,
    /// without assigning it; on an exception it records the error on the item and returns 0.
    /// </summary>
    public static async Task<decimal> GetNexItemIdAsync(Merlin_ConceptosFacturacion item, DapperContext context)
    {
        using (var dpCx = context.Clone())
        {
            try
            {
                int numidConceptoActual = await dpCx.SelectMax<Merlin_ConceptosFacturacion>("NumIdConcepto").FirstOrDefaultAsync<int>();
                decimal nueidConcepto = numidConceptoActual + 1;
                return nueidConcepto;
            }
            catch (Exception e)
            {
                item.EstadoValidar.AddInconsistencia("", "", e);
                return 0M;
            }
        }
    }

    /// <summary>
    /// Assigns the next id using the same max-plus-one rule and marks NumIdConcepto through
    /// AddToRefreshAndUpdateList; on an exception the item keeps its id and the error is recorded
    /// on EstadoValidar.
    /// </summary>
    public static async Task AsignarIdItem(Merlin_ConceptosFacturacion item, DapperContext context)
    {
        using (var dpCx = context.Clone())
        {
            using (var transaction = dpCx.BeginTransaction())
            {
                try
                {
                    int numidConceptoActual = await dpCx.SelectMax<Merlin_ConceptosFacturacion>("NumIdConcepto").FirstOrDefaultAsync<int>();
                    decimal nueidConcepto = numidConceptoActual + 1;

                    item.NumIdConcepto = nueidConcepto;

                    item.AddToRefreshAndUpdateList(nameof(item.NumIdConcepto));
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    item.EstadoValidar.AddInconsistencia("", "", e);
                    transaction.Rollback();
                }
            }
        }
    }


    /// <summary>
    /// Plain lookup on the caller's context with no clone and no related data; yields null when no
    /// item has that id.
    /// </summary>
    public static async Task<Merlin_ConceptosFacturacion> GetItemAsync(decimal idItem, DapperContext context)
    {
        return await context.Table<Merlin_ConceptosFacturacion>()
            .Where(x => x.NumIdConcepto == idItem)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Builds a new list on every call with keys 1, 2 and 3 in that order.
    /// </summary>
    public static List<ShortEnumList> GetOpcionesSeriales()
    {
        var noseriales = new ShortEnumList
        {
            Key = 1,
            Descripcion = "No se controla serial"
        };
        var serialInformativo = new ShortEnumList
        {
            Key = 2,
            Descripcion = "Seríal informativo"
        };
        var serialInventariable = new ShortEnumList
        {
            Key = 3,
            Descripcion = "Serial Inventariable"
        };
        List<ShortEnumList> serialOpcions = [noseriales, serialInformativo, serialInventariable];
        return serialOpcions;
    }

    /// <summary>
    /// Loads one item with its condition group, time, preferred warehouse and three units of
    /// measure; every join is LEFT OUTER, so the item is returned even when those references are
    /// empty.
    /// </summary>
    public static async Task<Merlin_ConceptosFacturacion> GetItemFullAsync(decimal idItem, DapperContext context)
    {
        using (var dpCx = context.Clone())
        {
            // Each related table's key is aliased _SplitPoint_ just before its columns, which
            // marks where the mapper starts the next object; the SELECT order, not the JOIN order,
            // is what must match the type array.
            const string cmd = @"SELECT
    Merlin_ConceptosFacturacion.*,
    Merlin_BR_Condiciones_Item_Grupos.IntIdGrupoCondiciones as _SplitPoint_,
    Merlin_BR_Condiciones_Item_Grupos.*,
    Merlin_BR_Tiempos.IntIdTiempo as _SplitPoint_,
    Merlin_BR_Tiempos.*,
    Merlin_INV_Bodegas.IntIdBodega as _SplitPoint_,
    Merlin_INV_Bodegas.*,
    UmOpcional.IntIdUM as _SplitPoint_,
    UmOpcional.*,
    UmConsumo.IntIdUM as _SplitPoint_,
    UmConsumo.*,
    UmCantidadInterna.IntIdUM as _SplitPoint_,
    UmCantidadInterna.*
FROM Merlin_ConceptosFacturacion
    LEFT OUTER JOIN Merlin_BR_Tiempos
        ON Merlin_ConceptosFacturacion.IntIdTiempo = Merlin_BR_Tiempos.IntIdTiempo
    LEFT OUTER JOIN Merlin_BR_Condiciones_Item_Grupos
        ON Merlin_ConceptosFacturacion.IntIdGrupoCondiciones = Merlin_BR_Condiciones_Item_Grupos.IntIdGrupoCondiciones
    LEFT OUTER JOIN Merlin_INV_Bodegas
        ON Merlin_ConceptosFacturacion.IntIdBodegaPreferida = Merlin_INV_Bodegas.IntIdBodega
    LEFT OUTER JOIN Merlin_UnidadesDeMedida as UmOpcional
        ON Merlin_ConceptosFacturacion.IntIdUM_Opc = UmOpcional.IntIdUM
    LEFT OUTER JOIN Merlin_UnidadesDeMedida as UmConsumo
        ON Merlin_ConceptosFacturacion.IntIdUM_Consumo = UmConsumo.IntIdUM
    LEFT OUTER JOIN Merlin_UnidadesDeMedida as UmCantidadInterna
        ON Merlin_ConceptosFacturacion.CantidadInternaUM = UmCantidadInterna.IntIdUM
WHERE(Merlin_ConceptosFacturacion.NumIdConcepto = @NumIdConcepto) ";
            // Order mirrors the SELECT column groups; the same unit table appears three times for
            // the optional, consumption and internal units.
            var tipos = new[]
            {
                typeof(Merlin_ConceptosFacturacion), typeof(Merlin_BR_Condiciones_Item_Grupos), typeof(Merlin_BR_Tiempos),
                typeof(Merlin_INV_Bodegas), typeof(Merlin_UnidadesDeMedida), typeof(Merlin_UnidadesDeMedida), typeof(Merlin_UnidadesDeMedida)
            };
            // Arguments follow the multi-type query shape: SQL, types, map function, parameters,
            // no transaction, buffered results and the split column name; FirstOrDefault yields
            // null when the id is absent.
            return (
                await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(
                    cmd, tipos, objects =>
                    {
                        var items = (Merlin_ConceptosFacturacion)objects[0];
                        items.Merlin_BR_Condiciones_Item_Grupos = (Merlin_BR_Condiciones_Item_Grupos)objects[1];
                        items.Merlin_BR_Tiempos = (Merlin_BR_Tiempos)objects[2];
                        items.Merlin_INV_Bodegas = (Merlin_INV_Bodegas)objects[3];
                        items.Merlin_UnidadesDeMedidaOpcional = (Merlin_UnidadesDeMedida)objects[4];
                        items.Merlin_UnidadesDeMedidaConsumo = (Merlin_UnidadesDeMedida)objects[5];
                        items.Merlin_UnidadesDeMedidaInterna = (Merlin_UnidadesDeMedida)objects[6];
                        return items;
                    }, new { NumIdConcepto = idItem }, null, true, "_SplitPoint_")).FirstOrDefault();
        }
    }

    /// <summary>
    /// Refreshes the group-based classification when the item names a group but its loaded group is
    /// missing or belongs to a different id. It then flags ITEMS_NoExiste only for a nonzero id
    /// absent from the cache, so a new item with id 0 passes.
    /// </summary>
    public static async Task ItemExiste(Merlin_ConceptosFacturacion item, DapperContext context)
    {
        var existe = await Cache.GetAsync<Merlin_ConceptosFacturacion>(item.NumIdConcepto, context);
        if (item?.NumIdgrupoProducto != null
            && (item.Merlin_ConceptosFacturacion_Grupos == null
                || item.NumIdgrupoProducto != item.Merlin_ConceptosFacturacion_Grupos.NumIdGrupoProducto))
            await SetClasificacionBaseAsync(item, context);

        item.EstadoValidar.HandleError(existe == null && item.NumIdConcepto != 0, Errors.ITEMS_NoExiste, new object[] { item?.NumIdConcepto });
    }

    /// <summary>
    /// Flags an error only when the e-commerce plugin license state is off and the item is marked
    /// for e-commerce.
    /// </summary>
    public static async Task SePuedeIncluirEnECommerce(Merlin_ConceptosFacturacion item, DapperContext context)
    {
        var licenceStatus = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.PLUGIN_ECOMMERCE_INTEGRATION, context);
        item.EstadoValidar.HandleError(!licenceStatus.State && item.IncluirEnECommerce, Errors.LICENCIAMIENTO_PluginECommerceIntegrationNoActivado);
    }

    /// <summary>
    /// A missing image on an e-commerce item is an error while the plugin is active and only a
    /// warning while it is not.
    /// </summary>
    public static async Task VerificarImagen(Merlin_ConceptosFacturacion item, DapperContext context)
    {
        var licenceStatus = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.PLUGIN_ECOMMERCE_INTEGRATION, context);
        var tipo = licenceStatus.State ? TipoInconsistencia.ERROR : TipoInconsistencia.ADVERTENCIA;

        item.EstadoValidar.HandleError(item.ImageSet.IsNullOrEmptyOrWhiteSpace() && item.IncluirEnECommerce, Errors.ITEMS_ImagenRequerida, null, tipo);
    }

    /// <summary>
    /// Only Merlin_ConceptosFacturacion instances are looked up in the cache; any other T returns
    /// false.
    /// </summary>
    public static async Task<bool> ItemExists<T>(T item, DapperContext context)
    {
        if (item is Merlin_ConceptosFacturacion item1)
        {

            var existe = await Cache.GetAsync<Merlin_ConceptosFacturacion>(item1.NumIdConcepto, context);
            return existe != null;
        }
        return false;
    }

    /// <summary>
    /// Clears an earlier in-use code error first, so that a revalidated item does not keep a stale
    /// error. A code is generated only when StrItemCodigo is null, using the item's group loaded by
    /// NumIdgrupoProducto; an existing code, even an empty one, is kept. EsTasaCambio runs in both
    /// cases.
    /// </summary>
    public static async Task ValidarCodigo(Merlin_ConceptosFacturacion item, DapperContext context)
    {
        using (var dpCx = context.Clone())
        {
            item.EstadoValidar.RemoveError(Errors.ITEMS_CodigoDeItemEnUso);
            if (item.StrItemCodigo == null)
            {
                var grupo = await dpCx.Select<Merlin_ConceptosFacturacion_Grupos>()
                    .Where(item.NumIdgrupoProducto, nameof(item.NumIdgrupoProducto), FilterType.Equal, Where.Inicio)
                    .FirstOrDefaultAsync();
                item.StrItemCodigo = await CodigoItem(grupo, 0, null, context);
            }

            await EsTasaCambio(item, context);
        }
    }

    /// <summary>
    /// Normalises the description to non-null, strips line breaks and outer spaces, then looks for
    /// another item with exactly that description.
    /// </summary>
    public static async Task ValidarDescripcion(Merlin_ConceptosFacturacion item, DapperContext context)
    {
        using (var dpCx = context.Clone())
        {
            item.StrDescripcionConcepto ??= string.Empty;

            item.EstadoValidar.HandleError(item.StrDescripcionConcepto.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_NecesitaDescripcion);

            item.StrDescripcionConcepto = item.StrDescripcionConcepto.TrimCrLf().Trim();

            var itemExist = (await dpCx.Select<Merlin_ConceptosFacturacion>().Where(item.StrDescripcionConcepto, nameof(item.StrDescripcionConcepto), FilterType.Equal, Where.Inicio).QueryAsync<Merlin_ConceptosFacturacion>()).FirstOrDefault();

            // A match on the item's own id is ignored, so re-saving an unchanged item passes; a
            // match on a different id is reported with that item's id.
            item.EstadoValidar.HandleError(itemExist != null && itemExist.NumIdConcepto != item.NumIdConcepto, Errors.ITEMS_DescripcionExiste, new object[] { itemExist?.NumIdConcepto }, TipoInconsistencia.ERROR, null, true);

            item.EstadoValidar.HandleError(item.StrDescripcionConcepto.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_NecesitaDescripcion);
        }
    }
}
