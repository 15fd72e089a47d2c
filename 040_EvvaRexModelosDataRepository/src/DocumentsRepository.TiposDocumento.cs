/*
 * Reads and maintains document types, their billing resolutions, resolution kinds and vouchers
 * with Dapper, each method opening its own connection from the given EF context through
 * DapperCxFromEfFactory and disposing it on return. Most readers treat an id of 0 as "no filter"
 * and return every row instead. Validation and deletion methods do not throw for business rules.
 * They collect messages in an EstadoProceso, and callers must check it. Deletions run their usage
 * checks first and delete only when no inconsistency was recorded. In preview mode they only
 * report.
 */
using Dapper;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using static EvvaRex.Modelos.Transaccional.Credentials;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {

        #region Consulta informacion para Documentos

        /// <summary>
        /// Static, so one value is shared by every caller of the class. Any thread or request that
        /// sets it replaces what another one stored.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        /// <summary>
        /// Replaces the shared state with a new EstadoProceso whose only entry is the given
        /// exception, discarding any earlier entries.
        /// </summary>
        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex);
        }

        /// <summary>
        /// Returns the id of an active resolution linked to the document type, or null when there
        /// is none. FirstOrDefault on int? yields null for an empty result, not 0.
        /// </summary>
        public static int? GetResolucionFacturacionByIdTipoDoc(int idTipoDocumento, EvvaRexEntities context)
        {
            int? resolucion = null;
            using (var dp = DapperCxFromEfFactory(context))
            {
                string cmd = @"SELECT R.IntIdResolucion
                                    FROM Merlin_TiposDocumentos_Resoluciones_x_Documento AS Rd INNER JOIN
                                        Merlin_TiposDocumentos_Resoluciones AS R ON Rd.IntIdResolucion = R.IntIdResolucion
                                    WHERE(R.BitActiva = 1) AND (Rd.IntIdDocumento = @IntIdDocumento)";
                // The query has no ORDER BY, so if several active resolutions are linked, which
                // one comes first is up to the database.
                resolucion = dp.Query<int?>(cmd, new
                {
                    IntIdDocumento = idTipoDocumento
                }).FirstOrDefault();
            }
            return resolucion;
        }

        public static async Task<List<Merlin_TiposDocumentos>> GetTiposDocAsync(int idTipoDoc, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                // With idTipoDoc 0 the WHERE is left out and every document type is returned,
                // sorted by name. Any other value returns at most that one type, in a list.
                var cmd = @"select * from Merlin_TiposDocumentos " + (idTipoDoc != 0 ? " where IntIdDocumento = @IntIdDocumento " : "") +
                    "   order by StrNombreDocumento ";

                // The parameter object is passed in both cases, but only the filtered SQL refers
                // to it.
                var docs = (await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new
                {
                    IntIdDocumento = idTipoDoc
                })).ToList();
                return docs;
            }
        }

        public static async Task<List<Merlin_TiposDocumentos_Resoluciones>> GetResolucionesFactByDocAsync(int idTipoDoc, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                // The inner join means a resolution with no link row is never returned. When
                // unfiltered, a resolution linked to two document types appears twice.
                var cmd = @"SELECT  R.IntIdResolucion, R.StrCodigoAutorizacion, R.StrResolucion, R.DatFechaResolucion, R.NumConsecutivoInicialResolucion,
                                        R.NumConsecutivoFinalResolucion, R.BitActiva, R.BitObsoleta, R.DatFechaCaducidad , R.TextoResolucion
                                    FROM Merlin_TiposDocumentos_Resoluciones AS R INNER JOIN
                                        Merlin_TiposDocumentos_Resoluciones_x_Documento AS Rd ON R.IntIdResolucion = Rd.IntIdResolucion ";
                // Here only positive ids filter. Zero or a negative id returns every linked
                // resolution.
                if (idTipoDoc > 0)
                    cmd += "WHERE Rd.IntIdDocumento = @IntIdDocumento ";
                var res = (await dpCx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IntIdDocumento = idTipoDoc })).ToList();
                return res;
            }
        }

        public static async Task<Merlin_TiposDocumentos_Resoluciones> GerResolucionByIdAsync(int idResolucion, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                var cmd = @"select *
                                    from Merlin_TiposDocumentos_Resoluciones
                                    where IntIdResolucion = @IntIdResolucion ";
                // Returns null when no resolution has that id.
                var res = (await dpCx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IntIdResolucion = idResolucion })).FirstOrDefault();
                return res;
            }
        }

        public static async Task<List<Merlin_Comprobantes>> GetComprobantesAsync(int idComprobante, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                // Only these four columns are selected, so other properties of Merlin_Comprobantes
                // keep their default values.
                var cmd = @"select IntIdComprobante , StrCodigo , StrDescripcion , StrCodigo2
                                    from Merlin_Comprobantes ";
                // An id of 0 returns every voucher.
                if (idComprobante != 0)
                    cmd += " where IntIdComprobante = @IntIdComprobante ";
                var res = (await dpCx.QueryAsync<Merlin_Comprobantes>(cmd, new { IntIdComprobante = idComprobante })).ToList();
                return res;
            }
        }

        /// <summary>
        /// Every check runs and adds its own message, so one prefix can produce several
        /// inconsistencies. The database lookup also runs when the format already failed.
        /// </summary>
        public static async Task<EstadoProceso> PrefijoEsValido(string prefijo, int idTipoDocumento, EvvaRexEntities context)
        {
            EstadoProceso estado = new EstadoProceso();
            // Null becomes an empty string, so the later checks never see null. Surrounding spaces
            // are removed before measuring.
            prefijo = prefijo?.Trim() ?? "";
            var lenPrefijo = prefijo.Trim().Length;
            if (string.IsNullOrEmpty(prefijo) || string.IsNullOrWhiteSpace(prefijo)) estado.AddInconsistencia("", Errores.DOCUMENTO_PrefijoNoCumple);
            // Length must be 1 to 4 after trimming. For example, "ABCDE" is 5 and fails here.
            if (lenPrefijo < 1 || lenPrefijo > 4) estado.AddInconsistencia("", Errores.DOCUMENTO_TamPrefijo);
            // The pattern allows an empty string, so "" gets the empty and size messages but not a
            // third one. " AB-1 " trims to "AB-1", passes the size check, and fails here because
            // of the hyphen.
            Regex rg = new Regex(@"^[a-zA-Z0-9_]*$");
            if (!rg.IsMatch(prefijo)) estado.AddInconsistencia("", Errores.DOCUMENTO_PrefijoNoCumple);
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                // The row with the same id is excluded, so a document type being edited may keep
                // its own prefix.
                var cmd = @"select *
                                    from Merlin_TiposDocumentos
                                    where StrPrefijoDocumento = @StrPrefijoDocumento
                                        and IntIdDocumento != @IntIdDocumento ";
                var tipoDoc = (await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new
                {
                    StrPrefijoDocumento = prefijo,
                    IntIdDocumento = idTipoDocumento
                })).FirstOrDefault();
                // The message names the existing type that already uses the prefix, as
                // prefix-name.
                if (tipoDoc != null) estado.AddInconsistencia("", Errores.DOCUMENTO_PrefijoYaExiste + ", (" + tipoDoc.StrPrefijoDocumento + "-" + tipoDoc.StrNombreDocumento.Trim() + ")");

            }


            return estado;
        }

        /// <summary>
        /// A document type can be deleted only if no billing movement header uses it and no company
        /// module parameter points to it. Both checks always run, so both messages may appear
        /// together.
        /// </summary>
        public static async Task<EstadoProceso> EliminarTipoDocumentoAsync(int idTipoDocumento, bool preview, EvvaRexEntities context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                var cmd = @"select count(*) as CantidadDocumentos
                                    from Merlin_MovimientoDocumentosFacturacion_Enc
                                    where IntIdDocumento = @IntIdDocumento ";
                // count(*) is read as decimal, and First is valid because a count query always
                // returns one row.
                var cantidad = (await dpCx.QueryAsync<decimal>(cmd, new { IntIdDocumento = idTipoDocumento })).First();
                if (cantidad > 0) estado.AddInconsistencia("", Errores.DOCUMENTO_NoSePuedeEliminar + ", " + Errores.DOCUMENTO_MovimientoRelacionado);

                cmd = @"SELECT M.StrDescripcion
                                    FROM Merlin_ParametrosEmpresa_x_Modulo AS E INNER JOIN
                                        Merlin_Modulos AS M ON E.IntIdModulo = M.IntIdModulo
                                    WHERE(E.IntIdDocumento = @IntIdDocumento) ";
                // Only the first module found is named in the message.
                string modulo = (await dpCx.QueryAsync<string>(cmd, new { IntIdDocumento = idTipoDocumento })).FirstOrDefault();
                if (modulo != null) estado.AddInconsistencia("", Errores.DOCUMENTO_NoSePuedeEliminar + ", " + string.Format(Errores.DOCUMENTO_AsociadoAUnModulo, modulo));

                if (preview)
                {
                    // In preview mode nothing is deleted. An informational message is added only
                    // when neither check failed.
                    if (!estado.TieneInconsistencias) estado.AddInconsistencia("", Labels.DOCUMENTO_PuedesEliminarElTipoDeDocumento, TipoInconsistencia.Info);
                }
                else
                {
                    if (!estado.TieneInconsistencias)
                    {
                        try
                        {
                            // A single delete with no explicit transaction. A database error is
                            // recorded in the state instead of thrown.
                            cmd = @"delete from Merlin_TiposDocumentos
                                    where IntIdDocumento = @IntIdDocumento ";
                            await dpCx.ExecuteAsync(cmd, new { IntIdDocumento = idTipoDocumento });
                        }
                        catch (Exception ex)
                        {
                            estado.AddInconsistencia("", "DocumentsRepository.EliminarTipoDocumentoAsync()", ex);
                        }
                    }
                }
            }
            return estado;
        }

        /// <summary>
        /// Same flow as deleting a document type, but only billing movement usage is checked, and
        /// the work runs inside one transaction.
        /// </summary>
        public static async Task<EstadoProceso> EliminarResolucionAsync(int idResolucion, bool preview, EvvaRexEntities context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                // The connection is opened explicitly because an ADO.NET transaction can only be
                // started on an open connection.
                dpCx.Open();
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        var cmd = @"select count(*) as CantidadDocumentos
                                    from Merlin_MovimientoDocumentosFacturacion_Enc
                                    where IntIdResolucion = @IntIdResolucion ";
                        var cantidad = (await dpCx.QueryAsync<decimal>(cmd, new { IntIdResolucion = idResolucion }, transaction)).First();
                        // The null-coalescing guard keeps a missing resource text from adding a
                        // null message.
                        if (cantidad > 0) estado.AddInconsistencia("", Errores.DOCUMENTOS_ResolucionConMovimiento ?? "" );

                        if (preview)
                        {
                            if (!estado.TieneInconsistencias) estado.AddInconsistencia("", Labels.DOCUMENTO_PuedesEliminarElTipoDeDocumento, TipoInconsistencia.Info);
                        }
                        else
                        {
                            if (!estado.TieneInconsistencias)
                            {
                                try
                                {
                                    // Link rows are removed before the resolution row in the same
                                    // batch and transaction, so no link is left pointing at a
                                    // deleted resolution.
                                    cmd = @"delete from Merlin_TiposDocumentos_Resoluciones_x_Documento
                                    where IntIdResolucion = @IntIdResolucion 

                                    delete from Merlin_TiposDocumentos_Resoluciones
                                   where IntIdResolucion = @IntIdResolucion ";
                                    await dpCx.ExecuteAsync(cmd, new { IntIdResolucion = idResolucion }, transaction);
                                }
                                catch (Exception ex)
                                {
                                    // An error in the delete is caught here and does not reach the
                                    // outer catch. The transaction is then rolled back below, and
                                    // it is the state, not an exception, that reports the failure.
                                    estado.AddInconsistencia("", "DocumentsRepository.EliminarTipoDocumentoAsync()", ex);
                                }
                            }
                        }
                        // The transaction is committed in preview mode too, where it holds only
                        // the count query. Any recorded inconsistency rolls it back instead.
                        if (!estado.TieneInconsistencias) transaction.Commit(); else transaction.Rollback();
                    }
                    catch (Exception ex)
                    {
                        // Covers failures in the count query or in the commit itself.
                        estado.AddInconsistencia("", "", ex);
                        transaction.Rollback();
                    }
                }
            }
            return estado;
        }

        /// <summary>
        /// Detaches the voucher from every document type that uses it by setting their reference to
        /// null, then deletes it. No usage check and no preview step come first.
        /// </summary>
        public static async Task<EstadoProceso> EliminarComprobanteAsync(int intIdComprobante, EvvaRexEntities context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                try
                {
                    var cmd = @"update  Merlin_TiposDocumentos
                                    set IntIdComprobante = null
                                    where IntIdComprobante = @IntIdComprobante 

                                delete
                                    from Merlin_Comprobantes
                                    where IntIdComprobante = @IntIdComprobante ";
                    // The scalar result is not used. The call only runs the batch, and errors are
                    // recorded in the returned state.
                    await dpCx.ExecuteScalarAsync(cmd, new { IntIdComprobante = intIdComprobante });
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "EliminarComprobanteAsync()", ex);
                }
            }
            return estado;
        }

        public static async Task<List<Merlin_TiposDocumentos_TiposDeResoluciones>> GetTiposDeResolucionesAsync(int tipoResolucion, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory(context))
            {
                var cmd = @" select *
                                    from Merlin_TiposDocumentos_TiposDeResoluciones ";
                // An id of 0 returns every resolution kind.
                if (tipoResolucion != 0)
                    cmd += " where Id = @Id ";
                var tR = (await dpCx.QueryAsync<Merlin_TiposDocumentos_TiposDeResoluciones>(cmd, new { Id = tipoResolucion })).ToList();
                return tR;
            }
        }

        #endregion
    }
}
