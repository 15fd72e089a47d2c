/*
 * Validation routines for a billing item (Merlin_ConceptosFacturacion) check that its reference
 * and barcodes are not held by another item, that its decimal places are in range, and that it can
 * be inactivated or given a variable price. They also check that its classification flags are
 * compatible with each other. Each routine that queries the database clones the given context
 * inside a using block, so its queries run on a copy that is disposed when the routine ends.
 * Outcomes are reported through the item's EstadoValidar, or through item.HandleError, instead of
 * return values. ItemEnUso is the shared gate: the classification checks run only when it reports
 * the item has no recorded movements.
 */
using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.BussinessObjects.CacheInfo;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// The reference is checked only when it is non-blank and the cached parameter
        /// AllowUseReferenciaManyTimes is false; in any other case the conflict error is removed,
        /// so a stale error from an earlier value does not remain.
        /// </summary>
        public static async Task ValidarReferencia(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Si estableció alguna referencia se valida de una vez
                if (!item.StrReferencia.IsNullOrEmptyOrWhiteSpace()
                    && !await Cache.GetParmAsync<bool>("AllowUseReferenciaManyTimes", dpCx))
                {
                    // Takes the first item whose reference equals the item's own, which may be the
                    // item itself.
                    Merlin_ConceptosFacturacion itemExist = (await dpCx
                        .Select<Merlin_ConceptosFacturacion>()
                        .Where(item.StrReferencia, "StrReferencia", FilterType.Equal)
                        .QueryAsync<Merlin_ConceptosFacturacion>())
                        .FirstOrDefault();
                    // Si no encontró ninguno se crea uno vacio para que salga la validación
                    if (itemExist == null)
                    {
                        // The placeholder copies the item's own id, so the comparison below is
                        // false. For example, item 15 with no match gets a placeholder with id 15,
                        // and 15 != 15 is false.
                        itemExist = new Merlin_ConceptosFacturacion
                        {
                            NumIdConcepto = item.NumIdConcepto,
                            StrDescripcionConcepto = item.StrDescripcionConcepto
                        };
                    }
                    // The condition is true only when a different item holds the reference. For
                    // example, a stored item 9 with the same reference while validating item 15
                    // gives 9 != 15; the message receives the reference, 9 and the other item's
                    // trimmed description.
                    item.EstadoValidar.HandleError(itemExist.NumIdConcepto != item.NumIdConcepto,
                        Errors.ITEMS_ReferenciaAsigandaAOtroItem, new object[] { item.StrReferencia, itemExist.NumIdConcepto, itemExist.StrDescripcionConcepto.Trim() });
                }
                else
                {
                    item.EstadoValidar.RemoveError(Errors.ITEMS_ReferenciaAsigandaAOtroItem);
                }
            }
        }

        /// <summary>
        /// Looks up the trimmed code in the item table first and then in the table of additional
        /// EAN codes. When the match is an additional code, the full item is loaded by its id; null
        /// is returned when neither table has the code.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion> SearchItemByEanCodeAsync(string ean, DapperContext context)
        {
            ean = ean.Trim();
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_ConceptosFacturacion existe = await dpCx.Select<Merlin_ConceptosFacturacion>()
                    .Where(x => x.StrCodBarras == ean)
                    .FirstOrDefaultAsync<Merlin_ConceptosFacturacion>();
                if (existe != null)
                {
                    return existe;
                }

                Merlin_ConceptosFacturacion_Ean13 existeEnOtros = await dpCx.Select<Merlin_ConceptosFacturacion_Ean13>()
                    .Where(x => x.StrCodBarras == ean)
                    .FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Ean13>();
                if (existeEnOtros != null)
                {
                    // The item is loaded on the same cloned context, before that context is
                    // disposed.
                    return await GetItemAsync(existeEnOtros.NumidConcepto, dpCx);
                }

                return null;
            }
        }

        /// <summary>
        /// Builds an additional-code row linked to the item and inserts it only if it is still
        /// valid after CodigoDeBarrasAdicionalExiste has run. Otherwise nothing is inserted and
        /// nothing is returned to the caller.
        /// </summary>
        public static async Task AgregarCodigoBarrasAdicionalAsync(Merlin_ConceptosFacturacion item, string strCodBarras, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_ConceptosFacturacion_Ean13 newEan = new Merlin_ConceptosFacturacion_Ean13
                {
                    NumidConcepto = item.NumIdConcepto,
                    StrCodBarras = strCodBarras
                };
                await CodigoDeBarrasAdicionalExiste(newEan, dpCx);
                if (newEan.IsValid)
                {
                    await dpCx.InsertAsync(newEan);
                }
            }
        }

        /// <summary>
        /// A blank main barcode skips both lookups and clears the barcode conflict error.
        /// </summary>
        public static async Task ValidarCodigoDeBarras(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!item.StrCodBarras.IsNullOrEmptyOrWhiteSpace())
                await ValidarCodigoDeBarras(item, item.StrCodBarras, context);
            else
                item.EstadoValidar.RemoveError(Errors.ITEMS_CodigoDeBarrasAsociadoAOtroItem);
        }

        /// <summary>
        /// Checks the given code against both the item table and the additional-code table; either
        /// match with a different item id feeds the conflict error.
        /// </summary>
        public static async Task ValidarCodigoDeBarras(Merlin_ConceptosFacturacion item, string codBarras, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_ConceptosFacturacion itemExists = await dpCx.Select<Merlin_ConceptosFacturacion>()
                    .Where(codBarras, "StrCodBarras", FilterType.Equal).FirstOrDefaultAsync<Merlin_ConceptosFacturacion>();
                // The error is cleared before the lookups so that a result from an earlier barcode
                // does not carry over.
                item.EstadoValidar.RemoveError(Errors.ITEMS_CodigoDeBarrasAsociadoAOtroItem);
                // A match that is the item itself does not count. For example, item 15 already
                // stored with this code gives 15 != 15, which is false.
                if (itemExists != null)
                    item.EstadoValidar.HandleError(itemExists != null && itemExists.NumIdConcepto != item.NumIdConcepto,
                        Errors.ITEMS_CodigoDeBarrasAsociadoAOtroItem, new object[] { item.StrCodBarras, itemExists.NumIdConcepto });
                // The query already excludes rows linked to this item, so the item's own
                // additional codes never conflict with it.
                Merlin_ConceptosFacturacion_Ean13 otrosCodBarras = await dpCx
                    .Select<Merlin_ConceptosFacturacion_Ean13>()
                    .Where(codBarras, "StrCodBarras", FilterType.Equal)
                    .Where(item.NumIdConcepto, "NumidConcepto", FilterType.Diferent)
                    .FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Ean13>();
                // The null-conditional passes a null id to the message arguments when no other row
                // was found.
                item.EstadoValidar.HandleError((otrosCodBarras != null && otrosCodBarras.NumidConcepto != item.NumIdConcepto),
                    Errors.ITEMS_CodigoDeBarrasAsociadoAOtroItem, new object[] { item.StrCodBarras, otrosCodBarras?.NumidConcepto });
            }
        }

        /// <summary>
        /// Accepts 0 to 3 decimal places inclusive; for example, 3 passes while 4 or -1 is flagged.
        /// </summary>
        public static void CantidadDecimales(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            item.EstadoValidar.HandleError(item.IntPlazasDecimales < 0 || item.IntPlazasDecimales > 3,
                Errors.ITEMS_DecimalesDe0a3);
        }

        /// <summary>
        /// Inactivating an item is checked against its inventory rows. Any row with a non-zero
        /// quantity blocks it; for example, rows with quantities 0 and 5 give a count of 1 &gt; 0.
        /// </summary>
        public static async Task ValidarInactivo(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (item.Inactivo)
            {
                using (DapperContext dpCx = context.Clone())
                {
                    List<Merlin_INV_MaestroInventarios> inv = await dpCx.Select<Merlin_INV_MaestroInventarios>().Where(item.NumIdConcepto, "NumIdConcepto").QueryAsync<Merlin_INV_MaestroInventarios>();
                    item.EstadoValidar.HandleError(inv.Where(x => x.NumCantidad != 0).Count() > 0, Errors.ITEMS_NoSePuedeInactivar);
                }
            }

            // Whether or not inactivation was blocked, an inactive item also gets an informative
            // inconsistency. The trailing arguments are passed exactly as shown.
            item.EstadoValidar.HandleError(item.Inactivo, Errors.ITEMS_ItemInactivo, null, TipoInconsistencia.Informativo, null, true);
        }

        /// <summary>
        /// Authorization is requested only when the flag is on and is among the fields being
        /// updated, so saving an item whose flag was already on does not ask again.
        /// </summary>
        public static async Task ValidarPrecioVariable(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                if (item.ItemPrecioVariable && item.FieldsToUpdate.Contains("ItemPrecioVariable"))
                {
                    // The log text records the context's user name, the item id and its
                    // description for the authorization request.
                    string log = string.Format("{0}, habilitó precio variable para {1} {2}", context.UserName, item.NumIdConcepto, item.StrDescripcionConcepto);
                    EvvaRex.Modelos.Shared.Security.AuthorizeRequest request = await SeguFuncs.GetAuthorizeRequestAsync(SecurityFlags.ItemPrecioVariable, null, item.NumIdConcepto, log, context);
                    if (!request.IsAllowed())
                    { 
                        // A refused request has its result joined into the item's validation
                        // state.
                        item.EstadoValidar.JoinSimple(request);
                    }
                }
            }
        }

        /// <summary>
        /// When the cached parameter ItemIdModificarClasificacionAunConMovimiento is true, this
        /// returns false without querying. Callers then run their classification checks as if the
        /// item had no movements.
        /// </summary>
        public static async Task<bool> ItemEnUso(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            bool permitido = await Cache.GetParmAsync<bool>("ItemIdModificarClasificacionAunConMovimiento", context);
            if (permitido)
                return false;
            // The reclassification error is raised only when the item is in use and a property
            // change has been recorded (LastPropertyChangedName is not null). The in-use result is
            // returned either way.
            bool enUso = await ItemEnUso(item.NumIdConcepto, context);
            item.EstadoValidar.HandleError(enUso && item.LastPropertyChangedName != null, Errors.ITEMS_NoSePuedeReclasificarConMovimiento);
            return enUso;
        }

        /// <summary>
        /// A product with no recorded transactions has the classification checks run against it,
        /// while an id of 0 is never in use, so an unsaved product has them run and returns false
        /// before any query.
        /// </summary>
        public static async Task<bool> ItemEnUso(decimal idItem, DapperContext context)
        {
            // Se valida si alguna variable encuentra el item para saber que está siendo usado
            // y así impedir que se cambie la clasificación.
            if(idItem == 0) return false;
            // Counts rows for the item in four movement tables; FirstOrDefault yields 0 if a count
            // query returns no row.
            using (DapperContext dpCx = context.Clone())
            {
                IEnumerable<decimal> forMov = await dpCx.SelectCount<Merlin_Movimientos>().Where(idItem, "NumIdConcepto").QueryAsync<decimal>();
                decimal registrosMov = forMov.FirstOrDefault();

                IEnumerable<decimal> forNov = await dpCx.SelectCount<Merlin_Movimientos_Novedades>().Where(idItem, "NumIdConcepto").QueryAsync<decimal>();
                decimal registrosNov = forNov.FirstOrDefault();

                IEnumerable<decimal> forPed = await dpCx.SelectCount<Merlin_Movimientos_Pedidos>().Where(idItem, "NumIdConcepto").QueryAsync<decimal>();
                decimal registrosPed = forPed.FirstOrDefault();

                // Production rows match the item either as the produced item or as a material,
                // joined with OR.
                IEnumerable<decimal> forProd = await dpCx.SelectCount<Merlin_Movimientos_Produccion>().Where(idItem, "NumIdConcepto").Where(idItem, "NumIdConceptoMaterial", FilterType.Equal, Where.or).QueryAsync<decimal>();
                decimal registrosProd = forProd.FirstOrDefault();

                // The item is in use when any count is positive; for example, counts 0, 2, 0 and 0
                // sum to 2, giving true.
                return (registrosMov + registrosNov + registrosPed + registrosProd) > 0;
            }
        }

        /// <summary>
        /// Runs only for an item not in use. The error is raised when the item's class controls
        /// other income and expense items and the expense flag is combined with the income flag or
        /// with portfolio use (BitAprovechamientoCartera).
        /// </summary>
        public static async Task ValidarOtrosItemDeEgreso(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!await ItemEnUso(item, context))
            {
                item.HandleError(await item.EsItemOtrosIngresosEgresos(context) && item.BitOtrosItms_DeEgreso && (item.BitOtrosItms_DeIngreso || item.BitAprovechamientoCartera),
                    Errors.ITEMS_NoPuedeSerDeOtrosIngresosYEgresos);
            }
        }

        /// <summary>
        /// Mirrors the expense check: the income flag may not be combined with the expense flag or
        /// with portfolio use.
        /// </summary>
        public static async Task ValidarOtrosItemDeIngreso(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!await ItemEnUso(item, context))
            {
                item.HandleError(await item.EsItemOtrosIngresosEgresos(context) && item.BitOtrosItms_DeIngreso && (item.BitOtrosItms_DeEgreso || item.BitAprovechamientoCartera),
                    Errors.ITEMS_NoPuedeSerDeOtrosIngresosYEgresos);
            }
        }

        /// <summary>
        /// Portfolio use may not be combined with expense, income, advance, capture-base or
        /// indirect-cost flags when the item's class controls other income and expense items.
        /// </summary>
        public static async Task ValidarOtrosItemAprovechamCartera(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!await ItemEnUso(item, context))
            {
                item.HandleError(await item.EsItemOtrosIngresosEgresos(context) && (item.BitAprovechamientoCartera 
                    && (item.BitOtrosItms_DeEgreso || item.BitOtrosItms_DeIngreso || item.BitOtrosItms_Anticipos || item.BitOtrosItms_CapturarBase || item.BitEsCostoIndirectoCIF)),
                    Errors.ITEMS_AprovecahmientoCarteraNoCompatible);
            }
        }

        /// <summary>
        /// The classification is reloaded when the group is missing or its id differs from the
        /// item's group id. The class flag is then read through group, line and class, and false is
        /// returned if any link is null.
        /// </summary>
        private static async Task<bool> EsItemOtrosIngresosEgresos(this Merlin_ConceptosFacturacion item, DapperContext context)
        {
            //No se tiene el grupo en el ítem
            if (item.Merlin_ConceptosFacturacion_Grupos == null || item.NumIdgrupoProducto != item.Merlin_ConceptosFacturacion_Grupos.NumIdGrupoProducto)
                await item.SetClasificacionBaseAsync(context);

            if (item != null && item.Merlin_ConceptosFacturacion_Grupos != null 
                && item.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas != null
                && item.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.Merlin_ConceptosFacturacion_Clases != null)
            {
                return item.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.Merlin_ConceptosFacturacion_Clases.BitControlOtrosConceptosIngresoEgreso;
            }
            return false;
        }

        /// <summary>
        /// Late-payment interest is rejected together with current interest, packaging, produced,
        /// labour, indirect cost, cooperative contribution, lodging rate or shared-account flags.
        /// </summary>
        public static async Task ClasificarInteresDeMora(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!await ItemEnUso(item, context))
            {
                item.EstadoValidar.HandleError(item.BitInteresPorMora && 
                    (item.BitInteresCorriente || item.BitEsMaterialDeEmpaque || item.BitProducido || item.BitEsManoDeObra || item.BitEsCostoIndirectoCIF 
                        || item.BitConceptoAporteCooperativas || item.EsTarifaHospedaje || item.ItemDeCuentaEnParticipacion),
                        Errors.ITEMS_NoSePuedeClasificarInteresMora);
            }
        }

        /// <summary>
        /// The same exclusions apply to current interest, with late-payment interest taking current
        /// interest's place in the list.
        /// </summary>
        public static async Task ClasificarInteresCorriente(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!await ItemEnUso(item, context))
            {
                item.EstadoValidar.HandleError(item.BitInteresCorriente && (item.BitInteresPorMora || item.BitEsMaterialDeEmpaque || item.BitProducido || item.BitEsManoDeObra || item.BitEsCostoIndirectoCIF
                    || item.BitConceptoAporteCooperativas || item.EsTarifaHospedaje || item.ItemDeCuentaEnParticipacion),
                        Errors.ITEMS_NoSePuedeClasificarInteresCorriente);
            }
        }

        /// <summary>
        /// Only the side effect of ItemEnUso is used here, which may raise the reclassification
        /// error; the in-use result is discarded.
        /// </summary>
        public static async Task ValidarTipoEspecial(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            await ItemEnUso(item, context);
        }

        /// <summary>
        /// Packaging material may not be combined with interest, labour, cooperative contribution
        /// or lodging rate flags.
        /// </summary>
        public static async Task ClasificarMaterialEmpaque(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!await ItemEnUso(item, context))
            {
                item.EstadoValidar.HandleError(item.BitEsMaterialDeEmpaque &&
                    (item.BitInteresCorriente || item.BitInteresPorMora || item.BitEsManoDeObra || item.BitConceptoAporteCooperativas || item.EsTarifaHospedaje),
                Errors.ITEMS_NoSePuedeClasificarMaterialDeEmpaque);
            }
        }
        /// <summary>
        /// The returnable check applies only when the item is packaging and the nullable returnable
        /// flag is true; a null flag counts as false.
        /// </summary>
        public static async Task ClasificarMaterialEmpRetornable(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!await ItemEnUso(item, context))
            {
                item.EstadoValidar.HandleError((item.BitEsMaterialDeEmpaque && item.BitEsMaterialDeEmpaqueRetornable.GetValueOrDefault() && (item.BitInteresCorriente || item.BitInteresPorMora ||
                    item.BitEsManoDeObra || item.BitConceptoAporteCooperativas || item.EsTarifaHospedaje)),
                Errors.ITEMS_NoSePuedeClasificarMaterialDeEmpaqueRetornable);
            }
        }

        /// <summary>
        /// A fixed asset may not also carry interest, labour, indirect cost, cooperative
        /// contribution, lodging rate, apportionable or produced flags.
        /// </summary>
        public static async Task ClasificacionActivoFijo(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (!await ItemEnUso(item, context))
            {
                item.EstadoValidar.HandleError(item.Bit_AF_EsActivoFijo && (item.BitInteresPorMora || item.BitInteresCorriente || item.BitEsManoDeObra || item.BitEsCostoIndirectoCIF 
                    || item.BitConceptoAporteCooperativas || item.EsTarifaHospedaje || item.BitProrrateable || item.BitProducido || item.EsTarifaHospedaje),
                Errors.ITEMS_NoSePuedeClasificarActivoFijo);
            }
        }
    }
}
