/*
 * Manages document types, their billing resolutions and the accounting vouchers linked to them,
 * using Dapper queries against the Merlin_TiposDocumentos tables. Screens call ValidateTipoDoc,
 * ValidarResolucionFacturacion and ValidarComprobante, which pass a numbered rule set and a save
 * callback to VldFuncs.ValidateObject. The rules record problems on the object through
 * HandleError, and the callbacks insert or update only when no inconsistency remains. Obsolescence
 * checks and TextoResolucion write flags and formatted text back to the database as a side effect
 * of validation. A periodic check turns usage statistics from GetEstadistica into local
 * notifications about resolutions that are running out of numbers or nearing their expiry date.
 */
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using static EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;


namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Holds no state apart from ContadorDocsNuevos. The extension methods here attach creation and
    /// validation to Merlin_TiposDocumentos and resolution instances, so callers work on the
    /// objects they already hold.
    /// </summary>
    public static class TipoDocFuncs
    {
        /// <summary>
        /// Matches the prefix case-insensitively and ignores surrounding spaces on both sides, so "
        /// fv " finds a stored "FV". Returns the first matching row, or null when none matches.
        /// ValidarPrefijo relies on it for its duplicate check.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos> GetTipoDocByPrefijoAsync(string prefijo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select *  
                    from Merlin_TiposDocumentos 
                    where LOWER(ltrim(rtrim(StrPrefijoDocumento))) = LOWER(ltrim(rtrim(@Prefijo))) ";
                var existe = (await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new { Prefijo = prefijo })).FirstOrDefault();
                return existe;
            }
        }

        /// <summary>
        /// Returns null when no document type has that id.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos> GetTipoDocByIdAsync(int idDoc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var tipoDoc = await dpCx.Select<Merlin_TiposDocumentos>().Where(x => x.IntIdDocumento == idDoc).FirstOrDefaultAsync();
                return tipoDoc;
            }
        }

  

        /// <summary>
        /// Inserts the document type only when ValidarPrefijo left neither inconsistencies nor
        /// warnings. Otherwise nothing is written, and the caller reads the outcome from
        /// TieneInconsistencias and EstadoValidar. Only the prefix rule runs here, not the full
        /// rule set of GetValidationSet.
        /// </summary>
        public static async Task CrearTipoDocumento(this Merlin_TiposDocumentos tipoDocumento, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Also trims the prefix and fills IntIdEmpresa when it is 0, so the object is
                // already normalized before the insert.
                await tipoDocumento.ValidarPrefijo(dpCx);

                if (!tipoDocumento.TieneInconsistencias && !tipoDocumento.EstadoValidar.TieneAdvertencias)
                {
                    // Creation stamps and the company are set just before the insert. This
                    // replaces any IntIdEmpresa that the validation step filled with the value
                    // from the cached company info.
                    var infoE = await Cache.GetAsync<EvvaRex.Modelos.Shared.Printing.InfoEmpresa>("", context);
                    tipoDocumento.DatFechaCrea = DateTime.Now;
                    tipoDocumento.StrUsuarioCrea = context.UserName;
                    tipoDocumento.IntIdEmpresa = infoE.IntIdEmpresa;
                    // A null footer becomes an empty string, and the interface flag is forced off
                    // whatever the caller set.
                    tipoDocumento.StrPiePagina = tipoDocumento.StrPiePagina ?? String.Empty;
                    tipoDocumento.BitaplicaParaInterfase = false;

                    await context.InsertAsync(tipoDocumento);
                }
            }
        }



        /// <summary>
        /// Builds a document type whose numbering runs from 1 to 9999999 with nothing issued yet
        /// (current 0), then passes it to the extension overload above. If the prefix already
        /// exists, the stored row with that prefix is returned instead, so calling this twice with
        /// the same prefix yields the existing type rather than an error. For any other validation
        /// failure, the unsaved object is returned carrying its errors.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos> CrearTipoDocumento(string prefijo, string nombre, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {

                var tipoDoc = new Merlin_TiposDocumentos()
                {

                    IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx),
                    StrPrefijoDocumento = prefijo,
                    StrNombreDocumento = nombre,
                    NumConsecutivoInicial = 1,
                    NumConsecutivoActual = 0,
                    NumConsecutivoMaximo = 9999999,
                    BitaplicaParaInterfase = false,
                    StrUsuarioCrea = dpCx.UserName,
                    DatFechaCrea = DateTime.Now,
                    BitTmpIncluirEnInterfase = false,
                    BitRequiereResolucion = false
                };

                await CrearTipoDocumento(tipoDoc, dpCx);

                // Only the duplicate-prefix error triggers the lookup. If the lookup finds
                // nothing, the method returns null.
                if (tipoDoc.EstadoValidar.HasError(Errors.DOCUMENTO_PrefijoYaExiste))
                {
                    tipoDoc = await dpCx.Select<Merlin_TiposDocumentos>().Where(x => x.StrPrefijoDocumento == prefijo).FirstOrDefaultAsync();
                }

                return tipoDoc;
            }
        }
     
        /// <summary>
        /// Runs only the prefix rule on a throwaway object, so a screen can check a prefix without
        /// loading or saving a document type. The throwaway has IntIdDocumento 0, so any stored row
        /// with the same prefix counts as a duplicate. The returned EstadoProceso holds any prefix
        /// errors.
        /// </summary>
        public static async Task<EstadoProceso> ValidarPrefijoAsync(string prefijo, DapperContext context)
        {
            var tipoDoc = new Merlin_TiposDocumentos() { StrPrefijoDocumento = prefijo };
            using (var dpCx = Cx.Clone(context))
            {
                await tipoDoc.ValidarPrefijo(dpCx);
            }

            return tipoDoc.EstadoValidar;
        }

        /// <summary>
        /// Points the company parameter row of the given module at this document type. Only
        /// IntIdDocumento and the modification stamps are written, so the other columns of that row
        /// keep their stored values.
        /// </summary>
        public static async Task AsociarDocumentoAModuloAsync(Merlin_TiposDocumentos doc, Modules modulo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var param = await Funcs.GetParametroEmpresaxModuloAsync(modulo, ModoProcesamiento.Programatico, dpCx);
                param.IntIdDocumento = doc.IntIdDocumento;
                param.StrUsuariomodifica = dpCx.UserName;
                param.DatFechaModifica = DateTime.Now;
                await dpCx.UpdateAsync(param, param.GetMemberNames(q => new { q.IntIdDocumento, q.StrUsuariomodifica, q.DatFechaModifica }));
            }
        }

        /// <summary>
        /// Checks every active resolution linked to the document type, and each check may rewrite
        /// BitObsoleta and BitActiva in the database. The result is the value from the last
        /// resolution checked, or false when none is active.
        /// </summary>
        public static async Task<bool> IsResolucionObsoletaByDocAsync(Merlin_TiposDocumentos doc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The condition on res.BitActiva in the where clause drops rows where the left
                // joins found no resolution, so only linked, active resolutions come back.
                var cmd = @"select *  
    from Merlin_TiposDocumentos as doc 
        left outer join Merlin_TiposDocumentos_Resoluciones_x_Documento as resxdoc on doc.IntIdDocumento = resxdoc.IntIdDocumento 
        left outer join Merlin_TiposDocumentos_Resoluciones as res on resxdoc.IntIdResolucion = res.IntIdResolucion 
    where doc.IntIdDocumento = @IdDocumento 
        and res.BitActiva = 1 ";

                var res = await dpCx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IdDocumento = doc.IntIdDocumento });
                bool obsoleta = false;
                foreach (var r in res)
                {
                    obsoleta = await IsResolucionObsoletaByResAsync(r, dpCx, doc);
                }

                return obsoleta;
            }
        }

        /// <summary>
        /// Decides whether a resolution is obsolete, either by date or by exhausted numbering, and
        /// stores the verdict in BitObsoleta. When doc is given, only that document type is checked
        /// for numbering; otherwise every type linked to the resolution is checked. Errors are
        /// recorded on res, and the returned flag is read after ConciliarCampoObsoleta has synced
        /// it.
        /// </summary>
        public static async Task<bool> IsResolucionObsoletaByResAsync(Merlin_TiposDocumentos_Resoluciones res, DapperContext context, Merlin_TiposDocumentos doc = null)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Compares the expiry against the server clock rather than the local one. For
                // example, an expiry of yesterday on the server marks the resolution obsolete even
                // if the client clock lags.
                res.HandleError(res.DatFechaCaducidad < SrvFuncs.NowOnServer(dpCx), Errors.DOCUMENTOS_ResolucionObsoletaPorFecha);
                res.HandleError(await IsResolucionObsoletaByConsecutivo(), Errors.DOCUMENTOS_ResolucionObsoletaPorConsecutivo);

                await ConciliarCampoObsoleta();

                return res.BitObsoleta;

                // Example: with a final number of 5000 and a linked type whose
                // NumConsecutivoActual is 5000, the test 5000 >= 5000 counts the resolution as
                // used up; at 4999 it is still open.
                async Task<bool> IsResolucionObsoletaByConsecutivo()
                {
                    var cmd = @"select doc.* 
    from Merlin_TiposDocumentos as doc 
        left outer join Merlin_TiposDocumentos_Resoluciones_x_Documento as resxdoc on doc.IntIdDocumento = resxdoc.IntIdDocumento 
    where resxdoc.IntIdResolucion = @IdResolucion ";

                    // Wrapping a supplied doc in a one-item list lets the same loop serve both
                    // cases.
                    var docs = (doc == null) ?
                                await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new { IdResolucion = res.IntIdResolucion }) :
                                new List<Merlin_TiposDocumentos>() { doc };

                    foreach (var tmpDoc in docs)
                    {
                        res.HandleError(tmpDoc != null && tmpDoc.NumConsecutivoActual >= res.NumConsecutivoFinalResolucion, Errors.DOCUMENTOS_ResolucionObsoletaPorConsecutivo);
                        // Returns at the first document that exhausts the range, so later
                        // documents are not checked.
                        if (res.HasError(Errors.DOCUMENTOS_ResolucionObsoletaPorConsecutivo))
                            return true;
                    }

                    return false;
                }

                // Makes the stored flags agree with the errors found. An obsolete resolution is
                // marked obsolete and deactivated. A resolution that was flagged obsolete but now
                // passes only has BitObsoleta cleared, so it stays inactive. Nothing is written
                // when a passing resolution is already unflagged.
                async Task ConciliarCampoObsoleta()
                {
                    if (res.HasAnyOfThisErrors(Errors.DOCUMENTOS_ResolucionObsoletaPorFecha, Errors.DOCUMENTOS_ResolucionObsoletaPorConsecutivo))
                    {
                        res.BitObsoleta = true;
                        res.BitActiva = false;
                        await dpCx.UpdateAsync(res);
                    }
                    else
                    {
                        if (res.BitObsoleta)
                        {
                            res.BitObsoleta = false;
                            await dpCx.UpdateAsync(res);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Validates one document type against the GetValidationSet rules and saves it when the
        /// rules leave no inconsistencies. It returns at once while the object is already
        /// validating or the UI is refreshing it, so property changes raised by those steps do not
        /// start another round. fieldName is handed to VldFuncs.ValidateObject together with the
        /// rules, whose member lists name the fields each rule covers.
        /// </summary>
        public static async Task ValidateTipoDoc(this Merlin_TiposDocumentos tDoc, string fieldName, DapperContext context)
        {
            if (tDoc.Validando || tDoc.ActualizandoGui)
                return;

            using (var dpCx = Cx.Clone(context))
            {
                var vldSet = GetValidationSet();

                await VldFuncs.ValidateObject(
                    tDoc,
                    vldSet,
                    dpCx,
                    fieldName,
                    async () =>
                    {
                        // The save callback checks for inconsistencies again itself, so it never
                        // writes an object that failed validation, and it does the write in a
                        // separate context.
                        if (!tDoc.TieneInconsistencias)
                        {
                            using (var saveCx = Cx.Clone(context))
                            {
                                // An IntIdDocumento of 0 marks an unsaved type, which gets
                                // creation stamps and an insert. Any other id gets modification
                                // stamps and an update of the whole row.
                                if (tDoc.IntIdDocumento == 0)
                                {
                                    tDoc.StrUsuarioCrea = saveCx.UserName;
                                    tDoc.DatFechaCrea = DateTime.Now;
                                    await saveCx.InsertAsync(tDoc);
                                }
                                else
                                {
                                    tDoc.StrUsuarioModifica = saveCx.UserName;
                                    tDoc.DatFechamodifica = DateTime.Now;
                                    await saveCx.UpdateAsync(tDoc);
                                }
                            }
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Each rule carries a number and the member names it covers. The throwaway instance only
        /// serves to turn property expressions into names. Rules 5 and 6 use
        /// VldConstants.ValidateAlways instead of member names.
        /// </summary>
        private static List<ValidationItem<Merlin_TiposDocumentos>> GetValidationSet()
        {
            var tDoc = new Merlin_TiposDocumentos();
            return new List<ValidationItem<Merlin_TiposDocumentos>>()
        {
            new ValidationItem<Merlin_TiposDocumentos>(1, ValidarPrefijo, tDoc.GetMemberNames(g => new {g.StrPrefijoDocumento})),
            new ValidationItem<Merlin_TiposDocumentos>(2, ValidarNombre, tDoc.GetMemberNames(g => new {g.StrNombreDocumento})),
            new ValidationItem<Merlin_TiposDocumentos>(3, ValidarConsecutivoActual, tDoc.GetMemberNames(g => new {g.NumConsecutivoActual, g.NumConsecutivoInicial, g.NumConsecutivoMaximo})),
            new ValidationItem<Merlin_TiposDocumentos>(4, ValidarContabilidad, tDoc.GetMemberNames(g => new {g.BitaplicaParaInterfase, g.IntIdComprobante})),
            new ValidationItem<Merlin_TiposDocumentos>(5, RevisarTextoResolucion, new List<string>() {VldConstants.ValidateAlways}),
            new ValidationItem<Merlin_TiposDocumentos>(6, ValidarConsecutivoActualCambia, new List<string>() {VldConstants.ValidateAlways})
        };
        }

        /// <summary>
        /// Normalizes the prefix in place (null becomes empty, then it is trimmed) and fills
        /// IntIdEmpresa when it is 0, then records errors. The prefix must not be blank, must have
        /// 1 to 4 characters, may contain only ASCII letters, digits and underscore, and must not
        /// match another type's prefix ignoring case. Example: " ab_1 " becomes "ab_1" and passes
        /// if unused; "ABCDE" fails on length, and "A-B" fails on the character rule.
        /// </summary>
        private static async Task ValidarPrefijo(this Merlin_TiposDocumentos tipoDoc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                if (tipoDoc.IntIdEmpresa == 0)
                    tipoDoc.IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", context);

                tipoDoc.StrPrefijoDocumento = tipoDoc.StrPrefijoDocumento ?? string.Empty;
                tipoDoc.StrPrefijoDocumento = tipoDoc.StrPrefijoDocumento.Trim();
                int lenPrefijo = tipoDoc.StrPrefijoDocumento.Trim().Length;
                // The lookup runs after trimming. An existing row with the same IntIdDocumento is
                // this document itself and is not counted as a duplicate.
                Merlin_TiposDocumentos existe = await GetTipoDocByPrefijoAsync(tipoDoc.StrPrefijoDocumento, dpCx);

                // A blank prefix trips both this rule and the length rule below, both with
                // DOCUMENTO_TamPrefijo.
                tipoDoc.HandleError(tipoDoc.StrPrefijoDocumento.IsNullOrEmptyOrWhiteSpace(), Errors.DOCUMENTO_TamPrefijo);
                tipoDoc.HandleError(existe != null && existe.IntIdDocumento != tipoDoc.IntIdDocumento, Errors.DOCUMENTO_PrefijoYaExiste);
                tipoDoc.HandleError(lenPrefijo < 1 || lenPrefijo > 4, Errors.DOCUMENTO_TamPrefijo);
                // The pattern also accepts an empty string, so blank prefixes are caught by the
                // two earlier rules instead.
                tipoDoc.HandleError(!Regex.IsMatch(tipoDoc.StrPrefijoDocumento, "^[a-zA-Z0-9_]*$"), Errors.DOCUMENTO_PrefijoNoCumple);
            }
        }

        /// <summary>
        /// Only requires a name that is not null, empty or whitespace.
        /// </summary>
        private static void ValidarNombre(Merlin_TiposDocumentos tdoc, DapperContext context)
        {
            tdoc.HandleError(tdoc.StrNombreDocumento.IsNullOrEmptyOrWhiteSpace(), Errors.DOCUMENTO_SinNombre);
        }

        /// <summary>
        /// A type sent to the accounting interface needs a voucher, so BitaplicaParaInterfase true
        /// with IntIdComprobante null or 0 is an error. With the flag off, the voucher is optional.
        /// </summary>
        private static void ValidarContabilidad(Merlin_TiposDocumentos tDoc, DapperContext context)
        {
            tDoc.HandleError(tDoc.BitaplicaParaInterfase && tDoc.IntIdComprobante.IsZeroOrNull(), Errors.DOCUMENTO_HabilitadoParaContabilizarSinComprobante);
        }

        /// <summary>
        /// Detects a change to the stored current consecutive since the object was loaded. Only
        /// saved types are checked, and an UltimoConsecutivoAlConsultar of 0 skips the comparison.
        /// Example: loaded at 120 while the database now holds 125 gives
        /// DOCUMENTOS_ConscutivoActualCambia.
        /// </summary>
        private static async Task ValidarConsecutivoActualCambia(Merlin_TiposDocumentos tipoDoc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                if (tipoDoc.IntIdDocumento != 0)
                {
                    var consecutivo = await dpCx.Select<Merlin_TiposDocumentos>(s => s.NumConsecutivoActual).Where(x => x.IntIdDocumento == tipoDoc.IntIdDocumento).FirstOrDefaultAsync<decimal>();

                    tipoDoc.HandleError((tipoDoc.UltimoConsecutivoAlConsultar != 0 && tipoDoc.UltimoConsecutivoAlConsultar != consecutivo), Errors.DOCUMENTOS_ConscutivoActualCambia);
                }
            }
        }

        /// <summary>
        /// Range rules for the numbering. The current number may sit one below the initial number
        /// (nothing issued yet) and up to the maximum; the initial number must be positive; the
        /// maximum must be above the initial. Example: initial 1, current 0 and maximum 9999999
        /// pass, while initial 5 with current 3 fails because 3 &lt; 4. The rules run only when
        /// ValidarConsecutivoActualisNecesario allows it.
        /// </summary>
        private static async Task ValidarConsecutivoActual(this Merlin_TiposDocumentos tipoDoc, DapperContext context)
        {
            if (await ValidarConsecutivoActualisNecesario())
            {
                tipoDoc.HandleError(
                        (tipoDoc.NumConsecutivoActual < tipoDoc.NumConsecutivoInicial - 1) || (tipoDoc.NumConsecutivoActual > tipoDoc.NumConsecutivoMaximo),
                        Errors.DOCUMENTO_ConsecutivoActualErroneo
                    );

                tipoDoc.HandleError((tipoDoc.NumConsecutivoInicial <= 0), Errors.DOCUMENTO_ConsecutivoInicial);
                tipoDoc.HandleError(tipoDoc.NumConsecutivoMaximo <= 0 || tipoDoc.NumConsecutivoMaximo <= tipoDoc.NumConsecutivoInicial, Errors.DOCUMENTO_ConsecutivoFinal);
            }


            // New types and unmodified types are validated directly. A modified saved type needs
            // an authorization for TiposDocCambiarConsecutivo. When it is granted, the ticket is
            // closed and the rules run; when it is denied, the rules are skipped and the request
            // stays on tipoDoc.AuthorizeRequest.
            async Task<bool> ValidarConsecutivoActualisNecesario()
            {
                if (tipoDoc.IntIdDocumento == 0)
                    return true;

                if (!tipoDoc.Modificado)
                    return true;

                // Builds the activity log entry that describes the change; it is passed with the
                // authorization request on the next line.
                var logDetail = AuthorizeRequestExtensions.GetActivitiesLog<Merlin_TiposDocumentos, int>(MySettings.UserInfo, Modelos.Shared.Security.SecurityFlags.TiposDocCambiarConsecutivo, tipoDoc, 0);


                tipoDoc.AuthorizeRequest = await Seguridad.SeguFuncs.GetAuthorizeRequestAsync(Modelos.Shared.Security.SecurityFlags.TiposDocCambiarConsecutivo, tipoDoc.MyGuid, tipoDoc.IntIdDocumento, logDetail, context);
                if (tipoDoc.AuthorizeRequest.IsAllowed())
                {
                    await Seguridad.SeguFuncs.CloseTicketAsync(tipoDoc.AuthorizeRequest, context);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Regenerates the resolution text when the document carries a saved resolution.
        /// TextoResolucion also writes that text to the database.
        /// </summary>
        private static async Task RevisarTextoResolucion(Merlin_TiposDocumentos doc, DapperContext context)
        {
            if (doc.Merlin_TiposDocumentos_Resoluciones != null && doc.Merlin_TiposDocumentos_Resoluciones.IntIdResolucion != 0)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    await TextoResolucion(doc.Merlin_TiposDocumentos_Resoluciones, doc.StrPrefijoDocumento, dpCx);
                }
            }
        }

        /// <summary>
        /// Fills the related data a document type screen needs: its resolution links with their
        /// resolutions, and the associated voucher, module and print format. Does nothing for a
        /// null document.
        /// </summary>
        public static async Task SetResolucionesComprobanteAsync(this Merlin_TiposDocumentos doc, DapperContext context)
        {
            if (doc == null)
                return;

            using(var dpCx = Cx.Clone(context))
            {
                // The links are replaced by a fresh ObservableCollection, dropping whatever the
                // object held before.
                doc.Merlin_TiposDocumentos_Resoluciones_x_Documento = new ObservableCollection<Merlin_TiposDocumentos_Resoluciones_x_Documento>
                    (await ObtenerResolucionesPorTipoDocumentoAsync());

                await AgregarComprobanteAsociado();

                await AgregarModuloAsociado();
                await AgregarFormatoAsociado();

                async Task<List<Merlin_TiposDocumentos_Resoluciones_x_Documento>> ObtenerResolucionesPorTipoDocumentoAsync()
                {
                    // The constant _SplitPoint_ column marks where the link columns end and the
                    // resolution columns begin, so the multi-type query can split each row into
                    // the two objects.
                    var cmd = @"select 
    resxdoc.* ,'_SplitPoint_' as _SplitPoint_, 
    res.* 
    from Merlin_TiposDocumentos as tdc 
        left outer join Merlin_TiposDocumentos_Resoluciones_x_Documento as resxdoc on tdc.IntIdDocumento = resxdoc.IntIdDocumento 
        left outer join Merlin_TiposDocumentos_Resoluciones as res on res.IntIdResolucion = resxdoc.IntIdResolucion 
    where tdc.IntIdDocumento = @IdTipoDoc ";

                    // The order of the types must match the column order of the select: link
                    // first, resolution second.
                    var tipos = new[] { typeof(Merlin_TiposDocumentos_Resoluciones_x_Documento), typeof(Merlin_TiposDocumentos_Resoluciones) };

                    var list = (await dpCx.QueryAsync<Merlin_TiposDocumentos_Resoluciones_x_Documento>(
                        cmd,
                        tipos,
                        obs =>
                        {
                            var resxDoc = (Merlin_TiposDocumentos_Resoluciones_x_Documento)obs[0];
                            resxDoc.Merlin_TiposDocumentos_Resoluciones = (Merlin_TiposDocumentos_Resoluciones)obs[1];
                            return resxDoc;
                        },
                        new { IdTipoDoc = doc.IntIdDocumento },
                        null,
                        true,
                        "_SplitPoint_")).ToList();

                    // Iterates over a copy because removing items from the list being enumerated
                    // would throw. Rows whose link carries IntIdDocumento 0 are removed; the left
                    // joins produce such a row for a document type with no linked resolution.
                    foreach (var item in list.ToList())
                    {
                        if (item.IntIdDocumento == 0)
                            list.Remove(item);
                    }

                    return list;
                }

                // Loads the voucher only when an id is set; otherwise Merlin_Comprobantes keeps
                // whatever it held.
                async Task AgregarComprobanteAsociado()
                {
                    var id = doc.IntIdComprobante;
                    if (!id.IsZeroOrNull())
                    {
                        doc.Merlin_Comprobantes = await dpCx.Select<Merlin_Comprobantes>().Where(x => x.IntIdComprobante == id).FirstOrDefaultAsync();
                    }
                }

                // Builds the module search result from the cached module, or an "N/A" entry with
                // no key when the type has no module.
                async Task AgregarModuloAsociado()
                {
                    if (doc.IntIdmodulo != null)
                    {
                        var modulo = await Cache.GetAsync<Merlin_Modulos>(doc.IntIdmodulo.Value, dpCx);
                        doc.ModuloSeleccionado = new SearchResults()
                        {
                            Key = modulo.IntIdModulo,
                            DisplayField = modulo.StrDescripcion
                        };
                    }
                    else
                        doc.ModuloSeleccionado = new SearchResults()
                        {
                            DisplayField = "N/A"
                        };
                }

                // A blank format sets FormatoSeleccionado to "N/A".
                async Task AgregarFormatoAsociado()
                {
                    if (doc.StrIdFormatoImpresion.IsNullOrEmptyOrWhiteSpace())
                    {
                        doc.FormatoSeleccionado = new SearchResults()
                        {
                            DisplayField = "N/A"
                        };
                    }
                    else
                    {
                        // A non-blank id is resolved through SearchFuncs.GetFileById.
                        doc.FormatoSeleccionado = await SearchFuncs.GetFileById(doc.StrIdFormatoImpresion, dpCx);
                    }
                }
            }
        }
        #region Nuevo codigo resoluciones
        /// <summary>
        /// Validates a resolution in the context of its document type and, when no inconsistencies
        /// remain, saves it and then calls asyncCallBackFunc with the saved resolution. A new
        /// resolution (IntIdResolucion 0) is inserted and linked to the document type through a new
        /// row in Merlin_TiposDocumentos_Resoluciones_x_Documento. An existing one is only updated,
        /// and its links are left untouched.
        /// </summary>
        public static async Task ValidarResolucionFacturacion(Merlin_TiposDocumentos doc, Merlin_TiposDocumentos_Resoluciones resol, string fieldName, Func<Merlin_TiposDocumentos_Resoluciones, Task> asyncCallBackFunc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var vldSet = GetResolucionValidationSet();

                await VldFuncs.ValidateObject(
                    doc,
                    resol,
                    vldSet,
                    fieldName,
                    dpCx,
                    async () =>
                    {
                        using (var saveCx = Cx.Clone(context))
                        {
                            if (!resol.TieneInconsistencias)
                            {

                                // The link row reads resol.IntIdResolucion after the insert, so it
                                // depends on InsertAsync filling the new id into the object.
                                if (resol.IntIdResolucion == 0)
                                {
                                    await saveCx.InsertAsync(resol);
                                    var newRel = new Merlin_TiposDocumentos_Resoluciones_x_Documento()
                                    {
                                        IntIdResolucion = resol.IntIdResolucion,
                                        IntIdDocumento = doc.IntIdDocumento,
                                        IntIdEmpresa = doc.IntIdEmpresa
                                    };

                                    await saveCx.InsertAsync(newRel);
                                }
                                else
                                    await saveCx.UpdateAsync(resol);

                                if (asyncCallBackFunc != null)
                                {
                                    await asyncCallBackFunc(resol);
                                }
                            }
                        }
                    }
                );
            }

        }

        #endregion

        /// <summary>
        /// Defines six numbered rules. Rules 1 and 5 use ValidateAlways, rule 6 uses ValidateAll,
        /// and the others are tied to the fields they check.
        /// </summary>
        private static List<ValidationItem<Merlin_TiposDocumentos, Merlin_TiposDocumentos_Resoluciones>> GetResolucionValidationSet()
        {
            var resol = new Merlin_TiposDocumentos_Resoluciones();

            return new List<ValidationItem<Merlin_TiposDocumentos, Merlin_TiposDocumentos_Resoluciones>>()
            {
                new ValidationItem<Merlin_TiposDocumentos, Merlin_TiposDocumentos_Resoluciones>(1, ValidarTipoResolucion, resol.GetMemberNames(g => new { ValidateAlways = VldConstants.ValidateAlways })),
                new ValidationItem<Merlin_TiposDocumentos, Merlin_TiposDocumentos_Resoluciones>(2, ValidarCodigoAutorizacion, resol.GetMemberNames(g => new { g.StrCodigoAutorizacion})),
                new ValidationItem<Merlin_TiposDocumentos, Merlin_TiposDocumentos_Resoluciones>(3, ValidarFechas, resol.GetMemberNames(g => new { g.DatFechaCaducidad, g.DatFechaResolucion})),
                new ValidationItem<Merlin_TiposDocumentos, Merlin_TiposDocumentos_Resoluciones>(4, ValidarConsecutivosRes, resol.GetMemberNames(g => new { g.NumConsecutivoInicialResolucion, g.NumConsecutivoFinalResolucion})),
                new ValidationItem<Merlin_TiposDocumentos, Merlin_TiposDocumentos_Resoluciones>(5, ValidarObsoleta, resol.GetMemberNames(g => new { ValidateAlways = VldConstants.ValidateAlways })),
                new ValidationItem<Merlin_TiposDocumentos, Merlin_TiposDocumentos_Resoluciones>(6, ValidarTextoResolucion, resol.GetMemberNames(g => new { ValidateAll = VldConstants.ValidateAll })),
            };
        }
        /// <summary>
        /// Only saved resolutions with a known document type get their text regenerated, since
        /// TextoResolucion needs the prefix and updates an existing row.
        /// </summary>
        private static async Task ValidarTextoResolucion(Merlin_TiposDocumentos doc, Merlin_TiposDocumentos_Resoluciones res, DapperContext context)
        {
            if (res.IntIdResolucion > 0)
            {
                using(var dpCx = Cx.Clone(context))
                {
                    if(doc != null)
                    {
                        await TextoResolucion(res, doc.StrPrefijoDocumento, context);
                    }
                }
            }
        }
        /// <summary>
        /// Requires a resolution type that is found in the cache. For the electronic invoicing and
        /// electronic equivalent document types, it also requires a non-blank ClaveTecnica.
        /// </summary>
        public static async Task ValidarTipoResolucion(Merlin_TiposDocumentos doc, Merlin_TiposDocumentos_Resoluciones res, DapperContext context)
        {
            var tipoRes = await CacheInfo.Cache.GetAsync<Merlin_TiposDocumentos_TiposDeResoluciones>(res.TipoResolucion, context);

            res.HandleError(tipoRes == null, Errors.DOCUMENTO_TipoDeResolucionRequerido);

            res.HandleError(
                tipoRes != null && (tipoRes.Id == (int)TipoResolucionFacturacion.FacturacionElectronica || tipoRes.Id == (int)TipoResolucionFacturacion.DocumentoEquivalenteElectronico)
                && res.ClaveTecnica.IsNullOrEmptyOrWhiteSpace(),
                Errors.FACE_LlaveTecnicaResolucionNecesaria);

        }
        /// <summary>
        /// The code must be non-blank, must match the pattern stored in the parameter
        /// FACE_RegexpValidarAutorizacionFacDian, and must not repeat another resolution linked to
        /// the same document type.
        /// </summary>
        private static async Task ValidarCodigoAutorizacion(Merlin_TiposDocumentos doc, Merlin_TiposDocumentos_Resoluciones res, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var patern = await CacheInfo.Cache.GetParmAsync<string>("FACE_RegexpValidarAutorizacionFacDian", dpCx);

                res.HandleError(res.StrCodigoAutorizacion.IsNullOrEmptyOrWhiteSpace(), Errors.DOCUMENTOS_CodigoDeresolucionNecesario);
                // A null code is tested as a single space so the regex call gets a string; the
                // blank case is already reported by the rule above.
                res.HandleError(!Regex.IsMatch(res.StrCodigoAutorizacion ?? " ", patern), Errors.DOCUMENTOS_CodigoDeresolucionNoEsValido);

                await ValidarDuplicidad();

                async Task ValidarDuplicidad()
                {
                    // When doc.IntIdDocumento is 0, GetResolucionesFactByDocAsync adds no filter,
                    // so a new document type is compared against resolutions linked to every type.
                    var resoluciones = await GetResolucionesFactByDocAsync(doc.IntIdDocumento, dpCx);

                    // Stored codes are trimmed, while the current code is compared as it is. A
                    // match with the same IntIdResolucion is the resolution itself and is not an
                    // error.
                    var existe = resoluciones.Where(x => x.StrCodigoAutorizacion.Trim() == res.StrCodigoAutorizacion).FirstOrDefault();

                    res.HandleError(res != null && existe != null && res.IntIdResolucion != existe.IntIdResolucion, Errors.DOCUMENTOS_ResolucionYaExiste, new object[] { res?.StrCodigoAutorizacion, existe?.IntIdResolucion }, default(TipoInconsistencia), null, true);
                }
            }
        }

        /// <summary>
        /// The expiry must be strictly after the resolution date; equal values fail.
        /// </summary>
        private static void ValidarFechas(Merlin_TiposDocumentos doc, Merlin_TiposDocumentos_Resoluciones res, DapperContext context)
        {
            res.HandleError(res.DatFechaCaducidad <= res.DatFechaResolucion, Errors.DOCUMENTOS_FechaVenceResolucionDebeSerMayor);
        }

        /// <summary>
        /// The final number must be non-zero and, when an initial number is set, above it. Example:
        /// initial 0 and final 100 pass, initial 100 and final 100 fail, and any range with final 0
        /// fails.
        /// </summary>
        private static void ValidarConsecutivosRes(Merlin_TiposDocumentos doc, Merlin_TiposDocumentos_Resoluciones res, DapperContext context)
        {
            res.HandleError((res.NumConsecutivoFinalResolucion <= res.NumConsecutivoInicialResolucion && res.NumConsecutivoInicialResolucion != 0) || res.NumConsecutivoFinalResolucion == 0, Errors.DOCUMENTOS_ConsecutivoFinalResolucionDebeSerMayor);
        }

        /// <summary>
        /// Only saved resolutions are checked, and the check may write BitObsoleta and BitActiva to
        /// the database during validation.
        /// </summary>
        private static async Task ValidarObsoleta(Merlin_TiposDocumentos doc, Merlin_TiposDocumentos_Resoluciones res, DapperContext context)
        {
            if (res.IntIdResolucion != 0)
            {
                await IsResolucionObsoletaByResAsync(res, context);
            }
        }

        /// <summary>
        /// Validates a voucher with GetVldSetComprobantes. When no inconsistencies remain, it
        /// inserts the voucher (id 0) or updates it, then calls asyncCallbackFunc with it.
        /// </summary>
        public static async Task ValidarComprobante(Merlin_Comprobantes comprobante, string fieldName, Func<Merlin_Comprobantes, Task> asyncCallbackFunc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var vldSet = GetVldSetComprobantes();

                await VldFuncs.ValidateObject(
                    comprobante,
                    vldSet,
                    dpCx,
                    fieldName,
                    async () =>
                    {
                        if (!comprobante.TieneInconsistencias)
                        {
                            if (comprobante.IntIdComprobante == 0)
                                await dpCx.InsertAsync(comprobante);
                            else
                                await dpCx.UpdateAsync(comprobante);

                            if (asyncCallbackFunc != null)
                            {
                                await asyncCallbackFunc(comprobante);
                            }
                        }
                    }
                );
            }
        }

        private static List<ValidationItem<Merlin_Comprobantes>> GetVldSetComprobantes()
        {
            var comp = new Merlin_Comprobantes();

            return new List<ValidationItem<Merlin_Comprobantes>>()
            {
                new ValidationItem<Merlin_Comprobantes>(1, ValidarCodigoComprobante, comp.GetMemberNames(g => new { g.StrCodigo })),
                new ValidationItem<Merlin_Comprobantes>(2, ValidarDescripcion, comp.GetMemberNames(g => new { g.StrDescripcion }))
            };
        }

        /// <summary>
        /// The duplicate check ignores case and surrounding spaces, as GetTipoDocByPrefijoAsync
        /// does for prefixes. The voucher's own row does not count as a duplicate.
        /// </summary>
        private static async Task ValidarCodigoComprobante(Merlin_Comprobantes comp, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select * 
    from Merlin_Comprobantes 
    where LTRIM(rtrim(lower(StrCodigo))) = LTRIM(rtrim(lower(@StrCodigo))) ";

                var tmpComp = (await dpCx.QueryAsync<Merlin_Comprobantes>(cmd, new { comp.StrCodigo })).FirstOrDefault();

                comp.HandleError(comp.StrCodigo.IsNullOrEmptyOrWhiteSpace(), Errors.DOCUMENTO_CodigoRequerido);
                comp.HandleError(tmpComp != null && tmpComp.IntIdComprobante != comp.IntIdComprobante, Errors.DOCUMENTO_ComprobanteYaExiste);
            }
        }

        private static void ValidarDescripcion(Merlin_Comprobantes comp, DapperContext context)
        {
            comp.HandleError(comp.StrDescripcion.IsNullOrEmptyOrWhiteSpace(), Errors.DOCUMENTO_DescripcionComprobanteRequerida);
        }

        /// <summary>
        /// Deletes a resolution and its document links inside a transaction, and refuses when any
        /// billing movement references it. With preview true nothing is deleted; the call only
        /// reports through res.EstadoValidar whether deletion would be allowed. Returns res.IsValid
        /// after the checks.
        /// </summary>
        public static async Task<bool> EliminarResolucionAsync(Merlin_TiposDocumentos_Resoluciones res, bool preview, DapperContext context)
        {
            var idResolucion = res.IntIdResolucion;
            using (var dpCx = Cx.Clone(context))
            {
                dpCx.BeginTransaction();
                try
                {
                    var cmd = @"select count(*) as CantidadDocumentos 
    from Merlin_MovimientoDocumentosFacturacion_Enc 
    where IntIdResolucion = @IntIdResolucion ";

                    // count(*) returns exactly one row, so First always finds a value; 0 means no
                    // movement uses the resolution.
                    decimal cantidad = (await dpCx.QueryAsync<decimal>(cmd, new { IntIdResolucion = idResolucion })).First();

                    res.HandleError(cantidad > 0, Errors.DOCUMENTOS_ResolucionConMovimiento);

                    if (preview)
                    {
                        res.HandleError(!res.IsValid, Errors.DOCUMENTOS_ResolucionEliminar, null, TipoInconsistencia.Info);
                    }
                    else
                    {
                        if (res.IsValid)
                        {
                            try
                            {
                                // Link rows are deleted first, then the resolution, in one batch
                                // inside the transaction, so a failure rolls back both.
                                cmd = @"delete from Merlin_TiposDocumentos_Resoluciones_x_Documento 
    where IntIdResolucion = @IntIdResolucion
delete from Merlin_TiposDocumentos_Resoluciones 
    where IntIdResolucion = @IntIdResolucion ";

                                await dpCx.ExecuteAsync(cmd, new { IntIdResolucion = idResolucion });
                                dpCx.Commit();
                            }
                            catch (Exception ex)
                            {
                                // Errors are recorded on the resolution's state instead of being
                                // thrown, and the transaction is rolled back.
                                res.EstadoValidar.AddInconsistencia("", "DocumentsRepository.EliminarTipoDocumentoAsync()", ex);
                                dpCx.Rollback();
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    res.EstadoValidar.AddInconsistencia("", "", ex);
                    dpCx.Rollback();
                }

                return res.IsValid;
            }
        }

        /// <summary>
        /// An id of 0 returns every voucher; any other id returns at most one.
        /// </summary>
        public static async Task<List<Merlin_Comprobantes>> GetComprobantesAsync(int idComprobante, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select IntIdComprobante , StrCodigo , StrDescripcion , StrCodigo2 
    from Merlin_Comprobantes ";
                if (idComprobante != 0)
                    cmd += " where IntIdComprobante = @IntIdComprobante ";

                var res = (await dpCx.QueryAsync<Merlin_Comprobantes>(cmd, new { IntIdComprobante = idComprobante })).ToList();

                return res;
            }
        }

        /// <summary>
        /// Lists the vouchers available to the given document type: those no type uses, plus the
        /// one this type already has. The is-not-null filter matters because NOT IN against a list
        /// that contains NULL matches no row in SQL. Distinct collapses any repeated rows from the
        /// union.
        /// </summary>
        public static async Task<List<Merlin_Comprobantes>> GetComprobantesDisponiblesAsync(int idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select distinct * 
    from 
        ( 
            select * from Merlin_Comprobantes where IntIdComprobante not in (select distinct IntIdComprobante from Merlin_TiposDocumentos where IntIdComprobante is not null ) 
            union all 
            select * from Merlin_Comprobantes where IntIdComprobante in(select IntidComprobante from Merlin_TiposDocumentos where IntIdDocumento = @IntIdDocumento ) 
        ) as t ";

                return (await dpCx.QueryAsync<Merlin_Comprobantes>(cmd, new { IntIdDocumento = idDocumento })).ToList();
            }
        }

        /// <summary>
        /// Detaches the voucher from every document type, then deletes it. Any exception ends up in
        /// the returned EstadoProceso instead of being thrown.
        /// </summary>
        public static async Task<EstadoProceso> EliminarComprobanteAsync(int intIdComprobante, DapperContext context)
        {
            var estado = new EstadoProceso();
            using(var dpCx = Cx.Clone(context))
            {
                try
                {
                    var cmd = @"update  Merlin_TiposDocumentos 
    set IntIdComprobante = null
    where IntIdComprobante = @IntIdComprobante
delete
    from Merlin_Comprobantes
    where IntIdComprobante = @IntIdComprobante ";
                    await dpCx.ExecuteAsync(cmd, new { IntIdComprobante = intIdComprobante });
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "EliminarComprobanteAsync()", ex);
                }
            }
            return estado;
        }

        /// <summary>
        /// Moves the voucher to this document type. It is first cleared from whatever type held it,
        /// so after the call only tDoc points at it.
        /// </summary>
        public static async Task AsignarComprobanteADocumento(Merlin_TiposDocumentos tDoc, Merlin_Comprobantes comp, DapperContext context)
        {
            using(var dpCx = Cx.Clone(context))
            {
                var cmd = @"update Merlin_TiposDocumentos set IntIdComprobante = null where IntIdComprobante = @IntIdComprobante
update Merlin_TiposDocumentos set IntIdComprobante = @IntIdComprobante where IntIdDocumento = @IntidDocumento
";
                await dpCx.ExecuteAsync(cmd, new { comp.IntIdComprobante, tDoc.IntIdDocumento });
            }
        }

        /// <summary>
        /// Lists resolutions through their document links. An id of 0 or below drops the filter and
        /// returns resolutions linked to any type, one row per link.
        /// </summary>
        public static async Task<List<Merlin_TiposDocumentos_Resoluciones>> GetResolucionesFactByDocAsync(int idTipoDoc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"SELECT  R.IntIdResolucion, R.StrCodigoAutorizacion, R.StrResolucion, R.DatFechaResolucion, R.NumConsecutivoInicialResolucion, 
    R.NumConsecutivoFinalResolucion, R.BitActiva, R.BitObsoleta, R.DatFechaCaducidad , R.TextoResolucion FROM Merlin_TiposDocumentos_Resoluciones AS R INNER JOIN 
    Merlin_TiposDocumentos_Resoluciones_x_Documento AS Rd ON R.IntIdResolucion = Rd.IntIdResolucion ";

                if (idTipoDoc > 0)
                    cmd += "WHERE Rd.IntIdDocumento = @IntIdDocumento ";

                var res = (await dpCx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IntIdDocumento = idTipoDoc })).ToList();

                return res;
            }
        }

        /// <summary>
        /// Takes the five characters starting at index 3 and strips their leading zeros. Example:
        /// an id whose characters 3 to 7 are "000FV" gives "FV". The id must be at least 8
        /// characters long, or Substring throws.
        /// </summary>
        public static string GetPrefijoDocFromId(string id)
        {
            var pref = id.Substring(3,5).TrimStart('0');

            return pref;
        }

        /// <summary>
        /// Usage summary for one document type, built in NotificarConsecutivosPorAgotar. Cantidad
        /// sums the generated documents, Desde is the earliest date, and MaxId is the highest
        /// movement id, which is used to look up the current numbering.
        /// </summary>
        private class Resumen
        {
            public int Key { get; set; }
            public double Cantidad { get; set; }
            public DateTime Desde { get; set; }
            public decimal MaxId { get; set; }
        }

        /// <summary>
        /// 0 returns all resolution types; another value returns at most one.
        /// </summary>
        public static async Task<List<Merlin_TiposDocumentos_TiposDeResoluciones>> GetTiposDeResolucionesAsync(int tipoResolucion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @" select *    from Merlin_TiposDocumentos_TiposDeResoluciones ";

                if (tipoResolucion != 0)
                    cmd += " where Id = @Id ";

                var tR = (await dpCx.QueryAsync<Merlin_TiposDocumentos_TiposDeResoluciones>(cmd, new { Id = tipoResolucion })).ToList();

                return tR;
            }
        }

        /// <summary>
        /// Template for a new resolution: inactive, not obsolete, dated now and expiring two years
        /// later, with placeholder code and text for the user to replace. IntIdResolucion 0 makes a
        /// later save insert it.
        /// </summary>
        public static Merlin_TiposDocumentos_Resoluciones GetNewRes()
        {
            return new Merlin_TiposDocumentos_Resoluciones()
            {
                BitActiva = false,
                BitObsoleta = false,
                IntIdResolucion = 0,
                DatFechaResolucion = DateTime.Now,
                DatFechaCaducidad = DateTime.Now.AddYears(2),
                StrCodigoAutorizacion = "NuevaResolucion",
                StrResolucion = "Escribe el codigo de la resolucion las fechas y nosotros nos encargamos del resto"
            };
        }

        /// <summary>
        /// A static counter shared by all callers in the process. It numbers new document names and
        /// starts again from zero when the process restarts.
        /// </summary>
        private static int ContadorDocsNuevos { get; set; }
        /// <summary>
        /// Creates an unsaved document type named "Documento nuevo (n)", where n grows with each
        /// call; the third call gives "Documento nuevo (3)". The creation date comes from the
        /// server clock.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos> GetNewTipoDocumento(DapperContext context)
        {
            ContadorDocsNuevos++;
            var tipoDoc = new Merlin_TiposDocumentos()
            {
                StrNombreDocumento = $"{"Documento nuevo"} ({ContadorDocsNuevos})",
                StrPiePagina = string.Empty,
                DatFechaCrea = SrvFuncs.NowOnServer(context),
                StrUsuarioCrea = context.UserName,
                IntIdEmpresa = await CacheInfo.Cache.GetParmAsync<int>("IntIdEmpresa", context),
             };
             return tipoDoc;
        }

        /// <summary>
        /// Runs two checks over usage statistics: document types whose active resolution will run
        /// out of numbers in under 10 days, and active resolutions that expire in under 10 days.
        /// Outside test mode, each hit creates or refreshes a local notification and each miss
        /// removes an old one. In test mode the results go to ProximoAgotarConsecutivos and
        /// ProximoVencerFecha on the model instead, and FechaActual is used as today.
        /// </summary>
        public static async Task RevisarResolucionesProximasAVencer(EstadisticasUsoDocumentosModel estadisticasUsoModel, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                await NotificarConsecutivosPorAgotar();
                await NotifyResolucionesPorVencer();

                async Task NotificarConsecutivosPorAgotar()
                {
                    // Statistics rows are grouped per document type, since one type may have rows
                    // for several modules or resolutions.
                    var resumenDisponibles = estadisticasUsoModel.EstadisiticasUso.GroupBy(g => g.IntIdDocumento).Select(s => new Resumen
                    {
                        Key = s.Key,
                        Cantidad = s.Sum(r => r.DocumentosGenerados),
                        Desde = s.Min(r => r.Desde),
                        MaxId = s.Max(r => r.MaxId)
                    });

                    foreach (var doc in resumenDisponibles)
                    {
                        var fechaActual = estadisticasUsoModel.TestMode ? estadisticasUsoModel.FechaActual : DateTime.Now;
                        var disponibles = await GetConsecutivosDisponibles(doc.MaxId);

                        // Divides the daily rate into the remaining numbers. Example: 300
                        // documents since a Desde that DaysBetweenDates puts 30 days back gives 10
                        // per day; with 95 numbers left, 95 / 10 = 9.5 days, which is below 10, so
                        // the warning fires.
                        var promedio = doc.Cantidad / doc.Desde.DaysBetweenDates(fechaActual);
                        var dias = disponibles.Disponibles / promedio;
                        // The notification code is tied to the document name, so each run updates
                        // the same notification and can find it later to delete it.
                        string codigoNotificacion = "ConsecutivosResolucion_" + disponibles.StrNombreDocumento.ToPropper().Trim();

                        // Only active resolutions trigger the warning; inactive ones go to the
                        // branch that removes an existing notification.
                        if (disponibles.BitActiva && dias < 10)
                        {
                            if (estadisticasUsoModel.TestMode)
                                estadisticasUsoModel.ProximoAgotarConsecutivos = true;
                            else
                                await Notifications.LocalNotificationFuncs.SaveChangesAsync(Notifications.LocalNotificationFuncs.Get(Notification.Información, codigoNotificacion, dpCx)
                                                            .NewTitle("URGENTE!! Resolución por vencer!!")
                                                            .ChangeDescriptionTo($"Te quedan {dias.ToString("G2")} días de {disponibles.StrNombreDocumento} aprox.")
                                                            .AddNewLineToDescription("URGENTE!! Resolución por vencer!!")
                                                            .AddManualCloseCommand()
                                                            , null);
                        }
                        else
                        {
                            if (estadisticasUsoModel.TestMode)
                                estadisticasUsoModel.ProximoAgotarConsecutivos = false;
                            else
                            {
                                if (await Notifications.LocalNotificationFuncs.Exists(Notification.Información, codigoNotificacion, dpCx) == true)
                                {
                                    await Notifications.LocalNotificationFuncs.SaveChangesAsync(Notifications.LocalNotificationFuncs.Get(Notification.Información, codigoNotificacion, dpCx)
                                        .MarkToDelete(), null);
                                }
                            }
                        }
                    }
                }

                // Reads the numbering state of the resolution used by the latest movement (MaxId).
                // Available numbers are the final number minus (current + 1), so final 1000 and
                // current 949 leave 50. In test mode the value comes from the model, and its
                // Disponibles is not recomputed.
                async Task<ConsecutivosDisponibles> GetConsecutivosDisponibles(decimal maxId)
                {
                    if (estadisticasUsoModel.TestMode)
                        return (estadisticasUsoModel.ConsecutivosDisponibles.Where(x => x.MaxId == maxId)).FirstOrDefault();

                    var cmd = @"select tdoc.NumConsecutivoActual , res.NumConsecutivoFinalResolucion, tdoc.IntIdDocumento, tdoc.StrNombreDocumento, res.BitActiva 
    from Merlin_MovimientoDocumentosFacturacion_Enc as enc 
        left outer join Merlin_TiposDocumentos as tdoc on enc.IntIdDocumento = tdoc.IntIdDocumento 
        left outer join Merlin_TiposDocumentos_Resoluciones as res with (nolock) on enc.IntIdResolucion = res.IntIdResolucion 
    where Id = @MaxId ";

                    var disponibles = (await dpCx.QueryAsync<ConsecutivosDisponibles>(cmd, new { MaxId = maxId })).FirstOrDefault();
                    disponibles.Disponibles = disponibles.NumConsecutivoFinalResolucion - (disponibles.NumConsecutivoActual + 1);
                    return disponibles;
                }

                // Resolutions are taken from the statistics rows and passed through Distinct
                // before their expiry is checked.
                async Task NotifyResolucionesPorVencer()
                {
                    var resoluciones = estadisticasUsoModel.EstadisiticasUso.Select(s => s.Resolucion).Distinct().ToList();

                    foreach (var res in resoluciones)
                        await NotifyIfResAsync(res);
                }

                // Warns when an active resolution with a code expires in fewer than 10 days but
                // more than 0. Example: 7 days left creates the notification, while 12 days, or a
                // date already reached, removes an existing one. An inactive resolution or a null
                // code only clears ProximoVencerFecha, whether or not test mode is on.
                async Task NotifyIfResAsync(Merlin_TiposDocumentos_Resoluciones res)
                {
                    if (res == null) return;
                    double diasAntesDeVencer = 0;
                    var codigoNotificacion = res.StrCodigoAutorizacion == null ? null : $"FechaResolucion_{res.StrCodigoAutorizacion?.Trim()}";
                    if (res.BitActiva && codigoNotificacion != null)
                    {
                        var fechaBase = estadisticasUsoModel.TestMode ? estadisticasUsoModel.FechaActual : DateTime.Now;
                        // DatFechaCaducidad must have a value here, or Value throws.
                        diasAntesDeVencer = fechaBase.DaysBetweenDates(res.DatFechaCaducidad.Value);
                        if (diasAntesDeVencer < 10 && diasAntesDeVencer > 0)
                        {
                            if (estadisticasUsoModel.TestMode)
                                estadisticasUsoModel.ProximoVencerFecha = true;
                            else
                                await Notifications.LocalNotificationFuncs.SaveChangesAsync(Notifications.LocalNotificationFuncs.Get(Notification.Información, codigoNotificacion, dpCx)
                                                        .NewTitle("URGENTE!! Resolución por vencer!!")
                                                        .ChangeDescriptionTo($"Te quedan {diasAntesDeVencer.ToString("G2")} días de {res.StrCodigoAutorizacion} aprox.")
                                                        .AddNewLineToDescription("URGENTE!! Resolución por vencer!!")
                                                        .AddManualCloseCommand()
                                                        , null);
                        }
                        else
                        {
                            if (estadisticasUsoModel.TestMode)
                                estadisticasUsoModel.ProximoVencerFecha = false;
                            else
                            {
                                if (await Notifications.LocalNotificationFuncs.Exists(Notification.Información, codigoNotificacion, dpCx) == true)
                                {
                                    await Notifications.LocalNotificationFuncs.SaveChangesAsync(Notifications.LocalNotificationFuncs.Get(Notification.Información, codigoNotificacion, dpCx)
                                        .MarkToDelete(), null);
                                }
                            }
                        }
                    }
                    else
                        estadisticasUsoModel.ProximoVencerFecha = false;
                }
            }
        }

        /// <summary>
        /// Summarizes billing movements since desde per module, document type and resolution, only
        /// for types that require a resolution, and attaches each row's resolution. The where
        /// clause on tdoc also drops movements whose document type row is missing.
        /// </summary>
        public static async Task<List<EstadisticaUsoDocumentos>> GetEstadistica(DateTime desde, DapperContext context)
        {
            var cmd = @"select enc.IntIdModulo, min(DatFechaDocumento) as Desde, count(*) as DocumentosGenerados, Max(Id) as MaxId, tdoc.StrNombreDocumento, tdoc.IntIdDocumento, tdoc.BitRequiereResolucion , enc.IntIdResolucion
    from Merlin_MovimientoDocumentosFacturacion_Enc as enc with (nolock) 
        left outer join Merlin_TiposDocumentos as tdoc on enc.IntIdDocumento = tdoc.IntIdDocumento 
    where tdoc.BitRequiereResolucion = 1 
        and DatFechaDocumento >= @fechaDesde 
    group by enc.IntIdModulo, tdoc.StrNombreDocumento,tdoc.BitRequiereResolucion, enc.IntIdResolucion, tdoc.IntIdDocumento ";

            using (var dpCx = Cx.Clone(context))
            {
                var estadisticas = (await dpCx.QueryAsync<EstadisticaUsoDocumentos>(cmd, new { fechaDesde = desde })).ToList();
                foreach (var estadistica in estadisticas)
                {
                    // Rows without a resolution keep Resolucion null, and NotifyIfResAsync skips
                    // them.
                    if (estadistica.IntIdResolucion != null)
                    {
                        estadistica.Resolucion = await GerResolucionByIdAsync((int)estadistica.IntIdResolucion, dpCx);
                    }
                }
                return estadisticas;
            }
        }

        /// <summary>
        /// Returns null when no resolution has that id.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos_Resoluciones> GerResolucionByIdAsync(int idResolucion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select *    from Merlin_TiposDocumentos_Resoluciones 
    where IntIdResolucion = @IntIdResolucion ";

                var res = (await dpCx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IntIdResolucion = idResolucion })).FirstOrDefault();

                return res;
            }  
        }

        /// <summary>
        /// Matches the code exactly and returns the first row, or null when none matches.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos_Resoluciones> GerResolucionByCodigoAutorizacionAsync(string codigoAutorizacion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select *    from Merlin_TiposDocumentos_Resoluciones 
    where StrCodigoAutorizacion = @StrCodigoAutorizacion ";

                var res = (await dpCx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { StrCodigoAutorizacion = codigoAutorizacion })).FirstOrDefault();

                return res;
            }
        }

        /// <summary>
        /// Returns every document type row, with no filter.
        /// </summary>
        public static async Task<List<Merlin_TiposDocumentos>> GetTodosLosTiposDocumentos(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return (await dpCx.Select<Merlin_TiposDocumentos>().ToListAsync());
            }
        }

        /// <summary>
        /// Builds the printed resolution text from the template of the resolution type, filling
        /// positions 0 to 5 with the code, the resolution date, the prefix, the initial and final
        /// numbers and the expiry date. A missing type yields an empty text. A blank StrResolucion
        /// gets a default sentence containing the code. Only TextoResolucion is written back, and
        /// only for saved resolutions.
        /// </summary>
        public static async Task TextoResolucion(Merlin_TiposDocumentos_Resoluciones resolucion, string prefijo, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var tipoRes = (await Cache.GetAsync<Merlin_TiposDocumentos_TiposDeResoluciones>(resolucion.TipoResolucion, context));

                // prefijo and DatFechaCaducidad must be non-null, or Trim and Value throw.
                resolucion.TextoResolucion = tipoRes == null ? String.Empty :
                                        String.Format(
                                            tipoRes.TextoResolucion,
                                            resolucion.StrCodigoAutorizacion,
                                            resolucion.DatFechaResolucion.ToANSI(),
                                            prefijo.Trim(),
                                            resolucion.NumConsecutivoInicialResolucion.ToString().Trim(),
                                            resolucion.NumConsecutivoFinalResolucion.ToString().Trim(),
                                            resolucion.DatFechaCaducidad.Value.ToANSI()
                                        );

                // StrResolucion is not part of the update below, so this default stays in memory
                // until the whole resolution is saved.
                resolucion.StrResolucion = !resolucion.StrResolucion.IsNullOrEmptyOrWhiteSpace() ? resolucion.StrResolucion : $"Documento de autorización facturación DIAN No. {resolucion.StrCodigoAutorizacion}";

                if (resolucion.IntIdResolucion > 0)
                {
                    await dpCx.UpdateAsync(resolucion, resolucion.GetMemberNames(g => new { g.TextoResolucion}));
                }
            }
        }
    }
}
