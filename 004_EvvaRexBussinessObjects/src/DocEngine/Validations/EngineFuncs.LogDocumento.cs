/*
 * Keeps a versioned audit log of documents in EvvaRex_Log_Documentos, where each log row is keyed
 * by document id and version number and holds a compressed list of DocumentLoggerDetails.
 * GetLogRecord or GetNewVersionId picks the version, and the header table
 * Merlin_MovimientoDocumentosFacturacion_Enc keeps it in its Version column until
 * FinalizeLogCaptureByDocAsync resets it to 0. LogFullDocumentAsync snapshots every detail row of
 * the document as JSON. AddDetailToLog appends one row's JSON, or a field-by-field diff against
 * the stored row when the event is Modify, to the log of a given version. Detail lists are read,
 * extended and rewritten as a whole each time.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex_Log_Documentos = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Log_Documentos;
using EvvaRex.Modelos.DataRepository.DocumentsLogger;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Returns the version the document is currently logging under, opening a new log version
        /// when the header shows none (0) or forceNew is set; the number is returned in both
        /// ObjetoAnalizado and ObjetoAnalizadoAdjunto of the EstadoProceso.
        /// </summary>
        public static async Task<EstadoProceso> GetLogRecord(string idDocumento, DapperContext context, bool forceNew, LogEvents logEvent = LogEvents.NaN)
        {
            // Queries run on a clone of the caller's context, which is disposed when the method
            // returns.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                EstadoProceso estado = new EstadoProceso(0);

                // FirstOrDefaultAsync gives 0 both when the header row is missing and when its
                // Version was reset to 0, and both cases open a new version.
                int version = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.Version)
                    .Where(x => x.StrIdDocumento == idDocumento)
                    .FirstOrDefaultAsync<int>();

                if (version == 0 || forceNew)
                {
                    // The next version is the count of existing log rows plus one, not their
                    // maximum; for example, three log rows and a header Version of 0 give version
                    // 4.
                    int max = await dpCx.SelectCount<EvvaRex_Log_Documentos>()
                        .Where(x => x.StrIdDocumento == idDocumento)
                        .FirstOrDefaultAsync<int>();

                    version = max + 1;

                    // When no event is given, the first version of a document is logged as Insert
                    // and any later one as Update, so version 4 above is logged as Update.
                    if (logEvent == LogEvents.NaN)
                        logEvent = version == 1 ? LogEvents.Insert : LogEvents.Update;

                    EvvaRex_Log_Documentos log = GetNewVersion(idDocumento, logEvent, dpCx, version);

                    await dpCx.InsertAsync(log);

                    Merlin_MovimientoDocumentosFacturacion_Enc enc = new Merlin_MovimientoDocumentosFacturacion_Enc()
                    {
                        StrIdDocumento = idDocumento,
                        Version = version
                    };
                    // Only the Version column is written, so the rest of the header row is not
                    // overwritten by the otherwise empty entity built above.
                    await dpCx.UpdateAsync(enc, enc.GetMemberNames(g => g.Version));
                }

                estado.ObjetoAnalizadoAdjunto = version;
                estado.ObjetoAnalizado = version;

                return estado;
            }
        }

        /// <summary>
        /// Writes one log version holding the JSON of every detail row of the document, taken from
        /// the single movement table that matches the document's origin, and stamps that version on
        /// those rows.
        /// </summary>
        public static async Task<bool> LogFullDocumentAsync(string idDocumento, LogEvents logEvent, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The origin is read through the caller's context, while all later queries go
                // through the clone.
                OrigenDelMovimiento origen = await GetOrigenMovByDocIdAsync(idDocumento, context);
                int version = await GetNewVersionId(idDocumento, dpCx);

                // se incrementa la cifra y se deja como id final, todas las lineas de bd quedan en ultima version temporal
                // en caso de un fallo en la 2da parte de esta funcion, esos registros se pueden recuperar
                EvvaRex_Log_Documentos ver = null;

                string detalleCompleto = string.Empty;
                List<DocumentLoggerDetails> detail = new List<DocumentLoggerDetails>();

                // At most one of the three origin blocks runs. For an origin other than these
                // three, no rows are read or updated, and the log version is still saved with an
                // empty detail list.
                if (origen == OrigenDelMovimiento.Digitacion)
                {
                    List<Merlin_Movimientos> detalle =
                        await dpCx.Select<Merlin_Movimientos>().WithNoLock()
                        .Where(x => x.StrIdDocumento == idDocumento).ToListAsync<Merlin_Movimientos>();

                    foreach (Merlin_Movimientos registro in detalle)
                    {
                        // Each row becomes one entry with no previous version, and the property
                        // named Impuestos is left out of its JSON. Only this Digitacion branch
                        // sets EventType, to FullLog.
                        DocumentLoggerDetails loggerDetails = new DocumentLoggerDetails
                        {
                            OrigenMov = OrigenDelMovimiento.Digitacion,
                            EventType = LogEvents.FullLog.ToString(),
                            VersionAnterior = null,
                            VersionActual = JsonConvert.SerializeObject(
                                registro,
                                Formatting.None,
                                new JsonSerializerSettings
                                {
                                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos>(
                                        new Merlin_Movimientos(),
                                        forceThisNavs: null,
                                        anotherExclusions: new List<string> { "Impuestos" })  // para que no serialice las nav properties
                                })
                        };
                        detail.Add(loggerDetails);
                    }

                    // Every detail row of the document gets the newly consumed version number,
                    // which ties those rows to this log entry.
                    string cmd = "update Merlin_Movimientos set Version = @version where StrIdDocumento = @idDocumento";
                    await dpCx.ExecuteAsync(cmd, new { version, idDocumento });
                }

                // Same snapshot for documents loaded from a file, using
                // Merlin_Movimientos_Novedades.
                if (origen == OrigenDelMovimiento.ArchivoCargado)
                {
                    List<Merlin_Movimientos_Novedades> detalle =
                        await dpCx.Select<Merlin_Movimientos_Novedades>().WithNoLock()
                        .Where(x => x.StrIdDocumento == idDocumento).ToListAsync<Merlin_Movimientos_Novedades>();

                    foreach (Merlin_Movimientos_Novedades registro in detalle)
                    {
                        DocumentLoggerDetails loggerDetails = new DocumentLoggerDetails
                        {
                            OrigenMov = OrigenDelMovimiento.ArchivoCargado,
                            VersionAnterior = null,
                            VersionActual = JsonConvert.SerializeObject(
                                registro,
                                Formatting.None,
                                new JsonSerializerSettings
                                {
                                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Novedades>(
                                        new Merlin_Movimientos_Novedades(),
                                        forceThisNavs: null,
                                        anotherExclusions: new List<string> { "Impuestos" })  // para que no serialice las nav properties
                                })
                        };
                        detail.Add(loggerDetails);
                    }

                    string cmd = "update Merlin_Movimientos_Novedades set Version = @version where StrIdDocumento = @idDocumento";
                    await dpCx.ExecuteAsync(cmd, new { version, idDocumento });
                }

                // Same snapshot for documents produced from orders, using
                // Merlin_Movimientos_Pedidos.
                if (origen == OrigenDelMovimiento.ResultaDePedidos)
                {
                    List<Merlin_Movimientos_Pedidos> detalle =
                        await dpCx.Select<Merlin_Movimientos_Pedidos>().WithNoLock()
                        .Where(x => x.StrIdDocumento == idDocumento).ToListAsync<Merlin_Movimientos_Pedidos>();

                    foreach (Merlin_Movimientos_Pedidos registro in detalle)
                    {
                        DocumentLoggerDetails loggerDetails = new DocumentLoggerDetails
                        {
                            OrigenMov = OrigenDelMovimiento.ResultaDePedidos,
                            VersionAnterior = null,
                            VersionActual = JsonConvert.SerializeObject(
                                registro,
                                Formatting.None,
                                new JsonSerializerSettings
                                {
                                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Pedidos>(
                                        new Merlin_Movimientos_Pedidos(),
                                        forceThisNavs: null,
                                        anotherExclusions: new List<string> { "Impuestos" })  // para que no serialice las nav properties
                                })
                        };
                        detail.Add(loggerDetails);
                    }

                    string cmd = "update Merlin_Movimientos_Pedidos set Version = @version where StrIdDocumento = @idDocumento";
                    await dpCx.ExecuteAsync(cmd, new { version, idDocumento });
                }

                // hasta aqui no se hizo nada en el documento, solo se consumio una version, para cambiarla el tipo de evento (LogEvents)

                ver = await dpCx.Select<EvvaRex_Log_Documentos>().WithNoLock()
                    .Where(x => x.StrIdDocumento == idDocumento && x.IdVersion == version)
                    .FirstOrDefaultAsync<EvvaRex_Log_Documentos>();

                // A log row may already exist for this version, for example one created by
                // GetLogRecord or AddDetailToLog, and in that case only its detail is replaced.
                CrudOperation operation = ver == null ? CrudOperation.Insert : CrudOperation.Update;

                // A new log row is built only when none exists, so the logEvent passed in is used
                // only for new rows.
                ver = ver ?? GetNewVersion(idDocumento, logEvent, dpCx, version);

                ver.Detalle = detail.ToZJson(); // se guarda el detalle, y en caso de que ya existia se sobreescribe

                // On update only the Detalle column is written, so the existing row keeps its
                // date, user and observation.
                if (operation == CrudOperation.Insert)
                    await dpCx.InsertAsync(ver);
                else
                    await dpCx.UpdateAsync(ver, ver.GetMemberNames(g => new { g.Detalle }));

                return true;
            }
        }

        /// <summary>
        /// Agrega el detalle serializado al log de la version indicada del documento,
        /// creando el registro de log de la version si aun no existe
        /// </summary>
        public static async Task<bool> AddDetailToLog<T>(string idDocumento, int version, T nuevoDetalle, LogEvents logEvent, DapperContext context, Type alias = null)
            where T : IDetalleMovimiento
        {
            // A null detail logs nothing and still reports success.
            if (nuevoDetalle == null)
                return true;

            decimal idTransaccion = nuevoDetalle.NumIdTransaccion;

            // The alias lets a caller name the concrete movement table when T is a broader type
            // that implements IDetalleMovimiento.
            Type type = alias == null ? typeof(T) : alias;

            // VersionActual is set only for the three known movement types; for any other type it
            // keeps its default unless the Modify branch below changes it.
            DocumentLoggerDetails loggerDetails = new DocumentLoggerDetails() { EventType = logEvent.ToString() };

            try
            {
                if (type == typeof(Merlin_Movimientos))
                {
                    loggerDetails.VersionActual = JsonConvert.SerializeObject(
                        nuevoDetalle,
                        Formatting.None,
                        new JsonSerializerSettings
                        {
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                            ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos>(
                                new Merlin_Movimientos(),
                                forceThisNavs: null,
                                anotherExclusions: new List<string> { "Impuestos" })  // para que no serialice las nav properties
                        });
                }

                if (type == typeof(Merlin_Movimientos_Novedades))
                {
                    loggerDetails.VersionActual = JsonConvert.SerializeObject(
                        nuevoDetalle,
                        Formatting.None,
                        new JsonSerializerSettings
                        {
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                            ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Novedades>(
                                new Merlin_Movimientos_Novedades(),
                                forceThisNavs: null,
                                anotherExclusions: new List<string> { "Impuestos" })  // para que no serialice las nav properties
                        });
                }

                if (type == typeof(Merlin_Movimientos_Pedidos))
                {
                    loggerDetails.VersionActual = JsonConvert.SerializeObject(
                        nuevoDetalle,
                        Formatting.None,
                        new JsonSerializerSettings
                        {
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                            ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Pedidos>(
                                new Merlin_Movimientos_Pedidos(),
                                forceThisNavs: null,
                                anotherExclusions: new List<string> { "Impuestos" })  // para que no serialice las nav properties
                        });
                }
            }
            catch (Exception ex)
            {
                // A serialization failure is recorded as a handled inconsistency, and execution
                // continues, so the entry is still appended with whatever VersionActual holds.
                EstadoValidar.AddInconsistencia("", $"DocumentsLoggerHelper.AddDetailToLog({idDocumento},{version})", ex, TipoInconsistencia.CapturaManejada, GrupoInconsistencias.Inconsistencias);
            }

            // Only a Modify event for a row that already has a transaction id (greater than 0) is
            // turned into a diff against the stored row; any other event keeps the full JSON.
            if (idTransaccion > 0 && logEvent is LogEvents.Modify)
            {
                if (type == typeof(Merlin_Movimientos))
                    await GetRowDetail<Merlin_Movimientos>(idTransaccion, loggerDetails, context);
                else if (type == typeof(Merlin_Movimientos_Novedades))
                    await GetRowDetail<Merlin_Movimientos_Novedades>(idTransaccion, loggerDetails, context);
                else if (type == typeof(Merlin_Movimientos_Pedidos))
                    await GetRowDetail<Merlin_Movimientos_Pedidos>(idTransaccion, loggerDetails, context);
                else
                    await GetRowDetail<T>(idTransaccion, loggerDetails, context);
            }

            // Unlike the other methods, this lookup and the writes below use the caller's context
            // directly instead of a clone.
            EvvaRex_Log_Documentos ver = await context.Select<EvvaRex_Log_Documentos>().Where(x => x.StrIdDocumento == idDocumento && x.IdVersion == version)
                .FirstOrDefaultAsync<EvvaRex_Log_Documentos>();

            bool state = ver == null; // este estado indica si debe guardar log de la version, o si solo un detalle

            // A missing log row for this version is created here with the server time, the
            // context's user and AddDetail as its observation.
            ver = ver ?? new EvvaRex_Log_Documentos
            {
                StrIdDocumento = idDocumento,
                IdVersion = version,
                DatFecha = SrvFuncs.NowOnServer(context),
                Usuario = context.UserName,
                Observacion = LogEvents.AddDetail.ToString()
            };

            List<DocumentLoggerDetails> detalle = new List<DocumentLoggerDetails>();

            // The stored list is decompressed so the new entry is added after the entries already
            // logged for this version, not in place of them.
            if (ver.Detalle != null)
                detalle = EvvaRex.Modelos.Shared.Zipper.FromZJson<List<DocumentLoggerDetails>>(ver.Detalle);

            detalle.Add(loggerDetails);

            // The whole list is compressed again and written back, so the work for each call grows
            // with the number of entries already in the version.
            ver.Detalle = detalle.ToZJson();

            if (state)
                await context.InsertAsync(ver);
            else
                await context.UpdateAsync(ver, ver.GetMemberNames(g => new { g.Detalle }));

            return true;
        }

        /// <summary>
        /// Loads the stored row of type T with the given transaction id and replaces
        /// loggerDetails.VersionActual with the list of changed fields between that row and the
        /// incoming JSON; the stored row's JSON is returned.
        /// </summary>
        public static async Task<string> GetRowDetail<T>(decimal idTransaccion, DocumentLoggerDetails loggerDetails, DapperContext context)
        {
            // The stored row is serialized without the navigation-property resolver, so its JSON
            // may carry properties the new JSON lacks; GetJsonDiff compares only properties
            // present in both.
            Task<string> taskModificacion = context.Select<T>().Where(x => ((IDetalleMovimiento)x).NumIdTransaccion == idTransaccion)
                        .FirstOrDefaultAsync().ContinueWith(row => JsonConvert.SerializeObject(row.Result, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }));

            // Awaiting WhenAll on the single task ensures the continuation has finished before
            // Result is read.
            await Task.WhenAll(taskModificacion);

            string oldJson = taskModificacion.Result;
            string newJson = loggerDetails.VersionActual;

            // The old value is what the database holds now and the new value is the incoming
            // detail. Any diff is therefore only meaningful if this runs before the row is written.
            string diffs = GetJsonDiff(LogEvents.Modify.ToString(), oldJson, newJson, typeof(T).ToString(), context.UserName);

            // After this call, VersionActual holds a serialized AuditLog list instead of the row's
            // full JSON.
            loggerDetails.VersionActual = diffs;

            return oldJson;
        }

        /// <summary>
        /// Finaliza el proceso de guardado del log
        /// </summary>
        public static async Task FinalizeLogCaptureByDocAsync(string idDoc, DapperContext context)
        {
            // Sets the header's Version back to 0, so the next GetLogRecord call for this document
            // opens a new version instead of reusing the current one.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                await context.ExecuteAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set Version = 0 where StrIdDocumento = {0}", idDoc);
            }
        }

        /// <summary>
        /// The JSON diff.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        /// <param name="action">Action.</param>
        /// <param name="existing">Existing.</param>
        /// <param name="modified">Modified.</param>
        /// <param name="objectType">Object type.</param>
        /// <param name="userName">User name.</param>
        private static string GetJsonDiff(string action, string existing, string modified, string objectType, string userName)
        {
            // Both inputs must be JSON objects, because JObject.Parse accepts only an object at
            // the top level.
            JObject modifiedJson = JObject.Parse(modified);
            JObject existingJson = JObject.Parse(existing);

            var xptProps = modifiedJson.Properties().ToList();
            var existingADIProps = existingJson.Properties().ToList();

            // Top-level properties are paired by path and kept only when their string forms
            // differ, so a nested object counts as one field, and properties found on only one
            // side are ignored.
            var jsonDifs = (from existingProp in existingADIProps
                            from modifiedProp in xptProps
                            where modifiedProp.Path.Equals(existingProp.Path)
                            where modifiedProp.Value.ToString().Equals(existingProp.Value.ToString()) == false
                            select new
                            {
                                existingProp,
                                modifiedProp
                            }).ToList();

            // Each changed pair becomes one AuditLog. For example, existing
            // {"Cantidad":2,"Valor":10} and modified {"Cantidad":3,"Valor":10} give one entry with
            // Field Cantidad, OldValue 2 and NewValue 3.
            var logs = jsonDifs.Select(a => new AuditLog
            {
                Field = a.existingProp.Path,
                OldValue = a.existingProp.Value.ToString(),
                NewValue = a.modifiedProp.Value.ToString(),
                Action = action,
                ActionBy = userName,
                ActionDate = DateTime.UtcNow.ToLongDateString(),
                ObjectType = objectType
            }).ToList();

            // When nothing changed, the result is an empty JSON array.
            return JsonConvert.SerializeObject(logs);
        }

        /// <summary>
        /// Returns the highest logged version of the document, taken as MAX of IdVersion rather
        /// than a count of rows.
        /// </summary>
        public static async Task<int> GetLasVersionIdAsync(string idDocumento, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                int version = await context.SelectMax<EvvaRex_Log_Documentos>(s => s.IdVersion)
                   .Where(x => x.StrIdDocumento == idDocumento)
                   .FirstOrDefaultAsync<int>();

                // A document with no log rows gives 0 from the query and is reported as version 1,
                // the same value as a document whose only version is 1.
                return version == 0 ? 1 : version;
            }
        }

    }
}
