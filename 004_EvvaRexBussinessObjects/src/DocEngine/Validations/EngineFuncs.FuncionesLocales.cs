/*
 * Holds the helper steps of the document engine. Each step receives a small context struct by ref,
 * so it reads and writes state that its caller owns. The steps adjust reservation quantities and
 * clone detail taxes into the tax class chosen for a target document. They add extra capture kinds
 * and remove detail validations when a document is copied. They read UBL invoice XML (file
 * encoding, customer id, barcode, line taxes and discounts) through the shared NsManager, which
 * must be set before any node is read. They also prepare and check purchase imports from Excel,
 * build references and export fields from tag groups, and return SQL text keyed by
 * @StrIdDocumento.
 */
using System;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using EvvaRex.BussinessObjects.DataRepository;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
	public static partial class EngineFuncs
	{
		// State the steps below share by reference with the method that runs them.
		private struct ReservaContext { public IEnumerable<Merlin_Movimientos_Pedidos_DetalleReserva> detalleActual; }
		/// <summary>
		/// newDet receives the cloned taxes, movBase supplies them, and targetDoc decides the tax
		/// class and the document id stamped on each clone.
		/// </summary>
		private struct ImpuestosDetalleContext { public IDetalleMovimiento newDet; public IDetalleMovimiento movBase; public EngineDocument targetDoc; }
		/// <summary>
		/// The Name of tipoAlias is what the switches match against to pick the concrete tax class
		/// to create.
		/// </summary>
		private struct AliasImpuestosContext { public Type tipoAlias; }
		private struct CapturasContext { public List<EngineCapturesEnum> capturasAdicionales; }
		private struct CopiaDocumentoContext { public EngineDocDefinition docDef; }
		private struct ArchivoXmlContext { public string tmpPath; }
		private struct EncodingArchivoContext { public Encoding encoding; }
		private struct FacturaXmlContext { public XmlElement root; }
		/// <summary>
		/// linea is the invoice line element that the XPath lookups run against; newDetalle
		/// collects that line's taxes and discount totals.
		/// </summary>
		private struct LineaFacturaContext { public XmlElement linea; public InformeRecepcionFacECompraDetalle newDetalle; }
		private struct NodoImpuestoContext { public XmlElement impNode; }
		/// <summary>
		/// Modo in infoCalculo decides whether the price list or the contract of doc supplies the
		/// taxes-included flag.
		/// </summary>
		private struct TarifaContext { public EngineDocument doc; public InfoCalculoImpuesto infoCalculo; }
		private struct PlantillaCompraContext { public ImportCompraExcel compra; public string path; }
		private struct ValidacionCompraContext { public ImportCompraExcel compra; }
		private struct GrupoTagItemContext { public IEtiquetable item; }
		private struct GrupoItemContext { public IEtiquetable item; }
		/// <summary>
		/// Only a value of true lets the barcode stand in for a blank Referencia; null and false
		/// both leave it out.
		/// </summary>
		private struct ReferenciaItemContext { public ImportComprasExcelDetail detail; public bool? incluirCodigoBarras; }
		private struct ExportacionContext { public FieldsToExportConfiguration exportConfig; public IEtiquetable item; }

		/// <summary>Marks a member for the translation of texts; Excluir leaves it out.</summary>
		[AttributeUsage(AttributeTargets.All)]
		private sealed class TraducibleAttribute : Attribute { public bool Excluir { get; set; } }

		#region OnAdded
		/// <summary>
		/// Sums Cantidad over every row in detalleActual with the same concept, then shifts existe
		/// by the gap to the expected quantity. For example, existe.Cantidad 3, cantidadEsperada 10
		/// and rows for the concept summing 6 give 3 + 10 - 6 = 7. When existe is one of those
		/// rows, the concept's total then becomes 10.
		/// </summary>
		static void AjustarCantidadReserva(Merlin_Movimientos_Pedidos_DetalleReserva existe, decimal cantidadEsperada, ref ReservaContext ctx)
		{
			var totalCantReserva = ctx.detalleActual.Where(x => x.NumIdConcepto == existe.NumIdConcepto).Sum(s => s.Cantidad);
			existe.Cantidad = existe.Cantidad + cantidadEsperada - totalCantReserva;
		}
		/// <summary>
		/// Replaces newDet's tax list with clones of all of movBase's taxes, then re-points each
		/// clone to the target document and totals their NumValorImpuesto. Both newDet and movBase
		/// must be Merlin_Movimientos, or the casts throw.
		/// </summary>
		static void CopiarImpuestosDetalle(ref ImpuestosDetalleContext ctx)
		{
			((Merlin_Movimientos)ctx.newDet).Impuestos = ObtenerImpuestosBase(ref ctx);
			foreach (var imp in ((Merlin_Movimientos)ctx.newDet).Impuestos)
			{
				imp.StrIdDocumento = ctx.targetDoc.Header.StrIdDocumento;
				// Clears the transaction id that was copied from the source row, so the clone
				// carries none.
				imp.NumIdTransaccion = 0M;
			}
			((Merlin_Movimientos)ctx.newDet).ValorTotalImpuestos = ((Merlin_Movimientos)ctx.newDet).Impuestos.Sum(s => s.NumValorImpuesto);
		}

		static List<IImpuestos> ObtenerImpuestosBase(ref ImpuestosDetalleContext ctx)
		{
			AliasImpuestosContext aliasCtx;
			aliasCtx.tipoAlias = GetAliasImpuestosByDoc(ctx.targetDoc);
			List<IImpuestos> lstImpuestos = new List<IImpuestos>();
			// Each case produces an empty list, the same as the initial value; the alias type only
			// matters in ClonarImpuestos.
			switch (aliasCtx.tipoAlias.Name)
			{
				case nameof(Merlin_Movimientos_Novedades_Impuestos):
					lstImpuestos = new List<Merlin_Movimientos_Novedades_Impuestos>().Cast<IImpuestos>().ToList();
					break;
				case nameof(Merlin_Movimientos_Impuestos):
					lstImpuestos = new List<Merlin_Movimientos_Impuestos>().Cast<IImpuestos>().ToList();
					break;
				case nameof(Merlin_Movimientos_Pedidos_Impuestos):
					lstImpuestos = new List<Merlin_Movimientos_Pedidos_Impuestos>().Cast<IImpuestos>().ToList();
					break;
			}
			// All three source collections (novedades, pedidos, movimientos) that are not null are
			// cloned into the single alias type, in this order, and appended to one list.
			if (((Merlin_Movimientos)ctx.movBase).Merlin_Movimientos_Novedades_Impuestos != null)
				lstImpuestos.AddRange(ClonarImpuestos(((Merlin_Movimientos)ctx.movBase).Merlin_Movimientos_Novedades_Impuestos.Cast<IImpuestos>().ToList(), ref aliasCtx));
			if (((Merlin_Movimientos)ctx.movBase).Merlin_Movimientos_Pedidos_Impuestos != null)
				lstImpuestos.AddRange(ClonarImpuestos(((Merlin_Movimientos)ctx.movBase).Merlin_Movimientos_Pedidos_Impuestos.Cast<IImpuestos>().ToList(), ref aliasCtx));
			if (((Merlin_Movimientos)ctx.movBase).Merlin_Movimientos_Impuestos != null)
				lstImpuestos.AddRange(ClonarImpuestos(((Merlin_Movimientos)ctx.movBase).Merlin_Movimientos_Impuestos.Cast<IImpuestos>().ToList(), ref aliasCtx));
			return lstImpuestos;
		}

		/// <summary>
		/// Creates one new object of the alias type for each source tax and copies its ten fields
		/// across. The result has exactly as many items as sourceList, in the same order.
		/// </summary>
		static List<IImpuestos> ClonarImpuestos<T>(List<T> sourceList, ref AliasImpuestosContext aliasCtx) where T : IImpuestos
		{
			List<IImpuestos> nuevaColeccion = new List<IImpuestos>();
			foreach (var original in sourceList)
			{
				IImpuestos imp = null;
				switch (aliasCtx.tipoAlias.Name)
				{
					case nameof(Merlin_Movimientos_Novedades_Impuestos):
						imp = new Merlin_Movimientos_Novedades_Impuestos { };
						break;
					case nameof(Merlin_Movimientos_Impuestos):
						imp = new Merlin_Movimientos_Impuestos { };
						break;
					case nameof(Merlin_Movimientos_Pedidos_Impuestos):
						imp = new Merlin_Movimientos_Pedidos_Impuestos { };
						break;
				}
				imp.NumIdTransaccion = original.NumIdTransaccion;
				imp.StrIdDocumento = original.StrIdDocumento;
				imp.NumIdConcepto = original.NumIdConcepto;
				imp.NumIdConcepto_Impuesto = original.NumIdConcepto_Impuesto;
				imp.NumValor = original.NumValor;
				imp.NumTasa = original.NumTasa;
				imp.NumValorImpuesto = original.NumValorImpuesto;
				imp.NumValorImpuestoObsequios = original.NumValorImpuestoObsequios;
				imp.TipoImpuesto = original.TipoImpuesto;
				imp.Merlin_ConceptosFacturacion_Impuesto = original.Merlin_ConceptosFacturacion_Impuesto;
				nuevaColeccion.Add(imp);
			}
			return nuevaColeccion;
		}
		#endregion

		#region Nuevo Pedido
		/// <summary>
		/// Each of these steps appends to the caller's list without checking it. A kind that is
		/// already present is added again.
		/// </summary>
		static void AgregarCapturasPedidoFacturar(ref CapturasContext ctx)
		{
			ctx.capturasAdicionales.Add(EngineCapturesEnum.Pedidos);
			ctx.capturasAdicionales.Add(EngineCapturesEnum.Facturar);
		}
		static void AgregarCapturaInventario(ref CapturasContext ctx)
		{
			ctx.capturasAdicionales.Add(EngineCapturesEnum.Inventario);
		}
		static void AgregarCapturasFacturarReservasPedidos(ref CapturasContext ctx)
		{
			ctx.capturasAdicionales.Add(EngineCapturesEnum.Facturar);
			ctx.capturasAdicionales.Add(EngineCapturesEnum.Reservas);
			ctx.capturasAdicionales.Add(EngineCapturesEnum.Pedidos);
		}
		#endregion

		#region Copy
		/// <summary>
		/// Removes six validations from the Detalle concept of the header behavior, so they do not
		/// run on the copied document. This changes the definition held in the context.
		/// </summary>
		static void QuitarValidacionesCopia(ref CopiaDocumentoContext ctx)
		{
			ctx.docDef.Config.Behavior.EncBehavior.Concept(IConceptTypes.Detalle).RemoveValidation(ValoresDefectoInventario);
			ctx.docDef.Config.Behavior.EncBehavior.Concept(IConceptTypes.Detalle).RemoveValidation(FechaVencimiento);
			ctx.docDef.Config.Behavior.EncBehavior.Concept(IConceptTypes.Detalle).RemoveValidation(ResolucionDeFacturacion);
			ctx.docDef.Config.Behavior.EncBehavior.Concept(IConceptTypes.Detalle).RemoveValidation(FaceRequisitosTercero);
			ctx.docDef.Config.Behavior.EncBehavior.Concept(IConceptTypes.Detalle).RemoveValidation(AsignarShipTo);
			ctx.docDef.Config.Behavior.EncBehavior.Concept(IConceptTypes.Detalle).RemoveValidation(MarcarManejoCajEnDocAsync);
		}
		#endregion

		#region Detalle --> CajaTexto_Depende_de
		/// <summary>
		/// Has no body; calling it does nothing.
		/// </summary>
		internal static void CajaTextoDependeDe() { }
		#endregion

		#region Import SAP formatos
		// Namespaces (cac, cbc) of the invoice being read, set before its nodes are read.
		internal static XmlNamespaceManager NsManager;

		// Text of the node at xpath under node (trimmed when asked), null when it is absent.
		static string GetNodeText(XmlNode node, string xpath, bool trim = false)
		{
			var text = node?.SelectSingleNode(xpath, NsManager)?.InnerText;
			return trim ? text?.Trim() : text;
		}

		// Numbers in UBL use the invariant format; an absent or unreadable node gives 0.
		static decimal GetNodeDecimal(XmlNode node, string xpath) =>
			decimal.TryParse(GetNodeText(node, xpath), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var valor) ? valor : 0;

		/// <summary>
		/// Works like GetNodeDecimal but accepts only integer text, so an absent node or text such
		/// as "1.5" gives 0.
		/// </summary>
		static int GetNodeInt(XmlNode node, string xpath) =>
			int.TryParse(GetNodeText(node, xpath), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var valor) ? valor : 0;

		/// <summary>
		/// Chooses the reader by the encoding's HeaderName. Only an encoding reporting
		/// "Windows-1252" goes through the parse-checked path; every other encoding is read
		/// directly.
		/// </summary>
		static string LeerArchivoXml(Encoding encoding, ref ArchivoXmlContext ctx)
		{
			EncodingArchivoContext encCtx;
			encCtx.encoding = encoding;
			switch (encCtx.encoding.HeaderName)
			{
				case "Windows-1252":
					return LeerArchivoWindows1252(ref ctx, ref encCtx);
				default:
					return LeerArchivoConEncoding(ref ctx, ref encCtx);
			}
		}

		/// <summary>
		/// Decodes the raw bytes as code page 1252 and returns that text only if it parses as XML.
		/// Any parse exception falls back to reading the file again with the requested encoding.
		/// </summary>
		static string LeerArchivoWindows1252(ref ArchivoXmlContext ctx, ref EncodingArchivoContext encCtx)
		{
			byte[] bytes = File.ReadAllBytes(ctx.tmpPath);
			string xmlUtf8 = Encoding.GetEncoding(1252).GetString(bytes);
			XmlDocument doc = new XmlDocument();
			// With no resolver, the check parse does not fetch external DTDs or entities.
			doc.XmlResolver = null;
			try
			{
				// The loaded document is only a well-formedness check and is discarded; the caller
				// receives the text.
				doc.LoadXml(xmlUtf8);
				return xmlUtf8;
			}
			catch (Exception)
			{
				return LeerArchivoConEncoding(ref ctx, ref encCtx);
			}
		}

		static string LeerArchivoConEncoding(ref ArchivoXmlContext ctx, ref EncodingArchivoContext encCtx)
		{
			return File.ReadAllText(ctx.tmpPath, encCtx.encoding);
		}

		/// <summary>
		/// Prefers the CompanyID under PartyLegalEntity and falls back to the one under
		/// PartyTaxScheme. An empty first value is not null, so it still wins; null comes back only
		/// when both nodes are absent.
		/// </summary>
		static string ObtenerNitCliente(ref FacturaXmlContext ctx)
		{
			return GetNodeText(ctx.root, "cac:AccountingCustomerParty/cac:Party/cac:PartyLegalEntity/cbc:CompanyID")
				?? GetNodeText(ctx.root, "cac:AccountingCustomerParty/cac:Party/cac:PartyTaxScheme/cbc:CompanyID");
		}

		static string ObtenerCodigoBarras(ref LineaFacturaContext ctx)
		{
			// The line's standard item identification is kept only when IsGtinBarcode accepts it;
			// otherwise the line carries no barcode.
			var Barcode = GetNodeText(ctx.linea, "cac:Item/cac:StandardItemIdentification/cbc:ID");
			if (!Barcode.IsGtinBarcode()) Barcode = null;  // Strip invalid barcodes
			return Barcode;
		}

		/// <summary>
		/// A TaxTotal with non-blank Percent text is treated as a percentage tax; one without it is
		/// treated as a per-unit tax.
		/// </summary>
		static void AgregarImpuestosLinea(ref LineaFacturaContext ctx)
		{
			// The descendant axis finds TaxTotal elements at any depth under the line, not only
			// direct children.
			var taxTotalNodes = ctx.linea.SelectNodes("descendant::cac:TaxTotal", NsManager);
			if (taxTotalNodes != null)
			{
				foreach (XmlNode taxTotalNode in taxTotalNodes)
				{
					NodoImpuestoContext impCtx;
					impCtx.impNode = (XmlElement)taxTotalNode;
					var percent = GetNodeText(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cbc:Percent");
					if (!percent.IsNullOrEmptyOrWhiteSpace()) AgregarImpuestoPorcentual(ref ctx, ref impCtx); else AgregarImpuestoPorUnidad(ref ctx, ref impCtx);
				}
			}
		}

		/// <summary>
		/// A rate of 0, including one from unreadable text, adds nothing. For example, Percent 19,
		/// TaxableAmount 100 and TaxAmount 19 add a tax with Tasa 19, Base 100 and Valor 19.
		/// </summary>
		static void AgregarImpuestoPorcentual(ref LineaFacturaContext ctx, ref NodoImpuestoContext impCtx)
		{
			var tass = GetNodeDecimal(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cbc:Percent");
			if (tass == 0) return;
			ctx.newDetalle.Impuestos.Add(new InformeRecepcionFactECompraImpuestos
			{
				TipoImpuesto = GetNodeText(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cac:TaxScheme/cbc:ID"),
				Nombre = GetNodeText(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cac:TaxScheme/cbc:Name"),
				Tasa = GetNodeDecimal(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cbc:Percent"),
				Base = GetNodeDecimal(impCtx.impNode, "cac:TaxSubtotal/cbc:TaxableAmount"),
				Valor = GetNodeDecimal(impCtx.impNode, "cac:TaxSubtotal/cbc:TaxAmount")
			});
		}

		/// <summary>
		/// Stores the per-unit amount in Tasa and sets Base to 0, since no taxable base is read. An
		/// absent or zero per-unit amount adds nothing.
		/// </summary>
		static void AgregarImpuestoPorUnidad(ref LineaFacturaContext ctx, ref NodoImpuestoContext impCtx)
		{
			var ivas = GetNodeDecimal(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cbc:PerUnitAmount");
			if (ivas == 0) return;
			ctx.newDetalle.Impuestos.Add(new InformeRecepcionFactECompraImpuestos
			{
				TipoImpuesto = GetNodeText(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cac:TaxScheme/cbc:ID"),
				Nombre = GetNodeText(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cac:TaxScheme/cbc:Name"),
				Tasa = GetNodeDecimal(impCtx.impNode, "cac:TaxSubtotal/cac:TaxCategory/cbc:PerUnitAmount"),
				Base = 0,
				Valor = GetNodeDecimal(impCtx.impNode, "cac:TaxSubtotal/cbc:TaxAmount")
			});
		}

		/// <summary>
		/// Adds up the factor and the amount of every AllowanceCharge under the line into single
		/// totals. For example, factors 5 and 3 give PorcentajeDescuento 8. The totals overwrite
		/// any earlier values on the detail.
		/// </summary>
		static void AsignarDescuentosLinea(ref LineaFacturaContext ctx)
		{
			var allowanceChargeNodes = ctx.linea.SelectNodes("descendant::cac:AllowanceCharge", NsManager);
			if (allowanceChargeNodes != null)
			{
				decimal descuentoPorcentaje = 0;
				decimal valor = 0;
				foreach (XmlElement allowanceChargeNode in allowanceChargeNodes)
				{
					descuentoPorcentaje += GetNodeDecimal(allowanceChargeNode, "cbc:MultiplierFactorNumeric");
					valor += GetNodeDecimal(allowanceChargeNode, "cbc:Amount");
				}
				ctx.newDetalle.PorcentajeDescuento = descuentoPorcentaje;
				ctx.newDetalle.ValorDescuento = valor;
			}
		}
		#endregion

		/// <summary>
		/// Returns a task that completes without doing any work.
		/// </summary>
		[Traducible(Excluir = true)]
		internal static async Task NotificarPropiedad(string propertyName)
		{
		}

        #region BuscarTarifa
        
        /// <summary>
        /// Records PRECIOS_ItemSinPrecio when the detail has no price-list row, then picks the
        /// flag. In SinDefinir mode it uses the price list's BitImpuestosIncluidos, or false when
        /// there is none; in any other mode it uses the contract's
        /// BitProveedorFacturaImpuestosIncluidos.
        /// </summary>
        static bool TarifaConImpuestosIncluidos(ref TarifaContext ctx)
        {
			ctx.infoCalculo.Detalle.EstadoValidar.HandleError(
				ctx.infoCalculo.Detalle.Merlin_ListaPreciosdetalle == null,
				Errors.PRECIOS_ItemSinPrecio);
			return ctx.infoCalculo.Modo == ModoCalculoImpuesto.SinDefinir
				? ctx.infoCalculo.Detalle.Merlin_ListaPreciosdetalle != null
				? ctx.infoCalculo.Detalle.Merlin_ListaPreciosdetalle.BitImpuestosIncluidos : false
				: ctx.doc.Header.Merlin_Contratos.BitProveedorFacturaImpuestosIncluidos;
        }

        #endregion

        /// <summary>
        /// Copies the source document's supplier, reference, module, dates, warehouse and inventory
        /// movement into the import header. It copies nothing when the document is not an
        /// EngineDocument or cannot save records.
        /// </summary>
        static void PrepararEncabezadoCompra(ref PlantillaCompraContext ctx)
		{
			var engineDoc = ctx.compra.Document as EngineDocument;

			ctx.compra.Header.HandleError(engineDoc == null || engineDoc.CanSaveRecords == false, Errors.COMPRAS_NoPuedoGenerarPlantillaImportarExcel);

			// Tests for this specific error only, so errors recorded earlier for other reasons do
			// not block the copy.
			if (!ctx.compra.Header.EstadoValidar.HasError(Errors.COMPRAS_NoPuedoGenerarPlantillaImportarExcel))
			{
				ctx.compra.Header.IdProveedor = engineDoc.Header.NumIdContrato;
				ctx.compra.Header.DocReferenciaCompras = engineDoc.Header.StrDocReferenciaCompras;
				ctx.compra.Header.Modulo = engineDoc.Config.Module;
				ctx.compra.Header.FechaCompra = engineDoc.Header.DatFechaDocumento.Value;
				ctx.compra.Header.FechaVence = engineDoc.Header.DatFechaVencimiento.Value;
				ctx.compra.Header.IdBOdega = engineDoc.Header.IntIdBodega;
				ctx.compra.Header.IdMovInventario = engineDoc.Header.IntIdMovimientoInv;
				// The import id is derived by GenerarImportId from the supplier's NIT and the
				// purchase reference.
				ctx.compra.Header.ImportId = GenerarImportId(engineDoc.Header.Merlin_Contratos.StrNitUsuario, engineDoc.Header.StrDocReferenciaCompras);
			}
		}

		/// <summary>
		/// Builds a fixed sample row with test values, one unit bought at 1 and sold at 2.
		/// </summary>
		internal static ImportComprasExcelDetail CrearDetalleEjemplo()
		{
			var parameters = new
			{
				Clase = "ClaseTest",
				Linea = "LineaTest",
				Grupo = "GrupoTest",
				NombreItem = "ItemTest",
				UnidadMedida = "UND",
				CodigoBarras = "7704657000001",
				Referencia = "",
				Inventariable = "1",
				IdImpuesto = 0,
				ImpuestoIncluido = "1",
				Cantidad = 1,
				PrecioCompra = 1,
				PrecioVenta = 2
			};
			var detail = new ImportComprasExcelDetail()
			{
				Clase = parameters.Clase,
				Linea = parameters.Linea,
				Grupo = parameters.Grupo,
				NombreItem = parameters.NombreItem,
				UnidadMedida = parameters.UnidadMedida,
				CodigoBarras = parameters.CodigoBarras,
				Referencia = parameters.Referencia,
				Inventariable = parameters.Inventariable,
				IdImpuesto = parameters.IdImpuesto,
				ImpuestoIncluido = parameters.ImpuestoIncluido,
				Cantidad = 1,
				PrecioCompra = parameters.PrecioCompra,
				PrecioVenta = parameters.PrecioVenta,
			};
			return detail;
		}

		/// <summary>
		/// Renames a file that already exists at path to the name given by GetFileNameNewVersion
		/// with "Old", so path is free for a new file.
		/// </summary>
		static void RespaldarArchivoExistente(ref PlantillaCompraContext ctx)
		{
			if (File.Exists(ctx.path))
			{
				var pathVersionOld = FileHelper.GetFileNameNewVersion(ctx.path, "Old");
				File.Move(ctx.path, pathVersionOld);
			}
		}

		static void ValidarCompraImportar(ref ValidacionCompraContext ctx)
		{
			// Clears earlier results first, so only the two checks below decide the outcome.
			ctx.compra.EstadoValidar.Clean();
			ctx.compra.HandleError(!ModulosValidos.Contains(ctx.compra.Header.Modulo),
				Errors.COMPRAS_ModuloImportarNoEsValido);
			ctx.compra.HandleError(ctx.compra.Header.IdProveedor == 0, Errors.TERCERO_NoExisteIdentificacion);
		}
		/// <summary>
		/// Looks up the first tag group with that id and returns its name through ToPropper, or
		/// null when no group matches.
		/// </summary>
		static string ObtenerNombreGrupoTag(int idGrupoTag, ref GrupoTagItemContext ctx)
		{
			return ctx.item.TagGrupos
							.Where(x => x.IdGrupoTag == idGrupoTag)
					  .FirstOrDefault()?.NombreGrupoTag
										.ToPropper();
		}
		static string ObtenerNombreGrupo(int idGrupo, ref GrupoItemContext ctx)
		{
			// An id of 0 returns null without a lookup; otherwise the matching group's name is
			// returned trimmed, or null when no group matches.
			return idGrupo != 0 ? ctx.item.TagGrupos.Where(x => x.IdGrupoTag == idGrupo).FirstOrDefault()?.NombreGrupoTag.Trim() : null;
		}

		/// <summary>
		/// Only null values are replaced; an empty string is left as it is.
		/// </summary>
		internal static void CompletarValoresPorDefecto(ImportComprasExcelDetail detail)
		{
			detail.ImpuestoIncluido = detail.ImpuestoIncluido ?? "false";
			detail.Inventariable = detail.Inventariable ?? "false";
		}

		/// <summary>
		/// Uses Referencia when it is not blank; otherwise the barcode is used only if
		/// incluirCodigoBarras is true, else nothing. The five labels follow, separated by single
		/// spaces.
		/// </summary>
		static string ConstruirReferencia(ref ReferenciaItemContext ctx)
		{
			var referencia1 = !ctx.detail.Referencia.IsNullOrEmptyOrWhiteSpace() ? ctx.detail.Referencia ?? string.Empty : ctx.incluirCodigoBarras != true ?
					 string.Empty : ctx.detail.CodigoBarras ?? string.Empty;
			// The final Trim removes blank labels only at the ends. For example, barcode "770"
			// with Etiqueta1 "Rojo" and the rest null gives "770 Rojo", but a null Etiqueta1
			// followed by Etiqueta2 "X" leaves a double space: "770  X".
			var referencia = referencia1?.Trim() +
			" " + ctx.detail.Etiqueta1?.Trim() +
			" " + ctx.detail.Etiqueta2?.Trim() +
			" " + ctx.detail.Etiqueta3?.Trim() +
			" " + ctx.detail.Etiqueta4?.Trim() +
			" " + ctx.detail.Etiqueta5?.Trim();
			return referencia.Trim();
		}


		/// <summary>
		/// A group id of 0 excludes the field from the export. Any other id adds the field under
		/// the matching tag group's name, both to the field list and to the aliases.
		/// </summary>
		static void AgregarCampoExportacion(string fieldName, int idGrupotag, ref ExportacionContext ctx)
		{
			if (idGrupotag == 0)
			{
				ctx.exportConfig.ExcludedFields.Add(fieldName);
			}
			else
			{
				var displayName = ctx.item.TagGrupos.Where(x => x.IdGrupoTag == idGrupotag).FirstOrDefault().NombreGrupoTag;
				ctx.exportConfig.FieldsList.Add(new Field(fieldName, displayName));
				ctx.exportConfig.FieldAliases.Add(fieldName, displayName);
			}
		}

		internal static string QueryEncabezadoDocumento()
		{
			string sQuerySP =
						@"SELECT StrObservacionDocumento, StrNombreDocumento, StrPrefijoDocumento, NumDocumentonumero, DatFechaGenera,
    DatFechaDocumento, StrPiePagina, StrNombreSector, DatFechaVencimiento, NumValorTrm, StrNombreMoneda,
    StrSimbolo, StrResolucion,TextoResolucion, DatFechaResolucion, NumConsecutivoInicialResolucion, StrEstacionDeTrabajo,
    StrDocReferenciaCompras, StrNombreVendedor, StrNitVendedor, StrNitUsuario, StrNombreUsuario, StrDireccion,
    StrEmail, StrDireccionFacturacion, StrTelefono , IntDigitoVerificacion , dbo.fn_SaldoCxC_Tercero(NumIdContrato) as SaldoCxC ,
    StrUbicacionGeografica, BitEstadoImpreso, StrNombreMesa, StrTipoUbicacion, StrTeleFonoMoviltercero, NumIdTerceroMesa, NumIdContrato,	IntIdModulo, NumIdTercero_POS,
	BitTransaccionCredito FROM merlin_vw_DocumentoGenerado_Encabezado WHERE StrIdDocumento = @StrIdDocumento ";
			return sQuerySP;
		}

		/// <summary>
		/// Returns one row per rate and tax description, holding the summed tax value and summed
		/// base of the document's tax rows.
		/// </summary>
		internal static string QueryImpuestosDocumento()
		{
			string sQuerySP = @"
		SELECT  top 100 percent
			Mi.NumTasa, SUM(Mi.NumValorImpuesto) AS NumValorImpuesto
            , Sum(NumValor) as BaseImpuesto , I.StrDescripcionConcepto
	FROM Merlin_Movimientos_Impuestos AS Mi INNER JOIN
		Merlin_ConceptosFacturacion AS I ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto
	WHERE StrIdDocumento = @StrIdDocumento
	GROUP BY Mi.NumTasa, I.StrDescripcionConcepto ";
			return sQuerySP;
		}

		/// <summary>
		/// Lists the document's cash movements together with the description of each payment
		/// method.
		/// </summary>
		internal static string QueryMediosPagoDocumento()
		{
			string sQuerySP = @"SELECT M.StrIdDocumento, Mp.StrDescripcionMedioPago, M.NumValor, M.StrIdCr_Db, M.StrUsuaRiocrea
	FROM Merlin_Movimientos_Caja AS M INNER JOIN
		Merlin_MediosPago AS Mp ON M.IntIdmedioPago = Mp.IntIdmedioPago
	WHERE(M.StrIdDocumento = @StrIdDocumento) ";
			return sQuerySP;
		}

		internal static string QuerySubTotalesDocumento()
		{
			// Delegates the subtotals to a stored procedure that takes the document id.
			string sQuerySP = @"exec [dbo].[SSRS_SubTotalesDocumento] @StrIdDocumento ";
			return sQuerySP;
		}

		/// <summary>
		/// Walks from the document's table to that table's location and returns the location's copy
		/// count. The IN subqueries can return several rows or none.
		/// </summary>
		internal static string QueryCopiasFactura()
		{
			string sQuerySP = @"select IntNumeroCopiasFactura 
   from Merlin_br_ubicaciones
   where IntIdUbicacion IN 
  (
      select IntIdUbicacion 
           from merlin_br_Mesas 
           where intIdmesa in 
           (
               select IntIdMesa from merlin_vw_DocumentoGenerado_Encabezado 
               where StrIdDocumento = @StrIdDocumento
           )
   )";
			return sQuerySP;
		}
	}
}
