/*
 * Moves a POS invoice from the cash register into receivables for a given third party. Verificar
 * checks the permission flag, the company parameter and the CorteX state, and loads the concepts,
 * cash movements and document date that later steps read from private properties. Trasladar calls
 * Verificar, then ProcesarCreditosCaja turns any credit amount in the cash movements into extra
 * billing movements. A single transaction then inserts those movements, reassigns the document to
 * the billing module and the third party, links the CorteX, removes the debit cash rows and
 * registers the document as receivable. Errors land in EstadoValidar rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using DapperExtensions;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using ItemFacturacion = EvvaRex.BussinessObjects.DataRepository.ItemFacturacion;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Cartera
{
    /// <summary>
    /// Permission gate for moving a POS invoice to receivables; Verificar checks the TrasladarPosCxC
    /// flag before anything else runs.
    /// </summary>
    [IsSecured("TrasladarPosACartera", SecurityModules.Generico, "Trasladar factura POS * Traslada una factura POS a cartera")]
    [SecurityFlag("TrasladarPosACartera", "Trasladar factura pos * Mover una factura POS de caja a cuentas por cobrar", Modelos.Shared.Security.SecurityFlags.TrasladarPosCxC, true)]
    public class TrasladarPosACartera : EvvaRexViewModelBase
    {
        /// <summary>
        /// idTercero becomes the NumIdContrato assigned to the header, its movements and the
        /// receivables row.
        /// </summary>
        public TrasladarPosACartera(string idDocumento, decimal idTercero, EvvaRexEntities context)
        {
            this.IdDocumento = idDocumento;
            this.Context = context;
            this.IdTercero = idTercero;
        }

        private String IdDocumento { get; set; }
        private EvvaRexEntities Context { get; set; }
        private decimal IdTercero { get; set; }
        private decimal? IdConceptoCredPos { get; set; }
        private List<Merlin_Movimientos_Caja> MovCaja { get; set; }
        /// <summary>
        /// Set by Verificar from a flex parameter, and written as IntIdConceptoTransaccional on the
        /// header and the movements.
        /// </summary>
        public int? IdConceptoTransaccionalTraslado { get; set; }
        private List<Merlin_Movimientos> MovimientoAdicional { get; set; }
        private DateTime FechaDocumento { get; set; }
        /// <summary>
        /// Filled by Verificar; when its NumIdCorteX has a value, it is linked to the document
        /// during the move.
        /// </summary>
        private EstadoCorteX EstadoDelCorteX { get; set; }

        /// <summary>
        /// Returns false at once when the permission flag is missing. Otherwise every later check
        /// runs and adds its own inconsistency, so one call can report several problems, and all
        /// private state used by Trasladar is loaded here.
        /// </summary>
        public async Task<bool> Verificar()
        {
            EstadoValidar.Clean();
            if (!IsAllowed(Modelos.Shared.Security.SecurityFlags.TrasladarPosCxC))
            {
                EstadoValidar.AddInconsistencia("", Errores.CARTERA_SinPermisoTrasaladarPosCxC);
                return false;
            }
            using (var dpCx = Credentials.DapperCxFromEfFactory(Context))
            {
                var permitido = await ParametrosEmpresa.GetParamAsync<bool>("BitPos_PermitirTraslados_a_CxC", Context);
                if (!permitido)
                    EstadoValidar.AddInconsistencia("", Errores.CARTERA_TrasladoPosNoPermitido);
                EstadoDelCorteX = await DocEngine.Validations.EngineFuncs.GetEstadoCorteXByDocAsync(IdDocumento, Cx.DapperContextFromIdBConnection(dpCx));
                // A CorteX whose BitEstado is true is reported as closed, which blocks the move.
                if (EstadoDelCorteX.BitEstado)
                    EstadoValidar.AddInconsistencia("", Errores.CARTERA_NoSePuedeRealizarTrasladoPosCxC + ", " + Errores.TESORERIA_CorteXCerrado);
                IdConceptoCredPos = await ParametrosEmpresa.GetParamAsync<decimal?>("NumIdConcepto_CreditosPOS", Context);
                IdConceptoTransaccionalTraslado = Convert.ToInt32(await ParametrosEmpresa.GetFlexAsync("IntIdConceptoTransaccional_Traslados", Context));
                // Both a null and a zero concept id get the same message.
                if (IdConceptoTransaccionalTraslado == null)
                    EstadoValidar.AddInconsistencia("", Errores.CARTERA_FaltaConceptoTransaccionalTrasladoPOS);
                else if (IdConceptoTransaccionalTraslado == 0)
                    EstadoValidar.AddInconsistencia("", Errores.CARTERA_FaltaConceptoTransaccionalTrasladoPOS);
                MovCaja = await Modelos.DataRepository.TesoreriaRepository.GetMovByDocIdAsync(IdDocumento, Context);

                // .Value throws if the document has no date; that exception is not caught here and
                // leaves Verificar.
                FechaDocumento = (await DocumentsRepository.FechaDocAsync(IdDocumento, Context)).Value;

                return !EstadoValidar.TieneInconsistencias;
            }
        }

        /// <summary>
        /// The due date is FechaDocumento plus diasVencimiento, so with 30 the document falls due
        /// 30 days after its date. Nothing is returned; the outcome is read from EstadoValidar.
        /// </summary>
        public async Task Trasladar(int diasVencimiento)
        {
            if (await Verificar())
            {
                // Relies on MovCaja and IdConceptoCredPos loaded by Verificar. When it records an
                // inconsistency MovimientoAdicional may stay unset, and the transaction below is
                // then skipped.
                await ProcesarCreditosCaja();
                string cmd = String.Empty;
                if (!EstadoValidar.TieneInconsistencias)
                {
                    using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(Context))
                    {
                        dpCx.Open();
                        using (var transaction = dpCx.BeginTransaction())
                        {
                            try
                            {
                                // Credit movements built by ProcesarCreditosCaja are inserted
                                // first; the list is empty when the cash had no credits.
                                foreach (Merlin_Movimientos mov in MovimientoAdicional)
                                    await dpCx.InsertAsync(mov, transaction);
                                // The header moves to the billing module, takes the third party as
                                // contract, loses its collection date and gets the new due date.
                                cmd = @"update Merlin_MovimientoDocumentosFacturacion_Enc
                                    set   IntIdModulo = @IntIdModulo
                                        , NumIdContrato = @NumIdContrato
                                        , DatFechaRecaudo = NULL
                                        , DatFechaVencimiento = @DatFechaVencimiento
                                        , IntIdConceptoTransaccional = @IntIdConceptoTransaccional
                                    where StrIdDocumento = @StrIdDocumento ";
                                await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = IdDocumento, NumIdContrato = IdTercero, DatFechaVencimiento = FechaDocumento.AddDays(diasVencimiento), IntIdConceptoTransaccional = IdConceptoTransaccionalTraslado, IntIdModulo = (int)Modules.Facturacion }, transaction);
                                cmd = @"update Merlin_Movimientos
                                    set   IntIdModulo = @IntIdModulo
                                        , NumIdContrato = @NumIdContrato
                                        , IntIdConceptoTransaccional = @IntIdConceptoTransaccional
                                    where StrIdDocumento = @StrIdDocumento ";
                                await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = IdDocumento, NumIdContrato = IdTercero, DatFechaVencimiento = FechaDocumento.AddDays(diasVencimiento), IntIdConceptoTransaccional = IdConceptoTransaccionalTraslado, IntIdModulo = (int)Modules.Facturacion }, transaction);

                                // Only a document tied to a CorteX gets a row in the POS transfers
                                // detail for that cut.
                                if (EstadoDelCorteX.NumIdCorteX.HasValue)
                                {
                                    cmd = @"insert into Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS
                                    (NumIdCorteX, StrIdDocumento)
                                    values
                                    (@NumIdCorteX, @StrIdDocumento) ";
                                    await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = IdDocumento, NumIdCorteX = EstadoDelCorteX.NumIdCorteX }, transaction);
                                }

                                // Only debit rows are deleted; the document's credit cash rows
                                // stay.
                                cmd = @"delete from merlin_Movimientos_caja
                                    where StrIdDocumento = @StrIdDocumento
                                    and StrIdCr_Db = 'D' ";
                                await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = IdDocumento }, transaction);

                                // Compatibility mode delegates withholdings to the stored
                                // procedure inside this transaction; otherwise CarteraBO processes
                                // the document through its own context once this transaction is
                                // committed, so it neither waits on its locks nor outlives a rollback.
                                bool modoCompatibilidad = (Boolean)await ParametrosEmpresa.GetFlexAsync("ModoCompatibilidadCarteraMerlin", Context);
                                if (modoCompatibilidad)
                                {
                                    cmd = " exec Merlin_Sp_IOKernel_ProporcionarRetenciones @StrIdDocumento , 1 ";
                                    await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = IdDocumento }, transaction);
                                }

                                // Checks through the EF context rather than dpCx, then either
                                // inserts a receivable row of type "C" or points the existing row
                                // at the new third party.
                                var existe = await Context.Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar.Where(x => x.StrIdDocumento == IdDocumento).FirstOrDefaultAsync();
                                if (existe == null)
                                {
                                    cmd = @"insert into Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar
                                    (StrIdDocumento, NumIdContrato, StrTipoCobrarPagar)
                                    values
                                    (@StrIdDocumento, @NumIdContrato, @StrTipoCobrarPagar) ";
                                    await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = IdDocumento, NumIdContrato = IdTercero, StrTipoCobrarPagar = "C" }, transaction);
                                }
                                else
                                {
                                    cmd = @"update Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar
                                    set NumIdContrato = @NumIdContrato
                                    where StrIdDocumento = @StrIdDocumento ";
                                    await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = IdDocumento, NumIdContrato = IdTercero }, transaction);
                                }

                                transaction.Commit();
                                if (!modoCompatibilidad)
                                {
                                    CarteraBO cartera = new CarteraBO(Context);
                                    await cartera.ProcesarDocumentoAsync(IdDocumento, 0, ActualizarCompatibilidadCartera.Todo);
                                    // Inconsistencies from CarteraBO are merged into this object's
                                    // state.
                                    EstadoValidar.JoinSimple(cartera.EstadoValidar);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception is recorded instead of thrown, and the transaction
                                // is rolled back.
                                EstadoValidar.AddInconsistencia("", "", ex);
                                transaction.Rollback();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums the credit ("C") cash rows: rows of 50000 and 20000 give 70000. Any positive total
        /// requires the credit concept to be configured, and produces billing movements for one
        /// unit of that concept, priced from its system price list and built from the document's
        /// POS billing data. A total of zero or less yields an empty list.
        /// </summary>
        private async Task ProcesarCreditosCaja()
        {
            decimal vlrCredito = MovCaja
                .Where(x => x.StrIdCr_Db == "C")
                .Sum(s => s.NumValor);
            if (vlrCredito > 0)
            {
                if (IdConceptoCredPos == null)
                    EstadoValidar.AddInconsistencia("", Errores.CARTERA_ConceptoTransaccionalCreditoPOSNoConfigurado);
                else if (IdConceptoCredPos == 0)
                    EstadoValidar.AddInconsistencia("", Errores.CARTERA_ConceptoTransaccionalCreditoPOSNoConfigurado);
                // Any inconsistency recorded so far, including a missing concept, leaves
                // MovimientoAdicional unassigned.
                if (!EstadoValidar.TieneInconsistencias)
                {
                    List<ItemFacturacion> itemsFacturar = new List<ItemFacturacion>();
                    itemsFacturar.Add(new ItemFacturacion() { IdItem = (decimal)IdConceptoCredPos, Cantidad = 1 });
                    AuxiliarBaseConsultaFacturacion auxiliar = await DocumentsRepository.GetAuxFacturarPosByDocIdAsync(IdDocumento, Modules.Facturacion, Context);
                    var precio = await PreciosRepository.GetIdPrecioDelSistemaByItemAsync((decimal)IdConceptoCredPos, Context);
                    MovimientoAdicional = await DocumentsRepository.GetBaseFacturacionItemAsync((decimal)IdConceptoCredPos, precio.IntIdLista, auxiliar, Context);
                    foreach (Merlin_Movimientos mov in MovimientoAdicional)
                    {
                        // Both the document and the cross-reference point at this invoice, so the
                        // extra lines belong to it.
                        mov.StrIdDocumento = IdDocumento;
                        mov.StrIdDocumentoCruce = IdDocumento;
                    }
                }
            }
            else
                MovimientoAdicional = new List<Merlin_Movimientos>();
        }
    }
}
