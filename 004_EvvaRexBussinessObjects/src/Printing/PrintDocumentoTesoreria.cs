/*
 * Rebuilds the EvvaRex_Printing_Tesoreria rows that a treasury document's report prints.
 * Preproceso first deletes the document's earlier rows. It then reads detail lines and cash lines
 * from two views and turns each line into a Tesoreria row, through BuildItemBasico or inline.
 * Every row goes through AddItem, which numbers it and either merges it into a matching row or
 * inserts it through Context. The list created in Preproceso mirrors what has been stored during
 * this run, so the same list must be passed to every AddItem call for merging and numbering to be
 * right.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.Funcs;

namespace EvvaRex.BussinessObjects.Printing
{
    public class PrintDocumentoTesoreria : PrintDocumentBase
    {

        /// <summary>
        /// Sets both the context and the key, so the parameterless Preproceso and PrintDocument
        /// overloads inherited from the base work.
        /// </summary>
        public PrintDocumentoTesoreria(string idDocumento, DapperContext context) : base(context)
        {
            IdDocumento = idDocumento;
        }

        public PrintDocumentoTesoreria()
        {
        }

        public PrintDocumentoTesoreria(DapperContext context) : base(context)
        {

        }
        public override async Task Preproceso(string idDocumento)
        {
            // Deletes and queries run on the cloned connection, while AddItem inserts and updates
            // through Context.
            using (var cx = Cx.Clone(Context))
            {
                // The module's BitAplicaCompras flag later selects which destination account a
                // retention line uses.
                var mod = await Funcs.GetModuleByDocId(idDocumento, this.Context);
                // Old rows are removed first; otherwise a reprint would add a second set alongside
                // them with the same Orden values.
                await cx.ExecuteAsync("delete from EvvaRex_Printing_Tesoreria where StrIdDocumento = @StrIdDocumento", new { StrIdDocumento = idDocumento });
                var detalleItems = await cx.QueryAsync<EvvaRex_vw_Printing_Detalle>("select * from EvvaRex_vw_Printing_Detalle where StrIdDocumento = @StrIdDocumento", new { StrIdDocumento = idDocumento });
                var detalleCaja = await cx.QueryAsync<EvvaRex_vw_Printing_Detalle_Caja>("select * from EvvaRex_vw_Printing_Detalle_Caja where StrIdDocumento = @StrIdDocumento", new { StrIdDocumento = idDocumento });
                List< EvvaRex_Printing_Tesoreria> detalleTesoreria= new List<EvvaRex_Printing_Tesoreria>();
                foreach (var detalleItem in detalleItems)
                {
                    var detalle = BuildItemBasico(detalleItem);
                    // A line whose cross document is the document itself uses the expense
                    // destination account and the concept's observation instead of the concept
                    // account and description.
                    if (detalleItem.StrIdDocumento == detalleItem.StrIdDocumentoCruce)
                    {
                        detalle.Cuenta = detalleItem.StrCuentaDestinoGastos;
                        detalle.Descripcion = detalleItem.StrObservacionConcepto;
                    }
                    // A null BitEsretencion is treated as false.
                    if ((detalleItem.BitEsretencion == true || detalleItem.IntTipoEspecialItem == 3))
                    {
                        // es tema de retencion en la fuente
                        detalle.Cuenta = (mod.BitAplicaCompras) ? detalleItem.StrCuentaDestinoCompras : detalleItem.StrCuentaDestino;
                        detalle.Descripcion = detalleItem.StrObservacionConcepto;
                        // Retention and type-3 lines produce two rows: the item on its own side
                        // and a counter row with sides swapped. For example, a credit of 50 also
                        // yields a debit of 50. The counter row is added first, so it gets the
                        // lower Orden.
                        var detalleReteDscto = BuildItemBasico(detalleItem, true);
                        if (detalleItem.IntTipoEspecialItem == 3)
                        {
                            // descuentos condicionales de pronto pago
                            detalleReteDscto.Cuenta = detalleItem.StrCuentaContable;
                            detalleReteDscto.Descripcion = detalleItem.StrDescripcionConceptoTransaccional;
                        }
                        else
                        {
                            // For retentions the counter row takes the account and description of
                            // the cross document's concept.
                            detalleReteDscto.Cuenta = detalleItem.ConcTransDocCruceCuenta;
                            detalleReteDscto.Descripcion = detalleItem.ConcTransDocCruceDescripcion;
                        }
                        AddItem(detalleReteDscto, detalleTesoreria);
                    }
                    AddItem(detalle, detalleTesoreria);
                }

                // Cash lines are added after all detail lines, so they are numbered after them and
                // can merge only with rows of equal description, account and reference.
                foreach (var detalleC in detalleCaja)
                {
                    var detalle = new EvvaRex_Printing_Tesoreria
                    {
                        StrIdDocumento = detalleC.StrIdDocumento,
                        Orden = 0,
                        Descripcion = detalleC.StrDescripcionMedioPago,
                        Cuenta = detalleC.StrCuentaContable,
                        ValorDebito = (detalleC.StrIdCr_Db == "D") ? detalleC.NumValor : 0,
                        ValorCredito = (detalleC.StrIdCr_Db == "C") ? detalleC.NumValor : 0,
                        DocReferencia = detalleC.StrNombreCaja,
                        DocCausacion = string.Empty,
                    };
                    AddItem(detalle, detalleTesoreria);
                }
                }
        }
        /// <summary>
        /// The amount goes to the side named by StrIdCr_Db ("D" debit, "C" credit), and a null
        /// NumValor counts as 0. The reference is the purchase reference when present, otherwise
        /// the reduced cross-document id.
        /// </summary>
        private EvvaRex_Printing_Tesoreria BuildItemBasico(EvvaRex_vw_Printing_Detalle detalleItem, bool contrapartida = false)
        {
            var detalle = new EvvaRex_Printing_Tesoreria
            {
                StrIdDocumento = detalleItem.StrIdDocumento,
                Orden = 0,
                Descripcion = detalleItem.StrDescripcionConceptoTransaccional,
                Cuenta = detalleItem.StrCuentaContable,
                ValorDebito = (detalleItem.StrIdCr_Db == "D") ? (detalleItem.NumValor??0) : 0,
                ValorCredito = (detalleItem.StrIdCr_Db == "C") ? (detalleItem.NumValor??0) : 0,
                DocReferencia = (detalleItem.StrDocReferenciaCompras ?? DocumentsRepository.ReducirIdDocumento(detalleItem.StrIdDocumentoCruce)),
                DocCausacion = detalleItem.StrIdDocumentoCruce,
                NumIdTercero = detalleItem.NumIdTercero,
            };
            // Swaps the sides for a counter row: "C" with 100 becomes debit 100, credit 0. Any
            // other code, including "D", moves the debit to credit.
            if (contrapartida)
            {
                if (detalleItem.StrIdCr_Db == "C")
                {
                    detalle.ValorDebito = detalle.ValorCredito;
                    detalle.ValorCredito = 0;
                }
                else
                {
                    detalle.ValorCredito = detalle.ValorDebito;
                    detalle.ValorDebito = 0;
                }
            }
            return detalle;
        }
        void AddItem(EvvaRex_Printing_Tesoreria detalle, List<EvvaRex_Printing_Tesoreria> detalleTesoreria)
        {
            // Orden is always Count + 1, so the first row gets 1 and the third gets 3. Merged rows
            // are never added, so stored Orden values stay consecutive.
            int orden = 0;
            if (detalleTesoreria.Count() == 0)
                orden = 1;
            else
                orden = detalleTesoreria.Count() + 1;

            detalle.Orden = orden;
            // Rows merge on equal description, account and reference; amounts are added only when
            // both rows carry a value on the same side, and the stored row is updated with the sum.
            var xItem = detalleTesoreria.Where(x => x.Descripcion == detalle.Descripcion && x.Cuenta == detalle.Cuenta && x.DocReferencia == detalle.DocReferencia).FirstOrDefault();
            if (xItem != null)
            {
                if (xItem.ValorCredito > 0 && detalle.ValorCredito > 0)
                {
                    xItem.ValorCredito += detalle.ValorCredito;
                    // The update targets the stored row through its own StrIdDocumento and Orden,
                    // not those of the incoming row.
                    Context.Execute("update EvvaRex_Printing_Tesoreria set ValorCredito = @ValorCredito where StrIdDocumento = @StrIdDocumento and Orden = @Orden", xItem);
                }
                else
                {
                    if (xItem.ValorDebito > 0 && detalle.ValorDebito > 0)
                    {
                        xItem.ValorDebito += detalle.ValorDebito;
                        Context.Execute("update EvvaRex_Printing_Tesoreria set ValorDebito = @ValorDebito where StrIdDocumento = @StrIdDocumento and Orden = @Orden", xItem);
                    }
                    else
                    {
                        // A match with no amount on a shared side is stored as a separate row. For
                        // example, a stored credit of 100 and an incoming debit of 40 become two
                        // rows.
                        Context.Insert(detalle);
                        detalleTesoreria.Add(detalle);
                    }
                }
            }
            else
            {
                detalleTesoreria.Add(detalle);
                Context.Insert(detalle);
            }
        }
    }
}
