/*
 * Prepares and sends an electronic-invoicing test set. CrearTipoDocumentoAsync takes the set type,
 * then finds or configures the document type for prefijoSet and validates it. It then makes sure
 * that document type is linked to a resolution carrying codigoAutorizacion, that a sales concept
 * and a cash box exist for the POS set, and that both return-concept parameters resolve.
 * EnviarSetPruebasAsync sends every generated document and marks the set as sent. The static
 * helpers work on one document each: they delete its rows, read or queue its send-queue entry,
 * read its DIAN status, and build and send payroll support and adjustment documents for the test
 * environment.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        private sealed partial class SetPruebasBuilder
        {
            /// <summary>
            /// Runs its steps on a clone of the builder's context, in a fixed order. The local
            /// functions share the tipoDoc local, so it must be loaded first:
            /// ValidarResolucionAsync and CrearResolucionAsync read tipoDoc.IntIdDocumento.
            /// Validation problems are collected through estado.HandleError rather than by stopping
            /// early, so every later step still runs.
            /// </summary>
            internal async Task CrearTipoDocumentoAsync(TipoSetPruebas tipoSetPruebas)
            {
                using DapperContext dpCx = Cx.Clone(context);

                Merlin_TiposDocumentos tipoDoc = await GetTipoDocumentoAsync();
                await ValidarResolucionAsync();
                await ValidarConceptoTransaccionalAsync();
                await ValidarCajaAsync();
                await ValidarConceptosDevolucionAsync();

                async Task<Merlin_TiposDocumentos> GetTipoDocumentoAsync()
                {
                    // Reuses an existing document type with the set prefix if there is one.
                    // Otherwise tmpExiste stays null and the configure step creates a new one. Set
                    // types other than the two handled cases pass through unchanged.
                    Merlin_TiposDocumentos tmpExiste = await TipoDocFuncs.GetTipoDocByPrefijoAsync(prefijoSet, dpCx);
                    switch (tipoSetPruebas)
                    {
                        case TipoSetPruebas.FacturacionElectronica:
                            tmpExiste = await ConfigurarFacturacionElectronicaAsync(tmpExiste);
                            break;
                        case TipoSetPruebas.DocumentoSoportePOS:
                            tmpExiste = await ConfigurarDocumentoSoportePOSAsync(tmpExiste);
                            break;
                    }
                    // Validates the type with every rule (VldConstants.ValidateAll) before it is
                    // returned and used for the resolution checks.
                    await TipoDocFuncs.ValidateTipoDoc(tmpExiste, VldConstants.ValidateAll, dpCx);
                    return tmpExiste;
                }

                async Task<Merlin_TiposDocumentos> ConfigurarFacturacionElectronicaAsync(Merlin_TiposDocumentos tipoDocumento)
                {
                    // Fields are overwritten even on an existing type, so rerunning the set puts
                    // the name, prefix and numbering back to these values.
                    Merlin_TiposDocumentos tmpdoc = tipoDocumento ?? await TipoDocFuncs.GetNewTipoDocumento(dpCx);
                    tmpdoc.StrNombreDocumento = "DOCUMENTO SET PRUEBAS";
                    tmpdoc.StrPrefijoDocumento = prefijoSet;
                    tmpdoc.BitRequiereResolucion = true;
                    // The current consecutive is set one below the initial value, 989999999
                    // against 990000000, the same pattern as 0 against 1 in the POS case. The
                    // range 990000000 to 995000000 matches the resolution built in
                    // ResolucionFacturacionElectronica.
                    tmpdoc.NumConsecutivoInicial = 990000000;
                    tmpdoc.NumConsecutivoActual = 989999999;
                    tmpdoc.NumConsecutivoMaximo = 995000000;
                    return tmpdoc;
                }

                async Task<Merlin_TiposDocumentos> ConfigurarDocumentoSoportePOSAsync(Merlin_TiposDocumentos tipoDocumento)
                {
                    Merlin_TiposDocumentos tmpdoc = tipoDocumento ?? await TipoDocFuncs.GetNewTipoDocumento(dpCx);
                    tmpdoc.StrNombreDocumento = "Documentos equivalentes POS";
                    tmpdoc.StrPrefijoDocumento = prefijoSet;
                    tmpdoc.BitRequiereResolucion = true;
                    // Numbering 1 to 1000 matches the range in ResolucionDocumentoSoportePOS.
                    tmpdoc.NumConsecutivoInicial = 1;
                    tmpdoc.NumConsecutivoActual = 0;
                    tmpdoc.NumConsecutivoMaximo = 1000;
                    return tmpdoc;
                }

                async Task ValidarResolucionAsync()
                {
                    await TipoDocFuncs.GerResolucionByCodigoAutorizacionAsync(codigoAutorizacion, dpCx);
                    // Only resolutions already linked to this document type are searched. A
                    // resolution with the same code that is linked elsewhere does not count here.
                    List<Merlin_TiposDocumentos_Resoluciones> resoluciones = await TipoDocFuncs.GetResolucionesFactByDocAsync(tipoDoc.IntIdDocumento, dpCx);
                    // The stored code is trimmed before the exact comparison, so a stored value
                    // padded with spaces still matches codigoAutorizacion.
                    var existe = resoluciones.Where(x => x.StrCodigoAutorizacion.Trim() == codigoAutorizacion).FirstOrDefault();
                    if (existe == null)
                    {
                        await CrearResolucionAsync();
                    }
                }

                async Task CrearResolucionAsync()
                {
                    Merlin_TiposDocumentos_Resoluciones resolucion = null;
                    // Only the two known set types produce a resolution object; any other value
                    // leaves resolucion null.
                    switch (tipoSet)
                    {
                        case TipoSetPruebas.FacturacionElectronica:
                            resolucion = ResolucionFacturacionElectronica();
                            break;
                        case TipoSetPruebas.DocumentoSoportePOS:
                            resolucion = ResolucionDocumentoSoportePOS();
                            break;
                    }
                    // The resolution text is filled in using the set prefix before the row is
                    // inserted.
                    await TipoDocFuncs.TextoResolucion(resolucion, prefijoSet, dpCx);
                    // The resolution is inserted before the link row is built, because the link
                    // reads resolucion.IntIdResolucion.
                    await dpCx.InsertAsync(resolucion);

                    // Links the resolution to the document type for the company read from the
                    // IntIdEmpresa parameter.
                    var resDoc = new Merlin_TiposDocumentos_Resoluciones_x_Documento
                    {
                        IntIdDocumento = tipoDoc.IntIdDocumento,
                        IntIdResolucion = resolucion.IntIdResolucion,
                        IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx, false)
                    };
                    await dpCx.InsertAsync(resDoc);
                }

                async Task ValidarConceptoTransaccionalAsync()
                {
                    // Electronic invoicing keeps idTipoTrans as it is; only the POS set needs a
                    // sales concept.
                    if (tipoSet == TipoSetPruebas.FacturacionElectronica)
                    {
                        return;
                    }

                    short tipoVenta = 1;
                    // Takes the first non-credit concept of transaction type 1. If none exists, an
                    // unsaved concept with these defaults is built instead.
                    Merlin_ConceptosTransaccionales existe = await dpCx.Select<Merlin_ConceptosTransaccionales>()
                        .Where(x => x.IntIdTipoTransaccion == tipoVenta && x.BitTransaccionCredito == false)
                        .FirstOrDefaultAsync()
                        ?? new Merlin_ConceptosTransaccionales
                        {
                            StrDescripcionConceptoTransaccional = "Documento equivalente POS",
                            StrCuentaContable = "1",
                            DatFechaCrea = DateTime.Now,
                            StrusuarioCrea = dpCx.UserName,
                            IntIdTipoTransaccion = tipoVenta,
                            BitTransaccionDelSistema = false,
                            BitUsarEnCuadreCaja = false,
                            BitDefaultOtrosIngEgr = false,
                            BitNoCalcularImpuestos = false,
                            BitDefaultAnticipos = false,
                            BitDefaultPagos = false,
                            BitDefaultRecaudos = false,
                            StrCuentaContableDiferido = "1",
                            BienesAdquiridosBeneficioCI = false
                        };

                    // An id of 0 marks the newly built concept. It gets the current maximum id
                    // plus one, so a maximum of 12 gives 13, and is then inserted.
                    if (existe.IntIdConceptoTransaccional == 0)
                    {
                        int tmpTrans = await dpCx.SelectMax<Merlin_ConceptosTransaccionales>(s => s.IntIdConceptoTransaccional).FirstOrDefaultAsync<short>();
                        existe.IntIdConceptoTransaccional = tmpTrans + 1;
                        await dpCx.InsertAsync(existe);
                    }
                    // Whether the concept was found or created, its id is stored in idTipoTrans
                    // for the builder's later steps.
                    idTipoTrans = existe.IntIdConceptoTransaccional;
                }

                async Task ValidarCajaAsync()
                {
                    // The cash box is looked up only for the POS set, so the error below can fire
                    // only when a POS workstation has no associated box.
                    Merlin_cajas caja = tipoSet == TipoSetPruebas.DocumentoSoportePOS ? await EngineFuncs.GetCajaAsociadaAsync(dpCx) : null;
                    estado.HandleError(caja == null && tipoSet == TipoSetPruebas.DocumentoSoportePOS, Errors.TESORERIA_EstacionDetrabajoSinCaja);
                }

                async Task ValidarConceptosDevolucionAsync()
                {
                    // Checks the sales-returns parameter in two stages: it must have a value, and
                    // that value must resolve to a concept in the cache.
                    int? conctransDev = await Cache.GetParmAsync<int?>("ConceptoTransDevVentas", dpCx, false);
                    estado.HandleError(!conctransDev.HasValue, Errors.DOCUMENTOS_ConceptoTransDevolucionesNotas);
                    // When the parameter is missing, the cache lookup is skipped and existe stays
                    // null, so the second check reports the same error as well.
                    Merlin_ConceptosTransaccionales existe = !conctransDev.HasValue ? null : await Cache.GetAsync<Merlin_ConceptosTransaccionales>(conctransDev, dpCx, false);
                    estado.HandleError(existe == null, Errors.DOCUMENTOS_ConceptoTransDevolucionesNotas);

                    // Repeats the same two-stage check for the purchase-returns parameter, with
                    // its own error code.
                    int? conctransDevC = await Cache.GetParmAsync<int?>("ConceptoTransDevCompras", dpCx, false);
                    estado.HandleError(!conctransDevC.HasValue, Errors.DOCUMENTOS_ConceptoTransDevolucionesNotasCompras);
                    existe = !conctransDevC.HasValue ? null : await Cache.GetAsync<Merlin_ConceptosTransaccionales>(conctransDevC, dpCx, false);
                    estado.HandleError(existe == null, Errors.DOCUMENTOS_ConceptoTransDevolucionesNotasCompras);
                }
            }

            /// <summary>
            /// Builds an unsaved, active, non-obsolete POS resolution for codigoAutorizacion. Its
            /// consecutive range, 1 to 1000, matches the POS document type.
            /// </summary>
            internal Merlin_TiposDocumentos_Resoluciones ResolucionDocumentoSoportePOS()
            {
                return new Merlin_TiposDocumentos_Resoluciones
                {
                    StrCodigoAutorizacion = codigoAutorizacion,
                    TipoResolucion = (int)TipoResolucionFacturacion.FacturacionPos,
                    NumConsecutivoInicialResolucion = 1,
                    NumConsecutivoFinalResolucion = 1000,
                    DatFechaResolucion = new DateTime(2019, 1, 19),
                    DatFechaCaducidad = new DateTime(2030, 1, 19),
                    BitActiva = true,
                    BitObsoleta = false
                };
            }

            /// <summary>
            /// Builds an unsaved electronic-invoicing resolution whose consecutive range matches
            /// the document type set up for that set. It also carries a technical key.
            /// </summary>
            internal Merlin_TiposDocumentos_Resoluciones ResolucionFacturacionElectronica()
            {
                return new Merlin_TiposDocumentos_Resoluciones
                {
                    StrCodigoAutorizacion = codigoAutorizacion,
                    TipoResolucion = (int)TipoResolucionFacturacion.FacturacionElectronica,
                    NumConsecutivoInicialResolucion = 990000000,
                    NumConsecutivoFinalResolucion = 995000000,
                    ClaveTecnica = "CLAVE_TECNICA_PLACEHOLDER",
                    DatFechaResolucion = new DateTime(2019, 1, 19),
                    DatFechaCaducidad = new DateTime(2030, 1, 19),
                    BitActiva = true,
                    BitObsoleta = false
                };
            }

            /// <summary>
            /// Sends the builder's generated documents one at a time, in the order of Documentos,
            /// all sharing the same notification. Only after the loop is the set record flagged as
            /// sent.
            /// </summary>
            internal async Task EnviarSetPruebasAsync()
            {
                using DapperContext dpCx = Cx.Clone(context);

                foreach (DocumentosGenerados item in Documentos)
                {
                    await SendTestSetAsync(item.IdDocumento, notification, dpCx);
                }

                setPruebas.Enviado = true;
                setPruebas.FechaEnvio = DateTime.Now;
                // Only the Enviado and FechaEnvio columns are updated, so any other fields of
                // setPruebas are left as they are in the database.
                await dpCx.UpdateAsync(setPruebas, setPruebas.GetMemberNames(g => new { g.Enviado, g.FechaEnvio }));
                // Adds a line to the notification's description and moves it to in-process, since
                // results are read later by checking status.
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToInProcess(
                    LocalNotificationFuncs.AddNewLineToDescription(notification, Labels.FACE_SetDePruebasEnviadoRevisarEstado),
                    Labels.FACE_SetDePruebasEnviado));
            }
        }

        /// <summary>
        /// Removes one document's rows from its movement, receivables, cash, header, tag and
        /// send-queue tables in a single batch. The same parameter is used in every statement. In
        /// the entity-tag table the id is matched through IdEntidad.
        /// </summary>
        private static async Task EliminarDocumentoAsync(DapperContext dpCx, string idDoc)
        {
            string cmd = "delete from Merlin_MovimientosCxC where StrIdDocumento = @StrIdDocumento \n" +
                "delete from Merlin_Movimientos where StrIdDocumento = @StrIdDocumento \n" +
                "delete from Merlin_Movimientos_Caja where StrIdDocumento = @StrIdDocumento \n" +
                "delete from TAGS_Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento \n" +
                "delete from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento \n" +
                "delete from EvvaRex_Tags_EntidadesEtiquetadas where IdEntidad = @StrIdDocumento \n" +
                "delete from EvvaRex_Face_SendQueue where StrIdDocumento = @StrIdDocumento \n";
            await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = idDoc });
        }

        /// <summary>
        /// Returns the document's send-queue entry. If it has no entry, the document is queued with
        /// EngineFuncs.Push and the entry is read again. If it was sent but not yet approved and
        /// has a track id, its DIAN status is queried and processed first. Errors are joined into
        /// vld.EstadoValidar.
        /// </summary>
        private static async Task<EvvaRex_FACE_SendQueue> ObtenerInfoEnvioAsync(DapperContext dpCx, IValidable vld, string idDocumento, Ambiente ambiente, NotificationInfo notification)
        {
            EvvaRex_FACE_SendQueue infoEnvio = await GetDocumentInfo(dpCx, vld.EstadoValidar, idDocumento);
            if (infoEnvio == null)
            {
                vld.EstadoValidar.JoinSimple(await EngineFuncs.Push(idDocumento, null, dpCx));
                infoEnvio = await GetDocumentInfo(dpCx, vld.EstadoValidar, idDocumento);
            }
            else if (infoEnvio.Enviado && !infoEnvio.Aprobado)
            {
                if (infoEnvio.TrackId != null)
                {
                    TimeCounter counter = new();
                    DianResponse[] response = await GetStatusZip(infoEnvio.TrackId, vld.EstadoValidar, dpCx, ambiente, notification);
                    // Only the first response from the status query is processed.
                    await ProcesarDianResponse(infoEnvio, vld.EstadoValidar, dpCx, counter, response.First(), notification, true);
                }
            }
            return infoEnvio;
        }

        /// <summary>
        /// Maps a document's DIAN status in the test-set environment to Status. The result stays
        /// UnkNown when the document has no send-queue row or the query returns null; otherwise it
        /// is Yes when the response is valid and No when it is not.
        /// </summary>
        private static async Task<Status> ObtenerEstadoDocumentoAsync(DapperContext dpCx, string idDoc)
        {
            Status status = Status.UnkNown;
            EvvaRex_FACE_SendQueue tmpDoc = await dpCx.Select<EvvaRex_FACE_SendQueue>().Where(x => x.StrIdDocumento == idDoc).FirstOrDefaultAsync();
            DianResponse response = new DianResponse();
            if (tmpDoc != null)
            {
                response = await GetStatus(tmpDoc, dpCx, Ambiente.PruebasSet);
                if (response != null)
                {
                    status = response.IsValid ? Status.Yes : Status.No;
                }
            }
            return status;
        }

        /// <summary>
        /// For each document in docs whose status is Yes, and while counter passes its check,
        /// builds a payroll adjustment note. It is issued for the same third party and sent under
        /// idSetPruebas.
        /// </summary>
        private static async Task GenerarNotasAjusteAsync(List<string> docs, List<FACENominaInfo> nomina, DapperContext dpCx, IValidable vld, string idSetPruebas)
        {
            int counter = 0;
            foreach (string docID in docs)
            {
                if (counter <= 4 && await ObtenerEstadoDocumentoAsync(dpCx, docID) == Status.Yes)
                {
                    Merlin_Contratos ter = await TerceroFuncs.GetTerceroDeUnDocumento(docID, dpCx);
                    // The payroll entry is found by the third party's identity number, compared
                    // against the trimmed StrNitUsuario.
                    FACENominaInfo nom = nomina.FirstOrDefault(x => x.Tercero.NumeroDocumentoIdentidad == ter.StrNitUsuario.Trim());
                    EngineDocument eDoc = await GenerarDocumentoAjusteNomina(ter, dpCx, Modules.CuentasPorCobrar, docID, TipoNotaAjusteNomina.AjusteNomina);
                    // The entry's Document and Doc are replaced with the adjustment note, so later
                    // processing of nom works on the note rather than the original document.
                    nom.Document = eDoc;
                    nom.Doc = new Documento
                    {
                        IntIdDocumento = eDoc.Header.IntIdDocumento,
                        StrIdDocumento = eDoc.Header.StrIdDocumento,
                        Prefijo = eDoc.Header.Merlin_TiposDocumentos.StrPrefijoDocumento,
                        NumDocumento = eDoc.Header.NumDocumentonumero
                    };

                    string idDoc = ((EngineDocument)nom.Document).Header.StrIdDocumento;
                    var notificacion = await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(
                        LocalNotificationFuncs.Get(Notification.FacturacionElectronica, dpCx),
                        Labels.NOMINA_GenerandoDocumentoAjuste + ": " + idDoc));

                    IFaceDoc doc = await ProcesarDocSoporteDeAjusteNominaSetPruebasAsync(nom, Ambiente.PruebasSet, TipoNotaAjusteNomina.AjusteNomina, dpCx);
                    await SendTestSetAsync(doc.StrIdDocumento, idSetPruebas, vld.EstadoValidar, notificacion, dpCx);
                }
            }
        }

        /// <summary>
        /// For each payroll entry, sets a notification for its document and reads or creates the
        /// send-queue entry. The third party is processed and the document sent only if it is not
        /// already sent. Each id is added to docs either way, so docs ends up holding every entry's
        /// document, like the list that GenerarNotasAjusteAsync walks.
        /// </summary>
        private static async Task EnviarDocumentosSoporteAsync(List<string> docs, List<FACENominaInfo> nomina, DapperContext dpCx, IValidable vld, string idSetPruebas)
        {
            foreach (FACENominaInfo info in nomina)
            {
                string idDoc = ((EngineDocument)info.Document).Header.StrIdDocumento;
                // Added options are cleared from the document's notification before its
                // description is replaced.
                var notification = await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(
                    LocalNotificationFuncs.RemoveAddedOptions(LocalNotificationFuncs.Get(Notification.FacturacionElectronica, idDoc, dpCx)),
                    Labels.NOMINA_GenerandoDocumentoSoporte + " " + idDoc));

                EvvaRex_FACE_SendQueue infoEnvio = await ObtenerInfoEnvioAsync(dpCx, vld, idDoc, Ambiente.PruebasSet, notification);
                if (!infoEnvio.Enviado)
                {
                    await ProcesarTerceroSetDePruebasAsync(info, dpCx);
                    await SendTestSetAsync(idDoc, idSetPruebas, vld.EstadoValidar, notification, dpCx);
                }
                docs.Add(idDoc);
            }
        }
    }
}
