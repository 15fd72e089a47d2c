/*
 * Runs header-level steps of the document engine over an EngineDocument: billing resolution, third
 * party, module, transactional concept, price list, AIU display and removal of dummy documents.
 * Each public method takes the document and works by side effect, writing header fields and adding
 * findings to doc.Header or doc.Header.EstadoValidar. Several steps read what an earlier one
 * loaded, so order matters: Modulo fills Merlin_Modulos, which ValidateTercero,
 * ConceptoTransaccional and AsignarListaPreciosYDesc dereference. Data comes from the shared
 * cache, from EngineRepository, or from Dapper queries on a connection cloned from doc.Context and
 * disposed at the end of each using block.
 */
using System;
using System.Linq;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
	public static partial class EngineFuncs
	{
		#region Funciones
		/// <summary>
		/// Resolves the billing resolution for the document type being confirmed and then validates
		/// it. With IntIdDocumentoConfirmar equal to 0 nothing is done and no error is raised.
		/// </summary>
		public static async System.Threading.Tasks.Task ResolucionDeFacturacion(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			//Si el doc origen es dummie, entonces crea una nueva resolucion
			if (doc.Header.IntIdDocumentoConfirmar != 0)
			{
				// The document type to confirm comes from the cache by id; a null result is
				// reported just below.
				var tDocConfirmar = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<EvvaRex.Modelos.Shared.Transaccional.Merlin_TiposDocumentos> (doc.Header.IntIdDocumentoConfirmar, doc.Context);
				doc.Header.HandleError
				(
					tDocConfirmar == null,
					EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_TipoDocConfirmarNoExiste,
					new object[] { doc.Header.IntIdDocumentoConfirmar }
				);

				// Stops here when the type was not found, because every later step dereferences
				// it.
				if (doc.Header.HasError(EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_TipoDocConfirmarNoExiste)) return;

				// A non-dummy document that already has a resolution keeps it: the stored
				// resolution is reloaded and the method returns, skipping the header update and
				// both checks at the end.
				if (await DocEsDummieAsync(doc) == false && doc.Header.IntIdResolucion != null)
				{
					doc.Config.ResolucionDeFacturacion = await EvvaRex.Modelos.DataRepository.EngineRepository.GetResolucionFacturacionByDocAsync
					(
						doc.Header.IntIdResolucion.Value,
						doc.Context
					);

					return;
				}

					// Only reached by dummy documents or documents without a resolution; here the
					// active resolution is looked up again from the document type.
					doc.Header.Merlin_TiposDocumentos = tDocConfirmar;

					// Types that do not require a resolution get null, which later clears
					// IntIdResolucion.
					doc.Config.ResolucionDeFacturacion = doc.Header.Merlin_TiposDocumentos.BitRequiereResolucion
						? await EvvaRex.Modelos.DataRepository.EngineRepository.GetResolucionFacturacionActivaByDocAsync
						(
							doc.Header.Merlin_TiposDocumentos.IntIdDocumento,
							doc.Context
						)
						: null;

					//Just to make sure that the dummie allways gets the latest created resolution
					if (doc.Config.ResolucionDeFacturacion == null)
					{
						// Fallback for the dummy type only: if it has no active resolution, the
						// resolution of the document type set in the module parameters is used
						// instead.
						int idDocDummie = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<int>("StrDummieDoc", doc.Context);
						if (doc.Header.IntIdDocumentoConfirmar == idDocDummie)
						{
							var parms = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa_x_Modulo> (doc.Header.IntIdModulo, doc.Context);
							var tDoc = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<EvvaRex.Modelos.Shared.Transaccional.Merlin_TiposDocumentos>(parms.IntIdDocumento, doc.Context);

							doc.Config.ResolucionDeFacturacion = tDoc.BitRequiereResolucion
							? await EvvaRex.Modelos.DataRepository.EngineRepository.GetResolucionFacturacionActivaByDocAsync
							(
								tDoc.IntIdDocumento,
								doc.Context
							)
							: null;
						}
					}

					// Copies the resolved id onto the header (null when none was found) and queues
					// that field for the header update.
					doc.Header.IntIdResolucion = doc.Config.ResolucionDeFacturacion?.IntIdResolucion;
					doc.AddToUpdateHeaderList(nameof (doc.Header.IntIdResolucion));

				// A type that requires a resolution but ended up without one is flagged.
				doc.Header.EstadoValidar.HandleError
				(
					doc.Header.Merlin_TiposDocumentos.BitRequiereResolucion == true &&
					doc.Header.IntIdResolucion == null,
					EvvaRex.Modelos.Shared.Base.Errors.FACE_FacturaSinResolucion
				);

				// An electronic document with a resolution is flagged when the licence object for
				// electronic invoicing reports State false.
				doc.Header.EstadoValidar.HandleError
				(
					doc.Header.Merlin_TiposDocumentos.BitRequiereResolucion == true &&
					doc.Header.IntIdResolucion != null && await EsDocElectronicoAsync(doc) &&
					(await EvvaRex.BussinessObjects.CacheInfo.Cache.GetNonDbObjectAsync<EvvaRex.Modelos.Shared.Security.DnaObject>(EvvaRex.Modelos.Shared.Enums.DnaElements.BAS_FaceFacturacion, doc.Context)).State == false,
					EvvaRex.Modelos.Shared.Base.Errors.FACE_DocumentoFaceSinLicencia
				);
			}
		}

		/// <summary>
		/// Flags an inactive third party through its contract; a null contract raises nothing.
		/// </summary>
		public static void ValidarTerceroActivo(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			doc.Header.EstadoValidar.HandleError
			(
				doc.Header.Merlin_Contratos != null &&
				doc.Header.Merlin_Contratos.TerceroInactivo == true,
				EvvaRex.Modelos.Shared.Base.Errors.TERCERO_InactivoNoPermiteGenerarDocumentos,
				new object[] { doc.Header.Merlin_Contratos?.StrNombreUsuario }
			);
		}

		/// <summary>
		/// Loads the module entity from the cache; a zero module id records an inconsistency
		/// instead and leaves Merlin_Modulos as it was.
		/// </summary>
		public static async System.Threading.Tasks.Task Modulo(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			if (doc.Header.IntIdModulo != 0)
				doc.Header.Merlin_Modulos = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<EvvaRex.Modelos.Shared.Transaccional.Merlin_Modulos>(doc.Header.IntIdModulo, doc.Context);
			else
				doc.Header.EstadoValidar.AddInconsistencia("Gestor de documentos", EvvaRex.Modelos.Shared.Base.Errors.FILTRODOCUMENTOS_Modulo.Descripcion);
		}

		/// <summary>
		/// Adds doc.Config.Explicacion to the header as an informational message, only when it is
		/// not null.
		/// </summary>
		public static void AgregarExplicacion(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			doc.Header.HandleError
			(
				doc.Config.Explicacion != null,
				EvvaRex.Modelos.Shared.Base.Errors.GENERAL_GenericError,
				new object[] { doc.Config.Explicacion },
				EvvaRex.Modelos.Shared.Base.TipoInconsistencia.Informacion,
				null,
				true
			);
		}

		/// <summary>
		/// Checks that the contract's third party has the role the module needs and, for electronic
		/// documents, its postal zone, labels, geographic code and identification type.
		/// </summary>
		public static async System.Threading.Tasks.Task ValidateTercero(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			// Any exception in the block, including one from a null module or contract, is
			// recorded as an inconsistency instead of propagating.
			try
			{
					doc.Header.EstadoValidar.HandleError
					(
						doc.Header.Merlin_Modulos.BitAplicaVentas && doc.Header.Merlin_Contratos.BitCliente == false,
						EvvaRex.Modelos.Shared.Base.Errors.TERCERO_SinClasificarComoCliente
					);

					doc.Header.EstadoValidar.HandleError
					(
						doc.Header.Merlin_Modulos.BitAplicaCompras && doc.Header.Merlin_Contratos.BitProveedor == false,
						EvvaRex.Modelos.Shared.Base.Errors.TERCERO_SinClasificarComoProveedor
					);

				// Label and electronic-invoicing checks only apply to electronic documents, and
				// within them only to clients.
				if (await EsDocElectronicoAsync(doc))
				{
					if (doc.Header.Merlin_Contratos.BitCliente && await EsDocElectronicoAsync(doc))
					{
						doc.Header.EstadoValidar.HandleError
						(
							doc.Header.Merlin_Contratos.PostalZone.IsNullOrEmptyOrWhiteSpace(), 
							EvvaRex.Modelos.Shared.Base.Errors.FACE_ZonaPostalRequerida, 
							new object[] { doc.Header.Merlin_Contratos.StrNombreUsuario.Trim() },
							EvvaRex.Modelos.Shared.Base.TipoInconsistencia.Advertencia
						);

						await EvvaRex.BussinessObjects.Tercero.TerceroFuncs.ValidarEtiquetas(doc.Header.Merlin_Contratos, doc.Context);
						// Label validation writes into the contract's own EstadoValidar;
						// JoinSimple merges those findings into the header's state.
						doc.Header.EstadoValidar.JoinSimple(doc.Header.Merlin_Contratos.EstadoValidar);

						await EvvaRex.BussinessObjects.Tercero.TerceroFuncs.ValidarUbicacionGeoFACE(doc.Header, doc.Header.Merlin_Contratos.StrCodigoGeo.Trim(), doc.Context);
						await EvvaRex.BussinessObjects.Tercero.TerceroFuncs.ValidarTipoIdentificacionFace(doc.Header, doc.Header.Merlin_Contratos.IntIdTipoIdentificacion, doc.Context);
					}
				}
				else
				{
					// For non-electronic documents, label errors left by an earlier run are
					// removed so they do not persist on the document.
					doc.Header.EstadoValidar.RemoveError(EvvaRex.Modelos.Shared.Base.Errors.ETIQUETAS_CantidadEsperadaDeEtiquetasNoEsValida);
					doc.Header.EstadoValidar.RemoveError(EvvaRex.Modelos.Shared.Base.Errors.FACE_SinEtiquetar);
					doc.Header.EstadoValidar.RemoveError(EvvaRex.Modelos.Shared.Base.Errors.FACE_MultiplesEtiquetas);
				}
			}
			catch (Exception e)
			{
				doc.Header.EstadoValidar.AddInconsistencia("", "EngineFuncsEnc." + nameof (ValidateTercero), e);
			}
		}

		/// <summary>
		/// When ship-to is shown and empty, it defaults to the document's own contract.
		/// </summary>
		public static void AsignarShipTo(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			if (doc.HeaderFlags != null && doc.HeaderFlags.MostrarShipTo && doc.Header.NumIdContratoShipTo == null)
			{
				// The previous value of DontHandleOnPropertyChanged is saved and restored instead
				// of cleared, so a caller that already had it set keeps it set after the copy.
				bool temp = doc.Header.DontHandleOnPropertyChanged;
				doc.Header.DontHandleOnPropertyChanged = true;
				doc.Header.NumIdContratoShipTo = doc.Header.NumIdContrato;
				doc.Header.DontHandleOnPropertyChanged = temp;
			}
		}

		public static void MarcarDocumentoOtrosEgresos(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			// Sets the flag only for the expenses module; other modules leave it unchanged rather
			// than clearing it.
			if ((EvvaRex.Modelos.Shared.Enums.Modules) doc.Config.Module == EvvaRex.Modelos.Shared.Enums.Modules.MERLIN_FACTURACION_EGRESOS)
			{
				doc.Header.BitOtrosIngresosEgresosNoCausados = true;
				doc.AddToRefreshAndUpdateHeaderList(nameof(doc.Header.BitOtrosIngresosEgresosNoCausados));
			}
		}

		/// <summary>
		/// Same as MarcarDocumentoOtrosEgresos, but for the income module.
		/// </summary>
		public static void MarcarDocumentoOtrosIngresos(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			if ((EvvaRex.Modelos.Shared.Enums.Modules) doc.Config.Module == EvvaRex.Modelos.Shared.Enums.Modules.MERLIN_FACTURACION_INGRESOS)
			{
				doc.Header.BitOtrosIngresosEgresosNoCausados = true;
				doc.AddToRefreshAndUpdateHeaderList(nameof(doc.Header.BitOtrosIngresosEgresosNoCausados));
			}
		}

		/// <summary>
		/// Builds the short id from the header's document-type prefix and number;
		/// Merlin_TiposDocumentos must be loaded.
		/// </summary>
		public static string IdDocReducido(this EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc doc, int largo = 9)
		{
			return EngineFuncs.IdDocReducido(doc.Merlin_TiposDocumentos.StrPrefijoDocumento, doc.NumDocumentonumero, largo);
		}

		/// <summary>
		/// Pads the number with zeros so prefix plus number reach Largo characters. Example: prefix
		/// " FV", number 45, Largo 9: trimmed "FV" has length 2, so 7 zeros, format "0000000",
		/// result "FV0000045". Prefix must not be null.
		/// </summary>
		public static string IdDocReducido(string prefijo, decimal numeroDocumento, int Largo = 9)
		{
			string s = prefijo.Trim();

			// Math.Max keeps the count at zero when the prefix is already Largo characters or
			// longer.
			int cerosPorAgregar = Math.Max(0, Largo - s.Length);

			string ceros = new string('0', cerosPorAgregar);
			return $"{s}{numeroDocumento.ToString(ceros)}";
		}

		/// <summary>
		/// Picks the transactional concept when the header has none, or always for debit/credit
		/// notes, then loads the concept entity.
		/// </summary>
		public static async System.Threading.Tasks.Task ConceptoTransaccional(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			// A note is recomputed even if it already has a concept, so it follows its base
			// invoice.
			if (doc.Header.IntIdConceptoTransaccional.IsZeroOrNull() || doc.Header.StrIdDocumentoBaseNota != null)
			{
				using (var dpCx = EvvaRex.Tools.Dapper.Cx.Clone(doc.Context))
				{
					///<summary>
					///Se usa para cuando es nota débito/crédito,
					///en este caso se toma el concepto de la factura base				
					///</summary>
					int? idConceptoTrans = 0;
					// The note branch takes precedence over the module-type switch.
					if (doc.Header.StrIdDocumentoBaseNota != null)
					{
						idConceptoTrans = await ObtenerConceptoFacturaBaseAsync(doc, dpCx);
					}
					else
					{
						var cmd = string.Empty;
						// POS modules use the POS type whatever their own setting says; other
						// modules convert their configured type to the enum.
						var Tipo = PosModules.Contains((EvvaRex.Modelos.Shared.Enums.Modules)doc.Header.IntIdModulo) ? EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.POS : doc.Header.Merlin_Modulos.DocMgr_TipoConceptoTransaccional.TipoConceptoTransToEnum();
						switch ( Tipo )
						{
							case EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.POS: idConceptoTrans = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<int>("IntIdConceptoTransaccional_POS", dpCx); break;
							case EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.VENTAS: idConceptoTrans = doc.Header.Merlin_Contratos.IntIdConceptoTransaccionalVentas; break;
							case EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.COMPRAS: idConceptoTrans = doc.Header.Merlin_Contratos.IntIdConceptoTransaccionalCompras; break;
							case EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.OTROS_INGRESOS_EGRESOS:
								// Default "other income/expense" concept for transaction type 1;
								// the next case uses type 2. FirstOrDefault gives null when no row
								// matches.
								cmd = @"select IntIdConceptoTransaccional from Merlin_ConceptosTransaccionales where BitDefaultOtrosIngEgr = 1 and IntIdTipoTransaccion = 1";
								idConceptoTrans = (await dpCx.QueryAsync<int?>(cmd)).FirstOrDefault(); break;
							case EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.OTROS_INGRESOS_EGRESOS_COMPRA:
								cmd = @"select IntIdConceptoTransaccional from Merlin_ConceptosTransaccionales where BitDefaultOtrosIngEgr = 1 and IntIdTipoTransaccion = 2";
								idConceptoTrans = (await dpCx.QueryAsync<int?>(cmd)).FirstOrDefault(); break;
							case EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.ANTICIPOS_CLIENTES:
								cmd = @"select IntIdConceptoTransaccional from Merlin_ConceptosTransaccionales where BitDefaultAnticipos = 1 and IntIdTipoTransaccion = 1";
								idConceptoTrans = (await dpCx.QueryAsync<int?>(cmd)).FirstOrDefault();
								// Advance concepts also mark the header as an advance and queue
								// that field for refresh and update.
								doc.Header.BitAnticipos = true;
								doc.Header.AddToRefreshAndUpdateList(nameof (doc.Header.BitAnticipos));
								break;
							case EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.ANTICIPOS_PROVEEDORES:
								cmd = @"select IntIdConceptoTransaccional from Merlin_ConceptosTransaccionales where BitDefaultAnticipos = 1 and IntIdTipoTransaccion = 2";
								idConceptoTrans = (await dpCx.QueryAsync<int?>(cmd)).FirstOrDefault();
								doc.Header.BitAnticipos = true;
								doc.Header.AddToRefreshAndUpdateList(nameof (doc.Header.BitAnticipos));
								break;
							case EvvaRex.Modelos.Shared.Enums.TipoConceptoTransaccional.INVENTARIOS:
								// Inventory documents carry no concept. A type not listed in the
								// switch keeps the initial value 0.
								idConceptoTrans = null;
								break;
						}
					}
					// Written back even when it is null or 0, so the header is refreshed in every
					// case.
					doc.Header.IntIdConceptoTransaccional = idConceptoTrans;
					doc.AddToRefreshHeaderList(nameof (doc.Header.IntIdConceptoTransaccional));
				}

			}

			// The cached concept entity follows the id; a null id clears it.
			doc.Header.Merlin_ConceptosTransaccionales = doc.Header.IntIdConceptoTransaccional != null ? await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosTransaccionales>(doc.Header.IntIdConceptoTransaccional, doc.Context) : null;
		}

		/// <summary>
		/// Copies the header concept onto detail rows and saves it; skipped while the document is
		/// loading.
		/// </summary>
		public static async System.Threading.Tasks.Task ActualizarConceptoTransDetalle(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			//Este metodo se hace ya que algunos detalles se guardaban sin concepto transaccional
			//El causante es el behavior, ya que se cargaban y le asignaban el concepto transaccional
			//pero al salir estos cambios se corrompian y se perdia el concepto.
			//Solucion: Lanzar este metodo cuando se querga el DocEngine.
			if (doc.Loading)
				return;
			using (var dpCx = EvvaRex.Tools.Dapper.Cx.Clone(doc.Context))
			{
				try
				{
					// Only rows whose concept differs are touched, so rows already in line cost no
					// update.
					var lst = doc.Detail.Where(x => x.IntIdConceptoTransaccional != doc.Header.IntIdConceptoTransaccional).ToList();
					foreach (var item in lst)
					{
						item.IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional;
						// Updates only the concept column, against the table alias given by the
						// detail behavior.
						await dpCx.UpdateAsync(item, item.GetMemberNames(g => g.IntIdConceptoTransaccional), null, doc.Config.Behavior.DetBehavior.DetailAlias);
					}
				}
				catch (Exception e)
				{
					doc.Header.EstadoValidar.AddInconsistencia("", $"{nameof(EngineFuncs)}.{nameof(ConceptoTransaccional)}.ActualizarConceptoDetalle()", e);
				}
			}
		}

		/// <summary>
		/// Assigns the price list according to module: POS always uses the default list, purchase
		/// modules the purchase list, the rest the sales list.
		/// </summary>
		public static async System.Threading.Tasks.Task AsignarListaPreciosYDesc(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			if (doc.Header.Merlin_Modulos.DocMgr_ListaPreciosRequerida)
			{
				if (doc.Header.IntIdModulo == (int)EvvaRex.Modelos.Shared.Enums.Modules.MERLIN_POS)
					//Se manda a traer siempre la lista de precio default en un documento POS
					await AsignarListaPreciosDefaultAsync(doc);
				else
				{
					if (doc.Header.Merlin_Modulos.BitAplicaCompras || doc.Header.Merlin_Modulos.BitRemisionesCompras)
						await AsignarListaPreciosComprasAsync(doc);
					else
						await AsignarListaPreciosVentasAsync(doc);
				}

				// After assignment, a required price list that is still zero or null is an error;
				// a module that does not require one falls back to the default list with no check.
				doc.Header.EstadoValidar.HandleError
				(
					doc.Header.Merlin_Modulos.DocMgr_ListaPreciosRequerida &&
					( doc.Header.IntIdListaPrecios).IsZeroOrNull(),
					EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_LaListaDePreciosRequerida
				);
			}
			else
				await AsignarListaPreciosDefaultAsync(doc);
		}

		/// <summary>
		/// Runs the behavior's detail validation on every row again, with change notifications
		/// locked and the document marked busy.
		/// </summary>
		public static async System.Threading.Tasks.Task ReprocesarDetalleAsync(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			if (doc.Detail != null)
			{
				LockInpc(doc);
				doc.Ocupado = true;
				// Iterates a copy of the list so ValidateDet can change doc.Detail without
				// breaking the loop.
				foreach (var det in doc.Detail.ToList())
				{
					await doc.Config.Behavior.ValidateDet(doc, det);
				}

				doc.Ocupado = false;
				UnLockInpc(doc);
			}
		}

		public static void MostrarParamaetrosAIU(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			// Nulls count as 0. Example: A=0, I=null, U=5 gives 5 > 0, so true even if
			// Aiu_IncluidoEnElPrecio is false.
			doc.MostrarAIU = doc.Header.NumAiu_A.GetValueOrDefault() + doc.Header.NumAiu_I.GetValueOrDefault() + doc.Header.NumAiu_U.GetValueOrDefault() > 0M || doc.Header.Aiu_IncluidoEnElPrecio == true;
			doc.AddToRefreshHeaderList(nameof (doc.MostrarAIU));
		}

		/// <summary>
		/// Voids every dummy document of this module and contract, unless the configuration forces
		/// keeping them.
		/// </summary>
		public static async System.Threading.Tasks.Task RemoveDummies(EvvaRex.BussinessObjects.Engine.EngineDocument doc)
		{
			using (var dpCx = EvvaRex.Tools.Dapper.Cx.Clone(doc.Context))
			{
				// The connection is already cloned at this point; returning here disposes it
				// unused.
				if ( doc.Config.ForzarConservarDummies )
					return;

				// The dummy document type id comes from the cached "StrDummieDoc" parameter, the
				// same one ResolucionDeFacturacion compares against.
				int IdDocDummie = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<int>("StrDummieDoc", doc.Context);

				var cmd = @"select *
							   from Merlin_MovimientoDocumentosFacturacion_Enc
							   Where IntIdModulo = @IntIdModulo 
									and IntIdDocumento = @IntIdDocumento
								  and NumIdContrato = @NumIdContrato";
				// Matches on module, dummy type and contract, so dummies of other contracts or
				// modules are left alone.
				var Dummies = (await dpCx.QueryAsync<EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new
				{
					IntIdDocumento = IdDocDummie,
					IntIdModulo = (int)doc.Config.Module,
					NumIdContrato = doc.Header.NumIdContrato
				})).ToList();

				foreach (var item in Dummies)
				{
					// Each match is voided one by one through the stored procedure, keyed by its
					// StrIdDocumento.
					var instruccion = "exec dbo.Merlin_sp_IOKernel_DocumentosAnular @p_StrIdDocumento = @StrIdDocumento";
					var anulado = await dpCx.ExecuteAsync(instruccion, new { StrIdDocumento = item.StrIdDocumento });
				}
			}
		}
		#endregion
	}
}
