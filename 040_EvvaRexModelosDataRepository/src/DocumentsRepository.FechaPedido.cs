/*
 * Holds two async document operations that report problems through an EstadoProceso instead of
 * throwing. The first loads a billing document header and checks that neither the period of the
 * new date nor the period of its current date is closed. If both are open, it sets the new date,
 * recomputes the due date from the contract's payment days, stamps the modifier, and saves. The
 * second loads an order untracked, writes a deletion log with a version, then deletes through a
 * stored procedure on a context the caller supplies.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository.DocumentsLogger;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {

        /// <summary>
        /// Cambia la fecha de un documento y recalcula su fecha de vencimiento, siempre que los periodos no esten cerrados
        /// </summary>
        /// <param name="idDocumento"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static async Task<EstadoProceso> GetUltimaFechaDocumentoOperacionValidaAsync(string idDocumento, DateTime fecha)
        {
            var objResultado = new EstadoProceso(idDocumento);
            // The document stays tracked by this context, so it must be saved before the using
            // block disposes it.
            using (var db = Credentials.Db)
            {
                var doc = await db.Merlin_MovimientoDocumentosFacturacion_Enc.FirstOrDefaultAsync(x => x.StrIdDocumento == idDocumento);

                if (doc != null)
                {

                    // The sales and purchase payment days from the document's contract; the
                    // purchase value is nullable and is read with .Value further down.
                    var datFechas = await db.Merlin_Contratos.Where(x => x.NumIdContrato == doc.NumIdContrato)
                        .Select(s => new { DiasPlazoPagoVentas = s.IntPlazoPagodias, DiasPlazoPagoCompras = s.IntPlazoPagodiasProv })
                        .FirstOrDefaultAsync();


                    var objModuloAplicaCr = await db.Merlin_Modulos
                        .Where(x => x.IntIdModulo == doc.IntIdModulo)
                        .Select(s => new { Modo = (ModoAplicarDocACartera)s.ModoAplicarDocACartera, s.BitAplicaExclusivoVentas, s.BitAplicaCompras })
                        .FirstOrDefaultAsync();


                    // Both periods are checked before anything changes, so a document can be moved
                    // neither into nor out of a closed period.
                    var datPeriodoInicial = FechasRepository.GetById(fecha);
                    var datPeriodoFinal = FechasRepository.GetById(doc.DatFechaDocumento.Value);

                    if (datPeriodoInicial.BitCerrado)
                        objResultado.AddInconsistencia(Labels.GENERAL_Fechas, string.Format("{0}:{1}", fecha, Errores.GENERAL_FechaCerrada));

                    if (datPeriodoFinal.BitCerrado)
                        objResultado.AddInconsistencia(Labels.GENERAL_Fechas, string.Format("{0}:{1}", doc.DatFechaDocumento, Errores.GENERAL_FechaCerrada));


                    // When a period is closed, nothing is written and the caller gets the
                    // collected inconsistencies.
                    if (!objResultado.TieneInconsistencias)
                    {
                        //Y SE CAMBIA LA FECHA DEL DOCUMENTO Y LA FECHA DE VENCIMIENTO
                        doc.DatFechaDocumento = fecha;


                        // Modules whose mode is not Factura keep a due date equal to the new
                        // document date.
                        var datFechaVencimientoDocumento = fecha;

                        // Exclusive-sales modules use the sales days and all other Factura modules
                        // use the purchase days; with 30 sales days, the due date becomes the new
                        // date plus 30 days.
                        if (objModuloAplicaCr.Modo == ModoAplicarDocACartera.Factura)
                        {
                            if (objModuloAplicaCr.BitAplicaExclusivoVentas)
                                datFechaVencimientoDocumento = datFechaVencimientoDocumento.Add(new TimeSpan(datFechas.DiasPlazoPagoVentas, 0, 0, 0));
                            else
                                datFechaVencimientoDocumento = datFechaVencimientoDocumento.Add(new TimeSpan(datFechas.DiasPlazoPagoCompras.Value, 0, 0, 0));
                        }
                        doc.DatFechaVencimiento = datFechaVencimientoDocumento;
                        doc.StrUsuarioModifica = Credentials.usuario;
                        doc.DatFechaModifica = FechasHelper.SrvDate();

                        // Flags exactly these four columns so SaveChangesAsync writes them.
                        db.Entry(doc).Property(p => p.DatFechaDocumento).IsModified = true;
                        db.Entry(doc).Property(p => p.DatFechaVencimiento).IsModified = true;
                        db.Entry(doc).Property(p => p.StrUsuarioModifica).IsModified = true;
                        db.Entry(doc).Property(p => p.DatFechaModifica).IsModified = true;

                        await db.SaveChangesAsync();


                    }
                }
                else
                    objResultado.AddInconsistencia(Labels.DOCUMENTO_Documento, Errores.DOCUMENTO_DocumentoNoExiste);

            }

            return objResultado;
        }


        public static async Task<EstadoProceso> EliminarPedidoAsync(decimal idTransaccion, EvvaRexEntities context)
        {
            // ExecuteSqlCommandAsync sends {0} as a SQL parameter, not as concatenated text.
            const string cmd = "exec EvvaRex_sp_EliminarRegistroPedido {0}";

            var item = new EstadoProceso(idTransaccion);
            try
            {
                // A zero id returns an empty result without touching the database.
                if (idTransaccion == 0) return item;

                //Obtiene el objeto principal
                var objPedido = await context.Merlin_Movimientos_Pedidos
                    .AsNoTracking()
                    .FirstOrDefaultAsync(x => x.NumIdTransaccion == idTransaccion);


                //Crea el log y obtiene la version en la propiedad ObjetoAnalizado
                var objResult = await DocumentsLoggerHelper.GetLogRecord(objPedido.StrIdDocumento, false, LogEvents.DocumentoEliminado);
                // The log version read from ObjetoAnalizado is stored on the order before the
                // order is serialized into the log detail.
                objPedido.Version = (int)objResult.ObjetoAnalizado;

                var blnIsSave = await DocumentsLoggerHelper.AddDetailToLog(objPedido.StrIdDocumento, (int)objResult.ObjetoAnalizado, objPedido, LogEvents.PedidoEliminado);

                // The deletion runs last, after the log holds a snapshot of the order.
                await context.Database.ExecuteSqlCommandAsync(cmd, idTransaccion);



            }
            catch (Exception ex)
            {
                // Any failure becomes an inconsistency on the result with an empty message and the
                // exception attached; nothing is rethrown.
                item.AddInconsistencia(Labels.GENERAL_Pedido, "", ex);
            }

            return item;
        }
    }



}
