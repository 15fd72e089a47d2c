/*
 * Sends queued electronic billing documents through a fixed pipeline: it loads the queue rows,
 * generates the UBL documents, signs each XML, zips it and submits it through FaceSoapHelper,
 * either as a normal send or as part of a test set. SendDocuments is the only public entry point
 * that drives this pipeline, and every step works on state kept in properties. Generar fills
 * GeneratedDocs, and the signing methods need it. The signing methods fill ControlDeEnvios, which
 * Enviar needs. Context and DrivePath must be set before any of these steps run. Problems from
 * every step are collected in EstadoValidar, which is returned to the caller.
 */
using Dapper;
using Ionic.Zip;
using NetVips;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Cripto;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Xml;
using EvvaRex.BussinessObjects.DataRepository;
using System.Data.SqlClient;
using Dapper;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using EvvaRex.FacturaElectronica.FirmaElctronica;
using EvvaRex.Tools.Dapper;
using UblSharp;
using System.Security.Cryptography.X509Certificates;
using EvvaRex.BussinessObjects.Cripto;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// Each instance holds the state of one send run, so the methods must be called in the order
    /// SendDocuments uses. ForMailing collects the queue rows that Enviar processed, whether the
    /// send succeeded or not.
    /// </summary>
    public class FaceAgent
    {
        /// <summary>
        /// Only stores its arguments and creates an empty EstadoValidar and an empty ForMailing.
        /// Context, DrivePath and the document lists stay null until SendDocuments sets them.
        /// </summary>
        public FaceAgent(string creds, string emailSettings, string registeredMail, MessageType eventType, string senderGuid)
        {
            EmailSettings = emailSettings;
            RegisteredMail = registeredMail;
            EstadoValidar = new EstadoProceso();
            Creds = creds;
            EventType = eventType;
            ForMailing = new List<EvvaRex_FACE_SendQueue>();
            SenderGuid = senderGuid;
        }

        public MessageType EventType { get; set; }
        public string SenderGuid { get; set; }
        /// <summary>
        /// Enviar adds every processed queue row here. A row is added even when its send reported
        /// inconsistencies.
        /// </summary>
        public List<EvvaRex_FACE_SendQueue> ForMailing { get; set; }
        private string Creds { get; set; }
        /// <summary>
        /// Collects inconsistencies from generation, certificate handling, signing and sending.
        /// Callers check TieneInconsistencias to decide whether the run succeeded.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; }

        public string EmailSettings { get; set; }
        public string RegisteredMail { get; set; }
        /// <summary>
        /// Queue rows loaded for the requested document ids. Signing writes the file names, UUID,
        /// IdEnvio and state onto these objects, and sending then persists them.
        /// </summary>
        public List<EvvaRex_FACE_SendQueue> DocsToSend { get; set; }
        /// <summary>
        /// Documents built by FACE_GeneradorDocumentos. They are matched back to DocsToSend by
        /// StrIdDocumento.
        /// </summary>
        public List<IFaceDoc> GeneratedDocs { get; set; }
        private DapperContext Context { get; set; }
        /// <summary>
        /// Numbering counters for the current year. There is one per document type present in
        /// GeneratedDocs plus one for the Attached type, and the Attached counter numbers the zip
        /// files.
        /// </summary>
        public List<EvvaRex_FACE_SendControl> ControlDeEnvios { get; set; }
        /// <summary>
        /// Non-null only when a test set id was passed. Its value selects whether sending goes
        /// through EnviarSetPruebas instead of Enviar.
        /// </summary>
        public EvvaRex_FACE_SetPruebas SetPruebas { get; set; }
        private string RutaCert { get; set; }
        private string ClaveCert { get; set; }

        /// <summary>
        /// Folder where the zip packages are saved. It is read from the RutaFisicaCloudDrive cache
        /// parameter.
        /// </summary>
        public string DrivePath { get; set; }
        /// <summary>
        /// Does nothing and returns the empty EstadoValidar unless the cached module object reports
        /// State true. All database work runs on a cloned context inside one transaction. The
        /// transaction is committed even when inconsistencies were recorded, and it is rolled back
        /// only when an exception escapes a step. The caught exception is recorded in EstadoValidar
        /// instead of being rethrown.
        /// </summary>
        public async Task<EstadoProceso> SendDocuments(List<string> documentos, ModoEnvio modo,FACEDocInfoComun infoComun, DapperContext context,string idSetPruebas = null)
        {
            if ((await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.Module, context)).State)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var notification = LocalNotificationFuncs.Get(Notification.EnvioDeDocumentoFAE, dpCx);
                    // A blank or whitespace idSetPruebas means a normal send. Otherwise the first
                    // matching test set is used, and SetPruebas stays null if no test set matches.
                    SetPruebas = idSetPruebas.IsNullOrEmptyOrWhiteSpace() ? null : (await FACERepository.GetTestSets(dpCx, idSetPruebas)).FirstOrDefault();
                    // The modo argument is always replaced here. With a test set it becomes the
                    // set's MetodoEnvio; without one it becomes the enum's zero value.
                    modo = SetPruebas != null ? (ModoEnvio)SetPruebas.MetodoEnvio : default(ModoEnvio);
                    using (IDbTransaction transaction = dpCx.BeginTransaction())
                    {
                        try
                        {
                            Context = context;
                            DrivePath = await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", dpCx);
                            // Queue rows are read on a separate clone, outside the transaction
                            // opened above.
                            DocsToSend = await FACERepository.GetRegistroEnvioAsync(documentos, Cx.Clone(dpCx));
                            if (DocsToSend.Count > 0)
                            {
                                // Rows are marked Preparando before generation starts. Progress
                                // lines are then appended to the same notification so the user can
                                // follow each stage.
                                await FACERepository.UpdateQueueStatus(documentos, FaceSendState.Preparando, dpCx);
                                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddNewLineToDescription(notification, Labels.FACE_GenerandoXML), null);
                                await Generar(DocsToSend, infoComun, dpCx.Cx, transaction);
                                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddNewLineToDescription(notification, Labels.FACE_XmlGenerados), null);
                                // Signing and sending are skipped when generation recorded any
                                // inconsistency. In that case the transaction still commits with
                                // only the Preparando status change.
                                if (!EstadoValidar.TieneInconsistencias)
                                {
                                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddNewLineToDescription(notification, Labels.FACE_FirmandoDocumentos), null);
                                    await FirmarEmpaquetar(DocsToSend, dpCx, modo);
                                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddNewLineToDescription(notification, Labels.FACE_DocumentosFirmados), null);
                                    // A null SetPruebas means a normal send. Otherwise the
                                    // documents go out as a test set, using the same modo that
                                    // chose the signing method.
                                    if (SetPruebas == null)
                                        await Enviar(DocsToSend, dpCx);
                                    else await EnviarSetPruebas(dpCx, modo);
                                }
                            }

                            transaction.Commit();
                        }
                        catch (Exception e)
                        {
                            // Inconsistencies recorded earlier in EstadoValidar are kept, and the
                            // exception is added to them.
                            EstadoValidar.AddInconsistencia("", "", e);
                            var docs = DocsToSend != null ? DocsToSend.Select(s => s.StrIdDocumento).ToList().StringListToString() : string.Empty;
                            transaction.Rollback();
                        }
                    }
                }
            }
            return EstadoValidar;
        }




        /// <summary>
        /// Reads the company id from the cache and loads the company's AmbienteDeAplicacion tag
        /// codes. The first code is parsed as an int and cast to Ambiente. If no code exists, First
        /// throws, and SendDocuments rolls the transaction back. The generator's result is merged
        /// into EstadoValidar, and its Documentos list becomes GeneratedDocs.
        /// </summary>
        private async Task Generar(List<EvvaRex_FACE_SendQueue> docsToGen, FACEDocInfoComun infoComun, IDbConnection connection, IDbTransaction transaction)
        {
            var empresa = new Merlin_ParametrosEmpresa()
            {
                IntIdEmpresa =await Cache.GetParmAsync<int>("IntIdEmpresa",this.Context)
            };
            var ambiente = (Ambiente)Convert.ToInt32((await empresa.GetTagCodesByGroup(EvvaRexTagsGroups.AmbienteDeAplicacion, Cx.Clone(Context))).First());
            var gen = new FACE_GeneradorDocumentos(ambiente, Context);
            EstadoValidar.Join(await gen.GenerarDocumentos(docsToGen, infoComun,false));
            GeneratedDocs = gen.Documentos;
        }

        /// <summary>
        /// Individual gives one zip per document; Set gives a single zip for all documents. Any
        /// other value signs nothing, so no file names or UUIDs are written to the queue rows.
        /// </summary>
        private async Task FirmarEmpaquetar(List<EvvaRex_FACE_SendQueue> docsToSign, DapperContext context, ModoEnvio modo)
        {
            switch (modo)
            {
                case ModoEnvio.Individual:
                    await FirmarEmpaquetarUnoxUnoAsycn(docsToSign, context);
                    break;
                case ModoEnvio.Set:
                    await FirmarEmpaquetarBatchAsycn(docsToSign, context);
                    break;
            }
        }

        /// <summary>
        /// Persists the counters first, then sends each row through its own FaceSoapHelper and
        /// saves that row's result fields. ControlDeEnvios must already be filled by a signing
        /// method, or the first loop fails.
        /// </summary>
        private async Task Enviar(List<EvvaRex_FACE_SendQueue> docsToSend, DapperContext cx)
        {
            var estado = new EstadoProceso();
            foreach (var sendControl in ControlDeEnvios)
            {
                await cx.UpdateAsync(sendControl, sendControl.GetMemberNames(g => new { g.IdDeEnvioActual }));
            }
            foreach (var doc in docsToSend)
            {
                var dianSvc = new FaceSoapHelper(cx);
                var estadoEnviar = await dianSvc.SendBillSync(doc);
                EstadoValidar.JoinSimple(estadoEnviar);
                // EstadoEnvio changes only on success; a failed row keeps its previous state.
                // Enviado, Generado and Aprobado, however, all follow the result, so a failed row
                // has all three reset to false.
                if (!estadoEnviar.TieneInconsistencias)
                    doc.EstadoEnvio = (int)FaceSendState.Enviado;
                doc.Enviado = !estadoEnviar.TieneInconsistencias;
                doc.Generado = !estadoEnviar.TieneInconsistencias;
                doc.Aprobado = !estadoEnviar.TieneInconsistencias;
                await cx.UpdateAsync(doc,
                    doc.GetMemberNames(g => new
                        {
                            g.EstadoEnvio,
                            g.Enviado,
                            g.TrackId,
                            g.StatusLog,
                            g.UUID,
                            g.NombreArchivoXML,
                            g.NombreArchivoZip,
                            g.Aprobado,
                            g.Generado,
                            g.Response
                        }));
                ForMailing.Add(doc);
            }
        }

        /// <summary>
        /// Set sends the whole test set in one call; Individual sends each document on its own. Any
        /// other value sends nothing.
        /// </summary>
        private async Task EnviarSetPruebas(DapperContext cx, ModoEnvio modo)
        {
            switch (modo)
            {
                case ModoEnvio.Set:
                    await EnviarSetPruebasBatchAsync(cx);
                    break;
                case ModoEnvio.Individual:
                    await EnviarSetPruebasUnoXUnoAsync(cx);
                    break;
            }
        }


        /// <summary>
        /// Creates one zip per generated document. Both the Attached counter and the document
        /// type's counter go up once per document. For example, with the Attached counter at 10 and
        /// the invoice counter at 5, two invoices get zip numbers 11 and 12 and document numbers 6
        /// and 7. Counters are saved only after all documents are packed. Nothing is signed when
        /// every row is already Generado, or when the certificate check fails.
        /// </summary>
        private async Task FirmarEmpaquetarUnoxUnoAsycn(List<EvvaRex_FACE_SendQueue> docsToSign, DapperContext context)
        {
            // This runs before the Generado check, so ControlDeEnvios is filled even when nothing
            // is signed. Enviar depends on that list.
            await SetControlDeEnvios();
            if (docsToSign.ToList().Where(x => !x.Generado).Count() > 0)
            {
                RutaCert = await Cache.GetParmAsync<string>("FACE_RutaCertificado", Cx.Clone(context));
                ClaveCert = await Cache.GetParmAsync<string>("FACE_ClaveCertificado", Cx.Clone(context));
                // The certificate path and password come from cache parameters. GetP12Cert returns
                // false for any extension other than .pfx or .p12, and signing is then skipped
                // without an exception.
                if (GetP12Cert(RutaCert, ClaveCert))
                {
                    // The Attached counter numbers zip files. First throws if it is missing, but
                    // SetControlDeEnvios always adds an Attached entry.
                    var zipControl = ControlDeEnvios.Where(x => x.TipoDocumentoFace == FaceTipoDocumentoEnvio.Attached.ToString()).First();
                    foreach(var doc in GeneratedDocs)
                    {
                        zipControl.IdDeEnvioActual += 1;
                        var zipNamer = new FACE_NamesHelper(doc);
                        var zipName = await zipNamer.GetZippedName(zipControl.IdDeEnvioActual);
                        var zipPath = Path.Combine(DrivePath, zipName);
                        using (ZipFile zip = new ZipFile())
                        {
                            var namesHelper = new FACE_NamesHelper(doc);
                            var sendControl = ControlDeEnvios.Where(x => x.TipoDocumentoFace == doc.TipoDocumentoEnvio.ToString()).First();
                            sendControl.IdDeEnvioActual += 1;
                            var names = await namesHelper.GetNames(sendControl.IdDeEnvioActual);

                            // Each XML is saved to a temporary file, stripped of its placeholder
                            // signature node, signed in place, and then added at the root of the
                            // zip.
                            var docPath = BussinessObjects.FilesBO.FileHelper.TemporalFile(names.First().DocName).LocalPath;
                            doc.UblDocument.Save(docPath);
                            RemoveDummieNode(docPath);
                            await Firmar(doc, docPath);
                            zip.AddFile(docPath, "");
                            // Links the generated document back to its queue row by
                            // StrIdDocumento. First throws if no queue row matches.
                            var q = docsToSign.First(x => x.StrIdDocumento == doc.StrIdDocumento);
                            q.NombreArchivoXML = names.First().DocName;
                            q.NombreArchivoZip = zipName;
                            q.UUID = doc.UUID;
                            q.IdEnvio = sendControl.IdDeEnvioActual;
                            q.EstadoEnvio = (int)FaceSendState.Preparado;
                            q.Generado = true;

                            // Each document's zip holds a single signed XML. The temporary XML is
                            // deleted once the zip is written.
                            zip.Save(zipPath);
                            File.Delete(docPath);

                        }
                    }
                    foreach (var sendControl in ControlDeEnvios)
                    {
                        await context.UpdateAsync(sendControl, sendControl.GetMemberNames(g => new { g.IdDeEnvioActual }));
                    }
                }
            }
        }

        /// <summary>
        /// Packs every generated document into one zip named from the first generated document and
        /// a single increment of the Attached counter. Each document still takes the next number
        /// from its own type's counter, found by comparing the control's Id with the document
        /// type's integer value. Here the certificate check comes before SetControlDeEnvios, so
        /// ControlDeEnvios stays unset when the check fails or when every row is already Generado.
        /// </summary>
        private async Task FirmarEmpaquetarBatchAsycn(List<EvvaRex_FACE_SendQueue> docsToSign, DapperContext context)
        {
            if (docsToSign.ToList().Where(x => !x.Generado).Count() > 0)
            {
                RutaCert = await Cache.GetParmAsync<string>("FACE_RutaCertificado", context);
                ClaveCert = await Cache.GetParmAsync<string>("FACE_ClaveCertificado", context);
                
                if (GetP12Cert(RutaCert, ClaveCert))
                {
                    await SetControlDeEnvios();
                    var zipControl = ControlDeEnvios.Where(x => x.TipoDocumentoFace == FaceTipoDocumentoEnvio.Attached.ToString()).First();
                    
                    zipControl.IdDeEnvioActual += 1;
                    var zipNamer = new FACE_NamesHelper(GeneratedDocs.First());
                    var zipName = await zipNamer.GetZippedName(zipControl.IdDeEnvioActual);
                    var zipPath = Path.Combine(DrivePath, zipName);
                    List<string> files = new List<string>();
                    using (ZipFile zip = new ZipFile())
                    {
                        foreach(var sendControl in ControlDeEnvios)
                        {
                            // Only documents whose type value equals this control's Id are
                            // numbered here. A document whose type matches no control is not
                            // packed.
                            foreach(var doc in GeneratedDocs.Where(x => (int)x.TipoDocumentoEnvio == sendControl.Id))
                            {
                                var namesHelper = new FACE_NamesHelper(doc);
                                sendControl.IdDeEnvioActual += 1;
                                var names = await namesHelper.GetNames(sendControl.IdDeEnvioActual);

                                var docPath = BussinessObjects.FilesBO.FileHelper.TemporalFile(names.First().DocName).LocalPath;
                                doc.UblDocument.Save(docPath);
                                RemoveDummieNode(docPath);
                                await Firmar(doc, docPath);
                                zip.AddFile(docPath, "");
                                files.Add(docPath);
                                var q = docsToSign.First(x => x.StrIdDocumento == doc.StrIdDocumento);
                                q.NombreArchivoXML = names.First().DocName;
                                q.NombreArchivoZip = zipName;
                                q.UUID = doc.UUID;
                                q.IdEnvio = sendControl.IdDeEnvioActual;
                                q.EstadoEnvio = (int)FaceSendState.Preparado;
                                q.Generado = true;
                            }
                            // Each counter is saved after its documents are numbered, and it is
                            // saved again in the loop below.
                            await context.UpdateAsync(sendControl, sendControl.GetMemberNames(g => new { g.IdDeEnvioActual }));
                        }
                        // The temporary XML files are deleted only after the zip is written,
                        // because the zip reads them during Save.
                        zip.Save(zipPath);
                        await context.UpdateAsync(zipControl, zipControl.GetMemberNames(g => new { g.IdDeEnvioActual }));
                        files.ForEach(f => File.Delete(f));
                    }
                    foreach (var sendControl in ControlDeEnvios)
                    {
                        await context.UpdateAsync(sendControl, sendControl.GetMemberNames(g => new { g.IdDeEnvioActual }));
                    }
                }
            }
        }

        /// <summary>
        /// Sends only rows that are not yet Enviado, so a repeated call resends only the failures.
        /// The notification text shows which document is currently being sent.
        /// </summary>
        private async Task EnviarSetPruebasUnoXUnoAsync(DapperContext cx)
        {
            var notification = LocalNotificationFuncs.Get(Notification.EnvioDeDocumentoFAE, cx);
            var estado = new EstadoProceso();
            var dianSvc = new FaceSoapHelper(cx);
            foreach (var doc in DocsToSend.Where(x => !x.Enviado).ToList())
            {
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(notification, $"{Labels.FACE_EnviandoDocumento} ({doc.StrIdDocumento})"), null);
                var estadoEnvio = await dianSvc.SendTestSetAsync(doc, SetPruebas);
                doc.Enviado = (!estadoEnvio.TieneInconsistencias);
                doc.EstadoEnvio = doc.Enviado ? (int)FaceSendState.Enviado : (int)FaceSendState.Preparado;
                await cx.UpdateAsync(doc, doc.GetMemberNames(g => new
                {
                    g.NombreArchivoXML,
                    g.IdEnvio,
                    g.EstadoEnvio,
                    g.UUID,
                    g.NombreArchivoZip,
                    g.Generado,
                    g.Enviado,
                    g.StatusLog,
                    g.TrackId,
                }));
            }
            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(notification, Labels.FACE_SetDePruebasEnviado), null);
            // The set counts as sent only when no row is left unsent. For example, if one of three
            // rows fails, Enviado is false and Status stays Preparado.
            SetPruebas.Enviado = DocsToSend.Where(x => !x.Enviado).Count() == 0;
            SetPruebas.Status = SetPruebas.Enviado ? (int)FaceSendState.Enviado : (int)FaceSendState.Preparado;
            await cx.UpdateAsync(SetPruebas,SetPruebas.GetMemberNames(g => new
            {
                g.StatusLog,
                g.Enviado,
                g.Generado,
                g.TrackId
            }));
        }

        /// <summary>
        /// The whole test set goes out in one call made with the first queue row. Its TrackId is
        /// then copied to every row. Every row is marked Enviado in EstadoEnvio, while the Enviado
        /// flag follows the set's result.
        /// </summary>
        private async Task EnviarSetPruebasBatchAsync(DapperContext cx)
        {
            var estado = new EstadoProceso();
            var firstDoc = DocsToSend.FirstOrDefault();
            var dianSvc = new FaceSoapHelper(cx);
            var estadoEnvio = await dianSvc.SendTestSetAsync(firstDoc, SetPruebas);
            SetPruebas.Enviado = (!estadoEnvio.TieneInconsistencias);
            await cx.UpdateAsync(SetPruebas, SetPruebas.GetMemberNames(g => new
            {
                g.StatusLog,
                g.Enviado,
                g.Generado,
                g.TrackId
            }));
            foreach (var doc in DocsToSend)
            {
                doc.TrackId = firstDoc.TrackId;
                doc.EstadoEnvio = (int)FaceSendState.Enviado;
                doc.Enviado = SetPruebas.Enviado;
                await cx.UpdateAsync(doc, doc.GetMemberNames(g => new
                {
                    g.NombreArchivoXML,
                    g.IdEnvio,
                    g.EstadoEnvio,
                    g.UUID,
                    g.NombreArchivoZip,
                    g.Generado,
                    g.Enviado,
                    g.StatusLog,
                    g.TrackId,
                }));
            }
        }

        /// <summary>
        /// Picks the signing call by document type; Attached documents are signed the same way as
        /// an invoice. The signer role comes from the FACE_RolFirmante parameter. The signed bytes
        /// replace the file's contents. A failure is recorded in EstadoValidar and not rethrown, so
        /// the unsigned file is still zipped.
        /// </summary>
        private async Task Firmar(IFaceDoc doc, string file)
        {
            var estadoFirma = new EstadoProceso();
            var rolFirmante = (RolFirmante)await Cache.GetParmAsync<int>("FACE_RolFirmante", doc.Context);
            FirmaElectronica firmaElectronica = new FirmaElectronica(estadoFirma, rolFirmante, doc.Context);
            try
            {           
                var fileInfo = new FileInfo(file);
                switch (doc.TipoDocumentoEnvio)
                    {
                    case FaceTipoDocumentoEnvio.Factura:
                        doc.XmlInfo = await firmaElectronica.FirmarFactura(fileInfo, DateTime.Now);
                        break;
                    case FaceTipoDocumentoEnvio.NotaCredito:
                        doc.XmlInfo = await firmaElectronica.FirmarNotaCredito(fileInfo, DateTime.Now);
                        break;
                    case FaceTipoDocumentoEnvio.NotaDebito:
                        doc.XmlInfo = await firmaElectronica.FirmarNotaDebito(fileInfo, DateTime.Now);
                        break;
                    case FaceTipoDocumentoEnvio.Attached:
                        doc.XmlInfo = await firmaElectronica.FirmarFactura(fileInfo, DateTime.Now);
                        break;
                }
                // The signed bytes are kept in doc.XmlInfo and written over the same path, so the
                // caller can add that path to the zip right after this returns.
                var fPath = fileInfo.FullName;
                File.Delete(fPath);
                File.WriteAllBytes(fPath, doc.XmlInfo);
            }
            catch (Exception ex)
            {
                estadoFirma.AddInconsistencia("", nameof(FaceAgent) + ".Firmar()", ex);
                EstadoValidar.JoinSimple(estadoFirma);
            }
        }


        /// <summary>
        /// Loads one counter per distinct document type, plus Attached, for the current calendar
        /// year. The list is rebuilt from scratch on every call.
        /// </summary>
        private async Task SetControlDeEnvios()
        {
            ControlDeEnvios = new List<EvvaRex_FACE_SendControl>();
            var tDs = GeneratedDocs.Select(s => s.TipoDocumentoEnvio).Distinct().ToList();
            tDs.Add(FaceTipoDocumentoEnvio.Attached);
            foreach (var tD in tDs)
            {
                ControlDeEnvios.Add(await FACERepository.GetIdEnvioByTipoDocAsync(DateTime.Now.Year, tD, Cx.Clone(Context)));
            }
        }

        /// <summary>
        /// Returns true for .p12 at once. For .pfx it first runs the P12Certificate export and
        /// returns true if that export does not throw. Any other extension returns false.
        /// Exceptions, including the one a null path causes at ToLower, are recorded in
        /// EstadoValidar, and the method then returns false.
        /// </summary>
        public bool GetP12Cert(string rutaCert, string pwd)
        {
            var res = false;
            try
            {
                var extension = Path.GetExtension(rutaCert);
                switch (extension.ToLower())
                {
                    case ".pfx":
                        P12Certificate p12Export = new P12Certificate(rutaCert, pwd);
                        p12Export.SaveToP12File();
                        res = true;
                        break;
                    case ".p12":
                        res = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "Error firmando:", ex);
            }
            return res;
        }

        /// <summary>
        /// Returns null when the file does not exist. A wrong password makes the X509Certificate2
        /// constructor throw.
        /// </summary>
        public static X509Certificate2 CheckCertificate(string certPath, string certPwd)
        {
            X509Certificate2 x509 = null;
            if (File.Exists(certPath))
            {
                x509 = new X509Certificate2(certPath, certPwd);
            }
            return x509;
        }

        /// <summary>
        /// Rewrites the file in place so signing starts from XML without the placeholder signature.
        /// </summary>
        private void RemoveDummieNode(string fName)
        {
            var doc = new XmlDocument();
            doc.Load(fName);
            // Eliminar el nodo de la Firma Dummie, para ser rellanada al firmar el documento.
            var node = doc.GetElementsByTagName("SignatureDummie").Item(0);
            // At least one SignatureDummie element must be present; otherwise Item(0) returns null
            // and this line throws. Only the first match is removed.
            node.ParentNode.RemoveChild(node);
            var nodeList = doc.GetElementsByTagName("ext:UBLExtension");
            foreach (XmlNode n in nodeList)
            {
                // Every ext:UBLExtension element loses all of its attributes.
                n.Attributes.RemoveAll();
            }
            doc.Save(fName);
        }
    }

}
