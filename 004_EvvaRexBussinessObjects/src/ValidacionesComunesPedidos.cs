/*
 * Validates order line records against their billing document header and fills the line's fields
 * from that header, recording each problem as an inconsistency instead of throwing. ValidarComunes
 * reads the header, the line and the database context from an argument object. For a header with a
 * loaded module it stamps creation data on new lines, loads the billing concept and its unit of
 * measure, and copies header values onto the line. It computes taxes when the quantity is
 * positive, converts the value with the header's exchange rate and runs the inventory transaction
 * check. The inconsistencies found set the line's IsValid flag and are merged into the line's own
 * validation state.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.BussinessObjects.ImpuestosBO;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects
{
    public class ValidacionesComunesPedidos
    {
        /// <summary>
        /// Adds to the header's own EstadoValidar and returns that same object, so the result also
        /// holds any inconsistencies already recorded on the header.
        /// </summary>
        public static EstadoProceso ValidarComunesEncabezado(Merlin_MovimientoDocumentosFacturacion_Enc enc, EvvaRexEntities dbContext)
        {
            if (enc.IntIdConceptoTransaccional == null)
                enc.EstadoValidar.AddInconsistencia(enc.Merlin_Modulos.StrDescripcion, Errores.DOCUMENTO_DocumentoSinConceptoTransaccion);

            return enc.EstadoValidar;
        }

        public static async Task<EstadoProceso> ValidarComunes(ArgumentosValidarDetalle args)
        {
            var doc = args.Doc;
            // The cast throws InvalidCastException unless args.Detalle is a
            // Merlin_Movimientos_Pedidos.
            var detalle = (Merlin_Movimientos_Pedidos) args.Detalle;
            var dbContext = args.dbContext;
            
            EstadoProceso estado = new EstadoProceso(detalle);
            if (doc != null)
            {
                // A header without a loaded module is reported as a document not yet created, with
                // critical severity, and the remaining checks are skipped.
                if (doc.Merlin_Modulos == null)
                {
                    estado.AddInconsistencia(Labels.DETALLEDOCUMENTO_DetalleDocumento, Errores.DOCUMENTO_NoSeHaCreado, TipoInconsistencia.Critica);
                }
                else
                {
                    // Audit and module fields are set only while StrUsuarioGenera is null, so
                    // validating the same line again keeps its first creator and date.
                    if (detalle.StrUsuarioGenera == null)
                    {
                        detalle.StrUsuarioGenera = Credentials.usuario;
                        detalle.DatFechaGenera = DateTime.Now;
                        // Lines of module PedidoDeVenta are marked "D"; every other module gets "C".
                        detalle.StrIdCr_Db = args.Doc.Merlin_Modulos.IntIdModulo == (int)Modules.PedidoDeVenta ? "D" : "C";
                        detalle.IntIdModulo = args.Doc.IntIdModulo;
                    }

                    var modDesc = doc.Merlin_Modulos.StrDescripcion;

                    #region Cargar el concepto con Include
                    // The concept is loaded with its inventory master only when the line has a
                    // nonzero id and no loaded concept; an id with no match is reset to 0 so the
                    // next check reports the missing item.
                    if (detalle.NumIdConcepto != 0 && detalle.Merlin_ConceptosFacturacion == null)
                    {
                        detalle.Merlin_ConceptosFacturacion = await
                            dbContext.Merlin_ConceptosFacturacion.Include(x=>x.Merlin_INV_MaestroInventarios).FirstOrDefaultAsync(x => x.NumIdConcepto == detalle.NumIdConcepto);
                        if (detalle.Merlin_ConceptosFacturacion == null)
                            detalle.NumIdConcepto = 0;
                    }
                    if (detalle.Merlin_ConceptosFacturacion == null || detalle.NumIdConcepto == 0)
                    {
                        estado.AddInconsistencia(modDesc, Errores.DETALLEDOCUMENTO_SinItem);
                    }
                    else
                    {
                        if (detalle.Merlin_ConceptosFacturacion.IntIdUM != null)
                        {
                            // When the concept defines a unit of measure, it replaces the line's
                            // unit.
                            detalle.IntIdUM = (int) detalle.Merlin_ConceptosFacturacion.IntIdUM;

                            detalle.Merlin_UnidadesDeMedida =
                                await
                                    dbContext.Merlin_UnidadesDeMedida.FirstOrDefaultAsync(x => x.IntIdUM == detalle.IntIdUM);
                        }
                    #endregion

                        detalle.StrIdDocumento = doc.StrIdDocumento;

                        // The header's NumIdContrato is used as the third party only if the line
                        // has none.
                        if (detalle.NumIdTercero == null)
                            detalle.NumIdTercero = doc.NumIdContrato;
                        // Value throws InvalidOperationException when the header has no price
                        // list.
                        detalle.IntIdLista = doc.IntIdListaPrecios.Value;
                        detalle.NumIdTerceroVendedor = doc.NumIdTerceroVendedor;
                        detalle.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;

                        detalle.NumIdContrato = doc.NumIdContrato;

                        // Taxes are calculated only for a positive quantity; zero or negative
                        // quantities set NumValor to 0 and are reported only when ExigirCantidad
                        // is set.
                        if (detalle.NumCantidad > 0)
                        {
                            estado.Join(await CalcularImpuestos(doc, detalle, dbContext));
                        }
                        else
                        {
                            if (args.ExigirCantidad)
                                estado.AddInconsistencia(modDesc, Errores.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);

                            detalle.NumValor = 0;
                        }

                        // A zero price id is replaced by the id of the current price for the
                        // concept in the header's price list.
                        if (detalle.NumIdprecio == 0)
                        detalle.NumIdprecio = Precios.PrecioActual(detalle.NumIdConcepto, doc.IntIdListaPrecios.Value).NumIdPrecio;
                    }

                    // Runs even when the concept is missing; for example, NumValor 100 with
                    // NumValorTrm 3.5 gives 350.
                    detalle.NumValorMonedaTrans = detalle.NumValor * doc.NumValorTrm;

                    #region Operación de Inventario
                    // For modules whose transactional concept type is not Venta, the header must
                    // carry a transactional concept.
                    if (EnumConverters.TipoConceptoTransToEnum(doc.Merlin_Modulos.DocMgr_TipoConceptoTransaccional) !=
                        TipoConceptoTransaccional.Venta)
                    {
                        if (doc.IntIdConceptoTransaccional == null)
                            estado.AddInconsistencia(modDesc, Errores.DOCUMENTO_ConceptoTransaccionalDetalleNoValido);
                    }

                    // The Dapper context passed to the inventory check is built from the
                    // connection string of the Entity Framework context, together with the
                    // Inventarios group and the header's batch mode.
                    await DocEngine.Validations.EngineFuncs.ValidarTransaccionInventario(detalle, doc.Merlin_Modulos, GrupoInconsistencias.Inventarios, doc.BatchMode, EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(dbContext.Database.Connection.ConnectionString));
                    #endregion
                }
            }
            else
            {
                estado.AddInconsistencia(Labels.DETALLEDOCUMENTO_DetalleDocumento, Errores.DOCUMENTO_NoSeHaCreado, TipoInconsistencia.Critica);
            }

            // IsValid reflects only the inconsistencies gathered in this call, not earlier ones
            // already held in the line's EstadoValidar.
            detalle.IsValid = !estado.TieneInconsistencias;
            detalle.EstadoValidar.Join(estado);

            return estado;
        }
        /// <summary>
        /// The returned state holds only a missing transactional concept or a caught exception; the
        /// helper's tax results are joined straight into the line's EstadoValidar.
        /// </summary>
        private static async Task<EstadoProceso> CalcularImpuestos(Merlin_MovimientoDocumentosFacturacion_Enc doc, Merlin_Movimientos_Pedidos Detalle, EvvaRexEntities dbContext)
        {
            var EstadoCalcImp = new EstadoProceso(Detalle);
            try
            {
                int ListaPreciosAusar = 0;

                if (Detalle.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos)
                    ListaPreciosAusar = ParametrosEmpresa.OtrosParametros.ListaPreciosDelSistema;
                else ListaPreciosAusar = (int)doc.IntIdListaPrecios;

                // The header needs both the concept id and the loaded concept entity; if either is
                // missing, the error is critical and no tax is calculated.
                if (doc.IntIdConceptoTransaccional == null || doc.Merlin_ConceptosTransaccionales == null)
                    EstadoCalcImp.AddInconsistencia(doc.Merlin_Modulos.StrDescripcion,
                        string.Format(Errores.DOCUMENTO_SinConceptoTransaccional,
                            Errores.DOCUMENTO_OperacionImpuestos), TipoInconsistencia.Critica);
                else
                    {
                        // The helper is created with MarkInContext mode, and its result is joined
                        // under GrupoInconsistencias.Todas.
                        ImpuestosHelper impHelper = new ImpuestosHelper(dbContext, true,
                            ImpuestosModoGuardar.MarkInContext);
                        Detalle.EstadoValidar.JoinSimple(
                            await impHelper.Calcular(Detalle,
                                new ImpuestoArgs(false, doc.IntIdmoneda)), GrupoInconsistencias.Todas);
                    }
            }
            catch (Exception e)
            {
                // Any exception during the calculation is recorded with its details instead of
                // being rethrown.
                EstadoCalcImp.AddInconsistencia(Errores.IMPUESTOS_NoSePudoGuardarImpuestosAsociados,Errores.IMPUESTOS_NoSePudoActualizarElDetalle,e);
            }
            return EstadoCalcImp;
        }


    }
}
