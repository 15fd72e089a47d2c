/*
 * Builds pieces of a UBL electronic invoice from the data loaded on an IFaceDoc: line count,
 * billing periods, supplier and customer parties, and delivery terms. Each extension method reads
 * doc.DocInfo and, for periods and tags, queries through doc.Context, then returns UblSharp types
 * ready to attach to the invoice. Validation problems are not thrown; the matching condition and
 * error code are handed to doc.EstadoValidar.HandleError. GetDeliveryterms and GetCustomerParty
 * then read that same validation state back to decide whether to emit a block.
 */
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;

namespace EvvaRex.FacturaElectronica
{
	public static partial class FaceFuncsGen
	{
		/// <summary>
		/// Counts the detail lines that will appear on the invoice, leaving out retention concepts.
		/// It links each detail line to its billing concept as a side effect, so
		/// Merlin_ConceptosFacturacion is filled on every item after this call.
		/// </summary>
		public static decimal GetLines(this IFaceDoc doc)
		{
			foreach (var item in doc.DocInfo.Detalle)
			{
				// FirstOrDefault leaves the concept null when no item in InfoComun.Items shares
				// the line's NumIdConcepto.
				item.Merlin_ConceptosFacturacion = doc.DocInfo.InfoComun.Items.Where(x => x.NumIdConcepto == item.NumIdConcepto).FirstOrDefault();
			}

			// A missing concept or a null BitEsretencion becomes false through GetValueOrDefault,
			// so such a line is counted. Example: three lines, one flagged as retention and one
			// with no concept, gives 2.
			var lineCount = doc.DocInfo.Detalle.Where(x => !(x.Merlin_ConceptosFacturacion?.BitEsretencion).GetValueOrDefault()).Count();

			return lineCount;
		}

		/// <summary>
		/// Retorna la capa de informacion del periodo de facturacion
		/// <see href="https://bjuridicas.gov.co/textos/Decreto_1625_de_2016.docx"/>
		/// <para></para>
		/// Artículo 3°. Adiciónese la sección 10 al Capítulo 5 del título 1° de la parte 2° del libro 1° del Decreto 1068 de 2015, así:
		/// Sección 10: Requisitos de la factura aplicables a servicios y contratos de suministro de bienes periódicos según los casos indicados en los numerales 6.1 y 6.3 del artículo 616-1 del Estatuto Tributario.
		/// <para></para> Artículo 2.1.5.1.10. Lugar de entrega de los bienes y lugar de prestación de los servicios y fecha de inicio de causación y exigibilidad de las cuotas en caso de contratos de suministro de bienes periódicos o servicios
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		public static async Task<List<PeriodType>> GetPeriodType(this IFaceDoc doc)
		{
			// Both local functions append to this shared list, and the switch decides which one
			// runs.
			var Period = new List<PeriodType>();
			// Any module other than the three listed adds nothing, so the method returns null.
			switch ((Modules)doc.DocInfo.EncabezadoDoc.IntIdModulo)
			{
				case Modules.Desarrollo:
					await des();
					break;
				// Recepcion and FinanciacionImportaciones both take the contract-based path in
				// der.
				case Modules.Recepcion:
					await der();
					break;
				case Modules.FinanciacionImportaciones:
					await der();
					break;
				default:
					break;
			}
			// An empty list is turned into null, so callers get either null or at least one
			// period.
			return Period.Count() == 0 ? null : Period;

			async Task der()
			{
				// Finds the document types joined to the contract whose liquidation document and
				// company match, limited to the header's NumIdContrato. Each row supplies the
				// invoice document id used below.
				var facturas = await doc.Context.ConfigureAwait(false).myModelos.GetListAsync<Merlin_DefaultTipoDocumento>(
					sqlConstructor: x =>
					{
						x.Select()
						.From
						(
						x.Inner.Join<Merlin_Contratos>(
							"c",
							y => new object[]
							{
								y.Column(x=>x.IntIdtipodocumento_Liquidar).Equal.Column(x => x.IntIdDocumento),
								y.Column(x=>x.IntIdempresa).Equal.Column(x=>x.IntIdEmpresa),
							})
						);

						x.Where(x.Values.Equal(doc.DocInfo.EncabezadoDoc.NumIdContrato, x.Column<Merlin_Contratos>(q => q.NumIdContrato)));
					},
					primaryTables: "c");

				// With no matching contract, a contract-not-found error is handed to HandleError
				// and no period is added.
				if (facturas.Count == 0)
				{
					doc.EstadoValidar.HandleError(true, Errors.FACE_Periodo_ContratoNoEncontrado, EvvaRexValue.Null);
					return;
				}

				// Each contract row adds its own periods, so one invoice can carry several
				// PeriodType entries.
				foreach (var contrato in facturas)
				{
					// Loads the movements joined to inventory movements on all three keys. They
					// are filtered to the contract's invoice document and to movements that
					// reference the header's NumIdMovimiento as the affected movement.
					var liquidaciones = await doc.Context.ConfigureAwait(false).myModelos.GetListAsync<Merlin_Movimientos>(
					sqlConstructor: x =>
					{
						x.Select()
						.From
						(
						x.Inner.Join<Merlin_MovimientosInventario>(
							"mi",
							y => new object[]
							{
								y.Column(nameof(Merlin_Movimientos.NumIdMovInventario)).Equal.Column(nameof(Merlin_Movimientos.NumIdMovInventario)),
								y.Column(nameof(Merlin_Movimientos.NumIdItem)).Equal.Column(nameof(Merlin_Movimientos.NumIdItem)),
								y.Column(nameof(Merlin_Movimientos.NumIdMovimiento)).Equal.Column(nameof(Merlin_Movimientos.NumIdMovimiento)),
							})
						)
						.Where(
							q =>
							{
								q.Expressions = new object[]
								{
									q.Bracket(q.Values.Equal(contrato.IntIdDocumento_Factura, q.Column<Merlin_MovimientosInventario>(y => y.IntIdDocumento))),
									q.And,
									q.Bracket(q.Column<Merlin_Movimientos>(y => y.NumIdMovDocumentoAfectado).Equal.Values(doc.DocInfo.EncabezadoDoc.NumIdMovimiento)),
								};
							});
					},
					primaryTables: "mi");

					// This return leaves der entirely, so later contracts are not processed.
					// Periods already added from earlier contracts stay in the list.
					if (liquidaciones.Count == 0)
					{
						doc.EstadoValidar.HandleError(true, Errors.FACE_Periodo_LiquidacionNoEncontrada, EvvaRexValue.Null);
						return;
					}

					foreach (var liquidacion in liquidaciones)
					{
						// Asks for one row holding the earliest DatFechaInicio and latest
						// DatFechaFin over the billing periods tied to this liquidation's
						// NumIdSaldo. It goes through the three joined billing tables, so several
						// periods collapse into one range.
						var facturacion = await doc.Context.ConfigureAwait(false).myModelos.GetSingleAsync<Merlin_PeriodosFacturacion>(
							sqlConstructor: x =>
							{
								x.Select(x.Column(nameof(Merlin_PeriodosFacturacion.DatFechaInicio)).As.DateMin(), x.Column(nameof(Merlin_PeriodosFacturacion.DatFechaFin)).As.DateMax())
								.From
								(
									x.Inner.Join<Merlin_EncabezadosDocumentosDeFacturacion>(y => y.Column(nameof(Merlin_PeriodosFacturacion.NumIdLiquidacion)).Equal.Column(nameof(Merlin_PeriodosFacturacion.NumIdLiquidacion)))
									.Inner.Join<Merlin_MovimientosDocumentosDeFacturacionSaldos>(y => y.Column(nameof(Merlin_PeriodosFacturacion.NumIdFacturacion)).Equal.Column(nameof(Merlin_PeriodosFacturacion.NumIdFacturacion_Movimientos)))
									.Inner.Join<Merlin_DetallesDocumentosDeFacturacionSaldos>(y => y.Column(nameof(Merlin_PeriodosFacturacion.IntIdDocFactDetalle)).Equal.Column(nameof(Merlin_PeriodosFacturacion.IntIdDocFactDetalle)))
									);

								x.Where(
									q =>
									{
										q.Expressions = new object[]
										{
											x.Column<Merlin_MovimientosDocumentosDeFacturacionSaldos>(z => z.NumIdSaldos).Equal.Values(liquidacion.NumIdSaldo)
										};
									});
							},
							primaryTables: "");

						// A liquidation with no billing row, or with either bound missing, adds
						// nothing and does not raise an error.
						if (facturacion?.DatFechaInicio == null || facturacion.DatFechaFin == null)
							continue;

						// One entry per liquidation; both dates go out as ISO date strings.
						Period.Add(new PeriodType()
						{
							DescriptionCode = "16",
							Description = "Periodo Facturación",
							StartDate = facturacion.DatFechaInicio.Value.EvvaRexValue().ToDateISO()!,
							EndDate = facturacion.DatFechaFin.Value.EvvaRexValue().ToDateISO()!,
						});
					}
				}
			}

			async Task des()
			{
				// Reads the liquidation with the header's NumIdLiquidacion. The filter is then
				// rebuilt as that first condition AND IntIdestado equal to the Exportada state, so
				// a liquidation in any other state is not found.
				Merlin_LiquidacionesListadoResult liq = await doc.Context.ConfigureAwait(false).myModelos.GetSingleAsync<Merlin_LiquidacionesListadoResult>(
				sqlConstructor: x =>
				{
					x.Where(q => q.Equal(q.Column(q => q.NumIdLiquidacion), doc.DocInfo.EncabezadoDoc.NumIdLiquidacion));
					x.Expressions = new object[]
					{
					x.Expressions.First(),
					x.And,
					x.Column(nameof(Merlin_LiquidacionesListadoResult.IntIdestado)),
					x.Equal.Values((decimal)EstadoLiquidacion.Exportada)
					};
				});
				Merlin_Facturacion fac = null;

				// The liquidation's own dates are preferred. The invoicing record keyed by the
				// header movement is used only when no exported liquidation with both dates
				// exists.
				if (liq != null && liq.DatFechaInicio != null && liq.DatFechaFin != null)
				{
					Period.Add(new PeriodType()
					{
						DescriptionCode = "16",
						Description = "Periodo Liquidacion",
						StartDate = liq.DatFechaInicio.Value.EvvaRexValue().ToDateISO()!,
						EndDate = liq.DatFechaFin.Value.EvvaRexValue().ToDateISO()!,
					});
				}
				else
				{
					// Looks up the invoicing record by the header's NumIdMovimiento. When none is
					// found, no period is added.
					fac = await doc.Context.ConfigureAwait(false).myModelos.GetSingleAsync<Merlin_Facturacion>(sqlConstructor: x => x.Where(q => q.Equal(q.Column(q => q.NumIdMovimiento), doc.DocInfo.EncabezadoDoc.NumIdMovimiento)));
					if (fac != null)
					{
						Period.Add(new PeriodType()
						{
							DescriptionCode = "16",
							Description = "Periodo Facturación",
							StartDate = fac.DatfechaInicio.Value.EvvaRexValue().ToDateISO()!,
							EndDate = fac.DatfechaFin.Value.EvvaRexValue().ToDateISO()!,
						});
					}
				}
			}
		}

		/// <summary>
		/// Assembles the issuing company's party from doc.DocInfo.Empresa. It fills the name,
		/// location, tax scheme, legal entity and contact, with the identifier type resolved once
		/// and reused in both CompanyID blocks.
		/// </summary>
		public static async Task<SupplierPartyType> GetSupplierParty(this IFaceDoc doc)
		{
			var geo = doc.DocInfo.GeoUbicaciones.Where(x => x.StrCodigoGeo.Trim() == doc.DocInfo.Empresa.StrCodigoGeo.Trim()).FirstOrDefault();

			string tipoIdFiscal = await doc.TipoIdentificadorFiscal(doc.DocInfo.Empresa.IntIdTipoIdentificacion);

			var empresa = new Merlin_ParametrosEmpresa()
			{
				IntIdEmpresa = doc.DocInfo.Empresa.IntIdEmpresa,
			};
			// The jurisdiction tag is read for a fresh company object holding only IntIdEmpresa,
			// using a clone of the document context.
			var tagTaxScheme = await empresa.GetTagByGroup(EvvaRexTagsGroups.TAGS_Face_JurisdiccionFiscal, Cx.Clone(doc.Context));

			// The condition is true when no tag was found or its IdTag is not in
			// FaceFuncs.SupplyerValidTaxSchemes. Building continues either way.
			doc.EstadoValidar.HandleError(tagTaxScheme == null || !FaceFuncs.SupplyerValidTaxSchemes.Contains((EvvaRexTags)tagTaxScheme.IdTag), Errors.FACE_TipoDeImpuestos);

			// Without a tag the party tax scheme is left null instead of failing on
			// tagTaxScheme.Codigo.
			var taxScheme = tagTaxScheme is null ? null : new TaxSchemeType()
			{
				ID = (UblSharp.UnqualifiedDataTypes.IdentifierType)tagTaxScheme.Codigo.Trim(),
				Name = (UblSharp.UnqualifiedDataTypes.NameType)tagTaxScheme.NombreTag.Trim(),
				TaxTypeCode = null,
				CurrencyCode = null,
			};

			SupplierPartyType suppl = new SupplierPartyType
			{
				AdditionalAccountID = new List<UblSharp.UnqualifiedDataTypes.IdentifierType>()
				{
					new UblSharp.UnqualifiedDataTypes.IdentifierType()
					{
						schemeDataURI = "http://www.dian.gov.co",
						Value = doc.DocInfo.Empresa.FACE_TipoPersona.Trim(),
					},
				},
				Party = new PartyType
				{
					IndustryClassificationCode = new UblSharp.UnqualifiedDataTypes.CodeType()
					{
						Value = doc.DocInfo.Empresa.FACE_ActividadesEconomicas.Trim(),
					},
				},
			};

			// A blank trade name falls back to the legal name. Example: NombreComercial "  " with
			// StrRazonSocial "Acme SAS " gives "Acme SAS".
			string partyName = doc.DocInfo.Empresa.NombreComercial.IsNullOrEmptyOrWhiteSpace() ? doc.DocInfo.Empresa.StrRazonSocial.Trim() : doc.DocInfo.Empresa.NombreComercial.Trim();
			suppl.Party.PartyName = new List<PartyNameType> 
			{ 
				new PartyNameType 
				{
					Name = partyName
				} 
			};

			// The physical location uses StrDireccion, while RegistrationAddress below uses
			// DireccionFiscal. Both use the same geo code and postal zone.
			suppl.Party.PhysicalLocation = new LocationType
			{
				Address = await doc.GetAddresType(doc.DocInfo.Empresa.StrCodigoGeo, doc.DocInfo.Empresa.StrDireccion, doc.DocInfo.Empresa.FACE_PostalZone),
			};

			suppl.Party.PartyTaxScheme = new List<PartyTaxSchemeType>
			{
				new PartyTaxSchemeType
				{
					RegistrationName = doc.DocInfo.Empresa.StrRazonSocial.Trim(),
					CompanyID = new UblSharp.UnqualifiedDataTypes.IdentifierType()
					{
						schemeAgencyID = DianExtensions.Agencias.Dian.SchemeId,
						schemeAgencyName = DianExtensions.Agencias.Dian.SchemeAgencyName,
						schemeID = await doc.GetDigitoVerificacion(true),
						schemeName = tipoIdFiscal,
						Value = doc.DocInfo.Empresa.StrNit.Trim(),
					},
					TaxLevelCode = new UblSharp.UnqualifiedDataTypes.CodeType()
					{
						listName = doc.DocInfo.Empresa.FACE_RegimenFiscal.Trim(),
						Value = doc.DocInfo.Empresa.FACE_ResponsabilidadFiscal.Trim(),
					},
					RegistrationAddress = await doc.GetAddresType(doc.DocInfo.Empresa.StrCodigoGeo, doc.DocInfo.Empresa.DireccionFiscal, doc.DocInfo.Empresa.FACE_PostalZone),
					TaxScheme = taxScheme,
				},
			};

			// The CorporateRegistrationScheme ID comes from the prefix of the document type
			// matching the header's IntIdDocumento.
			var prefijo = doc.DocInfo.InfoComun.TiposDocumentos.Where(x => x.IntIdDocumento == doc.DocInfo.EncabezadoDoc.IntIdDocumento).Select(s => s.StrPrefijoDocumento).FirstOrDefault();

			suppl.Party.PartyLegalEntity = new List<PartyLegalEntityType>
			{
				new PartyLegalEntityType
				{
					RegistrationName = doc.DocInfo.Empresa.StrRazonSocial.Trim(),
					CompanyID = new UblSharp.UnqualifiedDataTypes.IdentifierType()
					{
						Value = doc.DocInfo.Empresa.StrNit.Trim(),
						schemeAgencyID = DianExtensions.Agencias.Dian.SchemeId,
						schemeAgencyName = DianExtensions.Agencias.Dian.SchemeAgencyName,
						schemeID = await doc.GetDigitoVerificacion(true),
						schemeName = tipoIdFiscal,
					},
					CorporateRegistrationScheme = new CorporateRegistrationSchemeType()
					{
						ID = prefijo.Trim(),
						Name = doc.DocInfo.InfoSede?.RegistroMercantil.Trim(),
					},
				},
			};

			suppl.Party.Contact = new UblSharp.CommonAggregateComponents.ContactType
			{
				Name = (UblSharp.UnqualifiedDataTypes.NameType)doc.DocInfo.Empresa.StrRazonSocial.Trim(),
				Telephone = doc.DocInfo.Empresa.Strtelefono.Trim(),
				ElectronicMail = doc.DocInfo.Empresa.Stremail.Trim(),
			};

			return suppl;
		}

		/// <summary>
		/// Builds the buyer's party from the third party bound to the header's contract. It adds a
		/// Person block only for natural persons whose names pass validation.
		/// </summary>
		public static async Task<CustomerPartyType> GetCustomerParty(this IFaceDoc doc)
		{
			// First throws InvalidOperationException when no third party has the header's
			// NumIdContrato.
			var tercero = doc.DocInfo.Terceros.Where(q => q.NumIdContrato == doc.DocInfo.EncabezadoDoc.NumIdContrato).First();

			// StrNombreUsuario is used untrimmed when the trade name is blank. If it is also null,
			// PartyName stays null.
			string nComercial = tercero.StrNombreComercial.IsNullOrEmptyOrWhiteSpace() ? tercero.StrNombreUsuario : tercero.StrNombreComercial.Trim();
			var partyName = nComercial == null ?
			null 
			: new List<PartyNameType> { new PartyNameType { Name =  (UblSharp.UnqualifiedDataTypes.NameType)nComercial } };

			var geo = doc.DocInfo.GeoUbicaciones.Where(q => q.StrCodigoGeo == tercero.StrCodigoGeo).First();

CustomerPartyType customer = new CustomerPartyType
			{
				AdditionalAccountID = new List<UblSharp.UnqualifiedDataTypes.IdentifierType>()
				{
					new UblSharp.UnqualifiedDataTypes.IdentifierType()
					{
						// The numeric person type is sent as its decimal text, for example 2
						// becomes "2".
						Value = tercero.IntTipoPersona.ToString().Trim(),
					}
				},
				Party = new PartyType
				{
					PartyName = partyName,

					PartyIdentification = new List<PartyIdentificationType>
					{
						new PartyIdentificationType
						{
							ID = new UblSharp.UnqualifiedDataTypes.IdentifierType
							{ 
								Value = tercero.StrNitUsuario.Trim(),
								schemeName = await doc.TipoIdentificadorFiscal(tercero.IntIdTipoIdentificacion),
								schemeID = await doc.GetDigitoVerificacion(false),
							} 
						},
					},

					PhysicalLocation = new LocationType()
					{
						Address = await doc.GetAddresType(tercero.StrCodigoGeo, tercero.StrDireccion, tercero.PostalZone),
					},
					PartyTaxScheme = await GenerarPartyTaxScheme(doc, tercero),
					PartyLegalEntity = await GenerarPartyLegalEntityTax(doc, tercero),
					Contact = new UblSharp.CommonAggregateComponents.ContactType
					{
						Telephone = tercero.StrTelefono.Trim(),
						ElectronicMail = tercero.StrEmail.IsNullOrEmptyOrWhiteSpace() ? null :  tercero.StrEmail.Trim(),
					},
				},
			};

			// The Person block is added only for a natural person, and only when both first name
			// and first surname passed validation.
			if(tercero.IntTipoPersona == (int)TipoPersona.Natural)
			{
				// Blank first and last names are checked separately, and only the surname error
				// gets the NIT and contract number as arguments.
				doc.EstadoValidar.HandleError(
					tercero.PrimerNombre.IsNullOrEmptyOrWhiteSpace(), Errors.VALIDATING_Ter_PrimerNombreRazonSocialRequerido
					);
				doc.EstadoValidar.HandleError(
					tercero.PrimerApellido.IsNullOrEmptyOrWhiteSpace(),
					Errors.VALIDATING_Ter_PrimerApellidoRequerido,
					new object[] { $"{tercero.StrNitUsuario.Trim()} ({tercero.NumContratoNumero})" }
					);

				// HasAnyError is asked about both name errors, so the Person block is built only
				// when neither is present.
				if(!doc.EstadoValidar.HasAnyError(
					new List<Error>()
					{
						Errors.VALIDATING_Ter_PrimerNombreRazonSocialRequerido,
						Errors.VALIDATING_Ter_PrimerApellidoRequerido,
					}
					))
				{
					customer.Party.Person = new List<PersonType>
					{
						new PersonType
						{
							// A missing second name leaves a trailing space. Example: "Ana" with
							// SegundoNombre null gives "Ana ".
							ID = tercero.StrNitUsuario.Trim(),
							FirstName = (UblSharp.UnqualifiedDataTypes.NameType)(tercero.PrimerNombre.Trim() + " " + tercero.SegundoNombre?.Trim()),
							FamilyName = (UblSharp.UnqualifiedDataTypes.NameType)(tercero.PrimerApellido.Trim() + " " + tercero.SegundoApellido?.Trim()),
							ResidenceAddress = await doc.GetAddresType(tercero.StrCodigoGeo, tercero.StrDireccion, tercero.PostalZone),
						},
					};
				}
			}

			return customer;
		}

		public static List<DeliveryType> GetDelivery(this IFaceDoc doc)
		{ 
			return null;
		}

		/// <summary>
		/// Produces the Incoterm delivery terms, requiring an Incoterm tag only for export
		/// invoices.
		/// </summary>
		public static async Task<DeliveryTermsType> GetDeliveryterms(this IFaceDoc doc)
		{
			// The Incoterm tag is read from the header through the FACE_CIF_Incoterms_REF39 group.
			var tagInco = await doc.DocInfo.EncabezadoDoc.GetTagByGroup(EvvaRexTagsGroups.FACE_CIF_Incoterms_REF39, doc.Context);
			// The condition is true only for FacturaExportacion with no tag. Other document types
			// may continue with codiInco null.
			doc.EstadoValidar.HandleError(doc.TipoDocumento == FACE_TipoDocumento.FacturaExportacion && tagInco ==null, Errors.EXPORTACIONES_IncotermRequerido);

			// When the Incoterm error is present the method falls through and returns null.
			if (!doc.EstadoValidar.HasError(Errors.EXPORTACIONES_IncotermRequerido))
				{
					string codiInco = tagInco is null ? null : tagInco.Codigo.Trim();
					// Resolves the header's Incoterm geo code to its place name by trimmed
					// comparison, giving null when the code is null or unmatched.
					string geoInco = doc.DocInfo.EncabezadoDoc.StrCodigoGeoIncoterm is null ? null : doc.DocInfo.GeoUbicaciones.Where(x => x.StrCodigoGeo.Trim() == doc.DocInfo.EncabezadoDoc.StrCodigoGeoIncoterm.Trim()).FirstOrDefault()?.StrNombregeografico?.Trim();

					var factura = doc.DocInfo.EncabezadoDoc;

					// Nothing is emitted unless the header has IdIncoterm, even when a tag was
					// found.
					return
						!doc.DocInfo.EncabezadoDoc.IdIncoterm.HasValue ?
					null :
					new DeliveryTermsType
					{
						
						//<cac:DeliveryTerms>
						//	<cbc:ID>1</cbc:ID>
						//	<cbc:SpecialTerms languageID="es-CO"></cbc:SpecialTerms> instruciones erspeciales C
						//	<cbc:LossRiskResponsibilityCode>CPT</cbc:LossRiskResponsibilityCode> Tipo Incoterm
						//	<cbc:LossRisk languageID="es-CO">Country of Destination named</cbc:LossRisk> Nombre del pais
						//</cac:DeliveryTerms>
						ID = "1",
						SpecialTerms = new List<UblSharp.UnqualifiedDataTypes.TextType> { new UblSharp.UnqualifiedDataTypes.TextType() { Value = "" } },
						LossRiskResponsibilityCode = new UblSharp.UnqualifiedDataTypes.CodeType { Value = codiInco?.Trim() },
						LossRisk = new List<UblSharp.UnqualifiedDataTypes.TextType> {new UblSharp.UnqualifiedDataTypes.TextType() { Value = geoInco?.Trim() } },
					};
				}
			return null;
		}
	}
}
