/*
 * Validates the payment means of a cash purchase invoice and runs the packing and transport guide
 * documents, from creation to printing. A guide document keeps a list of guide lines, one per
 * remision, plus a base line whose shared transport data is copied to every line. Changes on the
 * base line are validated and then pushed to all lines and saved. Changes on any other line save
 * only that line. No line is saved while the base line has inconsistencies. The printing part
 * builds the report set and numbers the package labels, and in edit mode it writes each label's
 * print flag back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Applies only to cash invoices. The UBL payment means code is looked up as a tag in the
        /// third-party payment means group. The tagged entity id becomes IdMedioDePago, and 0 is
        /// used when no tag exists. Convert.ToInt32 throws on a non-numeric IdEntidad instead of
        /// yielding 0.
        /// </summary>
        static void ValidaMediosPago(InformeRecepcionFactECompra informeCompra, XmlNode root, DapperContext dpCx)
        {
            if (informeCompra.PaymentMeans == PaymentMeans.Pago_de_contado)
            {
                var paymentMeansCode = GetNodeText(root, "cac:PaymentMeans/cbc:PaymentMeansCode");
                // An empty or whitespace code skips the whole check and leaves IdMedioDePago as it
                // was.
                if (!paymentMeansCode.IsNullOrEmptyOrWhiteSpace())
                {
                    // PaymentID is read only to fill the error message.
                    var paymentId = GetNodeText(root, "cac:PaymentMeans/cbc:PaymentID");
                    var entidadTmp = new Merlin_MediosPago();
                    var tag = entidadTmp.GetEtiquetadoByTagCode(EvvaRexTagsGroups.MediosPago_Terceros_Necesarios_FacturasCoSt, paymentMeansCode, dpCx);
                    informeCompra.IdMedioDePago = tag == null ? 0 : Convert.ToInt32(tag.IdEntidad.Trim());
                    // The error is raised when there is no tag or the tagged id is 0. It carries a
                    // quick-tagging task so the user can tag the code.
                    informeCompra.HandleError(tag == null || informeCompra.IdMedioDePago == 0,
                            Errors.COMPRAS_FacturaContadoMedioDePagoSinEtiquetar,
                            new object[] { paymentId },
                            TipoInconsistencia.Errores_de_procesamiento,
                            new[] {
                                new MerlinTaskInfo("Etiquetar a:")
                                {
                                    // The parameters pass the tag's entity type and the payment
                                    // means group number, so the tagging task opens on that group.
                                    TaskId = "ADMINISTRATIVO_EtiquetadoRapido",
                                    Parameters = new List<string>{
                                        entidadTmp.TagTipoEntidad.ToString(),
                                        ((int)EvvaRexTagsGroups.MediosPago_Terceros_Necesarios_FacturasCoSt).ToString()
                                    }
                                }
                            });
                }
            }
        }

        #region Guias de empaque

        /// <summary>
        /// Loads the header in edit mode, then every stored guide line whose guide id equals idDoc.
        /// </summary>
        static async Task<EngineDocument> LoadGuiaEmpacueDocument(EngineDocDefinition docDef, string idDoc, DapperContext context)
        {
            EngineDocument tmpDoc = await LoadDocument(idDoc, ModoProcesamiento.Editar, context);

            tmpDoc.DetailGuiaEmpaque = new AsyncObservableCollection<Merlin_Movimientos_GuiaTpte>((await context.Select<Merlin_Movimientos_GuiaTpte>().Where(x => x.StrIdDocumentoGuiaTpte == idDoc)
                .ToListAsync()));
            // The first stored line becomes the base line. First() throws when the guide has no
            // lines, so a guide must have at least one stored line to load.
            tmpDoc.DetalleBaseGuiaTpte = tmpDoc.DetailGuiaEmpaque.First();

            return tmpDoc;
        }



        /// <summary>
        /// A new guide starts with no lines and a blank base line. That base line is not in the
        /// collection until a remision adds one.
        /// </summary>
        static async Task<EngineDocument> CreateGuiaEmpacueDocument(EngineDocDefinition docDef, DapperContext context)
        {
            EngineDocument tmpDoc = await CreateDocument(docDef.Config, context);
            tmpDoc.DetailGuiaEmpaque = new AsyncObservableCollection<Merlin_Movimientos_GuiaTpte>();
            tmpDoc.DetalleBaseGuiaTpte = new Merlin_Movimientos_GuiaTpte();
            return tmpDoc;
        }


        /// <summary>
        /// Adds the line for a newly chosen remision, seeding it from a reference line when one is
        /// passed or can be found. The added line then becomes the base line.
        /// </summary>
        static async Task HandleRemisionChangedGuiaEmpaque(EngineDocument doc, string remision, Merlin_Movimientos_GuiaTpte detalleReferencia, Merlin_MovimientoDocumentos_Pedidos_Enc encPedido, DapperContext dpCx)
        {
            if (detalleReferencia == null) //Último documnento
            {
                // The remision header supplies the contract id, which is used to find an earlier
                // guide for the same contract.
                var docDetalle = await GetDocHeaderByIdAsync(remision, dpCx);
                string cmd = @"select top 1 g.* 
    from Merlin_Movimientos_GuiaTpte as g 
        left outer join Merlin_MovimientoDocumentos_Pedidos_Enc as p on g.StrIdDocumentoRemision = p.StrIdDocumentoRemision 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as e on e.StrIdDocumento = g.StrIdDocumentoRemision 
where e.NumIdContrato = @IdTercero 
    and e.BitEstadoAnulado = 0 
order by DatFechaDocumento desc 
";
                // The query takes the most recent guide line among non-annulled billing documents
                // of that contract. FirstOrDefault gives null when there is none, which leads to
                // the bare-line branch.
                detalleReferencia = (await dpCx.QueryAsync<Merlin_Movimientos_GuiaTpte>(cmd, new { IdTercero = docDetalle.NumIdContrato })).FirstOrDefault();
            }

            if (detalleReferencia != null)
            {
                // Only the transport data is copied from the reference line; the document,
                // remision and order fields are set next.
                var detalleGuia = crearActualizarDetalleGuiaReferencia(detalleReferencia);
                detalleGuia.StrIdDocumentoGuiaTpte = doc.Header.StrIdDocumento;
                detalleGuia.StrIdDocumentoRemision = remision;
                // Seals and flight code are not carried over from the reference line.
                detalleGuia.StrListaPrecintos = null;
                detalleGuia.StrCodigoVuelo = null;
                // Agency and air waybill numbers come from the order header, not from the
                // reference line.
                detalleGuia.NumIdTerceroAgencia = encPedido.NumIdTerceroAgencia;
                detalleGuia.StrGuiaMasterAerea = encPedido.StrGuiaMasterAerea;
                detalleGuia.StrGuiaHijaAerea = encPedido.StrGuiaHijaAerea;
                // The id is drawn through doc.Context, while the insert goes through dpCx. The
                // line is stored right away, so later saves update it instead of inserting it.
                detalleGuia.NumIdTransaccion = (decimal)(await GetIdDetalleGuia(doc.Context));
                await dpCx.InsertAsync(detalleGuia);

                doc.DetalleBaseGuiaTpte = detalleGuia;
            }
            else
            {
                // Without a reference, the line gets only the guide and remision ids and is not
                // stored here.
                var detalleGuia = new Merlin_Movimientos_GuiaTpte(){ StrIdDocumentoGuiaTpte = doc.Header.StrIdDocumento, StrIdDocumentoRemision = remision };
                doc.DetalleBaseGuiaTpte = detalleGuia;
            }


            // The base line is also one of the detail lines, so propagating base changes updates
            // the base line too.
            doc.DetailGuiaEmpaque.Add(doc.DetalleBaseGuiaTpte);
        }

        /// <summary>
        /// Copies seven fields: land carrier, agency, air carrier, packing concept, vehicle, exit
        /// port and route. Driver, helper, seals, flight code, port of entry and the other fields
        /// start empty.
        /// </summary>
        private static Merlin_Movimientos_GuiaTpte crearActualizarDetalleGuiaReferencia(Merlin_Movimientos_GuiaTpte detalleReferencia)
        {
            Merlin_Movimientos_GuiaTpte detalleGuia = new Merlin_Movimientos_GuiaTpte()
            {
                NumIdTerceroTpteTerrestre = detalleReferencia.NumIdTerceroTpteTerrestre,
                NumIdTerceroAgencia = detalleReferencia.NumIdTerceroAgencia,
                NumIdTerceroTpteAereo = detalleReferencia.NumIdTerceroTpteAereo,
                NumIdConceptoEmpaque = detalleReferencia.NumIdConceptoEmpaque,
                IntIdVehiculo = detalleReferencia.IntIdVehiculo,
                NumIdTerceroPuertoSalida = detalleReferencia.NumIdTerceroPuertoSalida,
                StrRuta = detalleReferencia.StrRuta,
            };
            return detalleGuia;
        }

        /// <summary>
        /// Changes on the base line spread the shared data to every line; a change on any other line
        /// saves that line. The base line is matched by MyGuid, not by reference.
        /// </summary>
        static async void OnDetailGuiaEmpaquePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e, EngineDocument doc, Merlin_MovimientoDocumentos_Pedidos_Enc encPedido)
        {
            // Events from any other sender type are ignored.
            if (sender is Merlin_Movimientos_GuiaTpte det)
            {
                if (det.MyGuid == doc.DetalleBaseGuiaTpte.MyGuid)
                    await ValidarCambiosDetalleBaseGuia(e.PropertyName, doc, encPedido);
                else
                    await GuardarDetalleGuia(doc, det);
            }
        }


        static async Task ValidarCambiosDetalleBaseGuia(string propertyName, EngineDocument doc, Merlin_MovimientoDocumentos_Pedidos_Enc encPedido)
        {
            // Common-field validation runs first and sets the base line's validation state, which
            // gates everything after it.
            await ValidarDetalleComunGuiaTransporte(doc);

            if (!doc.DetalleBaseGuiaTpte.EstadoValidar.TieneInconsistencias)
            {
                // Lines are copied and saved one at a time, in collection order.
                foreach (var detalleActual in doc.DetailGuiaEmpaque)
                {
                    await ValidarCambiosDetalleGuia(detalleActual, doc, encPedido);
                }
            }
        }

        static async Task ValidarCambiosDetalleGuia(Merlin_Movimientos_GuiaTpte detalleActual, EngineDocument doc, Merlin_MovimientoDocumentos_Pedidos_Enc encPedido)
        {
            // Shared fields are taken from the base line.
            var detBase = doc.DetalleBaseGuiaTpte;
            detalleActual.NumIdTerceroTpteTerrestre = detBase.NumIdTerceroTpteTerrestre;
            detalleActual.IntIdContactoConductor = detBase.IntIdContactoConductor;
            detalleActual.IntIdContactoAyudante = detBase.IntIdContactoAyudante;
            // Agency and air waybills always come from the order header. Any edit to them on a
            // line is overwritten here.
            detalleActual.NumIdTerceroAgencia = encPedido.NumIdTerceroAgencia;
            detalleActual.NumIdTerceroTpteAereo = detBase.NumIdTerceroTpteAereo;
            detalleActual.StrListaPrecintos = detBase.StrListaPrecintos;
            detalleActual.NumIdTerceroVehiculoTerrestre = detBase.NumIdTerceroVehiculoTerrestre;
            detalleActual.StrGuiaMasterAerea = encPedido.StrGuiaMasterAerea;
            detalleActual.StrGuiaHijaAerea = encPedido.StrGuiaHijaAerea;
            detalleActual.NumIdConceptoEmpaque = detBase.NumIdConceptoEmpaque;
            detalleActual.StrCodigoVuelo = detBase.StrCodigoVuelo;
            detalleActual.StrPuertoEntrada = detBase.StrPuertoEntrada;
            detalleActual.NumIdTerceroSIA = detBase.NumIdTerceroSIA;
            detalleActual.IntIdVehiculo = detBase.IntIdVehiculo;
            detalleActual.NumIdTerceroPuertoSalida = detBase.NumIdTerceroPuertoSalida;
            detalleActual.StrRuta = detBase.StrRuta;
            await GuardarDetalleGuia(doc, detalleActual);
        }

        static async Task GuardarDetalleGuia(EngineDocument doc, Merlin_Movimientos_GuiaTpte detalleActual)
        {
            // The gate is the base line's state, not the state of the line being saved. While the
            // base line is inconsistent, no line is stored.
            if (doc.DetalleBaseGuiaTpte.EstadoValidar.TieneInconsistencias)
                return;

            // Each save uses its own cloned context, which is disposed when the save ends.
            using (var dpCxSave = Cx.Clone(doc.Context))
            {
                // A transaction id of zero marks a line not yet stored, so it is given an id and
                // inserted; any other value means the line is updated.
                if (detalleActual.NumIdTransaccion == 0)
                {
                    detalleActual.NumIdTransaccion = (decimal)(await GetIdDetalleGuia(doc.Context));
                    await dpCxSave.InsertAsync(detalleActual);
                }
                else
                    await dpCxSave.UpdateAsync(detalleActual);
            }
        }

        #endregion
        /// <summary>
        /// The report set adds, in this order: the master guide, one document report per remision
        /// line, four generic reports keyed on the first line's remision, and the label reports for
        /// every remision. First() throws when the guide has no lines.
        /// </summary>
        public static async Task PrepareReportGuiaTransporte(ReportHolder holder, EngineDocument doc, DapperContext context)
        {
            //Guia matriz
            holder.AddDocumentReport(ReportFuncs.GetInteraciveReportInfo().AddDocIdParameter(doc.Header.StrIdDocumento, ParmsAllowed.DocId), Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(doc.Header.StrIdDocumento, context), 14));
            //Guias hijas
            foreach (var d in doc.DetailGuiaEmpaque)
            {
                // Each remision's document number is resolved from the database before its report
                // is added.
                holder.AddDocumentReport(ReportFuncs.GetInteraciveReportInfo().AddDocIdParameter(d.StrIdDocumentoRemision, ParmsAllowed.DocId), Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(d.StrIdDocumentoRemision, context), 14));
            }
            //Etiqueta Guia de Transporte
            (await holder.AddGenericReport(ReportesEmpresa.DE_Etiqueta_GuiaTransporte, doc.Header.NumIdContrato, context))
                .AddParameter(ParmsAllowed.DocId, doc.DetailGuiaEmpaque.First().StrIdDocumentoRemision);
            //Horarios de descargue
            (await holder.AddGenericReport(ReportesEmpresa.DE_Rpt_HorarioDeDescargueEnPlanta, doc.Header.NumIdContrato, context))
                .AddParameter(ParmsAllowed.DocId, doc.DetailGuiaEmpaque.First().StrIdDocumentoRemision);
            //Horarios de cargue
            (await holder.AddGenericReport(ReportesEmpresa.DE_Rpt_HorarioDeCargueEnPlanta, doc.Header.NumIdContrato, context))
                .AddParameter(ParmsAllowed.DocId, doc.DetailGuiaEmpaque.First().StrIdDocumentoRemision);
            //Novedades
            (await holder.AddGenericReport(ReportesEmpresa.InformacionNovemdadPedidos, doc.Header.NumIdContrato, context))
                .AddParameter(ParmsAllowed.DocId, doc.DetailGuiaEmpaque.First().StrIdDocumentoRemision);
            //Empaques
            foreach (var d in doc.DetailGuiaEmpaque)
            {
                // Label reports are added per remision, in the same order as the guide lines.
                await AddLabelsReport(holder, doc.Header.NumIdContrato, d.StrIdDocumentoRemision, context);
            }
        }

        /// <summary>
        /// Returns the labels of one remision ordered by TotalKey. Each label is numbered 1, 2, 3
        /// and so on in that order, and this number is stored as both the custom box number and the
        /// transport package id.
        /// </summary>
        static async Task<List<Merin_vw_GuiaTpte_Labels>> ObtenerInfoVersionesByRemision(string remision, DapperContext context, ModoProcesamiento modo)
        {
            var dpCx = Cx.Clone(context);
            try
            {
                var lstEtiquetas = await dpCx.Select<Merin_vw_GuiaTpte_Labels>().Where(x => x.StrIdDocumentoRemision == remision)
                    .OrderBy(o => o.TotalKey)
                    .ToListAsync();
                short empaque = 0;
                foreach (var etiqueta in lstEtiquetas)
                {
                    empaque++;
                    etiqueta.NumIdCajaCustom = empaque;
                    // Counts the labels that share this label's TotalKey. For example, keys A, A,
                    // B give numbers 1, 2, 3 and totals 2, 2, 1.
                    etiqueta.TotalByTotalKey = lstEtiquetas.Count(x => x.TotalKey == etiqueta.TotalKey);
                    etiqueta.IntIdEmpaqueTransporte = (int)empaque;

                    // Handlers are attached only in edit mode, so other modes never write label
                    // changes back.
                    if (modo == ModoProcesamiento.Editar)
                        etiqueta.PropertyChanged += (sender, e) => OnEtiquetaPropertyChanged(sender, e, context);
                }

                return lstEtiquetas;
            }
            finally
            {
                // The cloned context is disposed even when the query throws.
                dpCx.Dispose();
            }
        }

        /// <summary>
        /// Any property change on a label triggers this write, not only a change of selection.
        /// </summary>
        static async void OnEtiquetaPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e, DapperContext context)
        {
            if (sender is Merin_vw_GuiaTpte_Labels et)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // A new entity holds just the package id and the selection, which serve as key
                    // and value for the update.
                    var etiqueta = new Merlin_Movimientos_Novedades_Empaques()
                    {
                        NumIdEmpaque = et.NumIdEmpaque,
                        ImprimirEtiqueta = et.IsSelected
                    };

                    // The member list limits the update to the ImprimirEtiqueta column, so the
                    // blank fields of this new entity are not written.
                    await dpCx.UpdateAsync(etiqueta, etiqueta.GetMemberNames(x => new { ImprimirEtiqueta = x.ImprimirEtiqueta }));
                }
            }
        }


    }
}
