/*
 * Rebuilds a document's rows in EvvaRex_ABH_Comanda, settles the invoice of a location (mesa) and
 * edits a tip movement, each on cloned DapperContext instances. ConstruirComandaAsync deletes a
 * document's rows in one transaction. It then writes one row per order line and CEN, followed by
 * that line's printable kit parts, variable components and conditions, and finally one row per
 * deleted line, all numbered by one shared Orden counter. ConstruirComanda repeats this from
 * view-based queries. RecaudarUbicacionAsync settles one invoice inside a transaction and, only
 * after the commit, cleans the location, gets print data and sends the invoice to DIAN on a second
 * clone.
 */
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Writes a tip movement for the document as a credit ("C") line of
        /// Merlin_Movimientos_Otros under concept idItemPropina. Only Insert, Update and Delete
        /// act; any other CrudOperation value leaves the database untouched.
        /// </summary>
        private static async Task ModificarPropina(CrudOperation operacion, EngineDocument doc, decimal valorPropina, decimal idItemPropina, DapperContext dpCx)
        {
            var movPropina = new Merlin_Movimientos_Otros(){ StrIdDocumento = doc.Header.StrIdDocumento, NumValor = valorPropina, NumIdConcepto = idItemPropina, StrIdCr_Db = "C", StrObservacionConcepto = string.Empty};
            if (operacion == CrudOperation.Insert) await dpCx.InsertAsync(movPropina);
            // Update sends only NumValor, so the side, concept and observation already stored for
            // that row are not changed.
            if (operacion == CrudOperation.Update) await dpCx.UpdateAsync(movPropina, movPropina.GetMemberNames(g => g.NumValor));
            if (operacion == CrudOperation.Delete) await dpCx.DeleteAsync(movPropina);
        }

        /// <summary>
        /// Returns the Merlin_BR_Documentos_Mesa rows whose IntIdMesa equals idUbicacion, read on a
        /// clone that is disposed once the list is built.
        /// </summary>
        private static async Task<List<Merlin_BR_Documentos_Mesa>> GetComandasUbicacionAsync(int idUbicacion, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var br = new Merlin_BR_Documentos_Mesa();
                var comandas = await dpCx.Select<Merlin_BR_Documentos_Mesa>().Where(br.WhereClause(g => g.IntIdMesa == idUbicacion)).ToListAsync();
                return comandas;
            }
        }
        /// <summary>
        /// Esta función realiza una operación de recaudo dentro del sistema de ABH. 
        /// </summary>
        /// <param name="desdeCheckout">Es de tipo true cuando el proceso se realiza desde el área de ABH checkout </param>
        public static async Task<DocumentPrintingData> RecaudarUbicacionAsync(Merlin_BR_Mesas ubicacion, string idFactura, ObservableCollection<Merlin_MediosPago> movCaja,  bool desdeCheckout, DapperContext context)
        {
            // The settlement runs in this clone's transaction; cleanup, print data and DIAN use a
            // second clone and run only after this one commits.
            using (var dpCx = context.Clone())
            {
                // Stays null unless validation passes and a settlement document id was returned.
                // The caller therefore also gets null on any failure or when no invoice was
                // settled.
                DocumentPrintingData infoImpresionRecaudo = null;
                dpCx.BeginTransaction();
                try
                {
                    string idDocRecaudo = null;

                    // Obtener la factura de la ubicación
                    await UbicacionFuncs.GetFacturasUbicacionAsync(ubicacion, dpCx);

                    // GetFacturasUbicacionAsync fills Merlin_Br_FacturasMesa on the location. When
                    // that stays null nothing is settled, yet with no inconsistencies the flow
                    // still commits and runs the post-commit steps below.
                    if (ubicacion.Merlin_Br_FacturasMesa != null)
                    {
                        var parms = await CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.Credentials.MachineName, context);
                        // A null idFactura picks the location's first invoice: with invoices A and
                        // B and idFactura null, A is settled. A given id that is not among the
                        // location's invoices leaves factura null and skips the settlement.
                        idFactura = idFactura ?? ubicacion.Merlin_Br_FacturasMesa?.FirstOrDefault()?.StrIdDocumentoFactura;
                        var factura = ubicacion.Merlin_Br_FacturasMesa.Where(x => x.StrIdDocumentoFactura == idFactura).FirstOrDefault();
                        if (factura != null)
                        {
                            // LoadDocument receives the outer context and
                            // ModoProcesamiento.NoDefinido, not dpCx.
                            var doc = await LoadDocument(idFactura, ModoProcesamiento.NoDefinido, context);

                            // Elimina los errores de documento marcados que no bloquean la operación.
                            RemoveNonFunctionalErrors(doc);

                            // Realiza un recaudo directo de la factura en el caso del pérfil ABH. 
                            var anticipos = await UbicacionFuncs.GetIdAnticiposUbicacion(ubicacion.IntIdMesa, context);
                            // RecaudarDocumentoPos writes through dpCx, so its changes fall inside
                            // this transaction. It uses the payment methods in movCaja and the
                            // location's advance ids, and the id it returns is used later to fetch
                            // print data.
                            idDocRecaudo = await RecaudarDocumentoPos(doc, movCaja, dpCx, anticipos);

                            // Unir el estado de validación del documento al de la ubicación
                            ubicacion.EstadoValidar.JoinSimple(doc.Header);
                        }
                    }

                    // Commit happens only when the location, merged with the settled document, has
                    // no inconsistencies. Otherwise every write made through dpCx is rolled back.
                    if (!ubicacion.EstadoValidar.TieneInconsistencias)
                    {
                        dpCx.Commit();
                        // These steps run after the commit, so their outcome cannot undo the
                        // settlement. Their exceptions reach the handler below and are recorded as
                        // location inconsistencies.
                        using (var dpCxExtras = context.Clone())
                        {
                            // Realiza validaciones y opciones en sus respectivas tablas luego del recaudo.
                            ubicacion.EstadoValidar.JoinSimple(await UbicacionFuncs.LimpiarUbicacion(ubicacion.IntIdMesa, desdeCheckout, dpCxExtras));
                            // Print data is requested only when a settlement document id was
                            // produced.
                            infoImpresionRecaudo = idDocRecaudo != null ? await GetDocPrintingDataAsync(idDocRecaudo, dpCxExtras) : null;

                            // Misión de comunicación con DIAN
                            await EnviarDian(idFactura, dpCxExtras);
                        }
                    }
                    else dpCx.Rollback();
                }
                catch (Exception ex)
                {
                    // Any exception from loading, settling or the post-commit steps ends here. It
                    // is added to EstadoValidar instead of being thrown, so callers must check the
                    // location's state rather than catch errors.
                    dpCx.Rollback();
                    ubicacion.EstadoValidar.AddInconsistencia("", "UbicacionFuncs.RecaudarUbicacionAsync()", ex);
                }
                return infoImpresionRecaudo;
            }
        }
        
        /// <summary>
        /// Rebuilds the comanda of idDocumento: deletes its existing rows, inserts new ones, and
        /// commits only if at least one row was written. PrintVersionOptions.Completo includes
        /// every order version. Any other option keeps only lines of the latest version given by
        /// GetLasVersionIdAsync.
        /// </summary>
        public static async Task ConstruirComandaAsync(string idDocumento, PrintVersionOptions versionOptionId, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // The delete and all inserts share this transaction, so a failure anywhere leaves
                // the previously stored rows in place.
                dpCx.BeginTransaction();
                try
                {
                    // Diseñar el objeto de impresión dando orden.
                    await EliminarComanda();
                    var orden = await InsertarComanda();
                    // orden equals the number of inserted rows. Zero rows also rolls back the
                    // delete, so an order with nothing to write keeps its previous comanda.
                    if (orden > 0) dpCx.Commit();
                    else dpCx.Rollback();
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    // After the rollback the error is rethrown, wrapped in an exception whose
                    // message is the method name.
                    throw new Exception("EngineFuncs.ConstruirComandaAsync()", ex);
                }
                async Task EliminarComanda()
                {
                    // The id is trimmed only for this delete; inserted rows take StrIdDocumento
                    // from the order lines that were read.
                    const string cmd = "delete from EvvaRex_ABH_Comanda where StrIdDocumento = @StrIdDocumento ";
                    await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = idDocumento.Trim() });
                }
                async Task<int> InsertarComanda()
                {
                    // Consultar en base de datos TL
                    var version = await GetLasVersionIdAsync(idDocumento, dpCx);
                    // Transaction id 0 asks for every line of the document, active or deleted.
                    var detallePedidoCompleto = await GetDetallePedidoAsync(idDocumento, 0, dpCx);
                    var detallePedidoEliminadosCompleto = await GetDetallePedidoEliminadosAsync(idDocumento, 0, dpCx);
                    // Both arrays start empty and are replaced by whichever branch below runs.
                    var detallePedido = new PedidoEnriquecido[0];
                    var detallePedidoEliminados = new PedidoEnriquecido[0];
                    if (versionOptionId == PrintVersionOptions.Completo)
                    {
                        detallePedido = detallePedidoCompleto;
                        detallePedidoEliminados = detallePedidoEliminadosCompleto;
                    }
                    else
                    {
                        // Example: lines of versions 1 and 2 with latest version 2 keep only the
                        // version 2 lines; deleted lines are filtered the same way.
                        detallePedido = detallePedidoCompleto.Where(x => x.Version == version).ToArray();
                        detallePedidoEliminados = detallePedidoEliminadosCompleto.Where(x => x.Version == version).ToArray();
                    }
                    // Conditions and variable components are read once for the whole document and
                    // then matched in memory to each line and CEN.
                    var condiciones = await GetCondicionesPedidoAsync(idDocumento, dpCx);
                    var componentes = await GetComponentesVariablesComandaByDocAsync(idDocumento, dpCx);
                    var comanda = new List<EvvaRex_ABH_Comanda>();

                    // Comenzar el proceso de orden dentro de la comanda.
                    var orden = 0;
                    foreach (var detalle in detallePedido)
                    {
                        // The CEN list joins the CENs of every active line sharing this line's
                        // IdProduccion with the CENs of that production's variable components,
                        // without duplicates. Example: a line in CEN 2 with components in CENs 2
                        // and 5 gives CENs 2 and 5, so the line is written twice.
                        var cens = detallePedido.Where(x => x.IdProduccion == detalle.IdProduccion).Select(s => s.IntIdCEN).Distinct().ToList();
                        cens.AddRange(componentes.Where(x => x.IdProduccion == detalle.IdProduccion).Select(s => s.IntIdCEN).Distinct());
                        cens = cens.Distinct().ToList();

                        // Obtener kits para producción
                        var kits = new List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccionCompKit>();
                        // Kit parts are read only for lines flagged BitGenerarOPAlvender. Other
                        // lines keep the empty list, and the kit loop below adds nothing for them.
                        if (detalle.BitGenerarOPAlvender) kits = await GetComponentesKitProduccionImprimiblesAsync(detalle.NumIdConcepto, dpCx);

                        // Obtner los componentes variables para producción
                        var cenControl = 0;
                        var excluirFoodCheck = false;
                        foreach (var cen in cens)
                        {
                            // Only the first CEN of a line keeps ExcluirEnFoodCheck false. With
                            // CENs 2 and 5, the row at CEN 5 is marked excluded.
                            if (cenControl > 0) excluirFoodCheck = true;

                            // Añadir detalle de comanda por CEN 
                            var detalleComanda = new EvvaRex_ABH_Comanda()
                            {
                                StrIdDocumento = detalle.StrIdDocumento,
                                NumIdConcepto = detalle.NumIdConcepto,
                                NumIdTransaccion = detalle.NumIdTransaccion,
                                IntIdTiempo = detalle.IntIdTiempo,
                                Orden = ++orden, DescripcionProducto = detalle.StrObservacionConcepto,
                                Cantidad = detalle.NumCantidad, ComponenteKit = string.Empty,
                                CantidadEnElkit = 0, Condicion = string.Empty,
                                IdProduccion = detalle.IdProduccion, IdCen = (int)cen,
                                ExcluirEnFoodCheck = excluirFoodCheck
                            };
                            // Every insert is preceded by ++orden, so Orden runs 1, 2, 3… across
                            // the whole document. The write order is line, kit parts, variable
                            // components, conditions, then the next CEN.
                            await dpCx.InsertAsync(detalleComanda);
                            comanda.Add(detalleComanda);

                            // Añadir los componentes principales del kit al que componen o al que forman parte
                            if (detalle.BitGenerarOPAlvender)
                            {
                                // Only non-variable kit parts marked ImprimirEnComanda and
                                // assigned to the current CEN are written. Their rows leave
                                // NumIdTransaccion unset.
                                foreach (var kit in kits.Where(x => x.BitComponenteVariable == false && x.ImprimirEnComanda == true && x.IntIdCEN == cen))
                                {
                                    if (kit.ImprimirEnComanda)
                                    {
                                        var componenteKit = new EvvaRex_ABH_Comanda()
                                        {
                                            StrIdDocumento = detalle.StrIdDocumento,
                                            NumIdConcepto = kit.NumIdConcepto,
                                            Orden = ++orden,
                                            DescripcionProducto = string.Empty,
                                            IntIdTiempo = detalle.IntIdTiempo,
                                            Cantidad = 0,
                                            ComponenteKit = kit.StrDescripcionConcepto,
                                            CantidadEnElkit = kit.NumCantidad,
                                            Condicion = string.Empty,
                                            IdProduccion = detalle.IdProduccion,
                                            IdCen = (int)cen,
                                        };
                                        await dpCx.InsertAsync(componenteKit);
                                        comanda.Add(componenteKit);
                                    }
                                }
                            }

                            // Añadir componentes variables de producción
                            var componentesLst = componentes.Where(x => x.IdProduccion == detalle.IdProduccion && x.IntIdCEN == cen);
                            // Variable components match by IdProduccion and CEN, not by
                            // transaction. Every line sharing a production id therefore repeats
                            // them at each of its CENs.
                            foreach (var componente in componentesLst)
                            {
                                // Añadir componente único de producción al detalle de la comanda
                                var componenteVariable = new EvvaRex_ABH_Comanda()
                                {
                                    StrIdDocumento = detalle.StrIdDocumento,
                                    NumIdConcepto = componente.NumIdConcepto,
                                    NumIdTransaccion = detalle.NumIdTransaccion,
                                    IntIdTiempo = detalle.IntIdTiempo,
                                    Orden = ++orden,
                                    DescripcionProducto = string.Empty,
                                    Cantidad = 0,
                                    ComponenteKit = componente.StrDescripcionConcepto,
                                    CantidadEnElkit = componente.NumCantidad,
                                    Condicion = string.Empty,
                                    IdProduccion = detalle.IdProduccion,
                                    IdCen = (int)cen
                                };
                                await dpCx.InsertAsync(componenteVariable);
                                comanda.Add(componenteVariable);
                            }

                            // Añadir condiciones de producción
                            var condicionesTrans = condiciones.Where(x => x.NumIdTransaccion == detalle.NumIdTransaccion && x.IntIdCEN == cen).ToList();
                            foreach (var condicion in condicionesTrans)
                            {
                                var condicionComanda = new EvvaRex_ABH_Comanda()
                                {
                                    StrIdDocumento = detalle.StrIdDocumento,
                                    NumIdTransaccion = detalle.NumIdTransaccion,
                                    IntIdTiempo = detalle.IntIdTiempo,
                                    Orden = ++orden,
                                    DescripcionProducto = string.Empty,
                                    Cantidad = 0,
                                    ComponenteKit = string.Empty,
                                    CantidadEnElkit = 0,
                                    Condicion = condicion.StrCondicion,
                                    IdProduccion = detalle.IdProduccion,
                                    IdCen = (int)cen
                                };
                                await dpCx.InsertAsync(condicionComanda);
                                comanda.Add(condicionComanda);
                            }

                            // Control de ciclo de producción por CEN.
                            cenControl++;
                        }
                    }

                    // COntrol de pedidos eliminados
                    foreach (var eliminado in detallePedidoEliminados)
                    {
                        // Añadir detalle eliminado a la comanda
                        var detalleComanda = new EvvaRex_ABH_Comanda()
                        {
                            StrIdDocumento = eliminado.StrIdDocumento,
                            NumIdConcepto = eliminado.NumIdConcepto,
                            NumIdTransaccion = eliminado.NumIdTransaccion,
                            IntIdTiempo = eliminado.IntIdTiempo,
                            Orden = ++orden,
                            DescripcionProducto = eliminado.StrObservacionConcepto,
                            Cantidad = eliminado.NumCantidad,
                            ComponenteKit = string.Empty,
                            CantidadEnElkit = 0,
                            Condicion = string.Empty,
                            IdProduccion = "Eliminado",
                            IdCen = (int)eliminado.IntIdCEN,
                            ExcluirEnFoodCheck = false,
                            Eliminado = true
                        };
                        // Each deleted line gets one row at its item group's CEN, marked Eliminado
                        // with IdProduccion "Eliminado". These rows come after all active rows and
                        // continue the same Orden count.
                        await dpCx.InsertAsync(detalleComanda);
                        comanda.Add(detalleComanda);
                    }

                    // Each insert raises orden by one, so this is the row count, which decides
                    // commit or rollback in the caller.
                    return orden;
                }
            }
        }
        /// <summary>
        /// Builds the same rows as ConstruirComandaAsync but reads lines through
        /// GetDetallePedidoByIdDocAsync and GetDetallePedidoEliminadosByIdDocAsync, and conditions
        /// through GetCondicionesComandaAsync. It has no try/catch and no explicit Rollback. When
        /// no row is written or a step throws, it leaves without Commit and the transaction ends
        /// with the disposal of dpCx.
        /// </summary>
        [Obsolete("Use ConstruirComandaAsync instead. This legacy path uses obsolete views and will be removed after migration.")]
        public static async Task ConstruirComanda(string idDocumento, PrintVersionOptions versionOption, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                dpCx.BeginTransaction();
                const string cmd = "delete from EvvaRex_ABH_Comanda where StrIdDocumento = @StrIdDocumento ";
                // The delete runs inside the transaction opened above and before any read.
                await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = idDocumento.Trim() });

                // Consultar en base de datos TL
                var version = await GetLasVersionIdAsync(idDocumento, dpCx);
                var detallePedidoCompleto = await GetDetallePedidoByIdDocAsync(idDocumento, 0, dpCx);
                var detallePedidoEliminadosCompleto = await GetDetallePedidoEliminadosByIdDocAsync(idDocumento, 0, dpCx);
                var detallePedido = new List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>();
                var detallePedidoEliminados = new List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados>();
                // Completo keeps the full lists; any other option keeps only rows whose Version
                // equals the latest version.
                if (versionOption == PrintVersionOptions.Completo)
                {
                    detallePedido = detallePedidoCompleto;
                    detallePedidoEliminados = detallePedidoEliminadosCompleto;
                }
                else
                {
                    detallePedido = detallePedidoCompleto.Where(x => x.Version == version).ToList();
                    detallePedidoEliminados = detallePedidoEliminadosCompleto.Where(x => x.Version == version).ToList();
                }
                var condiciones = await GetCondicionesComandaAsync(idDocumento, dpCx);
                var componentes = await GetComponentesVariablesComandaByDocAsync(idDocumento, dpCx);
                var comanda = new List<EvvaRex_ABH_Comanda>();

                // Comenzar el proceso de orden dentro de la comanda.
                var orden = 0;
                foreach (var detalle in detallePedido)
                {
                    // Same CEN union as in ConstruirComandaAsync: CENs of lines sharing
                    // IdProduccion plus CENs of their variable components, without duplicates.
                    var cens = detallePedido.Where(x => x.IdProduccion == detalle.IdProduccion).Select(s => s.IntIdCEN).Distinct().ToList();
                    cens.AddRange(componentes.Where(x => x.IdProduccion == detalle.IdProduccion).Select(s => s.IntIdCEN).Distinct());
                    cens = cens.Distinct().ToList();

                    // Obtener kits para producción
                    var kits = new List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccionCompKit>();
                    if (detalle.BitGenerarOPAlvender) kits = await GetComponentesKitProduccionImprimiblesAsync(detalle.NumIdConcepto, dpCx);

                    // Obtner los componentes variables para producción
                    var cenControl = 0;
                    var excluirFoodCheck = false;
                    foreach (var cen in cens)
                    {
                        // As in ConstruirComandaAsync, rows after the first CEN of a line are
                        // marked ExcluirEnFoodCheck.
                        if (cenControl > 0) excluirFoodCheck = true;

                        // Añadir detalle de comanda por CEN 
                        var detalleComanda = new EvvaRex_ABH_Comanda()
                        {
                            StrIdDocumento = detalle.StrIdDocumento,
                            NumIdConcepto = detalle.NumIdConcepto,
                            NumIdTransaccion = detalle.NumIdTransaccion,
                            IntIdTiempo = detalle.IntIdTiempo,
                            Orden = ++orden, DescripcionProducto = detalle.StrObservacionConcepto,
                            Cantidad = detalle.NumCantidad, ComponenteKit = string.Empty,
                            CantidadEnElkit = 0, Condicion = string.Empty,
                            IdProduccion = detalle.IdProduccion, IdCen = (int)cen,
                            ExcluirEnFoodCheck = excluirFoodCheck
                        };
                        // Orden grows by one per inserted row in write order, so it ends equal to
                        // the number of rows written.
                        await dpCx.InsertAsync(detalleComanda);
                        comanda.Add(detalleComanda);

                        // Añadir los componentes principales del kit al que componen o al que forman parte
                        if (detalle.BitGenerarOPAlvender)
                        {
                            // Only non-variable kit parts marked ImprimirEnComanda and assigned to
                            // the current CEN are written, without NumIdTransaccion.
                            foreach (var kit in kits.Where(x => x.BitComponenteVariable == false && x.ImprimirEnComanda == true && x.IntIdCEN == cen))
                            {
                                if (kit.ImprimirEnComanda)
                                {
                                    var componenteKit = new EvvaRex_ABH_Comanda()
                                    {
                                        StrIdDocumento = detalle.StrIdDocumento,
                                        NumIdConcepto = kit.NumIdConcepto,
                                        Orden = ++orden,
                                        DescripcionProducto = string.Empty,
                                        IntIdTiempo = detalle.IntIdTiempo,
                                        Cantidad = 0,
                                        ComponenteKit = kit.StrDescripcionConcepto,
                                        CantidadEnElkit = kit.NumCantidad,
                                        Condicion = string.Empty,
                                        IdProduccion = detalle.IdProduccion,
                                        IdCen = (int)cen,
                                    };
                                    await dpCx.InsertAsync(componenteKit);
                                    comanda.Add(componenteKit);
                                }
                            }
                        }

                        // Añadir componentes variables de producción
                        var componentesLst = componentes.Where(x => x.IdProduccion == detalle.IdProduccion && x.IntIdCEN == cen);
                        // Variable components match by IdProduccion and CEN, so lines sharing a
                        // production id repeat them.
                        foreach (var componente in componentesLst)
                        {
                            // Añadir componente único de producción al detalle de la comanda
                            var componenteVariable = new EvvaRex_ABH_Comanda()
                            {
                                StrIdDocumento = detalle.StrIdDocumento,
                                NumIdConcepto = componente.NumIdConcepto,
                                NumIdTransaccion = detalle.NumIdTransaccion,
                                IntIdTiempo = detalle.IntIdTiempo,
                                Orden = ++orden,
                                DescripcionProducto = string.Empty,
                                Cantidad = 0,
                                ComponenteKit = componente.StrDescripcionConcepto,
                                CantidadEnElkit = componente.NumCantidad,
                                Condicion = string.Empty,
                                IdProduccion = detalle.IdProduccion,
                                IdCen = (int)cen
                            };
                            await dpCx.InsertAsync(componenteVariable);
                            comanda.Add(componenteVariable);
                        }

                        // Añadir condiciones de producción
                        var condicionesTrans = condiciones.Where(x => x.NumIdTransaccion == detalle.NumIdTransaccion && x.IntIdCEN == cen).ToList();
                        // Conditions match by NumIdTransaccion and CEN; those rows carry no
                        // NumIdConcepto.
                        foreach (var condicion in condicionesTrans)
                        {
                            var condicionComanda = new EvvaRex_ABH_Comanda()
                            {
                                StrIdDocumento = detalle.StrIdDocumento,
                                NumIdTransaccion = detalle.NumIdTransaccion,
                                IntIdTiempo = detalle.IntIdTiempo,
                                Orden = ++orden,
                                DescripcionProducto = string.Empty,
                                Cantidad = 0,
                                ComponenteKit = string.Empty,
                                CantidadEnElkit = 0,
                                Condicion = condicion.StrCondicion,
                                IdProduccion = detalle.IdProduccion,
                                IdCen = (int)cen
                            };
                            await dpCx.InsertAsync(condicionComanda);
                            comanda.Add(condicionComanda);
                        }

                        // Control de ciclo de producción por CEN.
                        cenControl++;
                    }
                }

                // COntrol de pedidos eliminados
                foreach (var eliminado in detallePedidoEliminados)
                {
                    // Añadir detalle eliminado a la comanda
                    var detalleComanda = new EvvaRex_ABH_Comanda()
                    {
                        StrIdDocumento = eliminado.StrIdDocumento,
                        NumIdConcepto = eliminado.NumIdConcepto,
                        NumIdTransaccion = eliminado.NumIdTransaccion,
                        IntIdTiempo = eliminado.IntIdTiempo,
                        Orden = ++orden,
                        DescripcionProducto = eliminado.StrObservacionConcepto,
                        Cantidad = eliminado.NumCantidad,
                        ComponenteKit = string.Empty,
                        CantidadEnElkit = 0,
                        Condicion = string.Empty,
                        IdProduccion = "Eliminado",
                        IdCen = (int)eliminado.IntIdCEN,
                        ExcluirEnFoodCheck = false,
                        Eliminado = true
                    };
                    // Deleted lines follow all active rows, one row each at their CEN, continuing
                    // the Orden count.
                    await dpCx.InsertAsync(detalleComanda);
                    comanda.Add(detalleComanda);
                }

                // Commit happens only when rows were written; otherwise nothing is committed here.
                if (orden > 0) dpCx.Commit();
            }
        }

        /// <summary>
        /// Lines of the order (all of them when idTransaccion is 0) with the CEN of each item's
        /// group; an item without group or centre gets CEN 0.
        /// </summary>
        public static async Task<PedidoEnriquecido[]> GetDetallePedidoAsync(string idDocumento, decimal idTransaccion, DapperContext context)
        {
            // with(nolock) reads without taking shared locks, so rows not yet committed by other
            // transactions can be returned. The selected columns map by name onto
            // PedidoEnriquecido.
            const string cmd = @"
select ped.StrIdDocumento, ped.NumIdConcepto, ped.NumIdTransaccion, ped.IntIdTiempo, ped.StrObservacionConcepto,
       ped.NumCantidad, ped.BitGenerarOPAlvender, ped.Version, ped.IdProduccion, coalesce(grp.IntIdCEN, 0) as IntIdCEN
    from Merlin_Movimientos_Pedidos as ped with(nolock)
        left outer join Merlin_ConceptosFacturacion as itm with(nolock) on ped.NumIdConcepto = itm.NumIdConcepto
        left outer join Merlin_ConceptosFacturacion_Grupos as grp with(nolock) on grp.NumIdGrupoProducto = itm.NumIdgrupoProducto
    where ped.StrIdDocumento = @StrIdDocumento and (@NumIdTransaccion = 0 or ped.NumIdTransaccion = @NumIdTransaccion)
";
            // Runs on a clone of the given context, which is disposed once ToArray has
            // materialized the rows.
            using (var dpCx = context.Clone())
                return (await dpCx.QueryAsync<PedidoEnriquecido>(cmd, new { StrIdDocumento = idDocumento, NumIdTransaccion = idTransaccion })).ToArray();
        }

        /// <summary>
        /// Deleted or modified lines of the order, read like GetDetallePedidoAsync; they carry no
        /// production id.
        /// </summary>
        public static async Task<PedidoEnriquecido[]> GetDetallePedidoEliminadosAsync(string idDocumento, decimal idTransaccion, DapperContext context)
        {
            // Same joins, CEN rule and transaction filter as GetDetallePedidoAsync, but read from
            // Merlin_Movimientos_Pedidos_EliminadosModificados. IdProduccion is not selected, so
            // it keeps the default of PedidoEnriquecido.
            const string cmd = @"
select ped.StrIdDocumento, ped.NumIdConcepto, ped.NumIdTransaccion, ped.IntIdTiempo, ped.StrObservacionConcepto,
       ped.NumCantidad, ped.BitGenerarOPAlvender, ped.Version, coalesce(grp.IntIdCEN, 0) as IntIdCEN
    from Merlin_Movimientos_Pedidos_EliminadosModificados as ped with(nolock)
        left outer join Merlin_ConceptosFacturacion as itm with(nolock) on ped.NumIdConcepto = itm.NumIdConcepto
        left outer join Merlin_ConceptosFacturacion_Grupos as grp with(nolock) on grp.NumIdGrupoProducto = itm.NumIdgrupoProducto
    where ped.StrIdDocumento = @StrIdDocumento and (@NumIdTransaccion = 0 or ped.NumIdTransaccion = @NumIdTransaccion)
";
            using (var dpCx = context.Clone())
                return (await dpCx.QueryAsync<PedidoEnriquecido>(cmd, new { StrIdDocumento = idDocumento, NumIdTransaccion = idTransaccion })).ToArray();
        }

        /// <summary>
        /// Every commercial condition of the order, with the CEN it is prepared in.
        /// </summary>
        public static async Task<List<Merlin_BR_vw_Condiciones_x_Pedido>> GetCondicionesPedidoAsync(string idDocumento, DapperContext context)
        {
            // Filters only by document id, so the conditions of every transaction come back.
            // Callers match them to lines by NumIdTransaccion and IntIdCEN.
            using (var dpCx = context.Clone())
                return await dpCx.Select<Merlin_BR_vw_Condiciones_x_Pedido>().Where(x => x.StrIdDocumento == idDocumento).ToListAsync();
        }

        /// <summary>
        /// idTransaccion 0 returns every deleted row of the document; any other value also filters
        /// by NumIdTransaccion.
        /// </summary>
        [Obsolete("ConstruirComanda is deprecated")]
        public static async Task<List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados>> GetDetallePedidoEliminadosByIdDocAsync(string idDoc, decimal idTransaccion, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var br = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados();
                var parms = idTransaccion == 0
                    ? await dpCx.Select<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados>().Where(br.WhereClause(g => g.StrIdDocumento == idDoc)).ToListAsync()
                    : await dpCx.Select<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados>().Where(br.WhereClause(g => g.StrIdDocumento == idDoc && g.NumIdTransaccion == idTransaccion)).ToListAsync();
                return parms;
            }
        }
        /// <summary>
        /// Runs the same query as GetCondicionesPedidoAsync; ConstruirComanda reads its conditions
        /// through this method.
        /// </summary>
        [Obsolete("ConstruirComanda is now obsolete, no longer needed")]
        public static async Task<List<Merlin_BR_vw_Condiciones_x_Pedido>> GetCondicionesComandaAsync(string idDocumento, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var result = await dpCx.Select<Merlin_BR_vw_Condiciones_x_Pedido>().Where(x => x.StrIdDocumento == idDocumento).ToListAsync();
                return result;
            }
        }
    }
}
