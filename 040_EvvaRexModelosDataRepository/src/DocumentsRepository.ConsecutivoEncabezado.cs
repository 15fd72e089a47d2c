/*
 * Reserves document numbers, builds document identifiers, and reads or changes document headers,
 * order lines, totals and log records. GetNewDocId and GetNewDocIdAsync use the number passed in,
 * or reserve the next one through NumDoc or GetNumDocAsync, each of which runs in its own context
 * and transaction. They then build the string id with DocId from the company id, the type's prefix
 * and the number. Most operations come in pairs: one opens and disposes its own context from
 * Credentials, and the other uses a caller's EvvaRexEntities so several calls can share it.
 * Deletes and the confirmation update catch database exceptions and report them in the returned
 * EstadoProceso.
 */
using Dapper;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex_vw_Documento_ConfirmarArgs = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_Documento_ConfirmarArgs;
using EvvaRex_Log_Documentos = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Log_Documentos;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {
        /// <summary>
        /// A NumDocumento of 0 (the default) means a new number is reserved; any other value is
        /// used as given. For example, GetNewDocId(5, 120) builds the id for number 120 without
        /// touching the counter.
        /// </summary>
        public static Documento GetNewDocId(int IntIdDocumento, decimal NumDocumento = 0)
        {
            using (var db = Credentials.Db)
            {
                // NumDoc commits its own transaction before the prefix is read here, so the
                // reserved number stays consumed even if a later step throws.
                if (NumDocumento == 0)
                {
                    NumDocumento = NumDoc(IntIdDocumento);
                }

                Documento retDoc = new Documento();
                int IdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");
                // FirstOrDefault yields a null prefix when no type row matches, and that null is
                // passed to DocId as is.
                var prefijoDoc = db.Merlin_TiposDocumentos.Where(d => d.IntIdDocumento == IntIdDocumento).Select(d => d.StrPrefijoDocumento).FirstOrDefault();

                retDoc.IntIdDocumento = IntIdDocumento;
                retDoc.NumDocumento = NumDocumento;
                retDoc.StrIdDocumento = DocId(IdEmpresa, prefijoDoc, NumDocumento);

                return retDoc;
            }
        }

        /// <summary>
        /// Reserves the next consecutive number for a document type. If NumConsecutivoActual holds
        /// 41, the row is left at 42 and 42 is returned. First throws when the type id has no row,
        /// and the transaction is then disposed without a commit.
        /// </summary>
        public static decimal NumDoc(int IntIdDocumento)
        {
            using (var db = Credentials.Db)
            using (var tx = db.Database.BeginTransaction())
            {
                // Takes the row lock first so concurrent reservations of the same type run one at a time.
                db.Database.ExecuteSqlCommand("update Merlin_TiposDocumentos set NumConsecutivoActual = NumConsecutivoActual where IntIdDocumento = {0}", IntIdDocumento);
                // The read comes after the locking update in the same transaction, so it sees the
                // value no other reservation can change until the commit.
                var toUpdate = db.Merlin_TiposDocumentos.Where(d => d.IntIdDocumento == IntIdDocumento).First();
                var retNum = toUpdate.NumConsecutivoActual + 1;
                toUpdate.NumConsecutivoActual = retNum;
                // Flags the column as modified explicitly, so SaveChanges writes it whether or not
                // automatic change detection picks up the assignment.
                db.Entry(toUpdate).Property(p => p.NumConsecutivoActual).IsModified = true;
                db.SaveChanges();
                // The new value becomes durable, and the row lock is released, only here;
                // returning earlier would roll the reservation back on dispose.
                tx.Commit();

                return retNum;
            }
        }

        /// <summary>
        /// Async counterpart of GetNewDocId with the same rule that 0 means reserve a new number.
        /// </summary>
        public static async Task<Documento> GetNewDocIdAsync(int IntIdDocumento, decimal NumDocumento = 0)
        {
            using (var context = Credentials.Db)
            {
                if (NumDocumento == 0)
                {
                    NumDocumento = await GetNumDocAsync(IntIdDocumento);
                }

                Documento retDoc = new Documento();
                int IdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");
                var prefijoDoc = await context.Merlin_TiposDocumentos.Where(d => d.IntIdDocumento == IntIdDocumento).Select(s => s.StrPrefijoDocumento).FirstOrDefaultAsync();
                
                retDoc.IntIdDocumento = IntIdDocumento;
                retDoc.NumDocumento = NumDocumento;
                retDoc.StrIdDocumento = DocId(IdEmpresa, prefijoDoc, NumDocumento);
                
                return retDoc;
            }
        }

        /// <summary>
        /// Same reservation as NumDoc. Here FirstOrDefaultAsync yields null for an unknown type id,
        /// and the increment on the next step then throws.
        /// </summary>
        private static async Task<decimal> GetNumDocAsync(int IntIdDocumento)
        {
            using (var localDb = Credentials.Db)
            using (var tx = localDb.Database.BeginTransaction())
            {
                // Takes the row lock first so concurrent reservations of the same type run one at a time.
                await localDb.Database.ExecuteSqlCommandAsync("update Merlin_TiposDocumentos set NumConsecutivoActual = NumConsecutivoActual where IntIdDocumento = {0}", IntIdDocumento);
                var doc = await localDb.Merlin_TiposDocumentos.Where(d => d.IntIdDocumento == IntIdDocumento).FirstOrDefaultAsync();
                var NumDoc = doc.NumConsecutivoActual + 1;
                doc.NumConsecutivoActual = NumDoc;
                localDb.Entry(doc).Property(p => p.NumConsecutivoActual).IsModified = true;
                localDb.SaveChanges();
                tx.Commit();

                return NumDoc;
            }
        }

        public static async Task<Merlin_TiposDocumentos> GetTipoDocByModuleAsync(Modules module)
        {
            using (var context = Credentials.Db)
            {
                return await GetTipoDocByModuleAsync(module, context);
            }
        }

        /// <summary>
        /// Finds the document type configured for a module: it takes the first matching row in
        /// Merlin_ParametrosEmpresa_x_Modulo, then loads that type. It returns null when no row
        /// exists or when the row's IntIdDocumento is null.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos> GetTipoDocByModuleAsync(Modules module, EvvaRexEntities context)
        {
            var idDocumento = await context.Merlin_ParametrosEmpresa_x_Modulo.Where(x => x.IntIdModulo == (int)module).Select(s => s.IntIdDocumento).FirstOrDefaultAsync();
            if (idDocumento == null)
                return null;
            else
                return await context.Merlin_TiposDocumentos.Where(x => x.IntIdDocumento == idDocumento).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Runs the stored procedure once per id, one after another on the same context, and
        /// ignores the affected-row count. An empty array issues no calls. Exceptions are not
        /// caught, so a failure stops the loop and leaves the ids after it unprocessed.
        /// </summary>
        public static async Task UpdateImpreso(string[] idsDocumentos)
        {
            using (var Context = Credentials.DbTimeout(0))
            {
                foreach (var idDoc in idsDocumentos)
                {
                    SqlParameter[] parms = new SqlParameter[]
                    {
                            new SqlParameter("@p_IdDocumento", idDoc)
                    };

                    int resultado = await Context.Database.ExecuteSqlCommandAsync("exec Evvarex_sp_UpdateImpreso @p_IdDocumento ", parms);
                }
            }
        }

        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetDocHeaderByIdAsync(string idDoc)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetDocHeaderByIdAsync(idDoc, context);
            }
        }

        /// <summary>
        /// Returns the first header with that id, or null when none exists.
        /// </summary>
        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetDocHeaderByIdAsync(string idDoc, EvvaRexEntities context)
        {
            var doc = await context.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == idDoc).FirstOrDefaultAsync();
            return doc;
        }

        /// <summary>
        /// Loads the detail lines, taxes and other movements of a document in one round trip. The
        /// origin picks both the table names and the entity types that the rows are mapped to.
        /// </summary>
        public static async Task<InfoTotalesDoc> GetInfoTotalesAsync(string idDocumento, OrigenDelMovimiento origen, EvvaRexEntities context)
        {            
            var ret = new InfoTotalesDoc();
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                var tableMovType = typeof(Merlin_Movimientos);
                var tableImpType = typeof(Merlin_Movimientos);
                var tablaMov = string.Empty;
                var tablaImp = string.Empty;
                
                // An origin outside these three cases leaves the table names empty. The batch is
                // then invalid, and it fails into the catch below.
                switch(origen)
                {
                    case OrigenDelMovimiento.Normal:
                        tablaMov = "Merlin_Movimientos";
                        tablaImp = "Merlin_Movimientos_Impuestos";
                        tableMovType = typeof(Merlin_Movimientos);
                        tableImpType = typeof(Merlin_Movimientos_Impuestos);
                        break;
                    case OrigenDelMovimiento.Novedades:
                        tablaMov = "Merlin_Movimientos_Novedades";
                        tablaImp = "Merlin_Movimientos_Novedades_Impuestos";
                        tableMovType = typeof(Merlin_Movimientos_Novedades);
                        tableImpType = typeof(Merlin_Movimientos_Novedades_Impuestos);
                        break;
                    case OrigenDelMovimiento.Pedidos:
                        tablaMov = "Merlin_Movimientos_Pedidos";
                        tablaImp = "Merlin_Movimientos_Pedidos_Impuestos";
                        tableMovType = typeof(Merlin_Movimientos_Pedidos);
                        tableImpType = typeof(Merlin_Movimientos_Pedidos_Impuestos);
                        break;
                }

                try
                {
                    // Only the fixed table names from the switch are spliced into the SQL; the
                    // document id travels as a parameter. The three SELECTs must stay in this
                    // order, because the reads below take the result sets in sequence.
                    // Merlin_Movimientos_Otros is the same for every origin.
                    string cmd = $" select * from {tablaMov} where StrIdDocumento = @StrIdDocumento " +
                                 $" select * from {tablaImp} where StrIdDocumento = @StrIdDocumento " +
                                 $" select * from Merlin_Movimientos_Otros where StrIdDocumento = @StrIdDocumento ";
                    var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = idDocumento });

                    // ReadAsync with a Type returns untyped objects. The Cast requires each mapped
                    // entity type to implement IDetalleMovimiento, and the same applies to
                    // IImpuestos on the next line.
                    ret.DetalleMovimiento = (await reader.ReadAsync(tableMovType)).Cast<IDetalleMovimiento>().ToList();
                    ret.Impuestos = (await reader.ReadAsync(tableImpType)).Cast<IImpuestos>().ToList();
                    ret.OtrosMovimientos = (await reader.ReadAsync<Merlin_Movimientos_Otros>()).ToList();
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown. If the failure happens after the first read,
                    // the caller gets ret with DetalleMovimiento filled in but without the later
                    // lists.
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        public static async Task<IEvvaRex_vw_Documento_AddItemArgs> GetDocHeaderAddItemArgsByIdAsync(string idDoc)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetDocHeaderAddItemArgsByIdAsync(idDoc, context);
            }
        }

        /// <summary>
        /// Reads the view through a Dapper connection built from the EF context and returns the
        /// first row, or null when none matches.
        /// </summary>
        public static async Task<IEvvaRex_vw_Documento_AddItemArgs> GetDocHeaderAddItemArgsByIdAsync(string idDoc, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                var command = "select * from EvvaRex_vw_Documento_AddItemArgs where StrIdDocumento = @StrIdDocumento ";
                var doc = (await dpCx.QueryAsync<EvvaRex_vw_Documento_AddItemArgs>(command, new { StrIdDocumento = idDoc })).FirstOrDefault();
                return doc;
            }
        }


        public static async Task<EvvaRex_vw_Documento_ConfirmarArgs> GetDocHeaderConfirmarArgsByIdAsync(string idDoc)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetDocHeaderConfirmarArgsByIdAsync(idDoc, context);
            }
        }

        /// <summary>
        /// Queries the same kind of header view through EF instead, returning the first match or
        /// null.
        /// </summary>
        public static async Task<EvvaRex_vw_Documento_ConfirmarArgs> GetDocHeaderConfirmarArgsByIdAsync(string idDoc, EvvaRexEntities context)
        {
            var doc = await context.EvvaRex_vw_Documento_ConfirmarArgs.Where(x => x.StrIdDocumento == idDoc).FirstOrDefaultAsync();
            return doc;
        }

        public static async Task<EstadoProceso> DeleteItemPedidoByIdTransaccion(decimal idTransaccion)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await DeleteItemPedidoByIdTransaccion(idTransaccion, context);
            }
        }

        /// <summary>
        /// Deletes an order line and, first, its taxes. Errors are reported in the returned
        /// EstadoProceso, not thrown.
        /// </summary>
        public static async Task<EstadoProceso> DeleteItemPedidoByIdTransaccion(decimal idTransaccion, EvvaRexEntities context)
        {
            // Taxes are removed before the line they belong to. If deleting them records an
            // inconsistency, the line is left in place and that same EstadoProceso is returned. No
            // transaction is opened here, so taxes already deleted stay deleted if the line delete
            // then fails, unless the caller's context wraps both.
            EstadoProceso estado = await DeleteImpuestosPedidoByIdTransaccion(idTransaccion, context);
            if (estado.TieneInconsistencias)
                return estado;
            try
            {
                await context.Database.ExecuteSqlCommandAsync("delete from Merlin_Movimientos_Pedidos where NumIdTransaccion = {0}", idTransaccion);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia(Labels.GENERAL_Pedido, "", ex, TipoInconsistencia.ErrorBaseDeDatos);
            }
            return estado;
        }

        /// <summary>
        /// Sets Confirmado on the header. When confirming, the same batch also resets Version to 0.
        /// For example, nuevoEstado true sends "1", so both statements run; false sends "0" and
        /// only Confirmado changes. No error is recorded when no header matches the id.
        /// </summary>
        public static async Task<EstadoProceso> ActualizarEstadoConfirmadoAsync(string idDocumento, bool nuevoEstado)
        {
            using (var context = Credentials.Db) {
                EstadoProceso estado = new EstadoProceso(idDocumento);

                string nuevoEstadoS = nuevoEstado ? "1" : "0";

                // The doubled braces in the interpolated string produce {0} and {1}, which
                // ExecuteSqlCommandAsync fills with SQL parameters rather than literal text.
                string command = $"update Merlin_MovimientoDocumentosFacturacion_Enc set Confirmado = {{0}} where StrIdDocumento = {{1}}; if ( {{0}} = 1 ) begin update Merlin_MovimientoDocumentosFacturacion_Enc set Version = 0 where StrIdDocumento = {{1}} end ";
                
                try
                {
                    await context.Database.ExecuteSqlCommandAsync(command, nuevoEstadoS, idDocumento);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia(Labels.DOCUMENTO_Documento, "Actualizando Confirmado", ex, TipoInconsistencia.ErrorBaseDeDatos);
                }

                return estado;
            }
        }

        public static async Task<EstadoProceso> DeleteImpuestosPedidoByIdTransaccion(decimal idTransaccion)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await DeleteImpuestosPedidoByIdTransaccion(idTransaccion, context);
            }
        }

        /// <summary>
        /// Calls the stored procedure with the transaction id as a parameter. Any database error is
        /// recorded in the EstadoProceso keyed by that id and not thrown.
        /// </summary>
        public static async Task<EstadoProceso> DeleteImpuestosPedidoByIdTransaccion(decimal idTransaccion, EvvaRexEntities context)
        {
            EstadoProceso estado = new EstadoProceso(idTransaccion);

            try
            {
                var comando = $"exec EvvaRex_sp_EliminarImpuestosRegistroPedido {{0}}";
                await context.Database.ExecuteSqlCommandAsync(comando, idTransaccion);
            }
            catch(Exception ex)
            {
                estado.AddInconsistencia(Labels.GENERAL_Pedido, "", ex, TipoInconsistencia.ErrorBaseDeDatos);
            }
            
            return estado;
        }

        public static async Task<EvvaRex_Log_Documentos> GetLastLogRecordByDocumentIdAsync(string idDocumento)
        {
            using (var context = Credentials.Db)
            {
                return await GetLastLogRecordByDocumentIdAsync(idDocumento, context);
            }
        }

        /// <summary>
        /// Takes the highest IdVersion for the document, then loads that record without tracking.
        /// MaxAsync over a non-nullable int throws when the document has no log rows, rather than
        /// returning null. If several rows share the top version, whichever one the database
        /// returns first is used.
        /// </summary>
        public static async Task<EvvaRex_Log_Documentos> GetLastLogRecordByDocumentIdAsync(string idDocumento, EvvaRexEntities context)
        {
            int lastVersion = await context.EvvaRex_Log_Documentos.Where(x => x.StrIdDocumento == idDocumento).Select(s => s.IdVersion).MaxAsync();

            return (await context.EvvaRex_Log_Documentos.AsNoTracking().Where(x => x.StrIdDocumento == idDocumento && x.IdVersion == lastVersion).FirstOrDefaultAsync());
        }

        /// <summary>
        /// Opens its own context and delegates to the list-with-context overload.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetBaseFacturacionItemAsync(List<ItemFacturacion> idItems, int idListaPrecios, AuxiliarBaseConsultaFacturacion auxiliar)
        {
            using (var context = Credentials.Db)
            {
                return await GetBaseFacturacionItemAsync(idItems, idListaPrecios, auxiliar, context);
            }
        }

        /// <summary>
        /// Wraps a single item id as a one-element list with Cantidad 1 before delegating.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetBaseFacturacionItemAsync(decimal idItem, int idListaPrecios, AuxiliarBaseConsultaFacturacion auxiliar, EvvaRexEntities context)
        {
            List<ItemFacturacion> items = new List<ItemFacturacion>() { new ItemFacturacion() { IdItem = idItem, Cantidad = 1 } };

            return await GetBaseFacturacionItemAsync(items, idListaPrecios, auxiliar, context);
        }

        /// <summary>
        /// Wraps an already built item, keeping its own quantity, as a one-element list before
        /// delegating.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetBaseFacturacionItemAsync(ItemFacturacion item, int idListaPrecios, AuxiliarBaseConsultaFacturacion auxiliar, EvvaRexEntities context)
        {
            List<ItemFacturacion> items = new List<ItemFacturacion>() { item };

            return await GetBaseFacturacionItemAsync(items, idListaPrecios, auxiliar, context);
        }
    }
}
