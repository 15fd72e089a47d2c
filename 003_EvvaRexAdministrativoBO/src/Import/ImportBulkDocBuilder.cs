/*
 * Validates a batch of imported opening-balance documents and gathers every result into one
 * EstadoProceso. The constructor builds three header/detail validation pairs, one each for
 * receivables, payables and customer advances. Validar walks the documents in order and picks the
 * pair that matches each document's balance type. It then validates the header and every detail
 * line against one shared database context, and counts progress on the shared ProgresoTarea.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Administrativo.BO.Import
{
    public class ImportBulkDocBuilder
    {
        /// <summary>
        /// Documents and Progreso are stored as given; Validar later reads Documents and resets and
        /// advances Progreso's counters.
        /// </summary>
        public ImportBulkDocBuilder(List<Merlin_MovimientoDocumentosFacturacion_Enc> documents, ProgresoTarea progreso)
        {
            BhCxCEnc = new ValidarSaldoInicialEncabezadoBehavior(Modules.CuentasPorCobrarSaldoInicial);
            BhCxCDet = new ValidarSaldoInicialDetalleBehavior(Modules.CuentasPorCobrarSaldoInicial);
            BhCxPEnc = new ValidarSaldoInicialEncabezadoBehavior(Modules.CuentasPorPagarSaldoInicial);
            BhCxPDet = new ValidarSaldoInicialDetalleBehavior(Modules.CuentasPorPagarSaldoInicial);
            BhCxCEncAnticipos = new ValidarSaldoInicialEncabezadoBehavior(Modules.AntipoClientesSaldoInicial);
            BhCxCDetAnticipos = new ValidarSaldoInicialDetalleBehavior(Modules.AntipoClientesSaldoInicial);

            Documents = documents;
            Progreso = progreso;
        }

        public List<Merlin_MovimientoDocumentosFacturacion_Enc> Documents { get; set; }
        public ProgresoTarea Progreso { get; set; }
        public IValidarEncabezadoBehavior BhCxCEnc { get; set; }
        public IValidarDetalleBehavior BhCxCDet { get; set; }
        public IValidarEncabezadoBehavior BhCxPEnc { get; set; }
        public IValidarDetalleBehavior BhCxPDet { get; set; }
        public IValidarEncabezadoBehavior BhCxCEncAnticipos { get; set; }
        public IValidarDetalleBehavior BhCxCDetAnticipos { get; set; }

        public async Task<EstadoProceso> Validar()
        {
            var estado = new EstadoProceso(this);
            // One context without change detection serves every document and is disposed only
            // after the whole loop ends.
            using (var cx = Credentials.DbNoDetectChanges)
            {
                // The first document starts with the receivables pair. On the switch's default
                // branch a document keeps whatever pair the previous document used.
                var BhEnc = this.BhCxCEnc;
                var BhDet = this.BhCxCDet;
                Progreso.NumeroTareasAProcesar = Documents.Count();
                Progreso.NumeroTareasProcesadas = 0;
                foreach (var doc in Documents)
                {
                    // Only the first movement's TipoSaldo decides the type for the whole document.
                    var tipoSaldoInicial = (TipoSaldoInicial) doc.Merlin_Movimientos.FirstOrDefault().TipoSaldo;

                    switch (tipoSaldoInicial)
                    {
                        case TipoSaldoInicial.CuentasPorCobrar:
                            BhEnc = this.BhCxCEnc;
                            BhDet = this.BhCxCDet;
                            break;
                        case TipoSaldoInicial.CuentasPorPagar:
                            BhEnc = this.BhCxPEnc;
                            BhDet = this.BhCxPDet;
                            break;
                        case TipoSaldoInicial.AnticiposClientes:
                            BhEnc = this.BhCxCEncAnticipos;
                            BhDet = this.BhCxCDetAnticipos;
                            break;

                        default:
                            break;
                    }
                    // Unwrap turns the Task<Task> from StartNew into the inner task, so the await
                    // waits for the async lambda to finish. Each document therefore completes
                    // before the next starts, and the shared cx and estado are never used by two
                    // documents at once.
                    await Task.Factory.StartNew(async () =>
                    {

                        // The counter rises before validation runs, so it counts documents
                        // started.
                        Progreso.NumeroTareasProcesadas++;
                        estado.Join(await BhEnc.Validar(doc, cx));
                        foreach (IDetalleMovimiento det in doc.Merlin_Movimientos)
                        {
                            var args = new ArgumentosValidarDetalle(doc, det, cx, null, null, BhDet);
                            // The cast reaches ValidarSaldoInicial on the concrete class; the
                            // constructor fills every detail property with that class.
                            estado.Join(await ((ValidarSaldoInicialDetalleBehavior)BhDet).ValidarSaldoInicial(args));
                        }
                    }).Unwrap();

                }
            }

            return estado;
        }
    }
}
