/*
 * Nested helpers of EngineFuncs: checking a line's day-without-VAT quantity, checking a customer's
 * overdue balance and credit limit, loading pieces of an existing document, and reading a purchase
 * electronic invoice from an XML or ZIP file into an InformeRecepcionFactECompra report. For a
 * purchase file, LoadXmlDocumentsFromZip extracts the first .xml entry of a ZIP if needed and
 * LeerArchivoXml parses it, unwrapping an AttachedDocument into the invoice and DIAN response.
 * That sets isValidDocument. ProcessCompraDocumentAsync then reads header, lines, totals and the
 * DIAN response, and validates the report against the database. All XPath reads share the static
 * EngineFuncs.NsManager.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;


#pragma warning disable CS8618, CS0168, CS8073, CS0219, IDE1006


namespace EvvaRex.BussinessObjects.DocEngine.Validations {
    /// <summary>
    /// Documents helpers
    /// </summary>
    public static partial class EngineFuncs {
        private sealed partial class DiaSinIvaCantidades
        {
            /// <summary>
            /// The two item lists are grouped by genre tag. Only entries whose IdTagGenero equals
            /// tagDiaSinIva.IdTag are counted, and detalle is the line being checked, which
            /// receives the result.
            /// </summary>
            public List<ItemsEnDocumentoPorGenero> itemsOtrosDoc;
            public List<ItemsEnDocumentoPorGenero> itemsEsteDoc;
            public EvvaRex_Tags tagDiaSinIva;
            public IDetalleMovimiento detalle;

            /// <summary>
            /// Valida que la cantidad actual y anterior no supere el limite diario sin IVA
            /// </summary>
            internal bool ValidarCantidadDiaSinIva()
            {
                // Sums CantidadEnPromo rather than Cantidad, so items already counted with zero
                // promo quantity add nothing to the limit.
                decimal cantOtroDoc = itemsOtrosDoc.Where(x => x.IdTagGenero == tagDiaSinIva.IdTag).Sum(s => s.CantidadEnPromo);
                decimal cantEsteDoc = itemsEsteDoc.Where(x => x.IdTagGenero == tagDiaSinIva.IdTag).Sum(s => s.CantidadEnPromo);
                // Example: line quantity 2, 1 unit already in this document, 0 in others, maximum
                // 3 gives 3 <= 3, which is valid; with a line quantity of 3 the total is 4 and the
                // line fails.
                decimal cantTotal = detalle.NumCantidad + cantEsteDoc + cantOtroDoc;
                bool isValid = cantTotal <= tagDiaSinIva.CantidadMaxima;

                // Reported only as informative, so exceeding the limit does not block the
                // document. The arguments are the tag name with its maximum and the list of
                // quantities already counted.
                detalle.EstadoValidar.HandleError(!isValid, Errors.ITEMS_CantidadFueraDeRangoDiaSinIVA,
                        new object[] { string.Format("{0} Max({1})", tagDiaSinIva.NombreTag, tagDiaSinIva.CantidadMaxima), GetCantidadesDiaSinIva() },
                        TipoInconsistencia.Informativo, null, true
                    );
                // A passing line counts its whole quantity as promo; a failing line gets 0, so it
                // contributes nothing when promo quantities are summed.
                detalle.CantidadEnPromo = isValid ? detalle.NumCantidad : 0;
                // Appends to InfoPromo instead of replacing it, so earlier promo notes on the line
                // are kept.
                detalle.InfoPromo += isValid ? string.Format("OK dia sin IVA x {0}", detalle.NumCantidad) : "NO dia sin IVA - Excede cantidad ";

                return isValid;
            }

            internal string GetCantidadesDiaSinIva()
            {
                // Lists only items of the tag with a positive promo quantity, other documents
                // first and then this document.
                var otros = itemsOtrosDoc.Where(x => x.IdTagGenero == tagDiaSinIva.IdTag && x.CantidadEnPromo > 0).ToList() ?? new List<ItemsEnDocumentoPorGenero>();
                otros.AddRange(itemsEsteDoc.Where(x => x.IdTagGenero == tagDiaSinIva.IdTag && x.CantidadEnPromo > 0).ToList());

                // Each entry is rendered on its own line as "quantity x description (document id)"
                // and joined by the StringListToString extension with the arguments shown.
                return otros.Select(s => string.Format("\n{0} x {1} ({2})", s.Cantidad, s.StrDescripcionConcepto, s.IdDocumento)).ToList().StringListToString(false, "'", ",", false);
            }
        }

        /// <summary>
        /// Revisa las condiciones de cartera (CxC) del tercero: vencimiento y cupo de crédito
        /// </summary>
        public static async Task RevisarCondicionesCarteraCxC(EngineDocument doc)
        {
            // Due-balance checks run first and may await a cached parameter; the credit-limit
            // check runs only when a document was given.
            var closure = new CondicionesCarteraCxC { doc = doc };
            await closure.ValidarVencimientoCarteraAsync();
            if (doc != null) closure.ValidarCupoCartera();
        }

        private sealed class CondicionesCarteraCxC
        {
            public EvvaRex.BussinessObjects.Engine.EngineDocument doc;

            /// <summary>
            /// Verifica si el documento puede procesar pagos a credito
            /// </summary>
            internal async Task ValidarVencimientoCarteraAsync()
            {
                if (doc != null)
                {
                    // Cached company parameter; when it cannot be read the default false applies,
                    // which leads to the warning-only path.
                    bool bloquearVentasPorPlazoVencido = await Cache.GetParmAsync<bool>("CarteraBloquearVentasPorPlazoVencido", doc.Context, false);
                    // Only customers whose contract grants credit days and who have an overdue
                    // balance are flagged; a contract with zero payment days is never flagged
                    // here.
                    bool bloqueable = doc.Header.Merlin_Contratos.IntPlazoPagodias > 0 && doc.SaldoCartera.SaldoVencido > 0; // cliente por mas plazo a crédito, no factura
                    // The blocking path is taken only when the parameter is on and the document is
                    // not set to treat credit conditions as warnings.
                    if (!bloquearVentasPorPlazoVencido || doc.CondicionesCarteraComoAdvertencia)
                        ParaNivelCartera_NoBloquear(bloqueable);
                    else
                        ParaNivelCartera_Bloquear(bloqueable);
                }
            }

            internal void ParaNivelCartera_NoBloquear(bool bloqueable)
            {
                // Passes bloqueable as the condition, so the overdue amount is reported only as a
                // warning.
                doc.Header.EstadoValidar.HandleError(bloqueable, Errors.CARTERA_VencimientoExcedido, new object[] { doc.SaldoCartera.SaldoVencido }, TipoInconsistencia.Advertencia, null);
            }

            internal void ParaNivelCartera_Bloquear(bool bloqueable)
            {
                TipoInconsistencia tipoErrorVenta = TipoInconsistencia.Advertencia;

                MerlinTaskInfo[]? taskSupervisor = null;
                if (bloqueable)
                {
                    // A document without an id stays a warning. With an id, a valid ticket for
                    // FacturarConFacturasVencidas downgrades it to a warning; otherwise it becomes
                    // a blocking error.
                    tipoErrorVenta = doc.Header.StrIdDocumento == null ? TipoInconsistencia.Advertencia :
                                                        doc.HasValidTicket(SecurityFlags.FacturarConFacturasVencidas) ? TipoInconsistencia.Advertencia : TipoInconsistencia.Bloqueo;

                    // A supervision task for the same security flag is attached only to a blocking
                    // error on a document with an id.
                    if (tipoErrorVenta == TipoInconsistencia.Bloqueo && doc.Header.StrIdDocumento != null)
                        taskSupervisor = new MerlinTaskInfo[] { Tickets.TaskInfoSupervisarTiquete(doc, SecurityFlags.FacturarConFacturasVencidas) };
                }

                doc.Header.EstadoValidar.HandleError(bloqueable, Errors.CARTERA_VencimientoExcedido, new object[] { doc.SaldoCartera.SaldoVencido }, tipoErrorVenta, taskSupervisor);
            }

            /// <summary>
            /// Verifica si el documento tiene definido un cupo de crédito
            /// </summary>
            internal void ValidarCupoCartera()
            {
                // Flags the limit only when the contract has a positive limit, the module has
                // RevisarCupoCartera set to 1, and the sale does not fit in the available credit.
                bool bloqueable = doc.Header.Merlin_Contratos.NumCupoCredito > 0 && doc.Header.Merlin_Modulos.RevisarCupoCartera == 1 && !CupoVenta_EsValido(); // cliente tiene cupo

                // Blocking handling needs the contract's blocking flag and must not be overridden
                // by CondicionesCarteraComoAdvertencia.
                if (doc.Header.Merlin_Contratos.BitBloquearFacturacionxCupoCredio && !doc.CondicionesCarteraComoAdvertencia)
                    ParaCupoCartera_Bloquear(bloqueable);
                else
                    ParaCupoCartera_NoBloquear(bloqueable);
            }

            internal void ParaCupoCartera_NoBloquear(bool bloqueable)
            {
                // The warning carries the available credit from CupoVenta_Disponible as its
                // argument.
                doc.Header.EstadoValidar.HandleError(bloqueable, Errors.CARTERA_CupoExcedido, new object[] { CupoVenta_Disponible() }, TipoInconsistencia.Advertencia, null);
            }

            internal void ParaCupoCartera_Bloquear(bool bloqueable)
            {
                TipoInconsistencia tipoErrorVenta = TipoInconsistencia.Advertencia;

                MerlinTaskInfo[]? taskSupervisor = null;

                if (bloqueable)
                {
                    tipoErrorVenta = doc.Header.StrIdDocumento == null ? TipoInconsistencia.Advertencia :
                                                        doc.HasValidTicket(SecurityFlags.FacturarConCupoExcedido) ? TipoInconsistencia.Advertencia : TipoInconsistencia.Bloqueo;

                    if (tipoErrorVenta == TipoInconsistencia.Bloqueo && doc.Header.StrIdDocumento != null)
                        taskSupervisor = new MerlinTaskInfo[] { Tickets.TaskInfoSupervisarTiquete(doc, SecurityFlags.FacturarConCupoExcedido) };
                }

                // Reported on the header with no message arguments, using the severity and
                // supervision task chosen above.
                doc.Header.HandleError(bloqueable, Errors.CARTERA_CupoExcedido, null/*args*/, tipoErrorVenta, taskSupervisor);
            }

            internal bool CupoVenta_EsValido()
            {
                // Sale total is items plus taxes plus freight, or 0 when totals are not yet
                // computed. Example: limit 1000 and SaldoTotal 300 leave 700; a 600 sale fits,
                // while a 700 sale does not because the comparison is strict.
                decimal Total = (doc.Totals == null) ? 0 : doc.Totals.ValorItems + doc.Totals.ValorImpuestos + doc.Totals.Fletes;
                // Also requires the limit to exceed the signed total balance.
                return doc.Header.Merlin_Contratos.NumCupoCredito > 0 && Total < CupoVenta_Disponible()
                    && doc.Header.Merlin_Contratos.NumCupoCredito - doc.SaldoCartera.SaldoTotal > 0;
            }

            /// <summary>
            /// Math.Abs makes a negative balance reduce the limit as well. Example: limit 1000 with
            /// SaldoTotal -200 leaves 800.
            /// </summary>
            internal decimal CupoVenta_Disponible()
            {
                // Se descuentan los saldos pendientes, o anticipos que se hayan generado para este tercero
                return doc.Header.Merlin_Contratos.NumCupoCredito - Math.Abs(doc.SaldoCartera.SaldoTotal);
            }
        }

        /// <summary>
        /// Loading steps for an existing document; every method reads or fills the shared doc, and
        /// the consecutive check also uses the station's site.
        /// </summary>
        private sealed class CargaDocumento
        {
            public EvvaRex.BussinessObjects.Engine.EngineDocument doc;
            public EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa_Estaciones? estacion;

            /// <summary>
            /// Valida el consecutivo de documento para el módulo específico de la estación
            /// </summary>
            internal async Task<int> ValidarConsecutivoDocAsync()
            {
                // Document type is chosen by the module and the station's site; without a station
                // the site is passed as null.
                int? docType = await EngineFuncs.DocumentTypeSelectorAsync(doc.Config.Module, estacion?.IdSede, doc.Context);

                // A null or zero type is a blocking error, and the method then returns 0.
                doc.Header.EstadoValidar.HandleError(docType.IsZeroOrNull(), Errors.DOCUMENTO_ModuloSinDocumentoAsignado, new object[] { doc.Config.Module }, TipoInconsistencia.Bloqueo, null);
                return docType.GetValueOrDefault();
            }

            internal async Task CargarOtrosMovimientosAsync()
            {
                EngineDocument eng = doc;
                // Loads every Merlin_Movimientos_Otros row with this document id and replaces the
                // OtrosMov collection.
                var result = await doc.Context.Select<Merlin_Movimientos_Otros>().Where(x => x.StrIdDocumento == doc.Header.StrIdDocumento).ToListAsync();

                eng.OtrosMov = new AsyncObservableCollection<Merlin_Movimientos_Otros>(result);

            }
            internal async Task CargarMovimientoCajaAsync()
            {
                // Cash movements for the document id replace MovimientoCaja. Each one is then
                // validated by the configured behavior, one at a time and in order.
                doc.MovimientoCaja = new AsyncObservableCollection<Merlin_Movimientos_Caja>(await GetDetalleCajaByDocId(doc.Header.StrIdDocumento, doc.Context));
                if (doc.MovimientoCaja != null)
                {
                    foreach (Merlin_Movimientos_Caja detCaja in doc.MovimientoCaja)
                    {
                        await doc.Config.Behavior.ValidateDetCaja(doc, detCaja);
                    }
                }
            }

            internal async Task AsignarTipoOperacionAsync()
            {
                // The operation type is assigned only when the document is a FACE sales invoice.
                if (await EngineFuncs.EsFacturaVentaFace(doc.Header.StrIdDocumento, doc.Context))
                    await AsignarTipoOperacionInvoice(doc);
            }
        }

        /// <summary>
        /// The path may point to an .xml or a .zip file. When loadInvoice is true, the DIAN
        /// validation response is not required.
        /// </summary>
        private sealed class LecturaCompraParametros
        {
            public string path;
            public EvvaRex.Modelos.Shared.Base.ProgresoTarea progreso;
            public bool loadInvoice;
        }
        private sealed class LecturaCompraContexto
        {
            public EvvaRex.Tools.Dapper.DapperContext dpCx;
            public EngineFuncs.LecturaCompraParametros parametros;
        }
        private sealed partial class LecturaCompraXml
        {
            /// <summary>
            /// LeerArchivoXml loads an AttachedDocument into invoice and dianResponse in place, so
            /// both must be instances before it runs.
            /// </summary>
            public System.Xml.XmlDocument invoice;
            public EvvaRex.Modelos.Shared.Engine.InformeRecepcionFactECompra informeCompra;
            public System.Xml.XmlDocument dianResponse;
            /// <summary>
            /// Set only by LeerArchivoXml; ProcessCompraDocumentAsync does nothing while it is
            /// false.
            /// </summary>
            public bool isValidDocument;
            public EngineFuncs.LecturaCompraContexto contexto;

            internal void LoadXmlDocumentsFromZip()
            {
                // The namespace manager is built from the current invoice and stored statically,
                // so later XPath queries in any reader use it.
                EngineFuncs.NsManager = GetInvoiceNsManager(invoice);

                // The file to read starts as the given path and is replaced by the extracted
                // file's path when the input is a ZIP.
                ArchivoXmlContext closure = default;
                closure.tmpPath = contexto.parametros.path;

                // The extension is lowered, so ".ZIP" is handled too.
                if (Path.GetExtension(contexto.parametros.path).ToLower() == ".zip")
                    ExtraerArchivoZip(ref closure);

                LeerArchivoXml(ref closure);
            }

            internal void ExtraerArchivoZip(ref ArchivoXmlContext closure)
            {
                // Only the first entry with an .xml extension is extracted; the loop breaks after
                // it whether or not extraction succeeded.
                using (ZipArchive archive = ZipFile.OpenRead(contexto.parametros.path))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        if (Path.GetExtension(entry.Name).ToLower() == ".xml")
                        {
                            {
                                using (var ms = new System.IO.MemoryStream())
                                {
                                    try
                                    {
                                        closure.tmpPath = EvvaRex.BussinessObjects.FilesBO.FileHelper.TemporalFile(entry.Name).LocalPath;
                                        string directory = Path.GetDirectoryName(EvvaRex.BussinessObjects.FilesBO.FileHelper.TemporalFile(entry.Name).LocalPath);
                                        // The destination is resolved under the temporary folder.
                                        // An entry whose path resolves outside it, for example
                                        // through "..", raises an IOException instead of being
                                        // written.
                                        string baseDir = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
                                        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                            baseDir += Path.DirectorySeparatorChar;
                                        string destino = Path.GetFullPath(Path.Combine(baseDir, entry.FullName));
                                        if (!destino.StartsWith(baseDir, StringComparison.Ordinal))
                                            throw new IOException("La entrada del archivo zip apunta fuera de la carpeta temporal: " + entry.FullName);
                                        // Creates any subfolders named in the entry path before
                                        // writing.
                                        Directory.CreateDirectory(Path.GetDirectoryName(destino)!);
                                        closure.tmpPath = destino;
                                        // Overwrites a previous file at the same temporary
                                        // location.
                                        ZipFileExtensions.ExtractToFile(entry, destino, true);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Errors are recorded in the report instead of thrown;
                                        // LeerArchivoXml then skips reading because the report has
                                        // inconsistencies.
                                        informeCompra.EstadoValidar.AddInconsistencia("", "GetCompraFromZipAsync.LoadXmlDocumentsFromZip()", ex);
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }

            internal void LeerArchivoXml(ref ArchivoXmlContext closure)
            {
                // Reading is skipped entirely when extraction already recorded a problem.
                if (!informeCompra.EstadoValidar.TieneInconsistencias)
                {
                    System.Text.Encoding encoding = EvvaRex.BussinessObjects.FilesBO.FileHelper.GetEncoding(closure.tmpPath);
                    try
                    {
                        // A non-UTF-8 encoding is only an informative notice; the file is still
                        // read with the detected encoding.
                        informeCompra.HandleError(encoding.EncodingName != System.Text.Encoding.UTF8.EncodingName, Errors.FACE_ArchivoXML_CodificacionDiferenteUTF8, new object[] { encoding.EncodingName }, TipoInconsistencia.Informativo, null);
                        string xml = EngineFuncs.LeerArchivoXml(encoding, ref closure);
                        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                        // XmlResolver is cleared on every document before loading, so no external
                        // resources are resolved while parsing.
                        document.XmlResolver = null;
                        document.LoadXml(xml);
                        // In an AttachedDocument the first cbc:Description carries the invoice XML
                        // and the second carries the DIAN response. The tag name must match the
                        // cbc prefix exactly.
                        if (document.DocumentElement!.LocalName == "AttachedDocument")
                        {
                            System.Xml.XmlNodeList? nodeList = document.GetElementsByTagName("cbc:Description");
                            invoice.XmlResolver = null;
                            dianResponse.XmlResolver = null;
                            invoice.LoadXml(nodeList![0]!.InnerText);
                            dianResponse.LoadXml(nodeList[1]!.InnerText);
                        }
                        else
                            invoice = document;

                        // Matches only elements named exactly "Invoice", at any depth; without one
                        // the document is blocked.
                        informeCompra.HandleError(invoice.GetElementsByTagName("Invoice").Count == 0, Errors.FACE_DocumentoNoTieneNodoInvoice, null, TipoInconsistencia.Bloqueo, null);
                        // The document counts as valid only when the report has no inconsistencies
                        // after these checks.
                        isValidDocument = !informeCompra.EstadoValidar.TieneInconsistencias;
                    }
                    catch (XmlException ex)
                    {
                        // Malformed XML records the file name and the DIAN standard error.
                        informeCompra.Nombre = Path.GetFileName(contexto.parametros.path) ?? "";
                        informeCompra.EstadoValidar.AddInconsistencia("", Errors.FACE_DocumentoNoCumpleEstandarEnvioDian.Descripcion, null, ex);
                    }
                    catch (Exception ex)
                    {
                        // Any other failure records the encoding and file name together and marks
                        // the document invalid.
                        informeCompra.Nombre = encoding.EncodingName + "-" + Path.GetFileName(contexto.parametros.path);
                        informeCompra.EstadoValidar.AddInconsistencia("", Errors.FACE_DocumentoNoCumpleEstandarEnvioDian.Descripcion, null, ex);
                        isValidDocument = false;
                    }
                }
            }

            internal async Task ProcessCompraDocumentAsync()
            {
                if (isValidDocument)
                {
                    // Progress is reset before and after reading. The task is created unstarted by
                    // CrearTareaLectura, so Start must be called or the await would never finish.
                    contexto.parametros.progreso.ActualizarProgreso(0m, null);
                    Task tarea = CrearTareaLectura();
                    tarea.Start();
                    await Task.WhenAll(tarea);
                    contexto.parametros.progreso.ActualizarProgreso(0m, null);
                    // Database validation runs only after all XML values have been read into the
                    // report.
                    await EngineFuncs.ValidarDocumentoAImportar(informeCompra, contexto.parametros.progreso, contexto.dpCx);
                }
            }

            internal Task CrearTareaLectura()
            {
                // Runs in this order: header first, which sets the UUID that ValidarRespuestaDian
                // compares against the DIAN response, then lines, then totals.
                return new Task(() =>
                {
                    FacturaXmlContext closure = default;
                    closure.root = invoice.DocumentElement;
                    LeerEncabezado(ref closure);
                    LeerLineas(ref closure);
                    LeerTotales(ref closure);
                    ValidarRespuestaDian();
                });
            }

            internal void LeerEncabezado(ref FacturaXmlContext closure)
            {
                informeCompra.NitProveedor = GetNodeText(closure.root, "cac:AccountingSupplierParty/cac:Party/cac:PartyLegalEntity/cbc:CompanyID", false);
                informeCompra.Nombre = GetNodeText(closure.root, "cac:AccountingSupplierParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName", false);
                informeCompra.NitComprador = ObtenerNitCliente(ref closure);
                informeCompra.UUID = GetNodeText(closure.root, "cbc:UUID", false);
                informeCompra.InvoiceTypeCode = GetNodeText(closure.root, "cbc:InvoiceTypeCode", false);
                informeCompra.FechaEmision = Convert.ToDateTime(GetNodeText(closure.root, "cbc:IssueDate", false), CultureInfo.InvariantCulture);
                informeCompra.FechaVencimiento = Convert.ToDateTime(GetNodeText(closure.root, "cbc:DueDate", false), CultureInfo.InvariantCulture);
                // Reads the cbc:ID of the root element itself.
                informeCompra.Documento = GetNodeText(closure.root, "/*[1]/cbc:ID", true);
                informeCompra.Lineas = GetNodeInt(closure.root, "cbc:LineCountNumeric");
                informeCompra.Moneda = GetNodeText(closure.root, "cbc:DocumentCurrencyCode", false);
                informeCompra.Detalle = new AsyncObservableCollection<InformeRecepcionFacECompraDetalle>();
                // A missing payment means becomes 0; a non-numeric value makes int.Parse throw.
                string paymentMeans = GetNodeText(closure.root, "cac:PaymentMeans/cbc:ID", false) ?? "0";
                informeCompra.PaymentMeans = (PaymentMeans)int.Parse(paymentMeans);
                ValidaMediosPago(informeCompra, closure.root, contexto.dpCx);
            }

            internal void LeerTotales(ref FacturaXmlContext closure)
            {
                // Taxes are derived as inclusive minus exclusive amounts. Example:
                // TaxInclusiveAmount 119000 and TaxExclusiveAmount 100000 give 19000. ValorTotal
                // comes separately from PayableAmount.
                informeCompra.Totales = new EngineTotals()
                {
                    ValorTotal = GetNodeDecimal(closure.root, "cac:LegalMonetaryTotal/cbc:PayableAmount"),
                    ValorItems = GetNodeDecimal(closure.root, "cac:LegalMonetaryTotal/cbc:TaxExclusiveAmount"),
                    ValorImpuestos = GetNodeDecimal(closure.root, "cac:LegalMonetaryTotal/cbc:TaxInclusiveAmount") - GetNodeDecimal(closure.root, "cac:LegalMonetaryTotal/cbc:TaxExclusiveAmount")
                };
            }

            internal void LeerLineas(ref FacturaXmlContext closure)
            {
                // Progress is sized as one step per invoice line plus two extra steps.
                XmlNodeList lineas = closure.root.SelectNodes("descendant::cac:InvoiceLine", EngineFuncs.NsManager);
                contexto.parametros.progreso.IniciarProgreso(lineas.Count + 2);
                foreach (XmlElement linea in lineas)
                {
                    LeerLinea(linea);
                }
            }

            internal void ValidarRespuestaDian()
            {
                // Without loadInvoice, a missing or empty response is a blocking error. The
                // response is then examined only in that mode and only when it has content.
                informeCompra.HandleError(!contexto.parametros.loadInvoice && (dianResponse == null || dianResponse.InnerText.IsNullOrEmptyOrWhiteSpace()), Errors.COMPRAS_ArchivoNoIncluyeEstadoValidacion, null, TipoInconsistencia.Bloqueo, null);
                if (contexto.parametros.loadInvoice || dianResponse == null || dianResponse.InnerText.IsNullOrEmptyOrWhiteSpace())
                    return;

                XmlElement root = dianResponse.DocumentElement;
                if (root == null)
                {
                    informeCompra.HandleError(true, Errors.COMPRAS_ArchivoNoIncluyeEstadoValidacion, null, TipoInconsistencia.Bloqueo, null);
                }
                else if (root.LocalName == "DianResponse")
                {
                    // A DianResponse root is accepted only when IsValid is "true" in any case and
                    // StatusCode is "00"; a missing node counts as rejected.
                    string? statusCode = root.SelectSingleNode("StatusCode")?.InnerText;
                    string? isValid = root.SelectSingleNode("IsValid")?.InnerText;
                    bool rechazado = !string.Equals(isValid, "true", StringComparison.OrdinalIgnoreCase) || statusCode != "00";
                    informeCompra.HandleError(rechazado, Errors.COMPRAS_DocumentoNoAceptadoDian, null, TipoInconsistencia.Bloqueo, null);
                }
                else
                {
                    // For other roots, the first LineResponse must carry code "0000". The
                    // referenced UUID must equal the invoice UUID, though this is checked only
                    // when the response has one.
                    string uuid = GetNodeText(root, "cac:DocumentResponse/cac:DocumentReference/cbc:UUID", false);
                    XmlNodeList respuestas = root.SelectNodes("descendant::cac:LineResponse", EngineFuncs.NsManager);
                    if (respuestas == null || respuestas.Count == 0)
                    {
                        informeCompra.HandleError(true, Errors.COMPRAS_ArchivoNoIncluyeEstadoValidacion, null, TipoInconsistencia.Bloqueo, null);
                    }
                    else
                    {
                        XmlElement? primera = respuestas[0] as XmlElement;
                        string? codigoRespuesta = primera != null ? GetNodeText(primera, "cac:Response/cbc:ResponseCode", false) : null;
                        informeCompra.HandleError(codigoRespuesta != "0000", Errors.COMPRAS_DocumentoNoAceptadoDian, null, TipoInconsistencia.Bloqueo, null);
                        informeCompra.HandleError(!uuid.IsNullOrEmptyOrWhiteSpace() && informeCompra.UUID != uuid, Errors.COMPRAS_NoCoincideUUIDAceptadoDian, null, TipoInconsistencia.Bloqueo, null);
                    }
                }
            }

            internal void LeerLinea(XmlElement linea)
            {
                LineaFacturaContext closure = default;
                closure.linea = linea;
                // The description both labels the progress step and becomes the line name.
                string descripcion = GetNodeText(closure.linea, "cac:Item/cbc:Description", false);
                contexto.parametros.progreso.ActualizarProgreso("Importando.: " + descripcion);
                closure.newDetalle = new InformeRecepcionFacECompraDetalle()
                {
                    IdLinea = GetNodeDecimal(closure.linea, "cbc:ID"),
                    Nombre = descripcion,
                    CodigoProducto = GetNodeText(closure.linea, "cac:Item/cac:SellersItemIdentification/cbc:ExtendedID", false),
                    CodigoEan = ObtenerCodigoBarras(ref closure),
                    Cantidad = GetNodeDecimal(closure.linea, "cbc:InvoicedQuantity"),
                    SubTotalAntesImpuestos = GetNodeDecimal(closure.linea, "cbc:LineExtensionAmount"),
                    PrecioUnitario = GetNodeDecimal(closure.linea, "cac:Price/cbc:PriceAmount"),
                    CantidadBasePrecio = GetNodeDecimal(closure.linea, "cac:Price/cbc:BaseQuantity"),
                    Impuestos = new AsyncObservableCollection<InformeRecepcionFactECompraImpuestos>()
                };
                // The equivalence parameters copy the line's barcode, seller code and name so the
                // item can be matched later.
                closure.newDetalle.InfoEquivalente = new ItemEquivalenteParms()
                {
                    CodigoEan = closure.newDetalle.CodigoEan,
                    CodigoInterno = closure.newDetalle.CodigoProducto,
                    Descripcion = closure.newDetalle.Nombre
                };
                // Taxes and then discounts are filled in before the line is added to the report.
                AgregarImpuestosLinea(ref closure);
                AsignarDescuentosLinea(ref closure);
                informeCompra.Detalle.Add(closure.newDetalle);
            }
        }
    }
}
