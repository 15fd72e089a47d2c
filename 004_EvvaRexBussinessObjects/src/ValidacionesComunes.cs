/*
 * Validates and completes billing document headers and their detail lines before saving, recording
 * problems as inconsistencies in EstadoProceso objects rather than throwing for them.
 * ValidarComunesEncabezado works on the header: it normalizes the seller, resets the transactional
 * concept, checks the purchase reference, derives the payment term and due date, checks the postal
 * zone, and finally merges the exchange-rate update. ValidarComunes works on one detail line at a
 * time. It fills missing entities from the database, copies header values onto the line,
 * calculates taxes through CalcularImpuestos, picks a price id and runs inventory validation.
 * Detail lines read header values that the header method sets, such as IntIdConceptoTransaccional
 * and NumIdTerceroVendedor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Helpers;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.BussinessObjects.ImpuestosBO;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Common;
using System.Data.Entity;

using Cache = EvvaRex.BussinessObjects.CacheInfo.Cache;
namespace EvvaRex.BussinessObjects
{
    public static class ValidacionesComunes
    {
        /// <summary>
        /// Validaciones comunes para los encabezados de facturas. Valida el tercero seleccionado, los precios <see cref="Helpers.MonedasHelper.UpdateTrmDoc(Merlin_MovimientoDocumentosFacturacion_Enc)"/>, las referencias cruzadas, el plazo de pago y la configuracion de puntoVentas
        /// </summary>
        public static async Task<EstadoProceso> ValidarComunesEncabezado(Merlin_MovimientoDocumentosFacturacion_Enc enc, EvvaRexEntities dbContext)
        {
            // Every check below adds to this state; the caller decides what to do with the
            // returned inconsistencies.
            EstadoProceso estado = new EstadoProceso(enc);

            // Every later step dereferences the contract and the module, so if either is missing
            // the only result is a "third party required" inconsistency.
            if (enc.Merlin_Contratos != null && enc.Merlin_Modulos != null)
            {
                // A seller id of 0 is stored as null, meaning no seller.
                if (enc.NumIdTerceroVendedor == 0) enc.NumIdTerceroVendedor = null;

                //Se esta cambiando el concepto por defecto que le corresponde a un tipo de transaccion
                if (enc.Merlin_Modulos.DocMgr_TipoConceptoTransaccional.TipoConceptoTransToEnum() != TipoConceptoTransaccional.RemisionCompras)
                {
                    // Purchase remissions keep their current concept; every other type is
                    // overwritten with the default for the module's concept type and contract,
                    // even if one was already chosen.
                    enc.IntIdConceptoTransaccional = ConceptosTransaccionalesBO.GetDefault( //Esto se hace asi aca porque puede no grabar en contexto, es solo para ayudar al sistema a no necesitar tanta intervencion
                        enc.Merlin_Modulos.DocMgr_TipoConceptoTransaccional,
                        enc.Merlin_Contratos
                        ).IntIdConceptoTransaccional;
                }

                if ((enc.Merlin_Modulos.BitAplicaCompras || enc.Merlin_Modulos.BitRemisionesCompras))
                {
                    // IsNullOrWhiteSpace already covers the empty case; any blank supplier
                    // reference is an error for purchase modules.
                    if (string.IsNullOrEmpty(enc.StrDocReferenciaCompras) || string.IsNullOrWhiteSpace(enc.StrDocReferenciaCompras))
                        estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, Errores.DOCUMENTO_DocReferenciaRequeridoCompras);
                    else
                    {
                        // A non-null result is another document that already uses this supplier
                        // reference; its reference and document id go into the message.
                        var existeReferencia = DocumentsRepository.DocumentoReferenciaExiste( enc );
                        if (existeReferencia != null)
                            estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, string.Format(Errores.DOCUMENTO_DocReferenciaYaExiste, existeReferencia.StrDocReferenciaCompras.Trim(), existeReferencia.StrIdDocumento));
                    }
                }

                // Runs before the third-party check and the exchange-rate update; it also
                // recomputes the due date on every call.
                AsignarPlazoDePago(enc);
                await ValidateTerceroFace(enc, estado);

                //Al final del todo
                estado.Join(MonedasHelper.UpdateTrmDoc(enc));
            }
            else
                estado.AddInconsistencia("", Errores.DOCUMENTO_TerceroRequerido);

            return estado;
        }

        /// <summary>
        /// Acts only when the cached DatabaseType object reports State true, and then only for
        /// customer contracts. It passes "postal zone is blank" as the condition, with the
        /// contract's user name prefixed to the message.
        /// </summary>
        private static async Task ValidateTerceroFace(Merlin_MovimientoDocumentosFacturacion_Enc enc, EstadoProceso estado)
        {
            if ((await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.DatabaseType, Cx.CloneOrDefault(null))).State)
            {
                if (enc.Merlin_Contratos.BitCliente)
                {
                    estado.AddInconsistencia(enc.Merlin_Contratos.PostalZone.IsNullOrEmptyOrWhiteSpace(), "",
                        $"{enc.Merlin_Contratos.StrNombreUsuario.Trim()}: {Errores.FACE_ZonaPostalRequerida}");
                }
                var personValidator = new FACE_PersonValidator();
            }
        }

        /// <summary>
        /// Assigns the payment term once. If PlazoPago is 0 and PlazoPagoAsignado is false, it
        /// takes the supplier days for purchase modules or the customer days for sales modules.
        /// Sales wins when a module is both, because it is checked second. Example: sales module,
        /// IntPlazoPagodias 30, document dated the 1st gives PlazoPago 30 and a due date 30 days
        /// later. Once the flag is set, a term of 0 is kept on later calls. DatFechaDocumento must
        /// have a value.
        /// </summary>
        private static void AsignarPlazoDePago(Merlin_MovimientoDocumentosFacturacion_Enc enc)
        {
            if (enc.Merlin_Modulos != null && enc.Merlin_Contratos != null)
            {
                if (enc.PlazoPago == 0
                    && !enc.PlazoPagoAsignado)
                {
                    int pageDays = 0;
                    // A null supplier term counts as 0 days.
                    if (enc.Merlin_Modulos.BitAplicaCompras || enc.Merlin_Modulos.BitRemisionesCompras) pageDays = enc.Merlin_Contratos.IntPlazoPagodiasProv.GetValueOrDefault();
                    if (enc.Merlin_Modulos.BitAplicaVentas || enc.Merlin_Modulos.BitRemisionesVentas) pageDays = enc.Merlin_Contratos.IntPlazoPagodias;

                    enc.PlazoPago = pageDays;
                    enc.PlazoPagoAsignado = true;
                }
                enc.DatFechaVencimiento = enc.DatFechaDocumento.Value.AddDays(enc.PlazoPago);
            }
        }

        /// <summary>
        /// Validaciones comunes para los detalles de las facturas. Valida los items, las cantidades, asi como los precios, inventario e impuestos
        /// </summary>
        public static async Task<EvvaRex.Modelos.Shared.Base.EstadoProceso> ValidarComunes(ArgumentosValidarDetalle args)
        {
            // Detalle is cast to Merlin_Movimientos; args.Detalle and Detalle refer to the same
            // line.
            var doc = args.Doc;
            Merlin_Movimientos Detalle = (Merlin_Movimientos)args.Detalle;
            var dbContext = args.dbContext;

            // Without a header or module, only the "document not created" error is recorded.
            if (doc != null && doc.Merlin_Modulos != null)
            {
                var modulo = doc.Merlin_Modulos.StrDescripcion;

                // Reads the first company-per-module parameter row, so at least one must exist for
                // the module.
                if (doc.Merlin_Modulos.Merlin_ParametrosEmpresa_x_Modulo.FirstOrDefault().BitCapturaCentrosDeCostos)
                {
                    if (!Detalle.IntIdCentroDeCostos.HasValue)
                        Detalle.EstadoValidar.AddInconsistencia(modulo, Errores.GENERAL_CentroDeCostosRequerido);
                }

                if (args.ValidarDetalleBehavior.DetGuiFlags.CapturarTerceroDetalle)
                {
                    // The line's third party defaults to the header contract; an error is added
                    // only if both are missing.
                    if (args.Detalle.Merlin_Tercero_Detalle == null)
                        args.Detalle.Merlin_Tercero_Detalle = args.Doc.Merlin_Contratos;
                    if (args.Detalle.Merlin_Tercero_Detalle == null)
                        Detalle.EstadoValidar.AddInconsistencia(modulo, Errores.DOCUMENTO_TerceroRequeridoEnDetalle);
                }

                // A missing unit of measure is taken from the concept, and the unit entity is
                // loaded to match.
                if (!Detalle.IntIdUM.HasValue && Detalle.Merlin_ConceptosFacturacion?.IntIdUM.HasValue == true)
                {
                    Detalle.IntIdUM = Detalle.Merlin_ConceptosFacturacion.IntIdUM;
                    Detalle.Merlin_UnidadesDeMedida = dbContext.Merlin_UnidadesDeMedida.Where(x => x.IntIdUM == Detalle.IntIdUM).FirstOrDefault();
                }

                if(args.ValidarDetalleBehavior.DetGuiFlags.CapturarDocumentoReferencia)
                {
                    // A missing line reference is only a warning.
                    if (string.IsNullOrEmpty(args.Detalle.DocumentoReferencia))
                        Detalle.EstadoValidar.AddInconsistencia(modulo, Errores.DOCUMENTO_DocReferenciaDetalle, TipoInconsistencia.Advertencia);
                }

                // A service id of 0 becomes null, and zero installments clear the cycle list.
                if (Detalle.NumIdServicio == 0) Detalle.NumIdServicio = null;
                if (Detalle.NumCuotas == 0) Detalle.StrListaCiclos = "";

                #region Complete NumIdConcepto, before accessing .NumIdConcepto 
                if (Detalle.NumIdConcepto != 0 && Detalle.Merlin_ConceptosFacturacion == null)
                {
                    // The concept is loaded with its inventory master. An unknown id resets
                    // NumIdConcepto to 0 so the next check reports a missing item. A blank
                    // observation takes the concept description.
                    Detalle.Merlin_ConceptosFacturacion =
                        dbContext.Merlin_ConceptosFacturacion
                          .Include("Merlin_INV_MaestroInventarios")
                          .Where(x => x.NumIdConcepto == Detalle.NumIdConcepto).FirstOrDefault();
                    if (Detalle.Merlin_ConceptosFacturacion == null)
                        Detalle.NumIdConcepto = 0;
                    else
                    {
                        Detalle.StrObservacionConcepto = string.IsNullOrEmpty(Detalle.StrObservacionConcepto) ? Detalle.Merlin_ConceptosFacturacion?.StrDescripcionConcepto : Detalle.StrObservacionConcepto;
                    }
                }
                #endregion

                // Without an item, the filling, tax, price and inventory steps are all skipped.
                if (Detalle.Merlin_ConceptosFacturacion==null || Detalle.NumIdConcepto == 0)
                {
                    Detalle.EstadoValidar.AddInconsistencia(modulo, Errores.DETALLEDOCUMENTO_SinItem);
                }
                else
                {
                    // Header values are copied onto the line and overwrite what it had. The
                    // creating user and timestamp are reset on every validation, and the header
                    // must have a price list.
                    if (!Detalle.IntIdConceptoTransaccional.HasValue) Detalle.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;
                    if (Detalle.IntIdEmpresa == 0) Detalle.IntIdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");
                    Detalle.IntIdUM_Opc = Detalle.Merlin_ConceptosFacturacion.IntIdUM_Opc;
                    Detalle.IntIdDocumento = doc.IntIdDocumento;
                    Detalle.NumDocumentonumero = doc.NumDocumentonumero;
                    Detalle.StrIdDocumento = doc.StrIdDocumento;
                    Detalle.NumIdContrato = doc.NumIdContrato;
                    Detalle.IntIdModulo = doc.IntIdModulo;
                    Detalle.IntIdLista = doc.IntIdListaPrecios.Value;
                    Detalle.IntTipoRegistro = 0;
                    Detalle.NumIdProyectoCliente = null;
                    Detalle.NumIdtransaccionreferencia = null;
                    Detalle.StrUsuarioGenera = Credentials.usuario;
                    Detalle.DatFechaGenera = DateTime.Now;
                    Detalle.NumIdTerceroVendedor = doc.NumIdTerceroVendedor;
                    // Taxes are calculated only for non-retention concepts with a positive
                    // quantity. A zero or negative quantity is an error only when ExigirCantidad
                    // is set, and then the value is zeroed.
                    if (Detalle.Merlin_ConceptosFacturacion?.BitEsretencion == false)
                    {
                        if (Detalle.NumCantidad > 0)
                            await CalcularImpuestos(doc, Detalle, dbContext); //No calcula porque es un documento de retenion, en compras
                        else if (args.ExigirCantidad)
                        {
                            Detalle.EstadoValidar.AddInconsistencia(modulo, Errores.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
                            Detalle.NumValor = 0;
                        }
                    }

                    // A second-unit quantity that is null or 0 is an error when ExigirCantidadUM2
                    // is set.
                    if(args.ExigirCantidadUM2 && Detalle.Merlin_ConceptosFacturacion.BitEsretencion == false)
                    {
                        //Por ser ITipoUMExtendible
                        if (Detalle.NumCantidad_Opc == 0 || Detalle.NumCantidad_Opc == null) Detalle.EstadoValidar.AddInconsistencia(modulo, Errores.DETALLEDOCUMENTO_CantidadUM2NoPuedeSerCero);
                    }

                    // A price id is chosen only when none is set. Purchases, retention items and
                    // prepayment items use the system price list; all others use the header list.
                    if (Detalle.NumIdprecio == 0)
                    {
                        if (doc.Merlin_Modulos.BitAplicaCompras
                            || Detalle.Merlin_ConceptosFacturacion?.BitEsretencion == true || Detalle.Merlin_ConceptosFacturacion?.IntTipoEspecialItem == (int)TipoEspecialItem.PagoPorAnticipado)
                            Detalle.NumIdprecio = Precios.PrecioActual(Detalle.NumIdConcepto, ParametrosEmpresa.OtrosParametros.ListaPreciosDelSistema).NumIdPrecio;
                        else
                        {
                            var precioAct = Precios.PrecioActual(Detalle.NumIdConcepto, doc.IntIdListaPrecios.Value);
                            Detalle.NumIdprecio = precioAct.NumIdPrecio;
                        }
                    }

                    // Runs inventory checks through a Dapper context built from the EF connection
                    // string, grouping errors under Inventarios and honoring the header batch
                    // mode.
                    await DocEngine.Validations.EngineFuncs.ValidarTransaccionInventario(Detalle, doc.Merlin_Modulos, GrupoInconsistencias.Inventarios, doc.BatchMode, EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(dbContext.Database.Connection.ConnectionString));
                }
                
                #region Conversion de monedas en basica

                // Applies the header exchange rate, e.g. NumValor 100 with NumValorTrm 4000 gives
                // 400000. This runs even when the line has no item.
                Detalle.NumValorMonedaTrans =  Detalle.NumValor * doc.NumValorTrm;
                // A line with no cross document is treated as crossing its own document.
                if (Detalle.StrIdDocumentoCruce == null) Detalle.StrIdDocumentoCruce = doc.StrIdDocumento;
                if (doc.Merlin_Modulos.DocMgr_TipoConceptoTransaccional.TipoConceptoTransToEnum() != TipoConceptoTransaccional.RemisionCompras)
                {
                    // Outside purchase remissions, a missing concept is inherited only when the
                    // line crosses its own document. A line crossing another document without a
                    // concept is an error.
                    if (!Detalle.IntIdConceptoTransaccional.HasValue && Detalle.StrIdDocumentoCruce == doc.StrIdDocumento)
                        Detalle.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;
                    else
                    {
                        if (!Detalle.IntIdConceptoTransaccional.HasValue)
                            Detalle.EstadoValidar.AddInconsistencia(modulo, Errores.DOCUMENTO_ConceptoTransaccionalDetalleNoValido);
                    }
                }
                #endregion

                // Warns under the cattle trade label whenever both the value and the taxes are
                // zero.
                if(Detalle.NumValor == 0 && Detalle.ValorTotalImpuestos == 0)
                    Detalle.EstadoValidar.AddInconsistencia(Labels.COMPRAVENTAGANADO_CompraVentaDeGanado, Errores.DOCUMENTO_ValorItemNoDeberiaSerCero, TipoInconsistencia.Advertencia);

                // Loads the unit entity if an id exists but the entity is still missing.
                if (Detalle.Merlin_UnidadesDeMedida == null && Detalle.IntIdUM.HasValue) Detalle.Merlin_UnidadesDeMedida = dbContext.Merlin_UnidadesDeMedida.Where(x => x.IntIdUM == Detalle.IntIdUM).FirstOrDefault();

                modulo = null;
            }
            else
            {
                Detalle.EstadoValidar.AddInconsistencia(Labels.DETALLEDOCUMENTO_DetalleDocumento, Errores.DOCUMENTO_NoSeHaCreado,TipoInconsistencia.Error,GrupoInconsistencias.Normales);
            }

            // EstadoValidar lives on the line and is not reset here, so IsValid reflects
            // everything it has accumulated.
            Detalle.IsValid = !Detalle.EstadoValidar.TieneInconsistencias;
            return Detalle.EstadoValidar;
        }

        /// <summary>
        /// Builds its own state for concept and exception errors and merges it into the line at the
        /// end. A failing tax calculation is recorded with its exception instead of aborting line
        /// validation.
        /// </summary>
        private async static Task CalcularImpuestos(Merlin_MovimientoDocumentosFacturacion_Enc doc, Merlin_Movimientos Detalle, EvvaRexEntities dbContext)
        {
            EstadoProceso EstadoCalcImp = new EstadoProceso(Detalle);
            try
            {
                int ListaPreciosAusar = 0;
                if (Detalle.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos || doc.Merlin_Modulos.BitAplicaCompras)
                    ListaPreciosAusar = ParametrosEmpresa.OtrosParametros.ListaPreciosDelSistema;
                else
                    ListaPreciosAusar = doc.IntIdListaPrecios.Value;

                // Taxes need both the header concept id and its loaded entity; otherwise an error
                // is recorded and nothing is calculated.
                if (!doc.IntIdConceptoTransaccional.HasValue || doc.Merlin_ConceptosTransaccionales == null)
                    EstadoCalcImp.AddInconsistencia(doc.Merlin_Modulos.StrDescripcion, string.Format(Errores.DOCUMENTO_SinConceptoTransaccional, Errores.DOCUMENTO_OperacionImpuestos), TipoInconsistencia.Error);
                else
                {
                    // The helper is created with ImpuestosModoGuardar.MarkInContext on the shared
                    // context, and its results are merged straight into the line state.
                    ImpuestosHelper impHelper = new ImpuestosHelper(dbContext, true, ImpuestosModoGuardar.MarkInContext);
                    Detalle.EstadoValidar.JoinSimple(await impHelper.Calcular(Detalle, new ImpuestoArgs(false, doc.IntIdmoneda)));
                }
            }
            catch (Exception x)
            {
                EstadoCalcImp.AddInconsistencia(Errores.IMPUESTOS_NoSePudoGuardarImpuestosAsociados, Errores.IMPUESTOS_NoSePudoActualizarElDetalle, x);
            }

            Detalle.EstadoValidar.Join(EstadoCalcImp);
        }
    }
}
