/*
 * Reads DIAN electronic purchase invoices into InformeRecepcionFactECompra reports, checks them,
 * and turns a valid report into an engine purchase document. A report can come from a UUID
 * download, a file, or a zip attachment read from the company mailbox, and GetCompraFromZipAsync
 * reads all of them. The UUID path writes the downloaded XML to a temporary file first, and the
 * mail path saves each attachment first. ImportarCompraAsync creates a purchase document for the
 * report's third party, and its overload adds one line per invoice line and stores the report as
 * JSON on the header. Validation messages pass between the report, the document, its header and
 * its lines through Join calls. Other helpers record links between documents in
 * EvvaRex_DocumentosReferenciados, start the resolution 085 notification and set rental date
 * ranges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Notifications;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Engine;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Downloads the invoice XML by UUID. When there is XML, it is written to a temporary file
        /// named from the trimmed expected NIT and the current time, then read with loadInvoice
        /// set. With no XML the result is an empty report carrying vld's messages. With XML that
        /// report is replaced by the reader's result, so vld's messages then reach the caller only
        /// through vld itself. nitEsperado must not be null once XML is found, because it is
        /// trimmed for the file name.
        /// </summary>
        public static async Task<InformeRecepcionFactECompra> GetInfoCompraByUUIDAsync(BaseModel vld, string uuid, string nitEsperado, ProgresoTarea progreso, DapperContext context)
        {
            InformeRecepcionFactECompra informe = new InformeRecepcionFactECompra(  );
            var myXml = await ApiFuncs.GetXmlByUUIDAsync( vld, uuid );
            informe.EstadoValidar.Join( vld );
            if ( myXml != null )
            {
                var myFile = FileHelper.TemporalFile( "ImportarCompra_" + nitEsperado.Trim() + "_" + DateTime.Now.ToAnsiPlain() + ".xml" );
                File.WriteAllText( myFile.LocalPath, myXml );
                informe = await GetCompraFromZipAsync( vld, myFile.LocalPath, nitEsperado, progreso, context, true );
            }

            return informe;
        }

        #region Validaciones previas a importar

        private static List<ValidationItem<InformeRecepcionFactECompra>> ValidacionesRecepcionCompra
        {
            get;
            set;
        }

        private static List<ValidationItem<InformeRecepcionFactECompra, InformeRecepcionFacECompraDetalle>> ValidacionesRecepcionCompraDetalle
        {
            get;
            set;
        }

        #region Validaciones y correción de documento electrónico de compras.
        /// <summary>
        /// Each entry pairs a predicate over the report with progreso and an error from Errors. The
        /// list replaces the static property on every call and is then handed to
        /// VldFuncs.ValidateObject together with tmpContext.
        /// </summary>
        public static async Task ValidarDocumentoAImportar(InformeRecepcionFactECompra compra, ProgresoTarea progreso, DapperContext tmpContext)
        {
            
            ValidacionesRecepcionCompra = new List<ValidationItem<InformeRecepcionFactECompra>>
            {
                new(
                    informe=>
                    {
                        return informe.IdPersonaProveedor > 0;
                    },
                    progreso,
                    Errors.COMPRAS_SinPersonaProveedor
                ),
                new(
                    informe=>
                    {
                        return informe.IdTerceroEvvaRex > 0;
                    },
                    progreso,
                    Errors.COMPRAS_SinTerceroEvvaRex
                ),
                new(
                    informe=>
                    {
                        // Passes only when a final-client person is set and the document is a
                        // Factura, so any other document type fails this check even when the
                        // person is set.
                        return informe.IdPersonaResolucion085ClienteFinal > 0 && informe.Fedocumento == (int)FEDocumentosENU.Factura;
                    },
                    progreso,
                    Errors.COMPRAS_SinPersonaResolucionClienteFinal
                ),
                new ValidationItem<InformeRecepcionFactECompra>(
                    informe=>
                    {
                        // Only checked while the class's EstadoValidar is Correccion and the
                        // document is not an AplicacionDeRespuesta. It then needs a third party,
                        // no value in PuedeImportarAlCorregir, and
                        // COMPRA_TerceroEvvaRexNoEsClienteFinal to be false. Every other case
                        // passes.
                        if (informe.Fedocumento != (int)FEDocumentosENU.AplicacionDeRespuesta 
                           && EstadoValidar == EstadoProceso.Correccion           )
                        {   
                            return informe.IdTerceroEvvaRex>0 && !informe.PuedeImportarAlCorregir.HasValue && !informe.COMPRA_TerceroEvvaRexNoEsClienteFinal;
                        }
                        return true;
                    },
                    progreso,
                    Errors.DOCUMENTO_Fuente_NoPuedeCorregirse
                )
            };

            await VldFuncs.ValidateObject(compra, ValidacionesRecepcionCompra, tmpContext);
        }
        #endregion

        /// <summary>
        /// Search callback that stores the found key as the line's concept. It does nothing unless
        /// sender is a purchase line and results is given. results.Key must hold a boxed decimal,
        /// or the unboxing cast throws InvalidCastException.
        /// </summary>
        private static void ItemEncontrado(object sender, SearchResults results, object context)
        {
            InformeRecepcionFacECompraDetalle det = sender as InformeRecepcionFacECompraDetalle;

            if ( det != null && results != null )
            {
                // The equivalent concept and the manual flag are set while change propagation is
                // locked. NumIdConcepto is set after unlocking, so it is the only assignment here
                // made with propagation enabled.
                det.LockINPC_Propagation();
                det.InfoEquivalente.NumIdConcepto = (decimal)results.Key;
                det.ItemAsignadoManualmente = true;
                det.UnLockINPC_Propagation();
                det.NumIdConcepto = (decimal)results.Key;
            }
        }

        #endregion

        /// <summary>
        /// Builds a purchase-invoice definition in Añadir mode for the report's third party,
        /// creates the document and marks its header with the supplier's document number and
        /// Importado. The document is kept on the report either way. An invalid document passes its
        /// header messages to the report and the method returns false. A valid one is filled by the
        /// overload that takes the document.
        /// </summary>
        public static async Task<bool> ImportarCompraAsync(InformeRecepcionFactECompra informeCompra, ProgresoTarea progreso, DapperContext context)
        {
            EngineDocDefinition docDef = GetDocDefinitionFacturaCompra();
            docDef.Config.IdTercero = informeCompra.IdTerceroEvvaRex;
            docDef.Config.Tercero   = await TerceroFuncs.GetByIdAsync( informeCompra.IdTerceroEvvaRex, context );
            docDef.Config.ModoProcesamiento = ModoProcesamiento.Añadir;
            EngineDocument doc = await CreateDocument( docDef.Config, context );
            await SetHeaderValues( doc, new() { { "StrDocReferenciaCompras", informeCompra.Documento }, { "Importado", true}  } );
            informeCompra.EngineDocument = doc;
            if (!doc.IsValid)
                informeCompra.EstadoValidar.Join(doc.Header.EstadoValidar);
            else
                return await ImportarCompraAsync( (EngineDocument) informeCompra.EngineDocument, informeCompra, progreso, context );
            return false;
        }

        /// <summary>
        /// Writes the supplier document, Importado and the credit flag on an existing document; the
        /// flag is true only for PaymentMeans.DEBIT. It saves just the members named in the
        /// projection through a cloned context that is disposed right after. It then starts the
        /// resolution 085 notification and returns true whenever no exception escapes.
        /// </summary>
        public static async Task<bool> MarcarAceptacionResolucion085(EngineDocument doc, InformeRecepcionFactECompra informeCompra, DapperContext context)
        {
            doc.Header.StrDocReferenciaCompras = informeCompra.Documento;
            doc.Header.Importado = true;
            doc.Header.CompraACredito = informeCompra.PaymentMeans == PaymentMeans.DEBIT;
            using ( DapperContext dpCx = Cx.Clone( context ) )
                await dpCx.UpdateAsync( doc.Header, doc.Header.GetMemberNames( g => new {doc.Header.FaceUUID, doc.Header.StrDocReferenciaCompras, doc.Header.Importado, doc.Header.CompraACredito}));
            await IniciarConfirmacionDocResolucion085( doc );
            return true;
        }

        /// <summary>
        /// Starts the buyer's side of the DIAN events (resolution 085) for an imported purchase:
        /// the "purchase on credit received" notification offers acknowledge, receipt, acceptance
        /// and rejection for the document.
        /// </summary>
        public static Task IniciarConfirmacionDocResolucion085(EngineDocument doc)
        {
            Modelos.Shared.CentroDeNotificaciones.Notification.RecibirCompraCredito.Create(doc.Header.StrIdDocumento, doc.Context);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Reads an electronic purchase invoice from a .zip (its first .xml) or an .xml file: header,
        /// lines, totals and the tax authority's answer, and checks it for import. The report keeps
        /// the file it came from and the supplier NIT expected (null when any). A failure the
        /// reading does not catch is recorded on the report, and on vld.
        /// </summary>
        public static async Task<InformeRecepcionFactECompra> GetCompraFromZipAsync(BaseModel vld, string path, string nitEsperado,
            ProgresoTarea progreso, DapperContext context, bool loadInvoice = false)
        {
            // The report gets the expected NIT and path before any reading, so even a failed read
            // returns a report that names its source.
            var lectura = new LecturaCompraXml
            {
                invoice = new System.Xml.XmlDocument(),
                dianResponse = new System.Xml.XmlDocument(),
                informeCompra = new InformeRecepcionFactECompra { NitProveedorEsperado = nitEsperado, RutaArchivoImportado = path },
                contexto = new LecturaCompraContexto
                {
                    dpCx = context,
                    parametros = new LecturaCompraParametros { path = path, progreso = progreso, loadInvoice = loadInvoice }
                }
            };
            try
            {
                // Loading runs before processing. An exception in either stops the read, and the
                // report keeps whatever was filled so far.
                lectura.LoadXmlDocumentsFromZip();
                await lectura.ProcessCompraDocumentAsync();
            }
            catch (Exception ex)
            {
                lectura.informeCompra.EstadoValidar.AddInconsistencia("", "EngineFuncs.GetCompraFromZipAsync()", ex);
                // vld is optional; with null, only the report gets the message.
                vld?.EstadoValidar.AddInconsistencia("", "EngineFuncs.GetCompraFromZipAsync()", ex);
            }
            return lectura.informeCompra;
        }


        /// <summary>
        /// Fills an already created document with one detail line per invoice line. Returns true
        /// only when the lines leave no inconsistency and no exception escapes.
        /// </summary>
        public static async Task<bool> ImportarCompraAsync(EngineDocument doc, InformeRecepcionFactECompra informeCompra, ProgresoTarea progreso, DapperContext context)
        {
            doc.Config.AddToLog = true;

            int  decimalesValorUnitario      = 3;
            // Costs are rounded to six decimals before being multiplied by the quantity. For
            // example, 2.1234567 × 3 becomes 2.123457 × 3 = 6.370371.
            int  decimalesCosto              = 6;
            bool tieneDetalle                = doc.Detail.Count() > 0;

            // HandleError adds the error only when the report is invalid. The check is then
            // repeated, and an invalid report copies its messages to the header before returning
            // false.
            informeCompra.HandleError( !IsValid( informeCompra ), Errors.COMPRAS_NoSePuedeImportarConErrores );
            if ( !IsValid( informeCompra ) )
            {
                doc.Header.EstadoValidar.Join(informeCompra.EstadoValidar);
                return false;
            }

            try
            {
                // One step per invoice line plus two. Each pass of the loop advances progress
                // once, whether or not the item was found.
                progreso.IniciarProgreso( informeCompra.Detalle.Count + 2 );

                // Division binds first, so a base of 1000 over 4 payable units plus an AIU value
                // of 50 gives 300.
                informeCompra.CostoUnitarioCalculado = informeCompra.BaseParaAIU / informeCompra.CantidadPagable + informeCompra.ValorAIU;
                // Prices are brought to one unit here, so PrecioUnitario is per unit in every line
                // copied below.
                await AjustarItemsSegunDAN(informeCompra, context);

                int lin = 1;
                foreach ( InformeRecepcionFacECompraDetalle item in informeCompra.Detalle )
                {
                    progreso.ActualizarProgreso( "Cargando " + lin + " de " + informeCompra.Lineas + "    " + informeCompra.Nombre );
                    // An id of zero or less means no item matched. The error names the product
                    // code and name, the line is not added, and the loop goes on.
                    decimal itemId = await GetIdConceptoAsync(item, informeCompra, context, false);
                    if ( itemId <= 0 )
                    {
                        informeCompra.EstadoValidar.HandleError(true, Errors.COMPRAS_ItemNoEncontrado, new object[] { item.CodigoProducto, item.Nombre });
                    }
                    else
                    {
                        // Opens collection scopes on all three validators so the messages raised
                        // while the line is added and filled are gathered; the line's messages are
                        // joined to the document's below.
                        doc.EstadoValidar?.StartCollectionScope();
                        doc.EstadoValidar2?.StartCollectionScope();
                        doc.EstadoValidar3?.StartCollectionScope();
                        // AddItem appends the line, so Detail.Last() below is the line just added.
                        await AddItem( doc, itemId, item.Cantidad, importado: true );

                        // The value uses the unrounded price (2.5 × 4 = 10), while the cost below
                        // uses the rounded price.
                        doc.Detail.Last().NumValor = item.PrecioUnitario*item.Cantidad;
                        doc.Detail.Last().NumCantidad = item.Cantidad;
                        doc.Detail.Last().IntIdBodega = informeCompra.IdBodega;
                        doc.Detail.Last().NumCostoTotal = Math.Round(item.PrecioUnitario, decimalesCosto)*item.Cantidad;

                        // These tax percentages, totals and ids are the report's document-level
                        // values, copied unchanged onto every line rather than split among the
                        // lines.
                        doc.Detail.Last().NumPorcentajeImpuesto = informeCompra.PorcIVA;
                        doc.Detail.Last().PorcReteICAVentas  = informeCompra.PorcRetefteICA;
                        doc.Detail.Last().PorcRete           = informeCompra.PorcRetefte;
                        doc.Detail.Last().IdImpuestoICA      = informeCompra.IdImpuestoICA;
                        doc.Detail.Last().TotalIVA           = informeCompra.TotalIVA;

                        doc.Detail.Last().Descuento          = informeCompra.Descuento;

                        doc.Detail.Last().TotalRete             = informeCompra.TotalRetefte;
                        doc.Detail.Last().IdImpuestoDescuento   = informeCompra.IdImpuestoDescuento;

                        doc.Detail.Last().TotalReConsumo        = informeCompra.TotalReconsumo;
                        doc.Detail.Last().TotalReIVA            = informeCompra.TotalReIVA;
                        doc.Detail.Last().IdImpuesto4           = informeCompra.IdImpuesto4;

                        doc.Detail.Last().ValorCreditoEmpleado  = informeCompra.Credito;
                        doc.Detail.Last().TotalReICAVentas      = informeCompra.TotalReICA;
                        doc.Detail.Last().IdImpuesto3           = informeCompra.IdImpuestoICA;

                        // All tax bases are zeroed just before myAsociarPorcentajesValorNetoXItem
                        // runs on the line.
                        doc.Detail.Last().BaseParaIVA=0;
                        doc.Detail.Last().BaseParaRetencionVentas=0;
                        doc.Detail.Last().BaseParaRetencionICA=0;
                        doc.Detail.Last().BaseParaReConsumo=0;
                        doc.Detail.Last().BaseParaReIVA=0;
                        doc.Detail.Last().myAsociarPorcentajesValorNetoXItem();
                        doc.EstadoValidar.Join(doc.Detail.Last().EstadoValidar);
                    }

                    progreso.ActualizarProgreso();
                    lin++;
                }

                // Only a document whose lines raised no inconsistency gets its header validated
                // and filled. Items that were not found were recorded on the report, not on
                // doc.EstadoValidar.
                if ( doc.EstadoValidar.CantidadInconsistencias == 0 )
                {
                    // The header is validated with the document's messages joined in, using the
                    // EnProcesoDeValidacion and Validacion flags. Detail messages then go into the
                    // header and DetailX.
                    await doc.Header.EstadoValidar.JoinSimple(doc.EstadoValidar).GetOValidateInconsistencies( EstadoProceso.float_EnProcesoDeValidacion | EstadoProceso.Validacion, true );
                    doc.Header.EstadoValidar.Join(doc.Detail);
                    doc.DetailX.Join(doc.Detail.EstadoValidar);

                    doc.Header.DatFechaDocumento     = informeCompra.FechaDocumento;
                    doc.Header.FechaPublicacion   = informeCompra.FechaEmision;
                    
                    // In Validacion state the issue date is the invoice's own date; otherwise it
                    // is today.
                    doc.Header.FechaEmision = EstadoValidar == EstadoProceso.Validacion
                                                  ? informeCompra.FechaEmision
                                                  : DateTime.Today;

                    doc.Header.StrDocReferenciaCompras = informeCompra.Documento;
                    doc.Header.ExternalDocSupplier     = informeCompra.Documento;
                    doc.Header.Importado               = true;
                    doc.Header.CompraACredito          = informeCompra.PaymentMeans == PaymentMeans.DEBIT;
                    doc.Header.IntIdBodega             = informeCompra.IdBodega;

                    // The module id falls back to 3651 when the report's InfoMenu is zero.
                    doc.EstadoValidar.PrimaryModuleId = (int)informeCompra.InfoMenu == 0 ? 3651 : (int)informeCompra.InfoMenu;

                    (doc.Header.MovimientoAuxiliar ??= new MovimientoAuxiliar()).Importacion = informeCompra.ToJson();
                    // Success is returned only after the report is stored as JSON in
                    // MovimientoAuxiliar.Importacion; the line above creates MovimientoAuxiliar
                    // when it is missing.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception goes to the header's messages, and the method returns false.
                doc.Header.EstadoValidar.AddInconsistencia( "", "", null, ex );
            }

            return false;
        }
        
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the report must be valid and one of three things
        /// must hold: it has no document and no lines, justHeader is set, or every line is valid. A
        /// report that has a document but no lines passes, because All over an empty list is true.
        /// </summary>
        public static bool IsValid(this InformeRecepcionFactECompra informeCompra, bool justHeader = false)
        {
            return (informeCompra.IsValid  && ( informeCompra.EngineDocument == null && informeCompra.Detalle.Count == 0 || justHeader || informeCompra.Detalle.All(g => g.IsValid))) ;
        }

        #region Correo Dirección DIAN
        /// <summary>
        /// The mail sender of the company's mail client mode (parameter ModoClienteCorreo): SMTP,
        /// Google or Microsoft (OAuth through Graph, or SMTP); with no mode set, plain SMTP. The
        /// sender starts with an empty message.
        /// </summary>
        static async Task<BaseEmailSender> GetEmailSenderAsync(DapperContext context)
        {
            // The stored parameter is cast to the mode enum. Any value other than the three named
            // modes gets the SMTP sender.
            var modo = (ModoClienteCorreoEnum)await CacheInfo.Cache.GetParmAsync<int>("ModoClienteCorreo", context);
            BaseEmailSender sender = modo switch
            {
                ModoClienteCorreoEnum.GoogleOauth => new Notifications.GoogleMail.GoogleMailSender(),
                ModoClienteCorreoEnum.MicrosoftOauth => new Notifications.MS.MsGraphMailSender(string.Empty, string.Empty, string.Empty),
                ModoClienteCorreoEnum.MicrosoftSmtp => new Notifications.MicrosoftMail.MsSmtpMailSender(string.Empty, string.Empty, string.Empty),
                _ => new Notifications.SmtpMail.SmtpMailSender(string.Empty, string.Empty, string.Empty)
            };
            sender.Context = context;
            return sender;
        }

        /// <summary>
        /// Reads mail whose subject matches subjectPrefix, starting from the last stored read date,
        /// and turns each zip attachment into a report. Failures are returned as entries in the
        /// list. The read date moves only to the newest email whose attachment was processed.
        /// </summary>
        public static async Task<List<InformeRecepcionFactECompra>> GetComprasParaImportarFromMailAsync(this BaseModel vld, string subjectPrefix, ProgresoTarea progreso, DapperContext context)
        {
            var compras = new List<InformeRecepcionFactECompra>();
            // Messages are cleared first, so any inconsistency seen next comes from the requisites
            // check. In that case the list holds one entry named after the missing
            // transactional-concept error, carrying vld's messages.
            vld.EstadoValidar.Clean();
            await RevisarRequisitosImportarComprasAsync( vld, context );
            if ( vld.EstadoValidar.TieneInconsistencias )
            {
                compras.Add(new InformeRecepcionFactECompra() {Nombre = Errors.DOCUMENTO_FaltaConceptoTransaccional.Descripcion});
                compras.First().EstadoValidar.JoinSimple( vld );
                return compras;
            }

            try
            {
                var emailSender = await GetEmailSenderAsync( context );
                // A sender that cannot read mail yields a single error entry, and nothing is read.
                if (!emailSender.SupportsReading)
                {
                    var errorInfo = new InformeRecepcionFactECompra() {Nombre = "ERROR: El proveedor de correo configurado no soporta lectura de correos" };
                    errorInfo.HandleError(true, Errors.GENERAL_ErrorCalculoEdad, new object[] { "Email provider does not support reading emails" });
                    compras.Add(errorInfo);
                    return compras;
                }

                // The window starts at the stored date, or 30 days before today when none is
                // stored, and ends at the current UTC time.
                var fechaInicio = await GetFechaUltimoEmailLeidoAsync();
                var fechaFin = DateTime.UtcNow;
                
                // Ten steps cover the mailbox read. Progress restarts with one step per email plus
                // two once the count is known.
                progreso.IniciarProgreso( new decimal(10), "Importando."  );
                var emailObjects = await emailSender.ReadEmailsAsync( subjectPrefix, null, fechaInicio, fechaFin, context );
                // Cast throws InvalidCastException on any object that is not a FaceEmailInfo, and
                // the catch turns that into an error entry.
                var emails = emailObjects.Cast<FaceEmailInfo>().ToList();

                progreso.IniciarProgreso( emails.Count + 2, "" );

                var tempFolder = await GetComprasFolder(context);
                var mailFolder = Path.Combine(tempFolder, "Email");
                FileHelper.MakeDir(mailFolder);
                var ultimaFechaProcesada = DateTime.MinValue;

                foreach (var email in emails)
                {
                    progreso.ActualizarProgreso( "Importando.: " + email.Subject );
                    // Only emails with a non-empty zip are parsed. Emails without one but with
                    // messages become error entries, and the rest are skipped without an entry.
                    if (email.ZipAttachment != null && email.ZipAttachment.Length > 0)
                    {
                        // Slashes in the message id become underscores so the id can sit in a file
                        // name, and a local timestamp to the second is appended. A null id leaves
                        // that part empty.
                        var fileName = $"Email_{email.MessageId?.Replace("/", "_").Replace("\\", "_")}_{DateTime.Now:yyyyMMddHHmmss}.zip";
                        var zipPath  = Path.Combine(mailFolder, fileName);
                        File.WriteAllBytes(zipPath, email.ZipAttachment);
                        var compra = await GetCompraFromZipAsync(vld, zipPath, subjectPrefix, progreso, context, false);
                        compra.RutaArchivoImportado = zipPath;
                        compra.Nombre = "Email: " + email.Subject + " - " + compra.Nombre;
                        compras.Add(compra);
                        if (email.ReceivedDate > ultimaFechaProcesada)
                            ultimaFechaProcesada = email.ReceivedDate;
                    }
                    else if (email.EstadoValidar.TieneInconsistencias)
                    {
                        var errorInfo = new InformeRecepcionFactECompra() 
                        { 
                            Nombre = "Email: " + email.Subject,
                            FechaEmision = email.ReceivedDate,
                            Lineas = email.AttachmentCount
                        };
                        errorInfo.EstadoValidar.Join(email.EstadoValidar);
                        compras.Add(errorInfo);
                    }
                }
                // The date is saved only if at least one attachment was processed, so a run with
                // no attachments reads the same window again next time.
                if (ultimaFechaProcesada > DateTime.MinValue)
                    await GuardarFechaUltimoEmailLeidoAsync(ultimaFechaProcesada);
                
                progreso.FinalizarProgreso();
            }
            catch (Exception ex)
            {
                // Any exception adds one error entry after the entries gathered so far. If the
                // read date had not been saved yet, it stays unsaved.
                var errorInfo = new InformeRecepcionFactECompra() 
                { 
                    Nombre = $"ERROR Email: {ex.Message}",
                    FechaEmision = DateTime.Now
                };
                errorInfo.HandleError( true, Errors.GENERAL_ErrorCalculoEdad, new object[] { ex.Message }, exception: ex );
                compras.Add( errorInfo );
            }

            return compras;

            // Reads the UltimaFechaEmailLeido setting through its own cloned context. A missing or
            // unparsable value gives today minus 30 days.
            async Task<DateTime> GetFechaUltimoEmailLeidoAsync()
            {
                using DapperContext dpCx = Cx.Clone(context);
                var claveSetting = await dpCx.FirstOrDefaultAsync<SystemSettings>(g => g.Key == "UltimaFechaEmailLeido");

                if (claveSetting != null && DateTime.TryParse(claveSetting.Value, out DateTime fecha))
                {
                    return fecha;
                }

                return DateTime.Today.AddDays(-30);
            }

            // Stores the date in round-trip format "o", which DateTime.TryParse reads back above.
            // It updates the setting, or inserts it with its descriptive fields the first time.
            async Task GuardarFechaUltimoEmailLeidoAsync(DateTime fecha)
            {
                using DapperContext dpCx = Cx.Clone(context);
                var claveSetting = await dpCx.FirstOrDefaultAsync<SystemSettings>(g => g.Key == "UltimaFechaEmailLeido");

                if (claveSetting != null)
                {
                    claveSetting.Value = fecha.ToString("o");
                    await dpCx.UpdateAsync(claveSetting);
                }
                else
                {
                    claveSetting = new SystemSettings
                    {
                        Key = "UltimaFechaEmailLeido",
                        Value = fecha.ToString("o"),
                        DataType = "DateTime",
                        Category = "Compras",
                        Description = "Última fecha de email leído para importar documentos DIAN",
                        IsSystemSettings = true
                    };
                    await dpCx.InsertAsync(claveSetting);
                }
            }
            
        }

        #endregion
        
        
        #region Referenciar Documento

        /// <summary>
        /// Copies the type, the referencing document and the row onto doc for a row where this
        /// document is the referenced one. With several rows the first one returned wins. With
        /// none, the three members are reset so values from an earlier lookup do not remain.
        /// </summary>
        public static async Task GetTipoReferenciaAsync(EngineDocument doc)
        {
            using DapperContext dpCx = Cx.Clone( doc.Context );

            EvvaRex_DocumentosReferenciados esReferencia = await dpCx.Select<EvvaRex_DocumentosReferenciados>().Where( x => x.DocumentoReferenciado == doc.Header.StrIdDocumento ).FirstOrDefaultAsync();
            if ( esReferencia is { } )
            {
                doc.TipoReferencia        = (TipoReferenciaDocumento) esReferencia.IdTipoReferencia;
                doc.DocumentoQueReferencia = esReferencia.DocumentoQueReferencia;
                doc.InfoReferencia        = esReferencia;
            }
            else
            {
                doc.TipoReferencia  = TipoReferenciaDocumento.Ninguna;
                doc.DocumentoQueReferencia = null;
                doc.InfoReferencia = null;
            }
        }

        /// <summary>
        /// Rows in which docId is the referencing document, that is, the documents it points to.
        /// </summary>
        public static async Task<List<EvvaRex_DocumentosReferenciados>> GetDocReferenciadosAsync(string docId, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone( context );
            return await dpCx.Select<EvvaRex_DocumentosReferenciados>().Where( x =>  x.DocumentoQueReferencia == docId ).ToListAsync();
        }

        /// <summary>
        /// Rows in which docId is the referenced document, that is, the documents pointing at it.
        /// </summary>
        public static async Task<List<EvvaRex_DocumentosReferenciados>> GetDocsQueReferencianAsync(string docId, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone( context );
            return await dpCx.Select<EvvaRex_DocumentosReferenciados>().Where( x => x.DocumentoReferenciado == docId ).ToListAsync();
        }

        public static async Task<EvvaRex_DocumentosReferenciados> ReferenciarDocumentoAsync(string idDocQuereferencia, string idDocreferenciado, TipoReferenciaDocumento tiporeferencia, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone( context );
            return await ReferenciarDocumentoEnContextoExterno( idDocQuereferencia, idDocreferenciado, tiporeferencia, dpCx );
        }

        /// <summary>
        /// Insert-or-get on the pair of ids, in the caller's context. An existing row is returned
        /// as it is, even when its type differs from tiporeferencia, so repeated calls add no
        /// duplicate row.
        /// </summary>
        public static async Task<EvvaRex_DocumentosReferenciados> ReferenciarDocumentoEnContextoExterno(string idDocQuereferencia, string idDocreferenciado, TipoReferenciaDocumento tiporeferencia, DapperContext dpCx)
        {
                EvvaRex_DocumentosReferenciados existe = await dpCx.Select<EvvaRex_DocumentosReferenciados>().Where(x => x.DocumentoQueReferencia == idDocQuereferencia && x.DocumentoReferenciado == idDocreferenciado).FirstOrDefaultAsync();
                if ( existe != null )
                    return existe;
                
                existe = new EvvaRex_DocumentosReferenciados { DocumentoQueReferencia = idDocQuereferencia, DocumentoReferenciado = idDocreferenciado, IdTipoReferencia = (int)tiporeferencia };
                await dpCx.InsertAsync( existe );
                return existe;
        }

        /// <summary>
        /// True when the document has a reference of this type whose referenced billing document is
        /// not annulled. The left join brings BitEstadoAnulado from that document's header.
        /// </summary>
        public static async Task<bool> ExisteDocReferenciadoAsync(string idDocumentoQueReferencia, TipoReferenciaDocumento tipoReferencia, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone( context );

            string cmd = @"select ref.*, doc.BitEstadoAnulado 
    from EvvaRex_DocumentosReferenciados as ref 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as doc on doc.StrIdDocumento = ref.DocumentoReferenciado 
    where ref.DocumentoQueReferencia = @DocumentoQueReferencia and ref.IdTipoReferencia = @IdTipoReferencia 
";
            List<EvvaRex_DocumentosReferenciados> existe
                = (await dpCx.QueryAsync<EvvaRex_DocumentosReferenciados>( cmd, new { DocumentoQueReferencia = idDocumentoQueReferencia, IdTipoReferencia = (int)tipoReferencia} )).ToList();
            if ( existe.Count > 0 )
            {
                return existe.Where( x => !x.BitEstadoAnulado ).Count() > 0;
            }
            return false;
        }

        #endregion


        /// <summary>
        /// Sets the rental range on the order's auxiliary header to the earliest delivery date and
        /// the latest pickup date across the lines, creating the header first when it is missing.
        /// Min and Max over an empty set of nullable dates give null, so a bound that no line
        /// supplies keeps its stored value.
        /// </summary>
        public static async void IniciarFechasAlquilerAsync(EngineDocument doc)
        {
            if (doc.HeaderAuxPedidos == null)
                await EncabezadoAuxiliarPedido( doc );
            if (doc.DetailPedidos is { Count: > 0 })
            {
                DateTime? FechaDesde = doc.Detail
                                          .Select(d => d.DetailPedidos.FechaEntregaAlquiler)
                                          .Where(f => f.HasValue)
                                          .Min();
                    
                DateTime? FechaHasta = doc.Detail
                                          .Select(d => d.DetailPedidos.FechaRecogidaAlquiler)
                                          .Where(f => f.HasValue)
                                          .Max();
                    
                if( FechaDesde.HasValue )
                    doc.HeaderAuxPedidos.FechaDesdeAlquiler = FechaDesde;
                    
                if( FechaHasta.HasValue )
                    doc.HeaderAuxPedidos.FechaHastaAlquiler = FechaHasta;
            }
        }

        /// <summary>
        /// Brings each line's price to one unit, as the DIAN invoice states it: the price
        /// (cbc:PriceAmount) is that of the base quantity (cbc:BaseQuantity, CantidadBasePrecio), so a
        /// price of 1200 for a base quantity of 12 becomes 100. A base quantity of zero or one leaves
        /// the price as it is.
        /// </summary>
        private static Task AjustarItemsSegunDAN(InformeRecepcionFactECompra informeCompra, DapperContext context)
        {
            // The base quantity is set to 1 after dividing, so a second pass leaves the price
            // unchanged.
            foreach (InformeRecepcionFacECompraDetalle item in informeCompra.Detalle.Where(d => d.CantidadBasePrecio > 0 && d.CantidadBasePrecio != 1))
            {
                item.PrecioUnitario = item.PrecioUnitario / item.CantidadBasePrecio;
                item.CantidadBasePrecio = 1;
            }
            return Task.CompletedTask;
        }
    }
}
