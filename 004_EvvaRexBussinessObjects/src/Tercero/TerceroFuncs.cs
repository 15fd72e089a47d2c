/*
 * Static helpers for third-party records stored in Merlin_Contratos: lookups by id,
 * identification, name, contract number, e-commerce id and parent, a create-or-update flow with
 * validation, FACE tagging of natural persons, name splitting, and copying identification data
 * from a parent record to its branches that share a NIT. Most methods clone the passed
 * DapperContext with Cx.Clone or Cx.CloneOrDefault inside a using block, while some work on the
 * given context directly. CreateFrom ties the pieces together: it checks existence, then
 * validates, then updates or inserts, numbering new records before insert and tabulating them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects.Admin;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using static EvvaRex.Modelos.Shared.Enums.Tags;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Tercero
{
	public static partial class TerceroFuncs
	{
		/// <summary>
		/// Loads the record by id and, if it exists, clears the tags of three identity-document
		/// groups and then adds the no-responsibility, no-VAT regime and not-applicable tax-scheme
		/// tags; an unknown id does nothing.
		/// </summary>
		public static async Task EtiquetarFacePersonaNaturalAsync(decimal idTercero, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var tercero = await GetByIdAsync(idTercero, dpCx);
				if (tercero != null)
				{
					await tercero.RemoveTagsByGroup(EvvaRexTagsGroups.FACETipoDocumentoIdentidad, dpCx);
					await tercero.RemoveTagsByGroup(EvvaRexTagsGroups.FACETipoDocumentoIdentidadDS, dpCx);
					await tercero.RemoveTagsByGroup(EvvaRexTagsGroups.FACEDVE, dpCx);

					await tercero.AddNew(FACETipoResponsabilidad.NoResponsable, context: dpCx);
					await tercero.AddNew(FACERegimenFiscal.NoResponsableDeIva, context: dpCx);
					await tercero.AddNew(FACE_EsquemaImpuestosPartyTaxScheme.NoAplica, context: dpCx);
				}
			}
		}

		/// <summary>
		/// Raw SQL that reads only the listed columns of one contract; returns null when no row has
		/// that id.
		/// </summary>
		public static async Task<EvvaRex_Person> GetEvvaRexPersonByIdAsync(decimal personId, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var cmd = @"  select       IntIdempresa ,       NumIdContrato ,       NumContratoNumero ,       IntDigitoVerificacion ,       StrNitUsuario ,       PrimerNombre ,       SegundoNombre ,       PrimerApellido ,       SegundoApellido ,       StrNombreUsuario ,      StrNombreComercial ,       IntIdListaPrecios ,       StrEmail ,       StrTelefono ,       StrTeleFonoMoviltercero ,       StrDireccion ,      IntIdTipoIdentificacion ,      BitCliente ,      BitEsContrato ,      BitProveedor   from Merlin_Contratos  where NumIdContrato = @NumIdContrato";
				var person = (await dpCx.QueryAsync<EvvaRex_Person>(cmd, new { NumIdContrato = personId })).FirstOrDefault();
				return person;
			}
		}

		/// <summary>
		/// Trims the stored user name and compares with an accent- and case-insensitive collation.
		/// </summary>
		public static async Task<decimal?> SystemUserHasPerson(string user, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var cmd = "select NumIdTercero " +
					"from Segu_Usuarios_PropiedadesExtendidas with (nolock) " +
					"where ltrim(rtrim(StrUsuario)) = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI ";
				var q = await dpCx.QueryAsync<int>(cmd, new { StrUsuario = user });
				// The query is typed as int, so with no matching row FirstOrDefault gives 0 and
				// the method returns 0 rather than null.
				decimal? counter = q.FirstOrDefault();
				return counter;
			}
		}

		/// <summary>
		/// Returns the same person instance, with any failure recorded in EstadoValidar instead of
		/// thrown.
		/// </summary>
		public static async Task<Merlin_Contratos> CreateFrom(Merlin_Contratos person, DapperContext context, List<string> fieldsIfUpdate = null)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var exists = await TerceroFuncs.ExisteInList(person, null, dpCx);
				if (!exists)
				{
					// Validation runs on the caller's context, not the clone; any inconsistency
					// skips the save entirely.
					await ValidatePerson(person, context);

					if (!person.EstadoValidar.TieneInconsistencias)
					{
						try
						{
							// A non-zero id means the record is already keyed, so only the fields
							// in fieldsIfUpdate are sent as an update.
							if (person.NumIdContrato != 0)
								await dpCx.UpdateAsync(person, fieldsIfUpdate);
							else
							{
								// The contract number is set before the insert so it is stored
								// with the new row.
								await AsignarNumeroDeContrato(person, dpCx);

								long? idTer = await dpCx.InsertAsync(person, false);
								// Casting a null key to decimal throws InvalidOperationException,
								// which the catch below records as an inconsistency.
								person.NumIdContrato = (decimal)idTer;

								await TabulaTerceroMinimalSimplified(person, dpCx);
							}
						}
						catch (Exception ex)
						{
							person.EstadoValidar.AddInconsistencia(string.Empty, "TerceroValidation.CreateFrom()", ex);
						}
					}
				}
				else // It exists
				{
					// An existing record is updated and tabulated without running validation.
					await dpCx.UpdateAsync(person, fieldsIfUpdate);
					await TabulaTerceroMinimalSimplified(person, dpCx);
				}
			}
			return person;
		}

		/// <summary>
		/// Takes the next external number only when one is available; otherwise NumContratoNumero
		/// keeps its value. Example: ObservacionGestion "abc" becomes
		/// "abc[AsignarNumeroDeContrato]", and null becomes "[AsignarNumeroDeContrato]".
		/// </summary>
		public static async Task AsignarNumeroDeContrato(this Merlin_Contratos person, DapperContext dpCx)
		{
			var externalNumber = await FacturaElectronicaTerceroExtensions.GetExternalNumber(dpCx);
			if (externalNumber != null)
			{
				person.NumContratoNumero = externalNumber.Value;
				person.ObservacionGestion = $"{person.ObservacionGestion}[AsignarNumeroDeContrato]";
			}
		}

		/// <summary>
		/// Works on a Merlin_Contratos copy and maps the outcome back.
		/// </summary>
		public static async Task<EvvaRex_Person> ValidatePerson(this EvvaRex_Person person, DapperContext context)
		{
			var contrato = TransMapper.Mapper.Map<Merlin_Contratos>(person);
			var tmpContrato = await TerceroFuncs.GetIfExists(contrato, context);
			var tmpRespuesta = contrato;

			// When a matching record already exists, that stored record is returned with a
			// TERCERO_Existe warning instead of validating the input; otherwise the full
			// Merlin_Contratos validation runs on the copy.
			if (tmpContrato != null)
			{
				tmpRespuesta = tmpContrato;
				tmpRespuesta.EstadoValidar.AddInconsistencia(string.Empty, Errors.TERCERO_Existe.Descripcion, TipoInconsistencia.Advertencia);
			}
			else
				await ValidatePerson(contrato, context);
			// The analysed object attached to the validation state is cleared before mapping back
			// to EvvaRex_Person.
			tmpRespuesta.EstadoValidar.ObjetoAnalizadoAdjunto = null;
			var respuesta = TransMapper.Mapper.Map<EvvaRex_Person>(tmpRespuesta);
			return respuesta;
		}

		/// <summary>
		/// Runs identification, email, classification, contract, customer, provider and
		/// geographic-zone checks in that order on the same instance.
		/// </summary>
		public static async Task<Merlin_Contratos> ValidatePerson(Merlin_Contratos person, DapperContext context)
		{
			await IdentificationData(person, context);
			await TerceroFuncs.ValidarEmail(person, context);
			TerceroFuncs.ClasificationData(person, context);
			await TerceroFuncs.ContractData(person, PropositoValidacion.Metadata, context);
			await TerceroFuncs.CustomerValidation(person, context);
			await TerceroFuncs.ProviderValidation(person, context);
			await TerceroFuncs.ValidarZonaGeografica(person, context);
			// Gives a default colour only when none is set.
			person.MyColor = person.MyColor ?? "#FF5F9EA0";
			return person;
		}

		/// <summary>
		/// Returns the first record with that e-commerce id, or null.
		/// </summary>
		public static async Task<Merlin_Contratos> GetByECommerceId(decimal eCommerceId, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
				return await dpCx.Select<Merlin_Contratos>().Where(eCommerceId, nameof(Merlin_Contratos.ECommerceId)).FirstOrDefaultAsync();
		}

		public static async Task<Merlin_Contratos> GetByIdentificacionAsync(string identificacion, DapperContext context)
		{
			// Only records flagged BitParent match, so branches sharing the NIT are never returned
			// here.
			using (var dpCx = Cx.CloneOrDefault(context))
				return await dpCx.Select<Merlin_Contratos>().Where(x => x.StrNitUsuario == identificacion && x.BitParent == true).FirstOrDefaultAsync();
		}

		public static async Task<Merlin_Contratos> GetByNombreAsync(string nombre, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
				return await dpCx.Select<Merlin_Contratos>().Where(nombre, nameof(Merlin_Contratos.StrNombreUsuario)).FirstOrDefaultAsync();
		}

		/// <summary>
		/// Returns the first record with that contract number, or null.
		/// </summary>
		public static async Task<Merlin_Contratos> GetByContratNumberAsync(decimal contractNumber, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
				return await dpCx.Select<Merlin_Contratos>().Where(contractNumber, nameof(Merlin_Contratos.NumContratoNumero)).FirstOrDefaultAsync();
		}

		public static async Task<Merlin_Contratos> GetParentByIdAsync(decimal id, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				// The subquery reads NumIdTerceroParent of the given record; a missing record or a
				// NULL parent id yields no row and a null result.
				var cmd = "select * " +
					"from Merlin_Contratos with(nolock) " +
					"where NumIdContrato " +
					"    in(select " +
					"        NumIdTerceroParent " +
					"        from Merlin_Contratos with(nolock) " +
					"        where NumIdContrato = @Id) ";
				return (await dpCx.QueryAsync<Merlin_Contratos>(cmd, new { Id = id })).FirstOrDefault();
			}
		}

		public static async Task<Merlin_Contratos> GetByIdAsync(decimal id, DapperContext context)
		{
			return await TerceroFuncs.GetByIdAsync<Merlin_Contratos>(id, context);
		}

		/// <summary>
		/// T must expose a NumIdContrato column, since the filter uses that name whatever T is.
		/// </summary>
		public static async Task<T> GetByIdAsync<T>(decimal id, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
				return await (dpCx.Select<T>().Where(id, nameof(Merlin_Contratos.NumIdContrato))).WithNoLock().FirstOrDefaultAsync();
		}

		public static async Task<List<Merlin_Configuracion_CBC>> GetCBCDetailByContractType(decimal idContractType, DapperContext context)
		{
			// A positive type filters on IntTipoAsociado; zero or negative returns every
			// configuration row.
			if (idContractType > 0)
				return (await context.Select<Merlin_Configuracion_CBC>().Where(idContractType, nameof(Merlin_Configuracion_CBC.IntTipoAsociado)).ToListAsync());

			return (await context.Select<Merlin_Configuracion_CBC>().ToListAsync());
		}

		public static string[] SepararNombres(string nombres)
		{
			var respuesta = new string[2]; //0 es nombre, 1 es apellido;
			// An empty separator array splits on whitespace. Example: "A B  C" gives ["A", "B C"];
			// a single word leaves index 1 null; an empty or blank string throws
			// IndexOutOfRangeException at index 0.
			var sNombres = nombres.Split(new char[] { }, StringSplitOptions.RemoveEmptyEntries);
			if (sNombres.Count() == 1)
				respuesta[0] = sNombres[0];
			else
			{
				respuesta[0] = sNombres[0];
				var obs = string.Empty;
				// Words after the first are rejoined with single spaces.
				for (int i = 0; i < sNombres.Count(); i++)
				{
					if (i > 0)
					{
						if (obs.IsNullOrEmptyOrWhiteSpace())
							obs += sNombres[i];
						else
							obs += " " + sNombres[i];
					}
				}
				respuesta[1] = obs;
			}
			return respuesta;
		}

		public static async Task<short> GetTipoIdentificacionPredeterminado(DapperContext context)
		{
			// If no row has IsDefault = 1, q is null and the next line throws
			// NullReferenceException.
			var q = await context.Select<Merlin_Terceros_Tipos_De_Identificacion>().Where(1, "IsDefault").FirstOrDefaultAsync();

			return q.IntIdTipoIdentificacion;
		}

		public static async Task<SearchResults> GetTipoIdentificacionById(int tipoId, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var cmd = "select IntIdTipoIdentificacion as [Key] , StrDescripcionTipoIdentificacion as DisplayField " +
					"from Merlin_Terceros_Tipos_De_Identificacion with (nolock) " +
					"where IntIdTipoIdentificacion = @IntIdTipoIdentificacion ";
				// With a zero id, the row flagged IsDefault also matches, and the first row read
				// is returned.
				if (tipoId == 0)
					cmd += " or IsDefault = 1 ";

				var res = (await dpCx.QueryAsync<SearchResults>(cmd, new { IntIdTipoIdentificacion = tipoId })).FirstOrDefault();
				return res;
			}
		}

		public static async Task<EstadoProceso> NormalizarDatosIdentificacionSucursales_o_Contratos(string strNit, DapperContext context)
		{
			EstadoProceso estado = new EstadoProceso();
			// Loads every record with exactly this NIT, the parent and its branches.
			var sucursales = await context.Select<Merlin_Contratos>()
				.Where(strNit, "StrNitUsuario").ToListAsync();

			// The parent is the record with BitParent set among those sharing the NIT. If there is
			// none, an inconsistency is recorded and nothing is changed.
			var parent = (sucursales.Where(x => x.BitParent)).FirstOrDefault();
			if (parent == null)
			{
				estado.AddInconsistencia("Normalizar", strNit + ", no tiene un registro marcado como principal");
				return estado;
			}

			ConsoleFuncs.WriteLabeledInfo("Normalizando ", parent.StrNombreUsuario.Trim());

			// Legal persons copy only first name and NIT; every other person type goes through the
			// natural-person path.
			if (parent.IntTipoPersona == (int)TipoPersona.Juridica)
				await NormalizarIdentificacionSuscursalesPersonaJuridica(estado, context, sucursales, parent);
			else
				await NormalizarIdentificacionSucursalesPersonaNatural(estado, context, sucursales, parent);
			return estado;
		}

		/// <summary>
		/// Copies the parent's trimmed first name and NIT to each branch and updates only those
		/// columns.
		/// </summary>
		private static async Task NormalizarIdentificacionSuscursalesPersonaJuridica(EstadoProceso estado, DapperContext context, List<Merlin_Contratos> sucursales, Merlin_Contratos parent)
		{
			foreach (var sucursal in sucursales.Where(x => x.NumIdContrato != parent.NumIdContrato))
			{
				sucursal.PrimerNombre = parent.PrimerNombre.Trim();
				sucursal.StrNitUsuario = parent.StrNitUsuario.Trim();
				parent.StrNitUsuario = parent.StrNitUsuario.Trim();
				await context.UpdateAsync(sucursal,
					NameReaderExtensions.GetMemberNames(sucursal, g => new { g.StrNitUsuario, g.PrimerNombre })
					);
				// This sits inside the loop, so the parent's trimmed NIT is written once per
				// branch, and not at all when there are no branches.
				await context.UpdateAsync(parent,
					NameReaderExtensions.GetMemberNames(parent, g => g.StrNitUsuario));
			}
		}

		private static async Task NormalizarIdentificacionSucursalesPersonaNatural(EstadoProceso estado, DapperContext context, List<Merlin_Contratos> sucursales, Merlin_Contratos parent)
		{
			// A natural person without a first surname is only reported; no branch is changed.
			if (parent.PrimerApellido.IsNullOrEmptyOrWhiteSpace())
			{
				ConsoleFuncs.WriteError(parent.StrNombreUsuario + ", está clasificado como persona Natural pero no tiene primer apellido");
				estado.AddInconsistencia("Persona Natural", parent.StrNombreUsuario + ", está clasificado como persona Natural pero no tiene primer apellido");
			}
			else
			{
				foreach (var sucursal in sucursales.Where(x => x.NumIdContrato != parent.NumIdContrato))
				{
					sucursal.PrimerNombre = parent.PrimerNombre.Trim();
					// Second name and second surname may be null and are copied as null; a null
					// first name or first surname throws.
					sucursal.SegundoNombre = parent.SegundoNombre?.Trim();
					sucursal.PrimerApellido = parent.PrimerApellido.Trim();
					sucursal.SegundoApellido = parent.SegundoApellido?.Trim();
					sucursal.StrNitUsuario = parent.StrNitUsuario.Trim();
					parent.StrNitUsuario = parent.StrNitUsuario.Trim();
					await context.UpdateAsync(sucursal,
						NameReaderExtensions.GetMemberNames(sucursal, g => new { g.StrNitUsuario, g.PrimerNombre, g.SegundoNombre, g.PrimerApellido, g.SegundoApellido })
						);
					await context.UpdateAsync(parent,
						NameReaderExtensions.GetMemberNames(parent, g => g.StrNitUsuario));
				}
			}
		}
	}
}
