/*
 * Applies imported price changes and saves billing items with their related rows.
 * _AutorizarCambioPrecio loads a stored price detail by the report's price id, fills it from the
 * report, requests the import permission and saves through GuardarPrecioAsync only under a valid
 * ticket, then records the outcome on the report. GuardarConceptoAsync writes prices, tags, taxes
 * and costs inside one lambda passed to MultiTasks with the context, then can post one inventory
 * movement. The two Preparar helpers stamp audit fields on a price detail before it is inserted or
 * updated.
 */
using AutoMapper;
using Dapper;
using ICSharpCode.SharpZipLib;
using NReco.PivotData;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Plugins;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFactory;
using static EvvaRex.BussinessObjects.Seguridad.SeguFuncs;
using Image = System.Drawing.Image;
using T = EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        #region Importar precios

        public static async Task _AutorizarCambioPrecio(
            InformeImportarPrecios informe, DapperContext contexto)
        {
            // The read uses WithNoLock and returns the first row with the report's price id, or
            // null when none matches.
            var precio =
                await contexto
                .Select<T.Merlin_ListaPreciosdetalle>()
                .WithNoLock()
                .Where(x => x.NumIdPrecio ==
                          informe.InfoPrecio.NumIdPrecio)
                .FirstOrDefaultAsync();

            // With no stored row, the error goes on the report and the method ends before any
            // permission request or save, leaving Observaciones and Actualizar as they were.
            if (precio is null)
            {
                informe.HandleError(true, Errors.PRECIOS_ItemSinPrecio);
                return;
            }

            // The new suggested price, the concept id, the list looked up by informe.Idlista and
            // the report's item object are set on the loaded row, so the permission request and
            // the save both work with these values.
            precio.PrecioSugerido = informe.NuevoPrecio;
            precio.NumIdConcepto = informe.NumIdConcepto;
            precio.Merlin_ListasPrecios =
                await GetListaPreciosByIdAsync(
                    informe.Idlista, contexto);

            precio.Merlin_ConceptosFacturacion = informe.Item;

            // The import permission is requested first so the check below can see its ticket;
            // the price is saved only with it.
            await precio.GetAuthorizeRequestAsync(SecurityFlags.APPLY_SUGGESTED_PRICE_IMPORT_ITEMS, null, precio.NumIdConcepto, null, contexto);
            if (SeguFuncs.HasValidTicket(precio, SecurityFlags.APPLY_SUGGESTED_PRICE_IMPORT_ITEMS))
                await GuardarPrecioAsync(precio, contexto, true);

            // With both permissions (GuardarPrecioAsync saves only under the price-change one) the
            // note records the old and new price in currency format; without them the validation
            // state is copied to the report and Actualizar is set to false.
            if (SeguFuncs.HasValidTicket(precio, SecurityFlags.APPLY_SUGGESTED_PRICE_IMPORT_ITEMS) && precio.HasValidTicket(SecurityFlags.CambioDePrecio))
            {
                informe.Observaciones =
                    $"Precio actualizado de {informe.PrecioActual:C}" +
                    $" a {informe.NuevoPrecio:C}";
            }
            else
            {
                informe.EstadoValidar.JoinSimple(precio);
                informe.Observaciones =
                    $"Error de autorización: {precio.EstadoValidar}";
                informe.Actualizar = false;
            }
        }

        #region GuardarPrecios
        /// <summary>
        /// The row is changed in place and the same instance is returned. Only a row with a nonzero
        /// id is touched: its id becomes 0 so it is written as a new row, it gets the context user
        /// as creator, and its modifier fields are cleared. A row whose id is already 0 comes back
        /// unchanged.
        /// </summary>
        static async Task<T.Merlin_ListaPreciosdetalle> PrepararPrecioParaInsert(
            T.Merlin_ListaPreciosdetalle precio,
            DapperContext context)
        {
            if (precio.NumIdPrecio != 0)
            {
                precio.NumIdPrecio = 0;

                precio.StrUsuariocrea = context.UserName;
                // The chained assignment makes one server call, so the creation and activation
                // dates hold the same instant.
                precio.DatFechacrea =
                    precio.DatFechaActivacion =
                        await SrvFuncs.NowOnServerAsync(context);

                precio.StrusuarioModifica = null;
                precio.DatFechaModifica = null;
            }
            return precio;
        }

        /// <summary>
        /// As with the insert helper, a row with id 0 is returned untouched. For other rows the
        /// modifier and server time are set, and both field names are added to FieldsToUpdate so
        /// the update writes them.
        /// </summary>
        static async Task<T.Merlin_ListaPreciosdetalle> PrepararPrecioParaUpdate(
            T.Merlin_ListaPreciosdetalle precio,
            DapperContext context)
        {
            if (precio.NumIdPrecio != 0)
            {
                precio.StrusuarioModifica = context.UserName;
                precio.DatFechaModifica =
                    await SrvFuncs.NowOnServerAsync(context);

                precio.FieldsToUpdate.Add(nameof(precio.StrusuarioModifica));
                precio.FieldsToUpdate.Add(nameof(precio.DatFechaModifica));
            }
            return precio;
        }
        #endregion

        #region GuardarConceptos

        /// <summary>
        /// item.NumIdConcepto must already be set, because it is copied onto each price and tax
        /// row. The price, tax and cost collections are enumerated without null checks, while
        /// EtiquetasAlImportar may be null.
        /// </summary>
        public static async Task GuardarConceptoAsync(
            T.Merlin_ConceptosFacturacion item,
            DapperContext context,
            bool guardarInventario)
        {
            await MultiTasks(
                async dpCx =>
                {
                    // Prices always go through InsertAsync, never SaveAsync, and the returned
                    // values are discarded.
                    foreach (var price in item.Merlin_ListaPreciosdetalle)
                    {
                        price.NumIdConcepto = item.NumIdConcepto;

                        _ = await dpCx.InsertAsync(price);
                    }

                    if (item.EtiquetasAlImportar != null)
                    {
                        foreach (var tag in item.EtiquetasAlImportar)
                        {
                            // Trim changes the caller's tag object. The link row itself stores
                            // only IdTag.
                            tag.NombreTag = tag.NombreTag.Trim();

                            var etiquetado = new T.EvvaRex_Tags_EntidadesEtiquetadas
                            {
                                IdTipoEntidad = item.TagTipoEntidad,
                                IdEntidad = item.NumIdConcepto.ToString(),
                                IdTag = tag.IdTag,
                                Codigo = string.Empty
                            };

                            // A link is inserted only when no row already has the same entity
                            // type, concept id as text and tag id. Any exception from the lookup
                            // or the insert is swallowed, so one failing tag does not stop the
                            // remaining tags or the tax and cost writes.
                            try
                            {
                                var existe =
                                    await dpCx.Select<T.EvvaRex_Tags_EntidadesEtiquetadas>()
                                        .Where(x =>
                                            x.IdTipoEntidad == item.TagTipoEntidad && 
                                            x.IdEntidad == item.NumIdConcepto.ToString() && 
                                            x.IdTag == tag.IdTag)
                                        .FirstOrDefaultAsync();

                                // Evitar agregar etiquetas ya existentes
                                if (existe is null)
                                    _ = await dpCx.InsertAsync(etiquetado);
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Tax rows get the concept id before SaveAsync. Cost rows are saved as they
                    // arrive, and this code never sets their concept id.
                    foreach (var impc in item.Merlin_Impuestos_x_Concepto)
                    {
                        impc.NumIdConcepto = item.NumIdConcepto;

                        await dpCx.SaveAsync(impc);
                    }

                    foreach (var costo in item.Merlin_ConceptosFacturacion_Costos)
                        await dpCx.SaveAsync(costo);

                }, context
            );

            // This runs after MultiTasks has returned. It needs guardarInventario plus a non-null
            // movement list with at least one element. Only the first movement's quantity and unit
            // cost are posted, so with three movements just the first is used. The warehouse and
            // movement type come from the cached parameters "ImportItemBodega" and
            // "ImportItemMovInv".
            if (guardarInventario && item.Merlin_Movimientos is object)
            {
                if (item.Merlin_Movimientos.Count() > 0)
                {
                    var mov = await EngineFuncs.AddItemInventario(
                                     SaldosnicialesDoc,
                                     item.NumIdConcepto,
                                     item.Merlin_Movimientos.First().NumCantidad,
                                     item.Merlin_Movimientos.First().NumCostoUnitaro,
                                     await Cache.GetParmAsync<int>("ImportItemBodega", context),
                                     await Cache.GetParmAsync<int>("ImportItemMovInv", context));

                    // Inconsistencies in the movement become an exception carrying the validation
                    // text. It is thrown after the writes inside MultiTasks have already run.
                    if (mov.EstadoValidar.TieneInconsistencias)
                        throw new Exception(mov.EstadoValidar.ToString());
                }
            }
        }

        #endregion

        #endregion
    }
}
