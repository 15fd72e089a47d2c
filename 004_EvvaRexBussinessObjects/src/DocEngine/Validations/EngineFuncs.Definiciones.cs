/*
 * Builds the catalog of document definitions that configure the document engine, and looks them up
 * by identifier or by module plus customization. Many factories start from another factory's
 * result and then override the caption, module, customization, concepts, allowed item types and
 * validations. For example, Otros egresos comes from Otros ingresos, which comes from Cruce de
 * cuentas. Both lookups go through GetDocDefinitions, which calls every listed factory on each
 * call. GetDummieDoc separately assembles a placeholder standard sales invoice whose module record
 * and document id are read from the cache.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Recursos.Lenguaje;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocEngine.Concepts;
using EvvaRex.Tools.Dapper;


namespace EvvaRex.BussinessObjects.DocEngine.Validations {
	public static partial class EngineFuncs {
        /// <summary>
        /// PEDIDOS and ALQUILERES get only the activity order number, while FACTURAS and
        /// REMISIONES_COMPRA also get the internal authorization number. Any other module gets an
        /// empty list, and a new list is built on each call.
        /// </summary>
        public static List<EngineCapturesEnum> GetAditionalCaptures(Modules module)
        {
	        var capturasAdicionales = new List<EngineCapturesEnum>();

	        switch (module)
	        {
		        case Modules.PEDIDOS:
					capturasAdicionales.AddRange(new List<EngineCapturesEnum>{EngineCapturesEnum.PedidoNumOrdenActividad});
					break;
		        case Modules.FACTURAS:
					capturasAdicionales.AddRange(new List<EngineCapturesEnum> { EngineCapturesEnum.FacturasNumAutorizacionInterna, EngineCapturesEnum.PedidoNumOrdenActividad });
					break;
		        case Modules.REMISIONES_COMPRA:
					capturasAdicionales.AddRange(new List<EngineCapturesEnum> { EngineCapturesEnum.FacturasNumAutorizacionInterna, EngineCapturesEnum.PedidoNumOrdenActividad });
					break;
				case Modules.ALQUILERES:
					capturasAdicionales.AddRange(new List<EngineCapturesEnum> { EngineCapturesEnum.PedidoNumOrdenActividad });
					break;

			}

			return capturasAdicionales;
        }

        /// <summary>
        /// Returns null when no definition carries the guid; when several carry it, the first in
        /// GetDocDefinitions order wins.
        /// </summary>
        public static EngineDocDefinition GetDocDefinition(string guid) => GetDocDefinitions().Where(x => x.MyGuid == guid)
	        .FirstOrDefault();

		/// <summary>
		/// Filters by module first, then prefers the exact customization and otherwise falls back
		/// to the first definition of that module. It returns null only when no definition has the
		/// module at all. For example, MODULO_OTROS_EGRESOS with OTROS_EGRESOS matches the Otros
		/// egresos definition directly. A customization no definition carries returns the module's
		/// first definition in list order.
		/// </summary>
		public static EngineDocDefinition GetDocDefinition(Modules module, DocCustomizations customizationId = 0) {
			var defs = GetDocDefinitions().Where(x => x.Config.Module == module).ToList();
			return defs.Where(x => x.Config.CustomizationID == (int)customizationId).FirstOrDefault() ?? defs.FirstOrDefault();
		}



		static List<EngineDocDefinition> DocDefs { get; set; }
		public static List<EngineDocDefinition> GetDocDefinitions() {

			// The whole list is rebuilt on each call, so every lookup pays for every factory. List
			// order decides ties in both lookups. GetDocDefinitionAnticiposCxC and
			// GetDocDefinitionAnticiposCxP are not listed, so neither lookup can return them.
			return new List<EngineDocDefinition>
			{
				GetDocDefinitionReservaABH(),
				GetDocDefinitionComandaABH(),
				GetDocDefinitionOrdenProduccion(),

				GetDocDefinitionFacturaABH(),
				GetDocDefinitionFacturaVentaEstandar(),
				GetDocDefinitionFacturaPOS(),
				GetDocDefinitionCitas(),
				GetDocDefinitionNotaCreditoVentas(),
				GetDocDefinitionNotaDebitoVentas(),
				GetDocDefinitionDevolucionEnVentas(),
				GetDocDefinitionDevolucionPOS(),
				GetDocDefinitionDevolucionEnCompras(),
				GetDocDefinitionPedidoDeVenta(),
				GetDocDefinitionPedidoDeVentaEstandar(),
				GetDocDefinitionRemisionVentas(),
				GetDocDefinitionRechazoRemisionVentas(),
				GetDocDefinitionRemisionCompra(),
				GetDocDefinitionAnticipoVentas(),
				GetDocDefinitionNotaAplicarDevVentas(),
				GetDocDefinitionAnticipoCompras(),
				GetDocDefinitionNotaAplicarDevCompras(),
				GetDocDefinitionFacturaSetDePruebas(),
				GetDocDefinitionNotaCrSetDePruebas(),
				GetDocDefinitionNotaDbSetDePruebas(),
				GetDocDefinitionFacturacionAutomatica(),
				GetDocDefinitionCruceDeCuentas(),
				GetDocDefinitionInventarioES(),
				GetDocDefinitionAutoConsumoInventario(),
				GetDocDefinitionInventarioFisico(),

				GetDocDefinitionTrasladoPosACxC(),
				GetDocDefinitionFacturaCompra(),
				GetDocDefinitionGuiaTransporteExportaciones(),

				GetDocDefinitionLiquidacionNomina(),
				GetDocDefinitionNotaAjusteLiquidacionNomina(),
				GetDocDefinitionLiquidacionNominaSetPruebas(),
				GetDocDefinitionNotaAjusteLiquidacionNominaSetPruebas(),
				GetDocDefinitionNotaCreditoCompras(),
				GetDocDefinitionNotaDebitoCompras(),
				GetDocDefinitionPedidoDeAlquilerEstandar(),
				GetDocDefinitionParkingPedido(),
				GetDocDefinitionliquidarRentaActivoConFacturaEstandar(),
				GetDocDefinitionliquidarRentaActivoConRemision(),
				GetDocDefinitionOtrosEgresos(),
				GetDocDefinitionOtrosIngresos()
			};
		}


		/// <summary>
		/// Uses the standard sales invoice configuration, fills the document with empty collections
		/// and blank header objects, and then awaits two cache reads.
		/// </summary>
		public static async Task<EngineDocument> GetDummieDoc(DapperContext context)
		{
            var doc = new EngineDocument(GetDocDefinitionFacturaVentaEstandar().Config, context);
            doc.Detail = new AsyncObservableCollection<MovimientoBase>();
            doc.MovimientoCaja = new AsyncObservableCollection<Merlin_Movimientos_Caja>();
            doc.Header = new Merlin_MovimientoDocumentosFacturacion_Enc();
            doc.MovimientoCaja = new AsyncObservableCollection<Merlin_Movimientos_Caja>();
            doc.LockInpc();
            doc.DetailFlags = new Merlin_Modulos_BehaviorsDetalle();
            doc.HeaderFlags = new Merlin_Modulos_BehaviorsEncabezado();
            doc.Config.ParametrosEmpresa_X_Modulo = new Merlin_ParametrosEmpresa_x_Modulo();
            // Loads the module record with key 1 from the cache.
            doc.Header.Merlin_Modulos = await CacheInfo.Cache.GetAsync<Merlin_Modulos>(1, context);
            doc.Header.Merlin_Contratos = new Merlin_Contratos();
            doc.Config.ParametrosDyP = new ParametrosGeneralesDyP();
            // The document id comes from the cached parameter "StrDummieDoc", read as an int.
            doc.Header.IntIdDocumento = await CacheInfo.Cache.GetParmAsync<int>("StrDummieDoc", context);
            // Stamped with local time at the moment the dummy is built.
            doc.Header.DatFechaDocumento = System.DateTime.Now;
            return doc;
		}
		/// <summary>
		/// Base definition that Otros ingresos, Otros egresos and the anticipos definitions build
		/// on, so changes here flow into all of them unless they override the member.
		/// </summary>
		public static EngineDocDefinition GetDocDefinitionCruceDeCuentas() {
            var enc = new Merlin_Movimientos();

			var result = new EngineDocDefinition {
				Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Calculator-WF.png",
				Caption = "Cruce de cuentas ",
				MyGuid = "c2a4306c-a842-4194-82b4-1af9b62d6517",
                Config = new EngineConfig {
                    ModoDummie = EngineDocumentMode.Normal,
                    ModoProcesamiento = ModoProcesamiento.Procesar,
                    IdTercero = 0,
                    Module = Modules.MODULO_OTROS_NONE,
					Credentials = UserCredentials.Serialized,
                    Tags = new List<EvvaRexTags>(),
                    GruposEtiquetas = new List<EvvaRexTagsGroups>(),
                    ForzarConservarDummies = false,
					Behavior = GetBehaviorDefault(),
					CapturasAdicionales = GetAditionalCaptures(Modules.MODULO_OTROS_NONE),
                    ForzarProcesamiendoDeComandos = true,
					AbrirNuevaVentanaAlConfirmar = false
				}
			};
			var cfg = result.Config;

			// These commands make up the command set for this definition. Derived definitions keep
			// this list because none of them replaces it.
			cfg.CommandCreatorFuncs = new List<CommandSetElement> {
				new CommandSetElement(ComandoConfirmarDocumentoConImpresion),
				new CommandSetElement(ComandoCancelarDocumento),
				new CommandSetElement(ComandoImprimirDocumento),
				new CommandSetElement(ComandoReenviarDocumentoFACE),
				new CommandSetElement(ComandoEnviarDocumentoPdfPorMail),
				new CommandSetElement(ComandoEnviarDocumentoFACEPorMail),
				new CommandSetElement(ComandoAnularDocumento),
			};


			// Appends a discount concept to the concepts the default behavior provides.
			result.Config.Behavior.DetBehavior.IConcepts.Add(new DescuentosConcept(9));
			// Drops the quantity, cash-to-credit, serial and inactive-item checks that the default
			// behavior would otherwise run for this document.
			result.Config.Behavior.DetBehavior.Concept(Concepts.Eventos.BEFORE_VALIDATE).RemoveValidation(ValidarCantidad);
			result.Config.Behavior.EncBehavior.Concept(Concepts.Eventos.BEFORE_EXEXUTE).RemoveValidation(PasarDocDeContadoACredito);
			result.Config.Behavior.DetBehavior.Concept(Concepts.Eventos.BEFORE_VALIDATE).RemoveValidation(RevisarSerialesAsync);
			result.Config.Behavior.DetBehavior.Concept(Concepts.Eventos.BEFORE_VALIDATE).RemoveValidation(ControlItemInactivo);
			// Adds a per-line third-party validation bound to the NumIdTercero field.
			result.Config.Behavior.DetBehavior.Concept(Concepts.Eventos.BEFORE_VALIDATE).AddValidation(
					TerceroDetalle,
					fields: new List<string> {
						"NumIdTercero"
					}
				);

            // Runs after the configuration is fully assembled, as the last step before returning.
            result.SetEngineDocumentViewtaskId();
			return result;
		}

		/// <summary>
		/// Inherits everything from Cruce de cuentas, including MyGuid. A guid lookup of that value
		/// therefore returns Cruce de cuentas, which appears earlier in the list.
		/// </summary>
		public static EngineDocDefinition GetDocDefinitionOtrosIngresos() {
            var enc = new Merlin_MovimientoDocumentosFacturacion_Enc();
            var mov = new Merlin_Movimientos();
			var def = GetDocDefinitionCruceDeCuentas();
			def.Caption = "Otros ingresos";
			// Recibo processing mode replaces the base Procesar mode.
			def.Config.ModoProcesamiento = ModoProcesamiento.Recibo;
			def.Config.Module = Modules.MODULO_OTROS_INGRESOS;
			def.Config.CustomizationID = (int)DocCustomizations.OTROS_INGRESOS;
			// Replaces the concept list outright, so the base discount concept is not kept. Only
			// the empty, other-income and withholding concepts remain.
			def.Config.Behavior.DetBehavior.IConcepts = new List<IEngineDetailConcept> {
				new EmptyConcept((int)DocumentConcepts.SINCONCEPTO),
				new OtrosEgresosIngresosConcept((int)DocumentConcepts.OTROSINGRESOS),
				new RetencionConcept((int)DocumentConcepts.RETENCIONFUENTE),
			};

			def.Config.AbrirNuevaVentanaAlConfirmar = false;
			// Lines may only use other-income entry items or help items.
			def.Config.Behavior.DetBehavior.TipoItemPermitidos = new List<TipoDeItem> {
				TipoDeItem.NOTADEENTRADA_OTROS_INGRESOS,
				TipoDeItem.AYUDA,
			};

			// Member names come from an anonymous projection, so the validation is bound to
			// "NumIdContrato" without a string literal.
			def.Config.Behavior.EncBehavior.Concept(Concepts.Eventos.BEFORE_EXEXUTE)
				.AddValidation(MarcarDocumentoOtrosIngresos, EvvaRex.Tools.Dapper.NameReaderExtensions.GetMemberNames(enc, x => new { x.NumIdContrato }));
			return def;
		}

        /// <summary>
        /// Inherits Recibo mode, the concept list and the guid from Otros ingresos, and overrides
        /// only the caption, customization, module, item types and header marking.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionOtrosEgresos()
        {
            var enc = new Merlin_MovimientoDocumentosFacturacion_Enc();
            var def = GetDocDefinitionOtrosIngresos();
            def.Caption = "Comprobante de egreso";
            def.Config.CustomizationID = (int)DocCustomizations.OTROS_EGRESOS;
            def.Config.Module = Modules.MODULO_OTROS_EGRESOS;
            def.Config.Behavior.DetBehavior.TipoItemPermitidos = new List<TipoDeItem> {
                TipoDeItem.NOTADESALIDA_OTROS_EGRESOS,
                TipoDeItem.AYUDA,
            };

            // Removes the income marking before adding the expense marking, so that the inherited
            // header step does not stay in place beside the new one.
            def.Config.Behavior.EncBehavior.Concept(Concepts.Eventos.BEFORE_EXEXUTE)
				.RemoveValidation(MarcarDocumentoOtrosIngresos);
			def.Config.Behavior.EncBehavior.Concept(Concepts.Eventos.BEFORE_EXEXUTE)
				.AddValidation(MarcarDocumentoOtrosEgresos, EvvaRex.Tools.Dapper.NameReaderExtensions.GetMemberNames(enc, x => new { x.NumIdContrato }));

            return def;
        }

        /// <summary>
        /// Keeps the base module MODULO_OTROS_NONE and tells the two definitions apart only by
        /// CustomizationID. The caption is "Otros ingresos", the same as the Otros ingresos
        /// definition.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionAnticiposCxC()
        {
			var mov = new Merlin_Movimientos();
            var def = GetDocDefinitionCruceDeCuentas();
            def.Caption = "Otros ingresos";
            def.Config.Module = Modules.MODULO_OTROS_NONE;
            def.Config.CustomizationID = (int)DocCustomizations.ANTICIPO_CXC;
            // Lets this definition also process documents from the NOMINA module.
            def.Config.DocsOtrosModulosQuePuedeProcesar = new List<Modules> {
                 Modules.NOMINA,
            };

            // Uses the same three concepts as Otros ingresos but is built independently from Cruce
            // de cuentas.
            def.Config.Behavior.DetBehavior.IConcepts = new List<IEngineDetailConcept> {
				new EmptyConcept((int)DocumentConcepts.SINCONCEPTO),
				new OtrosEgresosIngresosConcept((int)DocumentConcepts.OTROSINGRESOS),
				new RetencionConcept((int)DocumentConcepts.RETENCIONFUENTE),
			};

			def.Config.AbrirNuevaVentanaAlConfirmar = false;
            def.Config.Behavior.DetBehavior.TipoItemPermitidos = new List<TipoDeItem> {
				TipoDeItem.ANTICIPOSCXC,
            };

			// Swaps the treasury nature check for the advances nature check, bound to
			// NumIdConcepto.
			def.Config.Behavior.DetBehavior.Concept(Concepts.Eventos.BEFORE_VALIDATE).AddValidation(NaturalezaDelMovimientoAnticipos, new List<string> { "NumIdConcepto" });
			def.Config.Behavior.DetBehavior.Concept(Concepts.Eventos.BEFORE_VALIDATE).RemoveValidation(NaturalezaDelMovimientoTesoreria);
			return def;
		}
		/// <summary>
		/// Inherits the module, concepts and nature validation from the CxC advances definition,
		/// and changes the caption, customization and allowed item type.
		/// </summary>
		public static EngineDocDefinition GetDocDefinitionAnticiposCxP()
		{
			var def = GetDocDefinitionAnticiposCxC();
			def.Caption = "Comprobante de egreso";
			def.Config.CustomizationID = (int)DocCustomizations.ANTICIPO_CXP;
			def.Config.Behavior.DetBehavior.TipoItemPermitidos = new List<TipoDeItem> {
				TipoDeItem.ANTICIPOSCXP,
			};

			// Reassigns a NOMINA-only list, the same content the CxC definition already sets.
			def.Config.DocsOtrosModulosQuePuedeProcesar = new List<Modules> {
				 Modules.NOMINA,
			};
			return def;
        }





        /// <summary>
        /// Differs from the standard sales invoice only in its guid and the VENTAS_TESTSET module,
        /// so module lookups for the test set return it.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionFacturaSetDePruebas() {
			var def = EngineFuncs.GetDocDefinitionFacturaVentaEstandar();
			def.MyGuid = "302d4dd9-828c-4d22-a1a5-6f295de4db91";
			def.Config.Module = Modules.VENTAS_TESTSET;
			return def;
		}

		/// <summary>
		/// Converts a POS document to receivables. It uses editable dummy mode and sets both the
		/// module and the flags module to POS_TRASLADO_A_CXC.
		/// </summary>
		public static EngineDocDefinition GetDocDefinitionTrasladoPosACxC() {
			var def = EngineFuncs.GetDocDefinitionFacturaVentaEstandar();
			def.Config.ModoDummie = EngineDocumentMode.Dummie_Editable;
			def.Config.ModoProcesamiento = ModoProcesamiento.Procesar;

			def.MyGuid = "16c9a396-e3e3-47c6-8c3e-3083b02661f0";
			def.Config.Module = Modules.POS_TRASLADO_A_CXC;

			def.Config.FlagsModule = Modules.POS_TRASLADO_A_CXC;
			def.Config.Tags = new List<EvvaRexTags> { Tags.FACETipoOperacionFactura.Estandar };

			// The cash-to-credit header step is removed for this transfer.
			def.Config.Behavior.EncBehavior.Concept(Concepts.Eventos.BEFORE_EXEXUTE).RemoveValidation(PasarDocDeContadoACredito);

			return def;
		}

		/// <summary>
		/// Registered under WHM_RESERVA but reads its flags from FACTURAS. It also skips the
		/// cash-to-credit step and the receivables portfolio conditions check before execution.
		/// </summary>
		public static EngineDocDefinition GetDocDefinitionFacturaABH() {
			var def = GetDocDefinitionFacturaVentaEstandar();
			def.Config.ModoDummie = EngineDocumentMode.Dummie_Editable;
			def.Config.ModoProcesamiento = ModoProcesamiento.Procesar;
			def.MyGuid = "d83f368e-aa92-4b53-aec7-271d4aee623c";
			def.Config.Module = Modules.WHM_RESERVA;
			def.Config.FlagsModule = Modules.FACTURAS;
			def.Config.Tags = new List<EvvaRexTags> { Tags.FACETipoOperacionFactura.Estandar };

			def.Config.Behavior.EncBehavior.Concept(Concepts.Eventos.BEFORE_EXEXUTE).RemoveValidation(PasarDocDeContadoACredito);
			def.Config.Behavior.EncBehavior.Concept(Concepts.Eventos.BEFORE_EXEXUTE).RemoveValidation(RevisarCondicionesCarteraCxC);

			return def;
		}
    }
}
