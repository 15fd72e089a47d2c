/*
 * Adds detail lines to an EngineDocument and validates, fills and refreshes them for sales,
 * treasury, inventory, credit-note and return documents. The Add* methods build a MovimientoBase
 * with change notification off, append it to the document detail and set its fields between
 * LockInpc and UnLockInpc. They then queue refresh fields, turn notification back on and hand the
 * line to the configured behavior's ValidateDet. Validators such as ValidarItem copy header data
 * into a line and record field names on the document's refresh and update lists. RefreshDetail and
 * RefreshRetenciones later raise OnPropertyChanged for those names and empty the lists.
 */
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using static EvvaRex.BussinessObjects.Impuestos;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.Cartera.CarteraFuncs;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static async Task<MovimientoBase> AddItemAjusteAlPeso(EngineDocument document, decimal idItem, string idDbCr, decimal valor, string idDocCruce)
        {
            // Every field below is written while change notification is off, so setting one
            // property does not start validation of a half-built line.
            LockInpc(document);
            var newDet = new MovimientoBase { DontHandleOnPropertyChanged = true };
            // The detail collection is locked only for the append; the field writes that follow
            // happen outside the lock.
            lock (document.Detail)
            {
                document.Detail.Add(newDet);
            }
            newDet.NumIdConcepto = idItem;
            newDet.NumCantidad = 0;
            newDet.IsReadOnly = true;
            newDet.NumCantidadDigitada = 0;
            newDet.StrIdCr_Db = idDbCr;
            newDet.StrIdDocumentoCruce = idDocCruce;
            newDet.NumIdTercero = document.Header.NumIdContrato;
            newDet.NumValorMonedaTrans = valor;
            UnLockInpc(document);
            // This queues refresh fields and must run before notification is turned back on at the
            // next step.
            CamposARefrescar(document, newDet);
            
            newDet.DontHandleOnPropertyChanged = false;

            // Validation runs with notification on, so field writes made during it are handled
            // normally.
            await document.Config.Behavior.ValidateDet(document, newDet, null);

            // The amount is written again after validation, because validation may recompute it.
            // ValidarItem, for example, sets NumValorMonedaTrans to NumValor times the header
            // rate. This keeps the exact adjustment amount the caller passed in.
            newDet.NumValorMonedaTrans = valor;

            // In backend mode only the restored NumValorMonedaTrans column is saved, on a cloned
            // context, so the saved row matches the value written after validation.
            if (document.Config.ModoProcesamiento == ModoProcesamiento.Backend)
            {
                using var dpCx = document.Context.Clone();
                await dpCx.UpdateAsync(newDet, nameof(newDet.NumValorMonedaTrans));
            }

            return newDet;
        }

        /// <summary>
        /// Like AddItemAjusteAlPeso, but the amount goes to NumValorMonedaTrans when esAjusteAlPeso
        /// is true and to NumValor otherwise. The value is not written again after validation and
        /// nothing is saved here.
        /// </summary>
        public static async Task<MovimientoBase> AddItemTesoreria(EngineDocument document, decimal idItem, string idDbCr, decimal valor, string idDocCruce, bool esAjusteAlPeso)
        {
            LockInpc(document);
            var newDet = new MovimientoBase { DontHandleOnPropertyChanged = true };
            lock (document.Detail)
            {
                document.Detail.Add(newDet);
            }
            newDet.NumIdConcepto = idItem;
            newDet.NumCantidad = 0;
            newDet.IsReadOnly = true;
            newDet.NumCantidadDigitada = 0;
            newDet.StrIdCr_Db = idDbCr;
            newDet.StrIdDocumentoCruce = idDocCruce;
            newDet.NumIdTercero = document.Header.NumIdContrato;
            if (esAjusteAlPeso)
                newDet.NumValorMonedaTrans = valor;
            else
                newDet.NumValor = valor;
            UnLockInpc(document);
            CamposARefrescar(document, newDet);
            newDet.DontHandleOnPropertyChanged = false;
            await document.Config.Behavior.ValidateDet(document, newDet, null);
            return newDet;
        }


        public static async Task<MovimientoBase> AddItemInventario(EngineDocument document, decimal idItem, decimal cantidad, decimal costoUnit, int bodega, int tipoMovimiento)
        {
            LockInpc(document);
            // The movement type is loaded from cache first because its StrSentido decides the
            // debit/credit side below.
            Merlin_INV_TipoMovimiento tMov = await Cache.GetAsync<Merlin_INV_TipoMovimiento>(tipoMovimiento, document.Context);

            var newDet = new MovimientoBase { DontHandleOnPropertyChanged = true };
            document.Detail.Add(newDet);
            newDet.NumIdConcepto = idItem;
            newDet.NumCantidad = cantidad;
            newDet.NumCantidadDigitada = cantidad;
            newDet.IntIdBodega = bodega;
            newDet.IntIdMovimientoInv = tipoMovimiento;
            newDet.Merlin_INV_TipoMovimiento = tMov;
            // Sentido "I" gives a debit line ("D"); any other value gives a credit line ("C").
            newDet.StrIdCr_Db = tMov.StrSentido == "I" ? "D" : "C";
            newDet.NumCostoUnitaro = costoUnit;
            // Total cost is unit cost times quantity, for example 2.5 × 4 = 10.
            newDet.NumCostoTotal = costoUnit * cantidad;
            UnLockInpc(document);
            CamposARefrescar(document, newDet);
            newDet.DontHandleOnPropertyChanged = false;

            await document.Config.Behavior.ValidateDet(document, newDet, null);
            return newDet;
        }

        /// <summary>
        /// Only in backend processing mode, queues the five detail fields that RefreshDetail will
        /// later announce. In any other mode it does nothing.
        /// </summary>
        static void CamposARefrescar(EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Backend)
            {
                doc.AddToRefreshDetailList(nameof(detalle.StrObservacionConcepto));
                doc.AddToRefreshDetailList(nameof(detalle.NumCantidadDigitada));
                doc.AddToRefreshDetailList(nameof(detalle.ValorTotalImpuestos));
                doc.AddToRefreshDetailList(nameof(detalle.NumValor));
                doc.AddToRefreshDetailList(nameof(detalle.NumValorFacturacionDigitado));

            }
        }

        /// <summary>
        /// Creates a blank line that carries only the document key, appends it and returns it. No
        /// defaults are set and no validation runs.
        /// </summary>
        public static MovimientoBase AddNewItem(EngineDocument document)
        {
            var newDet = new MovimientoBase
            {
                StrIdDocumento = document.Header.StrIdDocumento
            };
            document.Detail.Add(newDet);

            return newDet;
        }

       

        /// <summary>
        /// When the document captures a reference document, an empty line reference takes the
        /// header's purchase reference. It is an error only if both are null. When capture is off,
        /// the line reference is cleared.
        /// </summary>
        public static void DocumentoReferenciaDetalle(EngineDocument document, IDetalleMovimiento detalle)
        {
            if (document.DetailFlags.CapturarDocumentoReferencia)
            {
                if (detalle.DocumentoReferencia == null)
                {
                    detalle.DocumentoReferencia = document.Header.StrDocReferenciaCompras;
                }
                detalle.EstadoValidar.HandleError(detalle.DocumentoReferencia == null, Errors.DOCUMENTO_DocReferenciaDetalle);
            }
            else
                detalle.DocumentoReferencia = null;
        }

        public static void IdServicioRelacionado(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // Treats a service id of 0 as "no service" and stores null, so later checks see no
            // related service rather than id 0.
            detalle.NumIdServicio = detalle.NumIdServicio != 0 ? detalle.NumIdServicio : (decimal?)null;
        }

        public static void NumeroDeCuotas(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // A line with zero installments gets an empty cycle list.
            if (detalle.NumCuotas == 0)
                detalle.StrListaCiclos = "";
        }

        public static async Task ValidarItem(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // This cloned connection is used only for the item lookup below.
            using var dpCx = doc.Context.CloneOrDefault();

            // The item is loaded only when an id is set and it is not loaded yet, so an item that
            // is already loaded is not fetched again.
            if (detalle.NumIdConcepto != 0 && detalle.Merlin_ConceptosFacturacion == null)
            {
                detalle.Merlin_ConceptosFacturacion = await ItemFuncs.GetItemAsync(detalle.NumIdConcepto, dpCx);

                // An unknown id is reset to 0, which then raises the "no item" error below.
                if (detalle.Merlin_ConceptosFacturacion == null)
                    detalle.NumIdConcepto = 0;
                else
                {
                    // The item description is used only when the line has no observation of its
                    // own, so text the user typed is kept.
                    detalle.StrObservacionConcepto = string.IsNullOrEmpty(detalle.StrObservacionConcepto) ? detalle.Merlin_ConceptosFacturacion?.StrDescripcionConcepto : detalle.StrObservacionConcepto;
                }

                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.StrObservacionConcepto));
            }

            // The error is recorded when either the item or its id is missing. The block below
            // runs only in the opposite case.
            detalle.EstadoValidar.HandleError(detalle.Merlin_ConceptosFacturacion == null || detalle.NumIdConcepto == 0, Errors.DETALLEDOCUMENTO_SinItem);

            if (detalle.Merlin_ConceptosFacturacion != null && detalle.NumIdConcepto != 0)
            {
                // The transactional concept comes from the header only when the line has none. The
                // company id is read from the cached parameter only when it is 0.
                if (!detalle.IntIdConceptoTransaccional.HasValue)
                    detalle.IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional;
                if (detalle.IntIdEmpresa == 0)
                    detalle.IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", doc.Context);
                detalle.IntIdUM_Opc = detalle.Merlin_ConceptosFacturacion.IntIdUM_Opc;
                detalle.IntIdUM = detalle.Merlin_ConceptosFacturacion.IntIdUM;
                detalle.IntIdDocumento = doc.Header.IntIdDocumento;
                detalle.NumDocumentonumero = doc.Header.NumDocumentonumero;
                detalle.StrIdDocumento = doc.Header.StrIdDocumento;
                detalle.NumIdContrato = doc.Header.NumIdContrato;
                detalle.IntIdModulo = doc.Header.IntIdModulo;
                // IntIdListaPrecios is read with .Value.
                detalle.IntIdLista = doc.Header.IntIdListaPrecios.Value;
                detalle.IntTipoRegistro = 0;
                detalle.NumIdProyectoCliente = null;
                detalle.StrListaCiclos = string.Empty;
                detalle.NumIdtransaccionreferencia = null;
                detalle.StrUsuarioGenera = doc.Context.UserName;
                detalle.DatFechaGenera = DateTime.Now;
                detalle.NumIdTerceroVendedor = doc.Header.NumIdTerceroVendedor;

                // Tax classification runs after the header data is copied, so it sees the line's
                // document, module and list values.
                await ImpuestosFuncs.ClasificacionMovimientoImpuestosAsync(detalle, doc, doc.Header, doc.Config.ModuleAfectaInventario, doc.Config.ModuleAfectaCostos);

                // Transaction-currency value is the line value times the header rate: NumValor 100
                // and NumValorTrm 2 give 200.
                detalle.NumValorMonedaTrans = detalle.NumValor * (doc.Header.NumValorTrm);

                // Each copied field is queued for both GUI refresh and update, so the front end
                // and the stored line both get the values set above.
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.IntIdEmpresa));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.IntIdUM_Opc));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.IntIdUM));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.IntIdDocumento));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumDocumentonumero));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.StrIdDocumento));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumIdContrato));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.IntIdModulo));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.IntIdLista));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.IntTipoRegistro));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumIdProyectoCliente));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumIdtransaccionreferencia));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.StrUsuarioGenera));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.DatFechaGenera));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumIdTerceroVendedor));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.StrIdDocumentoCruce));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumValorMonedaTrans));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.StrIdCr_Db));
            }
        }

        public static async Task ValidarItemNota(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // The line must match a movement of the base document that the note points to.
            var mov = await GetMovimientoBase(doc, detalle);

            // The argument array is built before HandleError, so the final document key is looked
            // up on every call, even when no error is raised.
            detalle.EstadoValidar.HandleError(mov == null, Errors.DOCUMENTO_ElItemNoFueIncluidoEnDocumentoBase, 
                new object[] { await Funcs.GetDocFinalByDocKeyAsync(doc.Header.StrIdDocumentoBaseNota, doc.Context) });
            if (mov != null)
            {
                detalle.NumValorFacturacionDigitado = 0;
                // The quantity comes from AsignarCantidadNotaDevolucion: 1 in note modules,
                // otherwise the positive typed quantity or 0.
                detalle.NumCantidad = AsignarCantidadNotaDevolucion(doc, detalle); 
                detalle.NumIdprecio =mov.NumIdprecio;
                detalle.StrIdDocumentoCruce = doc.Header.StrIdDocumentoBaseNota;
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumValorFacturacionDigitado));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidad));
                // The price id and cross document are queued for update only, not for GUI refresh.
                doc.AddToUpdateDetailList(nameof(detalle.NumIdprecio));
                doc.AddToUpdateDetailList(nameof(detalle.StrIdDocumentoCruce));
            }

        }

        /// <summary>
        /// Obtener movimiento base.
        /// </summary>
        private static async Task<MovimientoBase> GetMovimientoBase(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // Returns the first row of Merlin_Movimientos for the base-note document and this
            // item, or null when there is none. The query has no ORDER BY, so when the item
            // appears more than once the database decides which row comes first.
            using var dpCx = doc.Context.CloneOrDefault();

            string cmd = @"select *
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento
        and NumIdConcepto = @NumIdConcepto ";
            MovimientoBase mov = (await dpCx.QueryAsync<MovimientoBase>(cmd, new { StrIdDocumento = doc.Header.StrIdDocumentoBaseNota, detalle.NumIdConcepto })).FirstOrDefault();
            return mov;
        }

        public static async Task ValidarItemDevolucion(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // Unlike ValidarItemNota, no error is raised when the base movement is missing; the
            // line is left unchanged.
            var mov = await GetMovimientoBase(doc, detalle);

            if (mov != null)
            {

                // The price id and price-list detail are taken from the base movement only when
                // the line lacks them.
                if (detalle.NumIdprecio is 0)
                    detalle.NumIdprecio = mov.NumIdprecio;
                if (detalle.Merlin_ListaPreciosdetalle == null)
                    detalle.Merlin_ListaPreciosdetalle = mov.Merlin_ListaPreciosdetalle;
                detalle.NumValorFacturacionDigitado = 0;
                detalle.NumCantidad = AsignarCantidadNotaDevolucion(doc, detalle);
                detalle.NumIdprecio = mov.NumIdprecio;
                detalle.StrIdDocumentoCruce = doc.Header.StrIdDocumentoBaseNota;
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumValorFacturacionDigitado));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidad));
                doc.AddToUpdateDetailList(nameof(detalle.NumIdprecio));
                doc.AddToUpdateDetailList(nameof(detalle.StrIdDocumentoCruce));
                // The discount fields are also queued so the GUI shows any discount values on the
                // line.
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumPorcentajeDescuento));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumValorDescuentoComercial));
            }

        }

        public static decimal AsignarCantidadNotaDevolucion(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // In a module listed in ModulosNotas the result is always 1. Otherwise a positive
            // quantity is kept and zero or negative gives 0, for example -3 gives 0.
            return ModulosNotas.Contains(doc.Config.Module) ? 1 : detalle.NumCantidad > 0 ? detalle.NumCantidad : 00;
        }
        public static void RefreshDetail(EngineDocument doc, IDetalleMovimiento detalle)
        {

            // Requests that come from the backend skip the GUI refresh.
            if (doc.RequestSource == RequestSource.BackEnd)
                return;

            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Backend)
            {
                // ActualizandoGui stays true while the events fire so handlers can tell refresh
                // events from user edits.
                detalle.ActualizandoGui = true;
                detalle.DontHandleOnPropertyChanged = false;
                // The loop iterates over a copy, so handlers that add names to the list do not
                // break the enumeration.
                foreach (string fieldName in doc.FieldsToRefreshDetail.ToList())
                {
                    detalle.OnPropertyChanged(fieldName);
                }
                // A new list replaces the old one, so each queued name is announced once.
                doc.FieldsToRefreshDetail = new List<string>();
                detalle.ActualizandoGui = false;
            }
        }

        public static void RefreshRetenciones(EngineDocument doc)
        {
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Backend)
            {
                // Only lines whose item is a retention are refreshed. A line with no item loaded
                // counts as not a retention.
                doc.Detail.Where(x => x.Merlin_ConceptosFacturacion?.BitEsretencion ?? false).ToList().ForEach(detalle =>
                {
                    // These four names are added to the line's own refresh list, not to the
                    // document's, and are announced with any names already there.
                    detalle.FieldsToRefresh.Add(nameof(detalle.NumValor));
                    detalle.FieldsToRefresh.Add(nameof(detalle.NumCantidad));
                    detalle.FieldsToRefresh.Add(nameof(detalle.NumCantidadDigitada));
                    detalle.FieldsToRefresh.Add(nameof(detalle.NumValorFacturacion));
                    detalle.ActualizandoGui = true;
                    detalle.DontHandleOnPropertyChanged = false;
                    foreach (string fieldName in detalle.FieldsToRefresh.ToList())
                    {
                        detalle.OnPropertyChanged(fieldName);
                    }
                    detalle.FieldsToRefresh = new List<string>();
                    detalle.ActualizandoGui = false;
                });
            }
        }

        public static async Task VerificarValorNotaCredito(EngineDocument doc, IDetalleMovimiento detalle)
        {
            using var dpCx = doc.Context.CloneOrDefault();

            // Portfolio processing is awaited first so that the balance read next comes after it.
            await ProcesarCarteraByDocItemAsync(doc, detalle);
            var saldo = await CarteraFuncs.GetSaldoCxCItemDocumento(doc.Header.StrIdDocumentoBaseNota, detalle.NumIdConcepto, doc.Context);
            // A missing balance counts as 0.
            detalle.SaldoCartera = saldo == null ? 0 : saldo.SaldoActual;
            // The over-balance error applies only to non-retention items: with a balance of 50 and
            // a value of 80 the error is raised with 80 and 50 as arguments.
            detalle.EstadoValidar.HandleError(detalle.Merlin_ConceptosFacturacion != null && !(detalle.Merlin_ConceptosFacturacion?.BitEsretencion ?? false) && detalle.SaldoCartera < detalle.NumValor, Errors.DOCUMENTO_ValorNotaCrNoPuedeSobrepasarSaldo, new object[] { detalle.NumValor, detalle.SaldoCartera }, default, null, true);
            // A note line with value 0 is always an error, whatever the balance.
            detalle.EstadoValidar.HandleError(detalle.NumValor == 0, Errors.DOCUMENTO_ValorDeLaNotaIgualCero); 
            doc.AddToRefreshDetailList(nameof(detalle.SaldoCartera));
        }

        public static async Task VerificarValorNotaDebitoCompras(EngineDocument doc, IDetalleMovimiento detalle)
        {
            using var dpCx = doc.Context.CloneOrDefault();

            await ProcesarCarteraByDocItemAsync(doc, detalle);
            var saldo = await CarteraFuncs.GetSaldoCxPItemDocumento(doc.Header.StrIdDocumentoBaseNota, detalle.NumIdConcepto, doc.Context);
            detalle.SaldoCartera = saldo == null ? 0 : saldo.SaldoActual;
            // The check is the same as for credit notes but uses the payables balance, and it
            // applies to every item, retention or not.
            detalle.EstadoValidar.HandleError(detalle.SaldoCartera < detalle.NumValor, Errors.DOCUMENTO_ValorNotaCrNoPuedeSobrepasarSaldo, new object[] { detalle.NumValor, detalle.SaldoCartera }, default, null, true);
            detalle.EstadoValidar.HandleError(detalle.NumValor == 0, Errors.DOCUMENTO_ValorDeLaNotaIgualCero);
            doc.AddToRefreshDetailList(nameof(detalle.SaldoCartera));
        }

        /// <summary>
        /// This static list is shared by all documents and threads. Its keys are document ids
        /// (StrIdDocumento).
        /// </summary>
        static List<string> DocumentosEnProcesoDeCartera { get; set; }

        public static async Task ProcesarCarteraByDocItemTask(EngineDocument doc, IDetalleMovimiento det)
        {
            // The transaction is applied only when the document is not a dummy, is not already
            // listed as being processed, has a non-retention item (null counts as false) and
            // belongs to a module that affects payables or receivables.
            if (!await DocEsDummieAsync(doc) && !DocumentosEnProcesoDeCartera.Contains(doc.Header.StrIdDocumento) && !det.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() && (doc.Header.Merlin_Modulos.BitAfectaCuentasPorPagar || doc.Header.Merlin_Modulos.BitAfectaCuentasxCobrar ))
            {
                // The portfolio is updated by transaction id alone, with null as the second
                // argument.
                await CarteraFuncs.AplicarTransaccionEnCarteraAsync(det.NumIdTransaccion, null, doc.Context);
            }
        }

       
    }
}
