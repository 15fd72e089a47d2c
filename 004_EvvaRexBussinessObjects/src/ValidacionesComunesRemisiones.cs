/*
 * Holds the shared validation for Merlin_Movimientos_Novedades detail lines against their billing
 * header. ValidarComunes copies header data onto the detail and loads its concept and unit of
 * measure. It also computes taxes when the quantity is positive, picks a price id and checks the
 * transactional concept. Finally it runs the inventory-transaction validation. The result is
 * stored on the detail as EstadoValidar and IsValid, as well as returned. ValidarComunesEncabezado
 * does no checking and hands back the header's existing state.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.BussinessObjects.ImpuestosBO;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Linq;
using EvvaRex.Modelos.Shared;
using System.Threading.Tasks;
using System.Data.Entity;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects
{
    public static class ValidacionesComunesRemisiones
    {
        public static EstadoProceso ValidarComunesEncabezado(Merlin_MovimientoDocumentosFacturacion_Enc enc, EvvaRexEntities dbContext)
        {
            // Returns the header's stored state as it is. Neither argument is examined beyond
            // reading that property.
            return enc.EstadoValidar;
        }

        public static async Task<EstadoProceso> ValidarComunes(ArgumentosValidarDetalle args)
        {
            // Without a header, the detail gets a critical inconsistency and is marked invalid in
            // the else branch.
            if (args.Doc != null)
            {
                EstadoProceso EstadoValidar = new EstadoProceso(args.Detalle);

                Merlin_MovimientoDocumentosFacturacion_Enc doc = args.Doc;
                Merlin_Movimientos_Novedades Detalle = (Merlin_Movimientos_Novedades)args.Detalle;
                EvvaRexEntities dbContext = args.dbContext;

                if (doc.Merlin_Modulos != null)
                {
                    string DescModulo = doc.Merlin_Modulos.StrDescripcion;

                    // A service id of 0 is stored as null.
                    if (Detalle.NumIdServicio == 0)
                        Detalle.NumIdServicio = null;

                    // The concept is loaded with its inventory master only when an id is set and
                    // the concept is not already attached. An unknown id resets to 0, which leads
                    // to the no-item inconsistency below.
                    if (Detalle.NumIdConcepto != 0 && Detalle.Merlin_ConceptosFacturacion == null)
                    {
                        Detalle.Merlin_ConceptosFacturacion = await dbContext.Merlin_ConceptosFacturacion.Include("Merlin_INV_MaestroInventarios").Where(x => x.NumIdConcepto == Detalle.NumIdConcepto).FirstOrDefaultAsync();
                        if (Detalle.Merlin_ConceptosFacturacion == null)
                            Detalle.NumIdConcepto = 0;
                    }

                    if (Detalle.Merlin_ConceptosFacturacion == null || Detalle.NumIdConcepto == 0)
                    {
                        EstadoValidar.AddInconsistencia(DescModulo, Errores.DETALLEDOCUMENTO_SinItem);
                    }
                    else
                    {
                        // Only null is replaced; an empty observation is kept.
                        if (Detalle.StrObservacionConcepto == null)
                            Detalle.StrObservacionConcepto = Detalle.Merlin_ConceptosFacturacion?.StrDescripcionConcepto;

                        if (!Detalle.IntIdConceptoTransaccional.HasValue)
                            Detalle.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;

                        // When the unit is missing, both the id and the unit entity come from the
                        // concept.
                        if (!Detalle.IntIdUM.HasValue)
                        {
                            Detalle.IntIdUM = Detalle.Merlin_ConceptosFacturacion.IntIdUM;
                            Detalle.Merlin_UnidadesDeMedida = await dbContext.Merlin_UnidadesDeMedida.Where(x => (x.IntIdUM) == Detalle.IntIdUM).FirstOrDefaultAsync();
                        }

                        // A company id of 0 is replaced by the company parameter.
                        if (Detalle.IntIdEmpresa == 0)
                            Detalle.IntIdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");

                        // The optional unit is overwritten from the concept on every validation.
                        Detalle.IntIdUM_Opc = Detalle.Merlin_ConceptosFacturacion.IntIdUM_Opc;

                        // Document, contract, module and seller fields are copied from the header
                        // each time, so header changes flow to the detail.
                        Detalle.IntIdDocumento = doc.IntIdDocumento;
                        Detalle.NumDocumentonumero = doc.NumDocumentonumero;
                        Detalle.StrIdDocumento = doc.StrIdDocumento;

                        Detalle.NumIdContrato = doc.NumIdContrato;

                        Detalle.IntIdModulo = doc.IntIdModulo;

                        // Value throws InvalidOperationException when the header has no price
                        // list.
                        Detalle.IntIdLista = doc.IntIdListaPrecios.Value;

                        Detalle.IntTipoRegistro = 0;

                        Detalle.NumIdProyectoCliente = null;
                        Detalle.NumIdtransaccionreferencia = null;

                        Detalle.StrUsuarioGenera = Credentials.usuario;
                        Detalle.DatFechaGenera = DateTime.Now;
                        Detalle.NumIdTerceroVendedor = doc.NumIdTerceroVendedor;

                        // A positive quantity triggers tax calculation in AutoSave mode. Otherwise
                        // the value becomes 0 and an error is added only when ExigirCantidad is
                        // set. For example, quantity 0 with ExigirCantidad false gives no
                        // inconsistency and NumValor 0.
                        if (Detalle.NumCantidad > 0)
                        {
                            ImpuestosHelper impHelper = new ImpuestosHelper(dbContext, true, ImpuestosModoGuardar.AutoSave);
                            EstadoValidar.JoinSimple(await impHelper.Calcular(Detalle, new ImpuestoArgs(false, doc.IntIdmoneda)));
                        }
                        else
                        {
                            if (args.ExigirCantidad)
                                EstadoValidar.AddInconsistencia(DescModulo, Errores.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);

                            Detalle.NumValor = 0;
                        }

                        // The price id is looked up only when it is 0. Modules with
                        // BitRemisionesCompras use the system list from company parameters, and
                        // others use the header's list.
                        if (Detalle.NumIdprecio == 0)
                        {
                            if (doc.Merlin_Modulos.BitRemisionesCompras)
                                Detalle.NumIdprecio = Precios.PrecioActual((decimal)Detalle.NumIdConcepto, ParametrosEmpresa.OtrosParametros.ListaPreciosDelSistema).NumIdPrecio;
                            else
                                Detalle.NumIdprecio = Precios.PrecioActual((decimal)Detalle.NumIdConcepto, (int)doc.IntIdListaPrecios).NumIdPrecio;
                        }
                    }

                    // This runs even without a concept. For example, NumValor 100 with NumValorTrm
                    // 4 gives 400.
                    Detalle.NumValorMonedaTrans = Detalle.NumValor * doc.NumValorTrm;

                    // A missing cross document defaults to the header's own document.
                    if (Detalle.StrIdDocumentoCruce == null)
                        Detalle.StrIdDocumentoCruce = doc.StrIdDocumento;

                    // Quotation modules skip this check. A missing concept is filled from the
                    // header only when the cross document is the header's own; otherwise it is
                    // reported as invalid.
                    if (EnumConverters.TipoConceptoTransToEnum(doc.Merlin_Modulos.DocMgr_TipoConceptoTransaccional) != TipoConceptoTransaccional.Cotizacion)
                    {
                        if (Detalle.IntIdConceptoTransaccional == null && Detalle.StrIdDocumentoCruce == doc.StrIdDocumento)
                            Detalle.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;
                        else
                        {
                            if (Detalle.IntIdConceptoTransaccional == null)
                                EstadoValidar.AddInconsistencia(DescModulo, Errores.DOCUMENTO_ConceptoTransaccionalDetalleNoValido);
                        }
                    }

                    // The inventory check gets the module, batch mode and a Dapper context built
                    // from the EF connection string.
                    await DocEngine.Validations.EngineFuncs.ValidarTransaccionInventario(Detalle, doc.Merlin_Modulos, GrupoInconsistencias.MovimientosInventario, doc.BatchMode, EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(dbContext.Database.Connection.ConnectionString));
                }
                else
                {
                    // A header without its module record is a critical inconsistency.
                    EstadoValidar.AddInconsistencia(Labels.DETALLEDOCUMENTO_DetalleDocumento, Errores.DOCUMENTO_NoSeHaCreado, TipoInconsistencia.Critica);
                }

                // IsValid reflects only the inconsistencies gathered in this method.
                Detalle.IsValid = !EstadoValidar.TieneInconsistencias;
                Detalle.EstadoValidar = EstadoValidar;

                return EstadoValidar;
            }
            else
            {
                EstadoProceso EstadoValidar = new EstadoProceso(args.Detalle);
                EstadoValidar.AddInconsistencia(Labels.DETALLEDOCUMENTO_DetalleDocumento, Errores.DOCUMENTO_NoSeHaCreado, TipoInconsistencia.Critica);

                Merlin_Movimientos_Novedades Detalle = (Merlin_Movimientos_Novedades)args.Detalle;

                Detalle.IsValid = !EstadoValidar.TieneInconsistencias;
                Detalle.EstadoValidar = EstadoValidar;

                return EstadoValidar;
            }
        }
    }
}
