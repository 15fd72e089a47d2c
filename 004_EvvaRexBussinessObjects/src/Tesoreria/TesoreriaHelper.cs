/*
 * Turns a list of payment methods into cash movements for one billing document and checks them
 * against the document's total. The helper is built either with the loaded document or with its
 * id; with the id, CheckDoc loads the document on first use. ValidarDetalleCaja rejects a document
 * that already has cash movements and builds one movement per payment. It records missing required
 * fields, adds a change line when more was paid than owed, and marks each movement Added in the
 * shared context. RecaudarFactura runs that validation and saves only when asked and when nothing
 * was found.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Modelos = EvvaRex.Modelos;
using Shared = EvvaRex.Modelos.Shared;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel;

namespace EvvaRex.BussinessObjects.Tesoreria
{
    public class TesoreriaHelper : Shared.Base.BaseModel
    {
        private string _IdDocumento;

        /// <summary>
        /// Use when the document is already loaded; IdDocumento stays unset, so CheckDoc keeps this
        /// Doc and never queries.
        /// </summary>
        public TesoreriaHelper(Merlin_MovimientoDocumentosFacturacion_Enc doc, Modelos.Transaccional.EvvaRexEntities context)
        {
            Context = context;
            Doc = doc;
        }

        /// <summary>
        /// Use with only the document id; Doc stays null until CheckDoc loads it by this id.
        /// </summary>
        public TesoreriaHelper(string doc, Modelos.Transaccional.EvvaRexEntities context)
        {
            Context = context;
            IdDocumento = doc;

            this.PropertyChanged += TesoreriaHelper_PropertyChanged;
        }

        private void TesoreriaHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Filled by ValidarDetalleCaja with the movements it built, change line included; left as
        /// it was when the document already has movements.
        /// </summary>
        public List<Merlin_Movimientos_Caja> MovimientoCaja { get; set; }

        private string IdDocumento { get => _IdDocumento; set => SetProperty(ref _IdDocumento, value); }
        private Modelos.Transaccional.EvvaRexEntities Context { get; set; }
        private Merlin_MovimientoDocumentosFacturacion_Enc Doc { get; set; }

        /// <summary>
        /// Builds and checks the movements without saving them. Doc.IntIdConceptoTransaccional must
        /// have a value, since .Value is read for every movement.
        /// </summary>
        public async Task<Shared.Base.EstadoProceso> ValidarDetalleCaja(List<Merlin_MediosPago> movCaja)
        {
            await CheckDoc();

            var estado = new Shared.Base.EstadoProceso();

            // Any existing cash movement for this document means it was already collected, so
            // nothing is built.
            if (await Context.Merlin_Movimientos_Caja.Where(x => x.StrIdDocumento == Doc.StrIdDocumento).CountAsync() > 0)
            {
                estado.AddInconsistencia(
                 $"{nameof(TesoreriaHelper)}.{nameof(ValidarDetalleCaja)}()",
                 Errores.TESORERIA_DocumentoYaFueRecaudado);
                return estado;
            }

            MovimientoCaja = new List<Merlin_Movimientos_Caja>();

            foreach (var medioPago in movCaja)
            {
                // Each payment becomes one movement created by the current user and dated with the
                // document's generation date. The value, cash box, nature and detail come from the
                // payment.
                var mov = new Merlin_Movimientos_Caja()
                {
                    StrIdDocumento = Doc.StrIdDocumento,
                    IntIdmedioPago = medioPago.IntIdmedioPago,
                    NumValor = medioPago.NumValor,
                    StrUsuaRiocrea = Modelos.Transaccional.Credentials.usuario,
                    DatFechaCrea = Doc.DatFechaGenera,
                    StrDetalle = medioPago.StrDetalle,
                    StrIdCr_Db = medioPago.StrIdCr_Db,
                    IntIdCaja = medioPago.IntIdCaja,
                    IntIdConceptoTransaccional = Doc.IntIdConceptoTransaccional.Value,
                    BitDestino = true
                };

                // Missing data is recorded but the movement is still added, so one pass reports
                // the problems of every payment.
                if (mov.IntIdCaja == 0)
                    estado.AddInconsistencia("", Errores.TESORERIA_CajaBancoRequerida, TipoInconsistencia.Error);

                if (mov.IntIdmedioPago == 0)
                    estado.AddInconsistencia("", Errores.TESORERIA_MedioPagoRequerido, TipoInconsistencia.Error);

                if (mov.IntIdConceptoTransaccional == 0)
                    estado.AddInconsistencia("", Errores.DOCUMENTO_DocumentoSinConceptoTransaccion, TipoInconsistencia.Error);

                if (String.IsNullOrEmpty(mov.StrIdCr_Db))
                    estado.AddInconsistencia("", Errores.DOCUMENTO_NaturalezaCrDb, TipoInconsistencia.Error);

                MovimientoCaja.Add(mov);

                // Attached as Added even when inconsistencies were found; only the save in
                // RecaudarFactura is held back by them.
                Context.Entry(mov).State = System.Data.Entity.EntityState.Added;
            }

            var totales = new TotalesDocumento();

            await totales.QuickTotals(Doc.Merlin_Movimientos, Doc.Merlin_Movimientos_Otros.ToList(), OrigenDelMovimiento.ComprasVentas, null, Context);

            var totalCaja = MovimientoCaja.Sum(s => s.NumValor);
            // Example: owed 100, paid 60 and 60 gives totalCaja 120 and cambio 20; paid 90 gives
            // cambio -10 and an inconsistency.
            var cambio = totalCaja - totales.ValorTotal;

            if (cambio < 0)
                estado.AddInconsistencia("", $"{Errores.TESORERIA_NoSePuedeGuardarMovCajaCero} Valor esperado ={totales.ValorTotal} => Valor recaudo={totalCaja} ");

            // Runs only when no inconsistency at all was recorded, per-payment ones included, and
            // more was paid than owed; an exact payment adds nothing.
            if (!estado.TieneInconsistencias && cambio > 0)
            {
                // The change line reuses the first payment's method and cash box. In the example
                // it gets NumValor 20, nature C and detail "Cambio de 120".
                var movSample = MovimientoCaja.First();

                var mov = new Merlin_Movimientos_Caja()
                {
                    StrIdDocumento = Doc.StrIdDocumento,
                    IntIdmedioPago = movSample.IntIdmedioPago,
                    StrUsuaRiocrea = Modelos.Transaccional.Credentials.usuario,
                    DatFechaCrea = Doc.DatFechaGenera,
                    IntIdCaja = movSample.IntIdCaja,
                    IntIdConceptoTransaccional = Doc.IntIdConceptoTransaccional.Value,
                    BitDestino = true,
                    StrIdCr_Db = "C",
                    NumValor = cambio,
                    StrDetalle = $"Cambio de {totalCaja}",
                };

                Context.Entry(mov).State = System.Data.Entity.EntityState.Added;
                MovimientoCaja.Add(mov);
            }

            return estado;
        }

        /// <summary>
        /// Loads Doc by IdDocumento only while it is still null, through a cloned context that is
        /// disposed right after the read.
        /// </summary>
        private async Task CheckDoc()
        {
            using (var context = Modelos.Transaccional.Credentials.CloneDb(Context))
                Doc = Doc ?? await Modelos.DataRepository.DocumentsRepository.GetByIDAsync(IdDocumento, 0, context, true);
        }

        /// <summary>
        /// With save true and no inconsistencies, SaveChangesAsync writes every pending change of
        /// the shared Context, not only these movements. With save false the movements stay tracked
        /// as Added.
        /// </summary>
        public async Task<Shared.Base.EstadoProceso> RecaudarFactura(List<Merlin_MediosPago> movCaja, bool save)
        {
            var estado = new Shared.Base.EstadoProceso();

            estado.JoinSimple(await ValidarDetalleCaja(movCaja));

            if (save && !estado.TieneInconsistencias)
            {
                try
                {
                    await Context.SaveChangesAsync();
                }
                catch (Exception e)
                {
                    // A failed save becomes an inconsistency instead of being rethrown, so callers
                    // see it in the returned state.
                    estado.AddInconsistencia("", $"TesoreriaHelper.{nameof(RecaudarFactura)}()", e);
                }
            }

            return estado;
        }

    }

}
