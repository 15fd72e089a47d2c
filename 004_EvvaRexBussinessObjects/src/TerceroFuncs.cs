/*
 * Static helpers that find, validate, default and save third-party and contract records
 * (Merlin_Contratos) and answer a few related lookups. ValidatePerson runs the steps in a fixed
 * order: identification, classification, contract data, customer, supplier and contact data. Each
 * step writes its problems into the record's EstadoValidar rather than throwing, so callers read
 * that state afterwards. CreateFrom first asks Existe whether the record is a duplicate, then
 * validates it and either updates it or inserts it with the next contract number. Several methods
 * query through the shared static db context, which CreateFrom and ValidatePerson set to the
 * caller's context, so the last context set is the one those methods use.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.Tesoreria;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Tags;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.ApiCustCare;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;

using Cache = EvvaRex.BussinessObjects.CacheInfo.Cache;
namespace EvvaRex.BussinessObjects
{
	public static class TerceroFuncs
	{
        /// <summary>
        /// Backing field shared by every caller of this static class; the factory methods overwrite
        /// it with their own context.
        /// </summary>
        private static DapperContext _db;
		public static DapperContext db
		{
			get
			{
				// Built on first read only when nothing has been assigned, so methods that use db
				// still work when no caller has set it.
				if (_db == null)
					_db = Cx.CloneOrDefault(null);

				return _db;
			}

			set
			{
				_db = value;
			}
		}

		/// <summary>
		/// Weights for CalcDV. The first weight goes to the rightmost digit, the next to the one on
		/// its left, and so on, covering up to 15 digit positions.
		/// </summary>
		public static int[] Primos = new int[]
		{
			3,7,13,17,19,23,29,37,41,43,47,53,59,67,71
		};

		#region Busqueda de terceros

		/// <summary>
		/// Returns the stored record that Existe matched (by contract number for contracts, otherwise
		/// by identification), or null when Existe reports none. Existe also records a warning and
		/// may set ImportOperation on ter.
		/// </summary>
		public async static Task<Merlin_Contratos> GetIfExists(Merlin_Contratos ter)
		{
            EstadoProceso estado = new EstadoProceso();
            // A null list makes Existe look the record up in the database through db.
            bool existe = await Existe(ter, null);
			Merlin_Contratos terExistente = null;
			// The lookup uses the same key Existe checked: the contract number for contracts, the
			// identification for everything else.
			if (existe)
				terExistente = ter.BitEsContrato ? await GetByContratNumberAsync(ter.NumContratoNumero, db) : await GetByIdentificacionAsync(ter.StrNitUsuario, db);

			return terExistente;
		}

		/// <summary>
		/// Reports whether a new record duplicates a stored one, checking the supplied list when
		/// given and the database otherwise. It returns false without looking when the
		/// identification is null, the record already has an id, or a contract has number 0.
		/// Duplicates add a warning, and the warnings are merged into ter.EstadoValidar at the end.
		/// </summary>
		public async static Task<bool> Existe(Merlin_Contratos ter, List<TerceroInfoBasica> terceros)
		{
			EstadoProceso estado = new EstadoProceso(ter);

			bool existe = false;

			// Only null is caught here; an empty or blank identification goes on to the lookup.
			if (ter.StrNitUsuario == null)
				estado.AddInconsistencia(Labels.IMPORT_DatosDelTercero, Errores.VALIDATING_Ter_IdentificacionRequerida);
			else
			{
				// Create is the default and stays unless a plain third party is found below.
				ter.ImportOperation = ImportOperations.Create;
				// A non-zero id marks a stored record being edited, so no duplicate check runs and
				// the result stays false.
				if (ter.NumIdContrato == 0)
				{
					if (ter.BitEsContrato)
					{
						// Zero means no contract number has been assigned yet, so there is nothing
						// to compare.
						if (ter.NumContratoNumero != 0)
						{
							// Batch callers pass preloaded rows so each record does not need its
							// own query.
							if (terceros == null)
								existe = await GetByContratNumberAsync(ter.NumContratoNumero, db) != null;
							else
								existe = terceros.Where(x => x.NumContratoNumero == ter.NumContratoNumero).Count() > 0;

							ter.Existe = existe;
							if (existe)
							{
								estado.AddInconsistencia(Labels.IMPORT_DatosDelTercero, $"{ter.NumContratoNumero}: {Errores.TERCERO_ContratoYaExiste}", TipoInconsistencia.Warning);
							}
						}
					}
					else
					{
						// The database lookup uses the identification as given, while the list
						// comparison below trims both sides.
						if (terceros == null)
							existe = await GetByIdentificacionAsync(ter.StrNitUsuario, db) != null;
						else
							existe = terceros.Where(x => x.StrNitUsuario.Trim() == ter.StrNitUsuario.Trim()).Count() > 0;

						ter.Existe = existe;
						if (existe)
						{
							estado.AddInconsistencia(Labels.IMPORT_DatosDelTercero, ter.StrNitUsuario + ": " + Errores.TERCERO_YaExiste, TipoInconsistencia.Warning);
                            // Only plain third parties switch to Update; contracts and branches
                            // with a repeated identification stay as Create.
                            if (ter.BitEsContrato == false && ter.EsSucursal == false)
                                ter.ImportOperation = ImportOperations.Update;
						}
					}
				}
			}

            // The warnings were collected in a separate state and are copied onto the record here.
            ter.EstadoValidar.Join(estado);

			return existe;
        }

		#endregion

		public async static Task IdentificationData(Merlin_Contratos ter, DapperContext context)
        {
            // Clears a mismatch left by an earlier run so the check below evaluates it again.
            ter.EstadoValidar.RemoveError(Errors.VALIDATING_Ter_DigitoVerificacionNoCoincide);

            // Zero company or currency ids are filled from cached parameters.
            if (ter.IntIdempresa == 0)
                ter.IntIdempresa = await Cache.GetParm<int>("IntIdEmpresa", db, false);

            if (ter.IntIdMoneda == 0)
                ter.IntIdMoneda = await Cache.GetParm<int>("IntIdMoneda", db, false);

			ter.EstadoValidar.HandleError(ter.StrNitUsuario.IsNullOrEmptyOrWhiteSpace(), Errors.VALIDATING_Ter_IdentificacionRequerida);
            // This still runs when the identification is null or blank. A null value is checked as
            // empty, so only the first check reports it.
            ter.EstadoValidar.HandleError(!Regex.IsMatch(ter.StrNitUsuario ?? string.Empty, "^[a-zA-Z0-9 ]*$"), Errors.VALIDATING_Ter_IdentificacionCaracteresEspeciales, ter.StrNitUsuario);

			// The check digit is only worked out when no inconsistency is recorded so far, because
			// CalcDV needs a non-null identification.
			if (!ter.EstadoValidar.TieneInconsistencias)
			{
				// CalcDV returns 0 through 10, so the cast to short cannot overflow.
				short dv = (short)CalcDV(ter.StrNitUsuario);
                // With no digit supplied, the computed one is assigned.
                bool asignarDv = ter.IntDigitoVerificacion.IsZeroOrNull();

				// With a digit supplied, this parameter decides whether it is overwritten anyway
				// or compared with the computed one.
				if (!asignarDv)
					asignarDv = await Cache.GetParm<bool>("PermitirTelefonoComoIdentificacion", Cx.CloneOrDefault(db), false);

				if (asignarDv)
					ter.IntDigitoVerificacion = dv;
				else
					ter.EstadoValidar.HandleError(ter.IntDigitoVerificacion != dv, Errors.VALIDATING_Ter_DigitoVerificacionNoCoincide, ter.StrNitUsuario, dv, ter.IntDigitoVerificacion);
			}
			
			// These steps run even when the identification failed, so names, address, sector,
			// defaults and audit fields are still filled in.
			await NombreCompleto(ter, context);
			await ValidarDireccion(ter, context);
			await ValidarSector(ter, context);
			CamposConValorPredeterminado(ter, context);
			await MarcaDeAuditoria(ter, context);
		}

		/// <summary>
		/// Builds StrNombreUsuario from the four name parts, surnames first when
		/// BitOrdenarNombrePorApellido is set. Missing optional parts become empty strings and only
		/// the outer spaces are trimmed. Example: "Ana", null, "Gil", null gives "Ana  Gil " and
		/// then "Ana  Gil", with two inner spaces.
		/// </summary>
		public async static Task NombreCompleto(Merlin_Contratos ter, DapperContext context)
		{
			ter.EstadoValidar.HandleError(ter.PrimerNombre.IsNullOrEmptyOrWhiteSpace(), Errors.VALIDATING_Ter_PrimerNombreRazonSocialRequerido, ter.StrNitUsuario);

			// The name is only composed when a first name exists, because PrimerNombre.Trim() is
			// called without a null check.
			if (!ter.EstadoValidar.HasError(Errors.VALIDATING_Ter_PrimerNombreRazonSocialRequerido))
			{
                if (await Cache.GetParm<bool>("BitOrdenarNombrePorApellido", context, false))
                    ter.StrNombreUsuario = (ter.PrimerApellido?.Trim() + " " + ter.SegundoApellido?.Trim() + " " + ter.PrimerNombre.Trim() + " " + ter.SegundoNombre?.Trim()).Trim();
				else
					ter.StrNombreUsuario = (ter.PrimerNombre.Trim() + " " + ter.SegundoNombre?.Trim() + " " + ter.PrimerApellido?.Trim() + " " + ter.SegundoApellido?.Trim()).Trim();
            }
		}

		public async static Task ValidarDireccion(Merlin_Contratos ter, DapperContext context)
		{
			// The && reads the ExigirDireccionAlCrear parameter only when the address is blank,
			// and the address counts as required only when that parameter is true.
			ter.EstadoValidar.HandleError(ter.StrDireccion.IsNullOrEmptyOrWhiteSpace() && await Cache.GetParm<bool>("ExigirDireccionAlCrear", context, false), Errors.VALIDATING_Ter_DireccionRequerida, ter.StrNitUsuario);
			if (!ter.EstadoValidar.HasError(Errors.VALIDATING_Ter_DireccionRequerida))
			{
				// When the address may be blank, a null or blank address becomes an empty string.
				if (ter.StrDireccion.IsNullOrEmptyOrWhiteSpace())
					ter.StrDireccion = string.Empty;
			}

			// The billing address copies the address only when both are blank, so a null billing
			// address takes the address's blank or empty value.
			if (ter.StrDireccionFacturacion.IsNullOrEmptyOrWhiteSpace() && ter.StrDireccion.IsNullOrEmptyOrWhiteSpace())
				ter.StrDireccionFacturacion = ter.StrDireccion;
		}

		public async static Task ValidarSector(Merlin_Contratos ter, DapperContext context)
		{
			// A record with no sector takes the first sector id that the query returns.
			if (ter.NumIdSector == 0)
			{
				try
				{
					// Only the NumIdSector column is selected and read as an int.
					ter.NumIdSector = await context
											 .Select<Merlin_Sectores>(select: new List<string>() { nameof(Merlin_Sectores.NumIdSector) })
											 .FirstOrDefaultAsync<int>();
				}
				catch (Exception)
				{
				}

				// An empty table or a failed query leaves 0, and this records that.
				ter.EstadoValidar.HandleError(ter.NumIdSector == 0, Errors.TERCERO_SinSector);
			}
		}

		/// <summary>
		/// Replaces null with an empty string in eight text fields; values already present, blank
		/// ones included, are kept.
		/// </summary>
		public static void CamposConValorPredeterminado(Merlin_Contratos ter, DapperContext context)
		{
			ter.StrAreaDelContacto = ter.StrAreaDelContacto ?? string.Empty;
			ter.StrAliasNitTercero = ter.StrAliasNitTercero ?? string.Empty;
			ter.StrCodigoDeEmpresaAsignado = ter.StrCodigoDeEmpresaAsignado ?? string.Empty;
			ter.StrTelefono = ter.StrTelefono ?? string.Empty;
			ter.StrEmail = ter.StrEmail ?? string.Empty;
			ter.StrIniciales = ter.StrIniciales ?? string.Empty;
			ter.SaludAseguradoraCodigo = ter.SaludAseguradoraCodigo ?? string.Empty;
			ter.StrTipoCuentaBancaria = ter.StrTipoCuentaBancaria ?? string.Empty;
		}

		public async static Task MarcaDeAuditoria(Merlin_Contratos ter, DapperContext context)
		{
			// A null creator marks a new record and sets the creation fields. Otherwise the
			// modification fields are set, with the date read through the context.
			if (ter.StrUsuarioCrea == null)
			{
				ter.StrUsuarioCrea = context.UserName;
				ter.StrFechaCrea = FechasHelper.SrvDate();
			}
			else
			{
				ter.StrUsuariomodifica = context.UserName;
				ter.StrFechaModifica = await FechasHelper.SrvDateAsync(context);
			}
		}

		public static void ClasificationData(Merlin_Contratos ter)
		{
            // At least one of the client, supplier, employee or seller flags must be set.
            if (!ter.BitCliente && !ter.BitProveedor && !ter.BitEmpleado && !ter.BitVendedor)
                ter.EstadoValidar.AddInconsistencia(Labels.TERCERO_Clasificacion, string.Format(Errores.VALIDATING_Ter_SeRequiereAlMenosUnaClasificacion, ter.StrNitUsuario));
		}

        /// <summary>
        /// Static list of CBC configuration rows shared by all calls; ContractData replaces it
        /// whenever a contract has a non-zero type.
        /// </summary>
        public static List<Merlin_Configuracion_CBC> ConfiguracionCBC { get; set; }
        /// <summary>
        /// Returns true when the record has any inconsistency, earlier ones included, so true means
        /// problems, not success. Contracts are forced to be clients and checked for a number, a
        /// type, CBC configuration and, for the zero purpose, an installation date. Non-contracts
        /// get a default associate type.
        /// </summary>
        public async static Task<bool> ContractData(Merlin_Contratos ter, PropositoValidacion proposito)
        {
            if (ter.BitEsContrato)
            {
                if (!ter.BitCliente)
                    ter.BitCliente = true;

                if (ter.NumContratoNumero == 0)
                    ter.EstadoValidar.AddInconsistencia(Labels.TERCERO_DatosContrato, ter.StrNitUsuario + ":" + Errores.VALIDATING_Ter_ContratoRequiereNumeroContrato);

                if (ter.IntTipoAsociado == 0)
                {
                    ter.EstadoValidar.AddInconsistencia(Labels.TERCERO_DatosContrato, ter.StrNitUsuario + ":" + Errores.VALIDATING_Ter_ContratoRequiereTipoContrato);
                }
                else
                {
                    // All rows load only when the list is empty and the purpose is zero, because a
                    // type of 0 means no filter. Once the list is filled, each later call replaces
                    // it with the rows for this type.
                    if (ConfiguracionCBC == null && proposito == 0)
                        ConfiguracionCBC = await GetCBCDetailByContractType(0, db);
                    else
                        ConfiguracionCBC = await GetCBCDetailByContractType(ter.IntTipoAsociado, db);

					// Fails when no configuration row matches the record's type.
					if (ConfiguracionCBC.Where(x=>x.IntTipoAsociado == ter.IntTipoAsociado).ToList().Count == 0)
						ter.EstadoValidar.AddInconsistencia(Labels.TERCERO_DatosContrato, ter.StrNitUsuario + ":" + Errores.VALIDATING_Ter_CBC_SinDetalle);
                }

                // For the enum's zero value the contract is marked as not new and needs an
                // installation date.
                if (proposito == 0)
                {
                    ter.BitContratoNuevo = false;
                    if (!ter.DatFechaInstalacion.HasValue)
                        ter.EstadoValidar.AddInconsistencia(Labels.TERCERO_DatosContrato, ter.StrNitUsuario + ":" + Errores.VALIDATING_Ter_FechaDeInstalacionRequerida);
                }
            }
            else
            {
				try
				{
					// A non-contract with no type takes the associate type flagged
					// BitTipoUsuarioSistema. When no row exists, FirstOrDefault leaves 0 and no
					// inconsistency is added.
					if (ter.IntTipoAsociado == 0)
					{
						using (var dpContext = Cx.CloneOrDefault(db))
						{
							ter.IntTipoAsociado = (await dpContext.QueryAsync<int>("  select IntTipoAsociado" +
																										"       from Merlin_TipoAsociado" +
																										"       where BitTipoUsuarioSistema = 1")).FirstOrDefault();
						}
					}
				}
				catch (Exception ex)
				{
					// A failed query is recorded on the record instead of being thrown.
					ter.EstadoValidar.AddInconsistencia("TerceroValidation.ContractData().IntTipoAsociado", Errores.TERCERO_TipoAsociadoNecesario, ex);
				}
			}

			return ter.EstadoValidar.TieneInconsistencias;
		}

		public async static Task CustomerValidation(Merlin_Contratos ter)
		{
			// The company's default sales price list fills an empty one; a missing parameter
			// converts to 0, and the next check reports that.
			if (ter.IntIdListaPrecios == 0)
				ter.IntIdListaPrecios = Convert.ToInt32(ParametrosEmpresa.ParametroEmpresa("IntIdListaVentasPorDefecto"));

            if (ter.IntIdListaPrecios == 0)
                ter.EstadoValidar.AddInconsistencia(Labels.TERCERO_Cliente, Errores.TERCERO_SInListaPreciosVenta);

            // The payment term defaults to 30 days when it is zero.
            if (ter.IntPlazoPagodias == 0)
                ter.IntPlazoPagodias = 30;

            // Only a null sales concept is filled, and the parameter can still leave it null.
            if (!ter.IntIdConceptoTransaccionalVentas.HasValue)
                ter.IntIdConceptoTransaccionalVentas = await ParametrosEmpresa.GetParamAsync<int?>("IntIdConceptoTransaccionalVentas", db);
		}

		public async static Task ProviderValidation(Merlin_Contratos ter)
		{
			// Only a null purchase concept is filled from the company parameter.
			if (!ter.IntIdConceptoTransaccionalCompras.HasValue)
				ter.IntIdConceptoTransaccionalCompras = await ParametrosEmpresa.GetParamAsync<int?>("IntIdConceptoTransaccionalCompras", db);
		}

		/// <summary>
		/// Fills a null, empty or blank geographic code from the company parameter and returns true
		/// in every case.
		/// </summary>
		public async static Task<bool> ContactInfo(Merlin_Contratos ter)
		{
			if (string.IsNullOrEmpty(ter.StrCodigoGeo) || string.IsNullOrWhiteSpace(ter.StrCodigoGeo))
			{
				ter.StrCodigoGeo = await ParametrosEmpresa.GetParamAsync<string>("StrCodigoGeo", db);
			}

			return true;
		}

		/// <summary>
		/// Computes a check digit as a weighted sum of the digits modulo 11. Identifications that
		/// are not all digits after trimming give 0. Example: "123" weighs 3×3 + 2×7 + 1×13 = 36,
		/// and 36 % 11 = 3, so the result is 11 − 3 = 8. Remainders of 0 and 1 are returned
		/// unchanged.
		/// </summary>
		public static int CalcDV(string identificacion)
		{
			string idUnificado = identificacion.Trim();
			int dv = 0;

            if (Regex.IsMatch(idUnificado, @"^\d+$"))
				{
					int cNums = 0;
					int wPrimos = 0;
					// Walks from the last character to the first, so the rightmost digit gets
					// Primos[0].
					for (int i = idUnificado.Length; i > 0; i--)
					{
						int iNum = int.Parse(idUnificado.Substring(i - 1, 1));
						int iPrimo = Primos[wPrimos];
						cNums = cNums + (iNum * iPrimo);
						wPrimos++;
					}
					dv = cNums % 11;
					if (dv > 1)
						dv = 11 - dv;
				}
			
			return dv;
		}

		/// <summary>
		/// Finds a sector id by name, ignoring case and surrounding spaces, and returns 0 when no
		/// sector matches.
		/// </summary>
		public async static Task<decimal> BuscarSector(string Nombre)
		{
			decimal IdSector;

			using (var context = Credentials.DbNoDetectChanges)
			{
				IdSector = await context.Merlin_Sectores.Where(x => x.StrNombreSector.Trim().ToLower() == Nombre.Trim().ToLower()).Select(s => s.NumIdSector).FirstOrDefaultAsync();
			}
			return IdSector;
		}

		/// <summary>
		/// Tries an exact code match first and then an exact geographic name, and returns null when
		/// neither matches.
		/// </summary>
		public async static Task<string> BuscarCiudad(string codigoONombre)
		{
			string codigo;

			using (var context = Credentials.DbNoDetectChanges)
			{
				codigo = await context.Merlin_Geo_Ubicaciones.Where(x => x.StrCodigoGeo == codigoONombre).Select(s => s.StrCodigoGeo).FirstOrDefaultAsync();

				if (codigo == null)
				{
					codigo = await context.Merlin_Geo_Ubicaciones.Where(x => x.StrNombregeografico == codigoONombre).Select(s => s.StrCodigoGeo).FirstOrDefaultAsync();
				}
			}
			return codigo;
		}


		/// <summary>
		/// An id of zero or below returns every configuration row; a positive id returns only the
		/// rows for that type.
		/// </summary>
		public async static Task<List<Merlin_Configuracion_CBC>> GetCBCDetailByContractType(decimal idContractType, DapperContext context)
		{
			if (idContractType > 0)
				return await context.Select<Merlin_Configuracion_CBC>().Where(idContractType, nameof(Merlin_Configuracion_CBC.IntTipoAsociado)).ToListAsync();
			else
				return await context.Select<Merlin_Configuracion_CBC>().ToListAsync();
		}

		/// <summary>
		/// Resolves the supplier's default financial entity and payment method. The record's own
		/// non-zero values are used first. Otherwise the cash box tied to the current workstation
		/// and the first cash payment method are used. Any problem with either is collected and
		/// thrown together as one EvvaRexException.
		/// </summary>
		public static PredeterminadosTercero PredeterminadosTercero(Merlin_Contratos Tercero, EvvaRexEntities dbContext)
		{
			int tmpIntIdEntidaFinancieraProvPredeterminado = 0;
			int tmpIntIdmedioPagoProvPredeterminado;
			EstadoProceso estado = new EstadoProceso();
			PredeterminadosTercero response = new PredeterminadosTercero();

			try
			{
				if (Tercero.IntIdEntidaFinancieraProv != null && Tercero.IntIdEntidaFinancieraProv != 0)
				{
					tmpIntIdEntidaFinancieraProvPredeterminado = Tercero.IntIdEntidaFinancieraProv.Value;
				}
				else
				{
					// Picks the cash box whose associated workstation matches the current one,
					// ignoring case; with no match the result is 0.
					tmpIntIdEntidaFinancieraProvPredeterminado = (from x in dbContext.Merlin_cajas
																  where x.StrEstacionAsociada.ToLower() == ParametrosEmpresa.EstacionDeTrabajo.ToLower()
																  select x.IntIdCaja).FirstOrDefault();
				}

				// A zero id, whether stored or looked up, becomes an inconsistency.
				if (tmpIntIdEntidaFinancieraProvPredeterminado != 0)
				{
					response.IntIdEntidaFinancieraProv = tmpIntIdEntidaFinancieraProvPredeterminado;
				}
				else
				{
					estado.AddInconsistencia(Errores.TERCERO_ErrorPredeterminados, Errores.TESORERIA_EstacionDetrabajoSinCaja);
				}
			}
			catch (Exception ex)
			{
				// An exception becomes a message so the payment method block below still runs.
				estado.AddInconsistencia(Errores.TERCERO_ErrorPredeterminados, new EvvaRexException(Errores.TESORERIA_EstacionDetrabajoSinCaja, ex).Message);
			}

			try
			{

				if (Tercero.IntIdmedioPagoProv != null && Tercero.IntIdmedioPagoProv != 0)
				{
					tmpIntIdmedioPagoProvPredeterminado = Tercero.IntIdmedioPagoProv.Value;
				}
				else
				{
					// Uses the first payment method flagged as cash.
					tmpIntIdmedioPagoProvPredeterminado = (from x in dbContext.Merlin_MediosPago
														   where x.BitEfectivo == true
														   select x.IntIdmedioPago).FirstOrDefault();
				}

				if (tmpIntIdmedioPagoProvPredeterminado != 0)
				{
					response.IntIdmedioPagoProv = tmpIntIdmedioPagoProvPredeterminado;
				}
				else
				{
					estado.AddInconsistencia(Errores.TERCERO_ErrorPredeterminados, Errores.TERCERO_ErrorPredeterminadosCajaBanco);
				}
			}
			catch (Exception ex)
			{
				estado.AddInconsistencia(Errores.TERCERO_ErrorPredeterminados, new EvvaRexException(Errores.TERCERO_ErrorPredeterminadosCajaBanco, ex).Message);
			}

			estado.ObjetoAnalizado = response;

			// Both blocks' problems are reported together in one exception.
			if (estado.TieneInconsistencias)
				throw new EvvaRexException(estado.ToString(), null);

			return response;

		}

		#region Sistema

		/// <summary>
		/// Returns the first record with a non-zero contract number, read without locks. A found
		/// record is cached in _TerceroSistema for every later call, while a null result is queried
		/// again next time.
		/// </summary>
		public static async Task<Merlin_Contratos> TerceroSistema(DapperContext context)
		{
			if (_TerceroSistema == null)
				_TerceroSistema = await context.Select<Merlin_Contratos>().WithNoLock().Where(x => x.NumContratoNumero != 0).FirstOrDefaultAsync();

			return _TerceroSistema;
		}

		/// <summary>
		/// Static cache for TerceroSistema, shared across all contexts.
		/// </summary>
		static Merlin_Contratos _TerceroSistema;

		#endregion
		#region Factorias

		/// <summary>
		/// Si no existe, primero lo valida y luego lo crea
		/// </summary>
		public static async Task<Merlin_Contratos> CreateFrom(EvvaRex_Person person, DapperContext context)
		{
			// The mapped record goes to the other overload with no field list, so a record that
			// carries an id is updated in full.
			Merlin_Contratos tmpContrato = TransMapper.Mapper.Map<Merlin_Contratos>(person);
			return await CreateFrom(tmpContrato, context, null);
		}

		/// <summary>
		/// Sets the shared db, maps the person and looks for a stored duplicate. A new person is
		/// validated. A duplicate is returned as stored, not validated, with an added warning.
		/// </summary>
		public async static Task<EvvaRex_Person> ValidatePerson(EvvaRex_Person person, DapperContext context)
		{
            db = context;
			Merlin_Contratos contrato = TransMapper.Mapper.Map<Merlin_Contratos>(person);

            Merlin_Contratos tmpContrato = await GetIfExists(contrato);
			Merlin_Contratos tmpRespuesta;

			if (tmpContrato == null)
			{
				await ValidatePerson(contrato, context);
				tmpRespuesta = contrato;
			}
			else
			{
				tmpRespuesta = tmpContrato;
				tmpRespuesta.EstadoValidar.AddInconsistencia("", Errores.TERCERO_Existe, TipoInconsistencia.Warning);
			}

			// The attached object is cleared before the result is mapped back.
			tmpRespuesta.EstadoValidar.ObjetoAnalizadoAdjunto = null;

			EvvaRex_Person respuesta = TransMapper.Mapper.Map<EvvaRex_Person>(tmpRespuesta);
			return respuesta;
		}

		/// <summary>
		/// Existe returns false for records that already have an id, so those are validated and
		/// updated with the given fields. A new duplicate is returned unvalidated with Existe's
		/// warning. Nothing is saved while any inconsistency remains.
		/// </summary>
		public async static Task<Merlin_Contratos> CreateFrom(Merlin_Contratos person, DapperContext context, List<string> fieldsIfUpdate = null)
		{
			db = context;

			if (!await Existe(person, null))
			{
				await ValidatePerson(person, context);

				if (!person.EstadoValidar.TieneInconsistencias)
				{
					using (DapperContext dpCx = Cx.CloneOrDefault(context))
					{
						try
						{
							if (person.NumIdContrato != 0)
								await dpCx.UpdateAsync<Merlin_Contratos>(person, fieldsIfUpdate);
							else
							{
								// The new number is the current maximum plus one; for example a
								// maximum of 1041 gives 1042. Any number the record already had is
								// overwritten.
								person.NumContratoNumero = (await dpCx.QueryAsync<decimal>("  select Max(NumContratoNumero) from Merlin_Contratos")).FirstOrDefault();
								person.NumContratoNumero++;
								// The returned id keys the optional patient-data row below.
								long? idTer = await dpCx.InsertAsync(person);

								if (person.FechaNacimiento != null)
								{
									Merlin_Terceros_DatosPaciente datosPaciente = new Merlin_Terceros_DatosPaciente();
									datosPaciente.NumIdTercero_DatosPaciente = Convert.ToDecimal(idTer);
									datosPaciente.DatFechaNacimiento = person.FechaNacimiento;

									await dpCx.InsertAsync(datosPaciente);
								}
							}
						}
						catch (Exception ex)
						{
							// Save errors are recorded on the record, which is still returned.
							person.EstadoValidar.AddInconsistencia("", "TerceroValidation.CreateFrom()", ex);
						}
					}
				}
			}

			return person;
		}

		/// <summary>
		/// Runs the validation steps in order on the shared db. Later steps rely on fields that
		/// earlier ones fill, such as the identification check before names and defaults.
		/// ContractData's result is not used, so callers read EstadoValidar.
		/// </summary>
		public static async Task<Merlin_Contratos> ValidatePerson(Merlin_Contratos person, DapperContext context)
		{
			db = context;
			await IdentificationData(person, context);
			ClasificationData(person);
			await ContractData(person, PropositoValidacion.InteraccionSistema);
			await CustomerValidation(person);
			await ProviderValidation(person);
			await ContactInfo(person);

			// A record with no color gets a fixed default color.
			person.MyColor = person.MyColor ?? "#FF5F9EA0";
			return person;
		}

		/// <summary>
		/// Gives the record default electronic-invoicing tags for tax type, responsibility and
		/// fiscal regime. With forzarPorDefecto, existing tags in those groups are removed first;
		/// otherwise only missing groups are filled. Any exception is returned in the state, and
		/// tags already changed stay changed.
		/// </summary>
		public async static Task<EstadoProceso> AsignarEtiquetasFACE(Merlin_Contratos tercero, bool forzarPorDefecto, DapperContext context)
		{
			EstadoProceso estado = new EstadoProceso();

			try
			{
				EvvaRex_Tags tagTipoImpuesto = await TagExtensions.GetTagByGroup(tercero, EvvaRexTagsGroups.FACETiposdeimpuestos, context);
				EvvaRex_Tags tagTipoResponsabilidad = await TagExtensions.GetTagByGroup(tercero, EvvaRexTagsGroups.FACETipoResponsabilidad, context);
				EvvaRex_Tags tagTipoRegimen = await TagExtensions.GetTagByGroup(tercero, EvvaRexTagsGroups.FACERegimenFiscal, context);

				// The local functions share the three tag variables. Clearing a variable after
				// removal is what lets the insert steps treat that group as missing, so this must
				// run first.
				async Task QuitarEtiquetas()
				{
					if (forzarPorDefecto)
					{
						if (tagTipoImpuesto != null)
						{
							await TagExtensions.RemoveTag(tercero, (EvvaRexTags)tagTipoImpuesto.IdTag, context);
							tagTipoImpuesto = null;
						}

						if (tagTipoResponsabilidad != null)
						{
							await TagExtensions.RemoveTag(tercero, (EvvaRexTags)tagTipoResponsabilidad.IdTag, context);
							tagTipoResponsabilidad = null;
						}

						if (tagTipoRegimen != null)
						{
							await TagExtensions.RemoveTag(tercero, (EvvaRexTags)tagTipoRegimen.IdTag, context);
							tagTipoRegimen = null;
						}
					}
				}

				async Task EtiquetasPersonaNatural()
				{
					// Type 2 gets the no-tax, not-responsible and not-VAT-responsible tags for
					// each missing group.
					if (tercero.IntTipoPersona == 2)
					{
						using (DapperContext dpCx = Cx.CloneOrDefault(context))
						{
							if (tagTipoImpuesto == null)
								await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas() { IdTipoEntidad = tercero.TagTipoEntidad, IdTag = (int)Tags.FACETiposdeimpuestos.NoCausa, IdEntidad = tercero.NumIdContrato.ToString("G0").Trim() });

							if (tagTipoResponsabilidad == null)
								await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas() { IdTipoEntidad = tercero.TagTipoEntidad, IdTag = (int)Tags.FACETipoResponsabilidad.NoResponsable, IdEntidad = tercero.NumIdContrato.ToString("G0").Trim() });

							if (tagTipoRegimen == null)
								await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas() { IdTipoEntidad = tercero.TagTipoEntidad, IdTag = (int)Tags.FACERegimenFiscal.NoResponsableDeIva, IdEntidad = tercero.NumIdContrato.ToString("G0").Trim() });
						}
					}
				}

				async Task EtiquetasPersonaJuridica()
				{
					// Type 1 gets the VAT, not-responsible and sales-tax tags; any other person
					// type gets no tags.
					if (tercero.IntTipoPersona == 1)
					{
						using (DapperContext dpCx = Cx.CloneOrDefault(context))
						{
							if (tagTipoImpuesto == null)
								await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas() { IdTipoEntidad = tercero.TagTipoEntidad, IdTag = (int)Tags.FACETiposdeimpuestos.Iva, IdEntidad = tercero.NumIdContrato.ToString("G0").Trim() });

							if (tagTipoResponsabilidad == null)
								await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas() { IdTipoEntidad = tercero.TagTipoEntidad, IdTag = (int)Tags.FACETipoResponsabilidad.NoResponsable, IdEntidad = tercero.NumIdContrato.ToString("G0").Trim() });

							if (tagTipoRegimen == null)
								await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas() { IdTipoEntidad = tercero.TagTipoEntidad, IdTag = (int)Tags.FACERegimenFiscal.ImpuestoSobreLasVentas_Iva, IdEntidad = tercero.NumIdContrato.ToString("G0").Trim() });
						}
					}
				}

				await QuitarEtiquetas();
				await EtiquetasPersonaNatural();
				await EtiquetasPersonaJuridica();
			}
			catch (Exception ex)
			{
				estado.AddInconsistencia("TercerFuncs.AsignarEtiquetasFACE()", tercero.StrNombreUsuario, ex);
			}

			return estado;
		}

		#endregion

		/// <summary>
		/// Each lookup below runs on a clone of the given context and returns the first matching
		/// record or null.
		/// </summary>
		public static async Task<Merlin_Contratos> GetByECommerceId(decimal eCommerceId, DapperContext context)
		{
			using (DapperContext dpCx = Cx.CloneOrDefault(context))
			{
				return await dpCx.Select<Merlin_Contratos>()
											.Where(eCommerceId,nameof(Merlin_Contratos.ECommerceId))
											.FirstOrDefaultAsync();
			}
		}

		public static async Task<Merlin_Contratos> GetByIdentificacionAsync(string identificacion, DapperContext context)
		{
			using (DapperContext dpCx = Cx.CloneOrDefault(context))
			{
				return await dpCx.Select<Merlin_Contratos>()
											.Where(identificacion, nameof(Merlin_Contratos.StrNitUsuario))
											.FirstOrDefaultAsync();
			}
		}
		
		/// <summary>
		/// Matches the full stored display name exactly as passed.
		/// </summary>
		public static async Task<Merlin_Contratos> GetByNombreAsync(string nombre, DapperContext context)
		{
			using (DapperContext dpCx = Cx.CloneOrDefault(context))
			{
				return await dpCx.Select<Merlin_Contratos>()
											.Where(nombre, nameof(Merlin_Contratos.StrNombreUsuario))
											.FirstOrDefaultAsync();
			}
		}

		public static async Task<Merlin_Contratos> GetByContratNumberAsync(decimal contractNumber, DapperContext context)
		{
			using (DapperContext dpCx = Cx.CloneOrDefault(context))
			{
				return await dpCx.Select<Merlin_Contratos>()
											.Where(contractNumber, nameof(Merlin_Contratos.NumContratoNumero))
											.FirstOrDefaultAsync();
			}
		}

		public static async Task<Merlin_Contratos> GetByIdAsync(decimal id, DapperContext context)
		{
			using (DapperContext dpCx = Cx.CloneOrDefault(context))
			{
				// This lookup alone among these reads without locks.
				return await dpCx.Select<Merlin_Contratos>()
											.WithNoLock()
											.Where(id, nameof(Merlin_Contratos.NumIdContrato))
											.FirstOrDefaultAsync();
			}
		}

        /// <summary>
        /// Splits on any whitespace, ignoring repeated separators. The first word is placed in the
        /// first slot and the remaining words, joined by single spaces, in the second; with one word
        /// the second slot is left null. An empty or blank input throws at the index below.
        /// </summary>
        public static string[] SepararNombres(string nombres)
        {
            string[] nombresSeparados = new string[2];
            // An empty separator array makes Split break on whitespace. For example "Ana  María de
            // Gil" gives ["Ana", "María de Gil"].
            string[] cantCompleta = nombres.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

            if (cantCompleta.Count() == 1)
                nombresSeparados[0] = cantCompleta[0];
            else
            {
                nombresSeparados[0] = cantCompleta[0];
                var v = string.Empty;
                for (int i = 0; i < cantCompleta.Count(); i++)
                {
                    if (i > 0)
                    {
                        v += v.IsNullOrEmptyOrWhiteSpace() ? cantCompleta[i] : " " + cantCompleta[i];
                    }
                }
                nombresSeparados[1] = v;
            }
            return nombresSeparados;
        }

		/// <summary>
		/// Returns the id of the first identification type flagged IsDefault.
		/// </summary>
		public async static Task<short> GetTipoIdentificacionPredeterminado(DapperContext context)
		{
			return (await context.Select<Merlin_Terceros_Tipos_De_Identificacion>()
								.Where(1, nameof(Merlin_Terceros_Tipos_De_Identificacion.IsDefault))
								.FirstOrDefaultAsync()).IntIdTipoIdentificacion;
		}

		public async static Task<SearchResults> GetTipoIdentificacionById(int tipoId, EvvaRexEntities context)
		{
			using (var dpCx = Credentials.DapperCxFromEfFactory(context))
			{
				string cmd = "select IntIdTipoIdentificacion as [Key] , StrDescripcionTipoIdentificacion as DisplayField " +
							 "   from Merlin_Terceros_Tipos_De_Identificacion with (nolock) " +
							 "   where IntIdTipoIdentificacion = @IntIdTipoIdentificacion ";

				// With an id of 0 the type flagged as default can match instead. The query has no
				// ordering, so with several matches the first row returned is used.
				if (tipoId == 0)
					cmd += " or IsDefault = 1 ";

				SearchResults res = (await Dapper.SqlMapper.QueryAsync<SearchResults>(dpCx, cmd, new { IntIdTipoIdentificacion = tipoId })).FirstOrDefault();
				return res;
			}
		}

		/// <summary>
		/// Loads every record that shares the identification and takes the one flagged BitParent as
		/// the source. It expects such a record, because its name is read right away. Type 1 copies
		/// company data to the branches; every other type copies personal names.
		/// </summary>
		public async static Task<EstadoProceso> NormalizarDatosIdentificacionSucursales_o_Contratos(string strNit, DapperContext context)
		{
			EstadoProceso estado = new EstadoProceso();
			List<Merlin_Contratos> sucursales = await context.Select<Merlin_Contratos>().Where(strNit, nameof(Merlin_Contratos.StrNitUsuario)).ToListAsync();
			Merlin_Contratos parent = sucursales.Where(x => x.BitParent).FirstOrDefault();

			ConsoleFuncs.WriteLabeledInfo("Normalizando ", parent.StrNombreUsuario.Trim());

			if (parent.IntTipoPersona == 1)
				await NormalizarIdentificacionSuscursalesPersonaJuridica(estado, context, sucursales, parent);
			else
				await NormalizarIdentificacionSucursalesPersonaNatural(estado, context, sucursales, parent);

			return estado;
		}
		
		static async Task NormalizarIdentificacionSuscursalesPersonaJuridica(EstadoProceso estado, DapperContext context, List<Merlin_Contratos> sucursales, Merlin_Contratos parent)
		{
			// Only the named columns are written. The parent's trimmed identification is saved
			// again on each pass.
			foreach (Merlin_Contratos sucursal in sucursales.Where(x => x.NumIdContrato != parent.NumIdContrato))
			{
				sucursal.PrimerNombre = parent.PrimerNombre.Trim();

				sucursal.StrNitUsuario = parent.StrNitUsuario.Trim();
				parent.StrNitUsuario = parent.StrNitUsuario.Trim();
				await context.UpdateAsync(sucursal, NameReaderExtensions.GetMemberNames(sucursal, g => new { g.StrNitUsuario, g.PrimerNombre }));
				await context.UpdateAsync(parent, NameReaderExtensions.GetMemberNames(parent, g => g.StrNitUsuario));
			}
		}

		static async Task NormalizarIdentificacionSucursalesPersonaNatural(EstadoProceso estado, DapperContext context, List<Merlin_Contratos> sucursales, Merlin_Contratos parent)
		{
			// Without a first surname the person cannot be normalized, so an error is logged and
			// recorded and no branch is changed.
			if (parent.PrimerApellido.IsNullOrEmptyOrWhiteSpace())
			{
				ConsoleFuncs.WriteError(parent.StrNombreUsuario + ", está clasificado como persona Natural pero no tiene primer apellido");
				estado.AddInconsistencia("Persona Natural", parent.StrNombreUsuario + ", está clasificado como persona Natural pero no tiene primer apellido");
				return;
			}

			foreach (Merlin_Contratos sucursal in sucursales.Where(x => x.NumIdContrato != parent.NumIdContrato))
			{
				sucursal.PrimerNombre = parent.PrimerNombre.Trim();
				sucursal.SegundoNombre = parent.SegundoNombre?.Trim();
				sucursal.PrimerApellido = parent.PrimerApellido.Trim();
				sucursal.SegundoApellido = parent.SegundoApellido?.Trim();
				
				sucursal.StrNitUsuario = parent.StrNitUsuario.Trim();
				parent.StrNitUsuario = parent.StrNitUsuario.Trim();

				// The four name parts and the identification are written to each branch, and the
				// parent's trimmed identification is saved with each one.
				await context.UpdateAsync(sucursal, NameReaderExtensions.GetMemberNames(sucursal, g => new { g.StrNitUsuario, g.PrimerNombre, g.SegundoNombre, g.PrimerApellido, g.SegundoApellido }));
				await context.UpdateAsync(parent, NameReaderExtensions.GetMemberNames(parent, g =>  g.StrNitUsuario ));
			}
		}

        #region Consultas

        public static async Task<int> GetIdListaPreciosVenta(decimal idTercero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Reads only the price list column and returns 0 when the record has no row.
                int lista = await dpCx.Select<Merlin_Contratos>().WithNoLock(s => s.IntIdListaPrecios).Where(x => x.NumIdContrato == idTercero).FirstOrDefaultAsync<int>();
                return lista;
            }
        }

        /// <summary>
        /// Builds a user's profile from three result sets in one round trip. The user is matched
        /// after trimming, ignoring case and accents. The sets must be read in query order. No
        /// extended-properties row returns null; with no linked third party, a fallback uses the
        /// full name and a fixed color.
        /// </summary>
        public static async Task<SystemUser> GetSystemUserInfo(string userId, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                userId = userId.Trim();

                string cmd = "select * \n" +
                             "   from Segu_Usuarios_PropiedadesExtendidas with (nolock) \n" +
                             "   where ltrim(rtrim(StrUsuario)) = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI \n" +
                             "select StrNombreUsuario as UserName, MyColor as Color, StrIdArchivoImagen, NumIdContrato as IdTercero \n" +
                             "   from Merlin_Contratos with (nolock) \n" +
                             "   where NumIdContrato in (\n" +
                             "                               select NumIdTercero \n" +
                             "                                   from Segu_Usuarios_PropiedadesExtendidas with (nolock) \n" +
                             "                                   where ltrim(rtrim(StrUsuario)) = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI \n" +
                             "                           )\n" +
                             "select UgrNombreUsuarioSupervisor from segu_usuarios_grupo where UgrnombreUsuario = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI ";

                Dapper.SqlMapper.GridReader reader = await dpCx.QueryMultipleAsync(cmd, new { StrUsuario = userId });

                Segu_Usuarios_PropiedadesExtendidas userSeguInfo = (await reader.ReadAsync<Segu_Usuarios_PropiedadesExtendidas>()).FirstOrDefault();

                SystemUser userInfo = null;

                if (userSeguInfo != null)
                {
                    userInfo = (await reader.ReadAsync<SystemUser>()).FirstOrDefault() ??
                               new SystemUser()
                               {
                                   UserId = userSeguInfo.StrUsuario.Trim(),
                                   UserName = userSeguInfo.StrNombreCompleto,
                                   Color = "FFFFFFA0",
                                   IdTercero = null
                               };

                    // The id is taken from the stored user name in both cases, so it does not
                    // depend on what the caller passed.
                    userInfo.UserId = userSeguInfo.StrUsuario.Trim();

                    // The third set supplies the supervisor, trimmed, or null when the user has no
                    // group row.
                    userInfo.SupervisorName = (await reader.ReadAsync<string>()).FirstOrDefault();
                    userInfo.SupervisorName = userInfo.SupervisorName?.Trim();
                }

                return userInfo;
            }
        }

        #endregion
    }
}
