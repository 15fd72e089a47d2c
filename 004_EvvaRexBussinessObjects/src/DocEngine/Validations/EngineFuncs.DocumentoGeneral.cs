/*
 * Builds and manages engine documents. It turns stored movement rows into detail lines, reads a
 * document's detail for its movement table, and picks the discount and gift parameters. It also
 * cancels dummy documents, queues header fields for refresh, prints, loads behavior flags, merges
 * validation states, toggles property-change handling, and lists dummy documents. Most operations
 * take an EngineDocument and act on its Header, Detail and Config, using the document's Context or
 * a clone of it for database reads. SetParametrosDyP has to run before
 * AsignarDescuentoPiePaginaDesdeContratoAsync, because the latter reads the TasaTercero that the
 * former stores in Config.ParametrosDyP.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Extensions;
using Dapper;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Modelos.Shared.Engine;
using EngineRepository = EvvaRex.Modelos.DataRepository.EngineRepository;


namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        // Métodos estáticos para que la partes de Merlin pueda usar para trabajar sin el "engine"
        public static async Task<DocumentoDetalleBase> GetDocumentoDetalleBaseFromMovimientoBase(MovimientoBase movimientoBase, EngineTotals totals, DapperContext context, List<DocumentoDetalleBaseProduccion> detProduccion = null, List<Merlin_BR_Condiciones_x_Pedido> condiciones = null)
        {
            // Fields are copied from the movement and from its Merlin_ConceptosFacturacion, which
            // must therefore be loaded. A null NumValorFacturacionDigitado or
            // NumPorcentajeDescuento becomes 0. Total is NumValor plus ValorTotalImpuestos, for
            // example 100 + 19 = 119. The unit code is looked up in the cache by IntIdUM.
            // DetalleProduccion uses the list passed in, and only when that is null is it read by
            // IdProduccion. DetalleReserva is always a new collection, empty when the movement has
            // none.
            var detalle = new DocumentoDetalleBase
            {
                StrIdDocumento = movimientoBase.StrIdDocumento,
                StrIdDocumentoreferencia = movimientoBase.StrIdDocumentoreferencia,
                NumIdTransaccion = movimientoBase.NumIdTransaccion,
                NumIdtransaccionParent = movimientoBase.NumIdtransaccionParent,
                NumIdConcepto = movimientoBase.NumIdConcepto,
                NumCantidadDigitada = movimientoBase.NumCantidadDigitada,
                NumCantidad = movimientoBase.NumCantidad,
                NumCantidadObsequio = movimientoBase.NumCantidadObsequio,
                NumValorFacturacionDigitado = movimientoBase.NumValorFacturacionDigitado ?? 0,
                NumValor = movimientoBase.NumValor,
                NumValorFacturacion = movimientoBase.NumValorFacturacion,
                StrDescripcionConcepto = movimientoBase.Merlin_ConceptosFacturacion.StrDescripcionConcepto,
                StrObservacionConcepto = movimientoBase.StrObservacionConcepto,
                NumValorImpuesto = movimientoBase.ValorTotalImpuestos,
                NumPorcentajeDescuento = movimientoBase.NumPorcentajeDescuento ?? 0,
                ItemPrecioVariable = (bool)movimientoBase.Merlin_ConceptosFacturacion.ItemPrecioVariable,
                NumValorDescuentoComercial = movimientoBase.NumValorDescuentoComercial,
                EstadoValidar = movimientoBase.EstadoValidar,
                BitEsretencion = movimientoBase.Merlin_ConceptosFacturacion.BitEsretencion ?? false,
                BitTieneCondiciones_BR = movimientoBase.Merlin_ConceptosFacturacion.BitTieneCondiciones_BR,
                IntIdGrupoCondiciones = movimientoBase.Merlin_ConceptosFacturacion.IntIdGrupoCondiciones,
                QuantityDecimalPlaces = (int)movimientoBase.Merlin_ConceptosFacturacion.IntPlazasDecimales,
                IntTipoEspecialItem = movimientoBase.Merlin_ConceptosFacturacion.IntTipoEspecialItem,
                StrUnidadDeMedida = (await Cache.GetAsync<Merlin_UnidadesDeMedida>(movimientoBase.IntIdUM, context)).StrCodigoUM,
                BitPermiteDesctoComercial = movimientoBase.Merlin_ConceptosFacturacion.BitPermiteDesctoComercial,
                BitDescuentoComercialManual = movimientoBase.Merlin_ConceptosFacturacion.BitPermiteDesctoComercial,
                Total = movimientoBase.NumValor + movimientoBase.ValorTotalImpuestos,
                DetalleProduccion = detProduccion ?? await GetDetalleProduccionByIdProduccionAsync(movimientoBase.IdProduccion, context),
                DetalleReserva = movimientoBase.Merlin_Movimientos_Pedidos_DetalleReserva != null
                    ? new AsyncObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva>(movimientoBase.Merlin_Movimientos_Pedidos_DetalleReserva?.ToList())
                    : new AsyncObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva>(),
            };

            // Runs after the detail is fully built, so the flag logic sees every copied value;
            // condiciones may still be null here.
            await ActualizarFlagsDetalleAsync(movimientoBase, detalle, condiciones, context);

            return detalle;
        }

        /// <summary>
        /// Obtiene los datos del detalle de un documento y genera una colección de MovimientoBase
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static async Task SetDocDetailAsync(EngineDocument doc)
        {
            // Starts empty, so a table code that matches no case leaves the document with an empty
            // Detail.
            List<MovimientoBase> mov = new List<MovimientoBase>();

            // The movement table code picks the movement and tax entity types. The string switch
            // is case-sensitive, so only "Ped", "Nov" and "Mov" match exactly.
            switch(doc.Header.Merlin_Modulos.DocMgr_TablaMovimiento)
            {
                case "Ped":
                    mov = await GetDocDetailAsync<Merlin_Movimientos_Pedidos, Merlin_Movimientos_Pedidos_Impuestos>(doc);
                    break;
                case "Nov":
                    mov = await GetDocDetailAsync<Merlin_Movimientos_Novedades, Merlin_Movimientos_Novedades_Impuestos>(doc);
                    break;
                case "Mov":
                    mov = await GetDocDetailAsync<Merlin_Movimientos, Merlin_Movimientos_Impuestos>(doc);
                    break;
            }

            // Replaces the whole Detail collection rather than adding to the existing one.
            doc.Detail = new AsyncObservableCollection<MovimientoBase>(mov);
        }


        /// <summary>
        /// TImp must implement IImpuestos so that tax rows can be matched to movements by
        /// StrIdDocumento and NumIdTransaccion.
        /// </summary>
        private static async Task<List<MovimientoBase>> GetDocDetailAsync<TMov, TImp>(EngineDocument doc) where TImp : IImpuestos
        {
            // The tax type name is the key used to read and store the tax collection on each
            // movement, and it also labels any inconsistency.
            string tImpName = typeof(TImp).Name;

            // The reads run on a cloned context that is disposed when the using block ends.
            using (var dpCx = Cx.Clone(doc.Context))
            {
                try
                {
                    List<MovimientoBase> mov = await GetMov<TMov>(doc.Header.StrIdDocumento, dpCx);

                    List<TImp> impuestos = await GetMovImpuestos<TImp>(doc.Header.StrIdDocumento, dpCx);

                    // Reservation rows are read through doc.Context rather than the cloned dpCx.
                    List<Merlin_Movimientos_Pedidos_DetalleReserva> detalleReserva = await GetDetalleReserva(doc.Header.StrIdDocumento, doc.Context);

                    // As a side effect, the document's ProductionDetail is replaced with the
                    // production rows read here.
                    List<Merlin_Movimientos_Produccion> detalleProduccion = await GetDetalleProduccion(dpCx);
                    doc.ProductionDetail = new AsyncObservableCollection<Merlin_Movimientos_Produccion>(detalleProduccion);

                    // Taxes are attached only when the movement has none under this type name,
                    // filtered to the same document and transaction; movement transaction 3 gets
                    // only tax rows with NumIdTransaccion 3. Reservations are always replaced,
                    // filtered by the header's document id and the transaction.
                    mov.ForEach( x =>
                    {
                        if (((MovimientoBase) x).GetStuffByImpuestoType(tImpName) == null)
                            ((MovimientoBase) x).SetStuffByImpuestoType(tImpName, new AsyncObservableCollection<TImp>(impuestos.Where(i => i.StrIdDocumento == x.StrIdDocumento && i.NumIdTransaccion == x.NumIdTransaccion).ToList()));

                        x.Merlin_Movimientos_Pedidos_DetalleReserva = new AsyncObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva>(detalleReserva.Where(t => t.StrIdDocMgr == doc.Header.StrIdDocumento && t.NumIdTransaccion == x.NumIdTransaccion));
                    });

                    return mov;
                }
                catch (Exception ex)
                {
                    // A failure is recorded on the header's EstadoValidar instead of being thrown,
                    // and the method then returns null.
                    doc.Header.EstadoValidar.AddInconsistencia("", $"GetDocDetailAsync.{typeof(TImp).Name}", ex);
                }

                return null;
            }
        }


        /// <summary>
        /// Asigna los parámetros de descuentos y obsequios (ParametrosDyP) de la configuración del documento
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static async Task SetParametrosDyP(EngineDocument doc)
        {
            // Purchases and purchase remissions get fixed parameters that allow discounts and
            // gifts, whatever the module's DocMgr_CalculaDescuentos says.
            if (doc.Header.Merlin_Modulos.BitAplicaCompras || doc.Header.Merlin_Modulos.BitRemisionesCompras) 
            {
                doc.Config.ParametrosDyP = new ParametrosGeneralesDyP
                {
                    EmpresaPermiteDescuentos = true,
                    TasaTercero = 99,
                    TasaEmpresa = 99,
                    ValorMinimoFactura = 0,
                    DecimalesRedondeoDescuento = await Cache.GetParmAsync<int>("RedondearDescuentoComercial", doc.Context),
                    EmpresaPermiteObsequios = true
                };
            }
            else
            {
                // When the module calculates discounts, the parameters are read for
                // IdTerceroCondicionesComerciales, or for NumIdContrato when that id is zero or
                // null. Otherwise discounts and gifts are turned off with zero rates. Both fixed
                // branches take the rounding decimals from the cached
                // "RedondearDescuentoComercial" parameter.
                doc.Config.ParametrosDyP = doc.Header.Merlin_Modulos.DocMgr_CalculaDescuentos 
                    ? await GetParametrosDyP(doc.Header.IdTerceroCondicionesComerciales.IsZeroOrNull() ? doc.Header.NumIdContrato : doc.Header.IdTerceroCondicionesComerciales.Value, doc.Context)
                    : new ParametrosGeneralesDyP
                    {
                        EmpresaPermiteDescuentos = false,
                        TasaTercero = 0,
                        TasaEmpresa = 0,
                        ValorMinimoFactura = 0,
                        DecimalesRedondeoDescuento = await Cache.GetParmAsync<int>("RedondearDescuentoComercial", doc.Context),
                        EmpresaPermiteObsequios = false
                    };
            }
        }

        /// <summary>
        /// Recibe el documento y asigna el PorcentajeDescuentoPiePagina con la TasaTercero de los ParametrosDyP.
        /// </summary>
        public static async Task AsignarDescuentoPiePaginaDesdeContratoAsync(EngineDocument doc)
        {
            // Continues only for modules that calculate discounts and are neither purchases nor
            // purchase remissions, which is the same case in which SetParametrosDyP reads contract
            // parameters.
            if (!(doc.Header.Merlin_Modulos.DocMgr_CalculaDescuentos && !doc.Header.Merlin_Modulos.BitAplicaCompras) || doc.Header.Merlin_Modulos.BitRemisionesCompras)
                return;
                        
            // Writes through SetHeaderValue rather than assigning directly. When ParametrosDyP has
            // not been set, the footer percentage becomes 0.
            await SetHeaderValue(doc, nameof(Merlin_MovimientoDocumentosFacturacion_Enc.PorcentajeDescuentoPiePagina), doc.Config.ParametrosDyP?.TasaTercero ?? 0);
        }


        /// <summary>
        /// Cancela un documento: lo anula si es un dummie, limpia su detalle y agrega el estado del proceso al encabezado.
        /// Este procedimiento no envía mensajes al usuario; retorna verdadero si no se generaron inconsistencias.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static async Task<bool> CancelarDocumento(EngineDocument doc)
        {
            var estado = new EstadoProceso();
            // Change notifications are suspended while the detail is cleared and states are
            // joined, and they are restored after the try/catch.
            LockInpc(doc);

            try
            {
                // For a document that is not a dummy, the returned state is empty, so the method
                // still clears the detail and returns true.
                estado = await CancelarDocumentoByDocIdAsyn(doc.Header.StrIdDocumento, doc.Context);

                doc.Detail = new AsyncObservableCollection<MovimientoBase>();

                doc.Header.EstadoValidar.JoinSimple(estado);
            }
            catch (Exception ex)
            {
                // An exception goes into the local state only, not into the header's
                // EstadoValidar, and it makes the method return false; the detail is left as it
                // was if the failure happens before it is cleared.
                estado.AddInconsistencia("", "", ex);
            }

            UnLockInpc(doc);

            // The result is true exactly when the cancellation state has no inconsistencies.
            return !estado.TieneInconsistencias;
        }


        /// <summary>
        /// Anula un documento si es un dummie.<br/>
        /// Este procedimiento no envía mensajes al usuario, sino que suministra un EstadoProceso con las inconsistencias encontradas,
        /// las cuales pueden ser presentadas al usuario o no de acuerdo a quién invoca el método.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<EstadoProceso> CancelarDocumentoByDocIdAsyn(string idDoc, DapperContext context)
        {
            // Nothing is done to a document that is not a dummy, and the empty state means no
            // inconsistencies.
            var estado = new EstadoProceso();

            // si es un Dumie simplemente se cancela con la instrucción de Eliminar
            if (await DocEsDummieByIdAsync(idDoc, context))
            {
                // Dummy documents are annulled, with null passed as the second argument.
                estado = await AnularDocumentoAsync(idDoc, null, context);
            }

            return estado;
        }


        /// <summary>
        /// Has an effect only in Playback processing mode; in any other mode nothing is refreshed.
        /// </summary>
        public static void RefreshFields(this EngineDocument doc, List<string> fields = null)
        {
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Playback)
            {
                RefreshHeaderFieldsProgramatic(doc, fields);
            }
        }


        /// <summary>
        /// Refresca de forma programática una lista de campos de un documento
        /// </summary>
        /// <param name="doc"></param>
        public static void RefreshHeaderFieldsProgramatic(EngineDocument doc, List<string> fields = null)
        {
            // ActualizandoGui stays true while the two steps queue header fields, and it is reset
            // afterwards.
            doc.Config.Behavior.ActualizandoGui = true;

            ReasignarTerceroSegunDepartamento(doc);
            AsignarConceptosDescuentoComercial(doc);

            doc.Config.Behavior.ActualizandoGui = false;
        }

        /// <summary>
        /// The header's third party is shown again with the location (department and city) its record
        /// carries, which the header takes.
        /// </summary>
        static void ReasignarTerceroSegunDepartamento(EngineDocument doc)
        {
            // The header takes the contract's location only when the contract and its location are
            // loaded. Both fields are queued for refresh either way.
            if (doc.Header.Merlin_Contratos?.Merlin_Geo_Ubicaciones != null)
                doc.Header.Merlin_Geo_Ubicaciones = doc.Header.Merlin_Contratos.Merlin_Geo_Ubicaciones;
            doc.AddToRefreshHeaderList(nameof(doc.Header.NumIdContrato));
            doc.AddToRefreshHeaderList(nameof(doc.Header.Merlin_Geo_Ubicaciones));
        }

        /// <summary>
        /// The header's commercial discount (its discount list and the footer rate and value) is shown
        /// again.
        /// </summary>
        static void AsignarConceptosDescuentoComercial(EngineDocument doc)
        {
            // Only queues the discount list and the footer percentage and value for refresh; no
            // value is changed.
            doc.AddToRefreshHeaderList(nameof(doc.Header.IntIdListaDescuentos));
            doc.AddToRefreshHeaderList(nameof(doc.Header.PorcentajeDescuentoPiePagina));
            doc.AddToRefreshHeaderList(nameof(doc.Header.ValorDescuentoPiePagina));
        }

        public static async Task PrintDocument(EngineDocument doc)
        {
            await PrintDocumentByDocId(doc.Header.StrIdDocumento, doc.Context);
        }


        public static async Task PrintDocumentByDocId(string idDocumento, DapperContext context)
        {
            // The printer is built for one document id and then prints through the given context.
            PrintDocumentBase printClase = new PrintDocumentBase(idDocumento);

            await printClase.PrintDocument(context);
        }

        // recibe una lista de documentos y los imprime en una misma página
        public static async Task PrintDocumentsInSinglePage(List<string> docIds, DapperContext context)
        {
            // This printer is built from the context and receives the whole id list in a single
            // call.
            PrintDocumentBase printClase = new PrintDocumentBase(context);

            await printClase.PrintDocument(docIds, context);

        }


        /// <summary>
        /// Recuperar los flags de comportamiento de un módulo.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task GetFlags(EngineDocument doc, DapperContext context)
        {
            // Modules.Ninguno means no separate flags module is set, so the document's own Module
            // is used. A FlagsModule of any other value replaces it.
            var flagsmod = doc.Config.FlagsModule == Modules.Ninguno ? doc.Config.Module : doc.Config.FlagsModule;

            // All three flag sets are read for the same module and CustomizationID, which keeps
            // header, detail and totals behavior consistent.
            doc.HeaderFlags = await EngineRepository.GetHeaderBehaviorFlags(flagsmod, doc.Config.CustomizationID, context);
            doc.DetailFlags = await EngineRepository.GetDetailBehaviorFlags(flagsmod, doc.Config.CustomizationID, context);
            doc.TotalFlags = await EngineRepository.GetTotalsBehaviorFlags(flagsmod, doc.Config.CustomizationID, context);
        }

        /// <summary>
        /// Trata de revisar todo el documento y reportar inconsistencias si existen
        /// </summary>
        /// <param name="doc"></param>
        /// <returns>Retorna un EstadoProceso con las inconsistencias del documento, de su encabezado y de cada detalle
        /// </returns>
        public static EstadoProceso EstadoDocumento(EngineDocument doc)
        {
            var estado = new EstadoProceso();

            // A null document is reported as an inconsistency instead of throwing.
            estado.AddInconsistencia(doc == null, "", Errors.DOCUMENTO_DocumentoNoExiste.Descripcion);

            if (doc != null)
            {
                // The header's state is merged first, then a missing Detail is flagged. An empty
                // but non-null Detail is not flagged.
                estado.JoinSimple(doc.Header?.EstadoValidar);
                estado.AddInconsistencia(doc.Detail == null, "", Errors.DOCUMENTO_SinDetalle.Descripcion);
                // Each detail line's validation state is merged into the single result.
                doc.Detail?.ToList().ForEach(det => estado.JoinSimple(det.EstadoValidar));
            }

            return (estado);
        }


        /// <summary>
        /// Iniciar / finalizar la actualización de las propiedades de documento, no se disparan las notificaciones de cambio de las propiedades hasta no invocar el UnLockInpc
        /// </summary>
        /// <param name="doc"></param>
        public static void LockInpc(this EngineDocument doc)
        {
            // Must be paired with UnLockInpc, because handling stays off until the state is set
            // back to false.
            SetINPC_LockState(doc, true);
        }


        public static void UnLockInpc(this EngineDocument doc)
        {
            SetINPC_LockState(doc, false);
        }


        /// <summary>
        /// Header must be non-null. Detail, MovimientoCaja and HeaderAuxPedidos are skipped when
        /// null, and INPC_LockedState records the current lock.
        /// </summary>
        private static void SetINPC_LockState(EngineDocument doc, bool state)
        {
            doc.Header.DontHandleOnPropertyChanged = state;
            doc.Detail?.ToList().ForEach(d => d.DontHandleOnPropertyChanged = state);

            doc.MovimientoCaja?.ToList().ForEach(x => x.DontHandleOnPropertyChanged = state);
            doc.INPC_LockedState = state;

            if (doc.HeaderAuxPedidos != null)
                doc.HeaderAuxPedidos.DontHandleOnPropertyChanged = state;
        }

        public static async Task<List<DummieInfo>> GetDocumentosDummie(EngineConfig config, DapperContext context)
        {
            // Uses the configuration's Module, not its FlagsModule.
            return await GetDocumentosDummie(config.Module, context);
        }

        /// <summary>
        /// Lee la lista de documentos Dummies por módulo
        /// </summary>
        /// <param name="module"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<DummieInfo>> GetDocumentosDummie(Modules module, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The cached "StrDummieDoc" parameter, read as an int, is the document type id
                // that marks dummy documents.
                int IdDocDummie = await Cache.GetParmAsync<int>("StrDummieDoc", dpCx);

                string cmd =
                    @"SELECT E.StrIdDocumento, dbo.Merlin_fn_ReducirIdDocumentoV3(E.StrIdDocumento,14) as IdDocReducido, E.DatFechaDocumento, C.StrNombreUsuario, E.StrUsuarioGenera, E.DatFechaGenera, M.NombreCorto AS NombreModulo, E.NumIdContrato as NumIdtercero, E.IntIdMesa as IdUbicacion, E.IntIdModulo 
                  FROM Merlin_MovimientoDocumentosFacturacion_Enc AS E INNER JOIN 
                      Merlin_Modulos AS M ON E.IntIdModulo = M.IntIdModulo INNER JOIN 
                      Merlin_Contratos AS C ON E.NumIdContrato = C.NumIdContrato AND E.NumIdContrato = C.NumIdContrato 
                  WHERE(E.IntIdDocumento = @IntIdDocumento) AND(E.IntIdModulo = @IntIdModulo) 
                ";

                // Dapper maps each column to DummieInfo by its alias, for example IntIdMesa to
                // IdUbicacion.
                var dummies = (await dpCx.QueryAsync<DummieInfo>(cmd, new { IntIdDocumento = IdDocDummie, IntIdModulo = (int)module })).ToList();

                return dummies;
            }
        }


        /// <summary>
        /// Lee la lista de documentos Dummies que interesan de acuerdo a la estación de trabajo
        /// </summary>
        /// <param name="module"></param>
        /// <param name="todos"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<DummieInfo>> GetDummiesByEstacionAsync(Modules module, bool todos, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Dummies are identified by the same cached document type id as in
                // GetDocumentosDummie.
                int IdDocDummie = await Cache.GetParmAsync<int>("StrDummieDoc", dpCx);

                string cmd =
                    @"SELECT E.StrIdDocumento, dbo.Merlin_fn_ReducirIdDocumentoV3(E.StrIdDocumento,14) as IdDocReducido, E.DatFechaDocumento, C.StrNombreUsuario, E.StrUsuarioGenera, E.DatFechaGenera, M.NombreCorto AS NombreModulo, E.NumIdContrato as NumIdtercero, E.IntIdMesa as IdUbicacion , E.StrEstacionDeTrabajo as EstacionTrabajo 
                    FROM Merlin_MovimientoDocumentosFacturacion_Enc AS E INNER JOIN 
                    Merlin_Modulos AS M ON E.IntIdModulo = M.IntIdModulo INNER JOIN 
                    Merlin_Contratos AS C ON E.NumIdContrato = C.NumIdContrato AND E.NumIdContrato = C.NumIdContrato 
                WHERE(E.IntIdDocumento = @IntIdDocumento) 
                    AND (E.IntIdModulo = @IntIdModulo) 
            " + (todos ? "" : "    AND (E.StrEstacionDeTrabajo = @Estacion) \n");

                // The Estacion parameter is always bound to the context's MachineName, but the
                // query only uses it when the workstation filter was appended.
                var dummies = (await dpCx.QueryAsync<DummieInfo>(cmd, new { IntIdDocumento = IdDocDummie, IntIdModulo = (int)module, Estacion = dpCx.MachineName })).ToList();

                return dummies;
            }
        }
    }
}
