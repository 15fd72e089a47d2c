/*
 * Turns queued send entries into electronic invoicing document objects and generates them.
 * GenerarDocumentos picks a concrete document class from each entry's module. When asked to, it
 * updates the entry's electronic-send notification with a profile that depends on the module. It
 * then calls Generador, which runs Generar on every collected document in order. The validation
 * states of all documents, plus an inconsistency for each unsupported module, are merged into the
 * returned EstadoProceso, while CreateInvoice chooses among the health, equivalent-document and
 * standard invoice classes using a cloned connection context.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Common.Proccess;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{
    public class FACE_GeneradorDocumentos
    {
        public FACE_GeneradorDocumentos(Ambiente ambiente, Tools.Dapper.DapperContext context)
        {
            Ambiente = ambiente;
            Context = context;
        }

        /// <summary>
        /// Only used as the base of the file names written by UnitTestsHandler; null falls back to
        /// "Invoice".
        /// </summary>
        public string? ExplicitName { get; set; }
        private Ambiente Ambiente { get; set; }
        private Tools.Dapper.DapperContext Context { get; set; }

        /// <summary>
        /// Replaced with a new list on every GenerarDocumentos call and left filled afterwards,
        /// with one entry for each queue item whose module is supported.
        /// </summary>
        public List<IFaceDoc> Documentos { get; set; }

        public async Task<EstadoProceso> GenerarDocumentos(List<EvvaRex_FACE_SendQueue> docs, FACEDocInfoComun infoComun, bool notify)
        {
            EstadoProceso estado = new();

            Documentos = new List<IFaceDoc>();

            foreach (var doc in docs)
            {
                // Most modules keep ProceesFinished; the mass adjustment and support-document
                // modules switch to ProceesNotFinished before the notification is saved.
                var profile = NotificationProfile.ProceesFinished;
                switch (doc.IntIdModulo)
                {
                    case Modules.FacturaDeVenta:
                        // All sale, health, capita, export and transport invoice modules go
                        // through CreateInvoice, which can add a null entry.
                        Documentos.Add(await CreateInvoice(doc, infoComun));
                        break;
                    case Modules.NotaCreditoVenta:
                        Documentos.Add(new FACE_Doc_CreditNote(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.NotaDebitoVenta:
                        Documentos.Add(new FACE_Doc_DebitNote(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.FacturaDeVentaSalud:
                        Documentos.Add(await CreateInvoice(doc, infoComun));
                        break;
                    case Modules.FacturaDeVentaCapita:
                        Documentos.Add(await CreateInvoice(doc, infoComun));
                        break;
                    case Modules.FacturaDeExportacion:
                        Documentos.Add(await CreateInvoice(doc, infoComun));
                        break;
                    case Modules.FacturaTransporte:
                        Documentos.Add(await CreateInvoice(doc, infoComun));
                        break;
                    case Modules.NotaCreditoDeExportacion:
                        Documentos.Add(new FACE_Doc_CreditNote(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.NotaCreditoTransporte:
                        Documentos.Add(new FACE_Doc_CreditNote(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.NotaCreditoSalud:
                        Documentos.Add(new FACE_Doc_CreditNote(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.NotaCreditoVentaCapita:
                        Documentos.Add(new FACE_Doc_CreditNote(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.NotaDebitoTransporte:
                        Documentos.Add(new FACE_Doc_DebitNote(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.NotaDebitoVentaCapita:
                        Documentos.Add(new FACE_Doc_DebitNote(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.AjusteDocSuptoIndividual:
                        Documentos.Add(new FACE_Doc_DocumentoSoporteAjuste(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.AjusteDocSuptoMasivo:
                        profile = NotificationProfile.ProceesNotFinished;
                        Documentos.Add(new FACE_Doc_DocumentoSoporteAjuste(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    case Modules.DocumentoSoporteAdquisiciones:
                        profile = NotificationProfile.ProceesNotFinished;
                        Documentos.Add(new FACE_Doc_DocumentoSoporte(doc.StrIdDocumento, Ambiente, infoComun, Context));
                        break;
                    // Unsupported modules add no document but record an inconsistency; the
                    // notification below is still updated when notify is set.
                    default:
                        estado.AddInconsistencia(nameof(FACE_GeneradorDocumentos), Errores.FACE_ModuloNoPermitido);
                        break;
                }
                // Loads the electronic-send notification for this document, changes its profile
                // and saves it, once per queue entry and before any document is generated.
                if (notify)
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeProfile(LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.EnvioElectronico, doc.StrIdDocumento, Context), profile));
            }

            // Runs only after the whole list is built; if a document's Generar throws, as
            // FACE_Doc_Invoice does on preprocessing inconsistencies, the exception leaves this
            // method and no state is returned.
            await Generador();

            // Merges each document's EstadoValidar into estado, which already holds any
            // unsupported-module inconsistencies from the loop above.
            foreach (var doc in Documentos)
            {
                estado.JoinSimple(doc.EstadoValidar);
            }
            return estado;
        }

        private async Task<IFaceDoc?> CreateInvoice(EvvaRex_FACE_SendQueue doc, FACEDocInfoComun infoComun)
        {
            IFaceDoc? faceDoc = null;
            // The clone serves only the cache lookup and the query and is disposed in finally; the
            // created documents receive the original Context, so the disposal does not reach them.
            Tools.Dapper.DapperContext dpCx = Tools.Dapper.Cx.Clone(Context);
            try
            {
                // A health invoice becomes FACE_Doc_InvoiceSalud only when the BitEntidadSalud
                // parameter is true; otherwise it falls through to the resolution check like the
                // other invoice modules.
                if (doc.IntIdModulo == Modules.FacturaDeVentaSalud)
                {
                    var res = await Cache.GetParmAsync<bool>("BitEntidadSalud", dpCx);
                    if (res)
                        faceDoc = new FACE_Doc_InvoiceSalud(doc.StrIdDocumento, Ambiente, infoComun, Context);
                }

                if (faceDoc == null)
                {
                    // coalesce turns a header with no joined resolution into 0, and when no header
                    // row matches, FirstOrDefault yields the enum's default value.
                    string sql = @"select coalesce(res.TipoResolucion,0) as tRes 
    from Merlin_MovimientoDocumentosFacturacion_Enc as enc with (nolock) 
        left outer join Merlin_TiposDocumentos_Resoluciones as res with (nolock) on enc.IntIdResolucion = res.IntIdResolucion 
        left outer join Merlin_TiposDocumentos_TiposDeResoluciones as tRes with (nolock) on tRes.Id = res.TipoResolucion 
    where StrIdDocumento = @StrIdDocumento 
";

                    TipoResolucionFacturacion type =(await dpCx.QueryAsync<TipoResolucionFacturacion>(sql, new { doc.StrIdDocumento }))
                        .FirstOrDefault();

                    // Only a resolution of type FacturacionNoElectronica yields the equivalent
                    // document; any other value yields a standard invoice.
                    if (type == TipoResolucionFacturacion.FacturacionNoElectronica)
                        faceDoc = new FACE_Doc_DocumentoEquivalente(doc.StrIdDocumento, Ambiente, infoComun, Context);
                    else   
                    faceDoc = new FACE_Doc_Invoice(doc.StrIdDocumento, Ambiente, infoComun, Context);
                }
            }
            finally {  dpCx?.Dispose(); };

            return faceDoc;
        }

        private async Task<EstadoProceso> Generador()
        {
            EstadoProceso estado = new();
            // Documents are generated one at a time in list order, each awaited before the next
            // starts.
            foreach (var doc in Documentos)
            {
                await doc.Generar();

                estado.JoinSimple(doc.EstadoValidar);
                estado.JoinSimple(doc.EstadoValidar);
            }
            return estado;
        }

        /// <summary>
        /// Single-entry wrapper; on this path notifications are always updated.
        /// </summary>
        public async Task<EstadoProceso> GenerarDocumento(EvvaRex_FACE_SendQueue doc, FACEDocInfoComun infoComun)
        {
            return await GenerarDocumentos(new List<EvvaRex_FACE_SendQueue> { doc }, infoComun, true);
        }

        private int TestCounter { get; set; }
        /// <summary>
        /// Acts only during a unit test run and saves the UBL XML and the QR image to the root of
        /// d: under a shared counter, e.g. the first call with no ExplicitName writes
        /// d:\Invoice1.xml and d:\Invoice1.png.
        /// </summary>
        private async Task UnitTestsHandler(IFaceDoc doc)
        {
            if (UnitTestDetector.IsInUnitTest)
            {
                TestCounter++;
                // G3 keeps at most three significant digits, so from 1000 on the counter is
                // written in exponent form, e.g. 1000 gives 1E+03.
                var name = @"d:\" + (ExplicitName ?? "Invoice") + TestCounter.ToString("G3").Trim() + ".xml";
                BaseDocumentExtensions.Save(doc.UblDocument, name);
                FACE_QrCodeHelper qrHlp = new FACE_QrCodeHelper(doc);
                name = @"d:\" + (ExplicitName ?? "Invoice") + TestCounter.ToString("G3").Trim() + ".png";
                var img = (await qrHlp.GetQrCodeImage());
                img.Save(name);
            }
        }
    }
}
