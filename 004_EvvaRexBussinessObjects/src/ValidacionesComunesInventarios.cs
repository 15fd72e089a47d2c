/*
 * Validates and fills in one inventory movement line of a billing document; the header method only
 * hands back the state the header already carries. ValidarComunes loads the billing concept and
 * unit of measure when they are missing, copies header fields onto the line, and computes taxes
 * through CalcularImpuestos when the quantity is positive. It then runs the inventory transaction
 * check. CalcularImpuestos leaves its result on the line's EstadoValidar, which ValidarComunes
 * merges and later overwrites with its own final state.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.BussinessObjects.ImpuestosBO;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public static class ValidacionesComunesInventarios
    {


        /// <summary>
        /// Returns the header's existing EstadoValidar unchanged; enc's other fields and dbContext
        /// are not read, so no new checks run.
        /// </summary>
        public static EstadoProceso ValidarComunesEncabezado(Merlin_MovimientoDocumentosFacturacion_Enc enc, EvvaRexEntities dbContext)
        {



            return enc.EstadoValidar;

        }

        public static async Task<EstadoProceso> ValidarComunes(ArgumentosValidarDetalle args)
        {


            var doc = args.Doc;
            var Detalle = (Merlin_Movimientos)args.Detalle;
            var dbContext = args.dbContext;


            var estadoValidar = new EstadoProceso(Detalle);
            if (doc != null)
            {

                if (doc.Merlin_Modulos == null)
                {
                    estadoValidar.AddInconsistencia(Labels.DETALLEDOCUMENTO_DetalleDocumento, Errores.DOCUMENTO_NoSeHaCreado, TipoInconsistencia.Error);
                }
                else
                {

                    var Modulo = doc.Merlin_Modulos.StrDescripcion;


                    // Zero in these fields means "not set": the service id becomes null, and with
                    // no installments the cycle list is emptied.
                    if (Detalle.NumIdServicio == 0)
                    {
                        Detalle.NumIdServicio = null;
                    }

                    if (Detalle.NumCuotas == 0)
                    {
                        Detalle.StrListaCiclos = "";
                    }


                    // The concept and its inventory master are loaded only when an id is set but
                    // the navigation is empty. If no row matches, the id is reset to 0 so the next
                    // check reports the missing item.
                    if (Detalle.NumIdConcepto != 0 && Detalle.Merlin_ConceptosFacturacion == null)
                    {
                        Detalle.Merlin_ConceptosFacturacion = dbContext.Merlin_ConceptosFacturacion.Include("Merlin_INV_MaestroInventarios")
                            .Where(x => x.NumIdConcepto == Detalle.NumIdConcepto).FirstOrDefault();

                        if (Detalle.Merlin_ConceptosFacturacion == null)
                        {
                            Detalle.NumIdConcepto = 0;
                        }

                    }


                    // With no item, all filling and tax checks are skipped, but the cross-document
                    // and total-cost checks below still run.
                    if (Detalle.Merlin_ConceptosFacturacion == null || Detalle.NumIdConcepto == 0)
                    {
                        estadoValidar.AddInconsistencia(Modulo, Errores.DETALLEDOCUMENTO_SinItem);
                    }
                    else
                    {


                        if (!Detalle.IntIdConceptoTransaccional.HasValue)
                        {
                            Detalle.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;

                        }



                        // If either the unit id or its entity is missing, the id is replaced by
                        // the concept's default unit and the entity is reloaded.
                        if (!Detalle.IntIdUM.HasValue || Detalle.Merlin_UnidadesDeMedida == null)
                        {
                            Detalle.IntIdUM = Detalle.Merlin_ConceptosFacturacion.IntIdUM;
                            var cat = dbContext.Merlin_UnidadesDeMedida;



                            Detalle.Merlin_UnidadesDeMedida = await cat.FirstOrDefaultAsync(x => x.IntIdUM == Detalle.IntIdUM);

                        }




                        if (Detalle.IntIdEmpresa == 0)
                            Detalle.IntIdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");


                        // These header values always overwrite the line's own.
                        // IntIdListaPrecios.Value throws if the header has no price list.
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


                        Detalle.NumIdTerceroVendedor = null;


                        // Taxes are calculated only for a positive quantity, and their
                        // inconsistencies are merged here. A zero or negative quantity sets the
                        // value to 0 and is an error only when ExigirCantidad is set.
                        if (Detalle.NumCantidad > 0)
                        {
                            await CalcularImpuestos(doc, Detalle, dbContext);
                            estadoValidar.JoinSimple(Detalle.EstadoValidar);
                        }
                        else
                        {

                            if (args.ExigirCantidad)
                                estadoValidar.AddInconsistencia(Modulo, Errores.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);

                            Detalle.NumValor = 0;
                        }


                        // The second-unit quantity check skips retention concepts; null and 0 both
                        // count as missing.
                        if (args.ExigirCantidadUM2 && Detalle.Merlin_ConceptosFacturacion.BitEsretencion == false)
                            if (Detalle.NumCantidad_Opc == 0 || Detalle.NumCantidad_Opc == null)
                                estadoValidar.AddInconsistencia(Modulo, Errores.DETALLEDOCUMENTO_CantidadUM2NoPuedeSerCero);


                        // A missing price id is taken from the current price in the system price
                        // list, not from the document's list.
                        if (Detalle.NumIdprecio == 0)
                            Detalle.NumIdprecio = Precios.PrecioActual(Detalle.NumIdConcepto, ParametrosEmpresa.OtrosParametros.ListaPreciosDelSistema).NumIdPrecio;

                        // Inventory rules are checked through a Dapper context built from the EF
                        // connection string; the call's return value is not kept.
                        await DocEngine.Validations.EngineFuncs.ValidarTransaccionInventario(Detalle, doc.Merlin_Modulos, GrupoInconsistencias.OperacionesInventario, doc.BatchMode, EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(dbContext.Database.Connection.ConnectionString));

                    }

                    // Runs whenever a module exists, even without an item: the cross-document id
                    // defaults to the header's, and a zero total cost adds only a warning.
                    if (Detalle.StrIdDocumentoCruce == null)
                        Detalle.StrIdDocumentoCruce = doc.StrIdDocumento;

                    if (Detalle.NumCostoTotal == 0)
                        estadoValidar.AddInconsistencia(Labels.COMPRAVENTAGANADO_CompraVentaDeGanado, Errores.DOCUMENTO_ValorItemNoDeberiaSerCero, TipoInconsistencia.Advertencia);

                }

            }
            else
            {
                estadoValidar.AddInconsistencia(Labels.DETALLEDOCUMENTO_DetalleDocumento, Errores.DOCUMENTO_NoSeHaCreado, TipoInconsistencia.Error);
            }


            // Both flags are true only when no inconsistency was added. This final state replaces
            // whatever CalcularImpuestos stored on the line.
            Detalle.IsValid = !estadoValidar.TieneInconsistencias;
            Detalle.EstadoValidar = estadoValidar;
            Detalle.RegistroConfirmado = !estadoValidar.TieneInconsistencias;

            return estadoValidar;


        }

        /// <summary>
        /// Leaves its state on the line's EstadoValidar rather than returning it.
        /// </summary>
        private static async Task CalcularImpuestos(Merlin_MovimientoDocumentosFacturacion_Enc doc, Merlin_Movimientos Detalle, EvvaRexEntities dbContext)
        {
            EstadoProceso EstadoCalcImp = new EstadoProceso(Detalle);

            try
            {

                int ListaPreciosAusar = 0;

                if (Detalle.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos || doc.Merlin_Modulos.BitAplicaCompras)
                    ListaPreciosAusar = ParametrosEmpresa.OtrosParametros.ListaPreciosDelSistema;
                else
                    ListaPreciosAusar = doc.IntIdListaPrecios.Value;

                // The tax step needs both the header's transactional concept id and its loaded
                // entity; if either is missing, an Error is recorded and nothing is calculated.
                if (doc.IntIdConceptoTransaccional == null || doc.Merlin_ConceptosTransaccionales == null)
                    EstadoCalcImp.AddInconsistencia(doc.Merlin_Modulos.StrDescripcion, string.Format(Errores.DOCUMENTO_SinConceptoTransaccional, Errores.DOCUMENTO_OperacionImpuestos), TipoInconsistencia.Error);


                else
                {
                    ImpuestosHelper impHelper = new ImpuestosHelper(dbContext, true, ImpuestosModoGuardar.AutoSave);


                    EstadoCalcImp.JoinSimple(await impHelper.Calcular(Detalle, new ImpuestoArgs(false, doc.IntIdmoneda)));


                }



            }
            catch (Exception e)
            {

                // Any exception from the calculation is recorded as an inconsistency instead of
                // reaching ValidarComunes.
                EstadoCalcImp.AddInconsistencia(Errores.IMPUESTOS_NoSePudoGuardarImpuestosAsociados, Errores.IMPUESTOS_NoSePudoActualizarElDetalle, e);

            }

            Detalle.EstadoValidar = EstadoCalcImp;




        }




    }
}
