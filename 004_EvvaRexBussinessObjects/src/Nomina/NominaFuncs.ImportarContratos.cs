/*
 * Builds the extra records a contract-import row needs besides the contract itself: a job
 * position, an employee third party with an optional shift template, and a scheduled absence. For
 * the third party, the person is validated and saved through TerceroFuncs, and then a shift
 * template is looked up by name on the second context and assigned. A scheduled absence is written
 * only when the row has an absence concept and the contract has no scheduled absence yet.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using static EvvaRex.Modelos.Shared.Extensions.NumberExtensions;
using static EvvaRex.Modelos.Shared.Extensions.StringExtension;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
		/// <summary>
		/// The position is built but not saved; Id 0 marks it as new, and the salary unit is always
		/// 41.
		/// </summary>
		private static EvvaRex_NM_Cargos CrearCargoDesdeImportacion(ImportarContratosTemplate s) =>
			new EvvaRex_NM_Cargos { Id = 0, Descripcion = s.Cargo, SalarioBasico = s.SalBasico, UmSalarioBasico = 41 };

		private static async Task<Merlin_Contratos> CrearTerceroDesdeImportacionAsync(ImportarContratosTemplate item, DapperContext context, DapperContext dpCx)
		{
			// The cached default sales price list is given to every imported person.
			int idListaDefault = await Cache.GetParmAsync<int>("IntIdListaVentasPorDefecto", context, false);

			// Gender "M" maps to 2 and any other value, null included, maps to 1; a blank address
			// falls back to the cached StrDireccion parameter.
			var persona = new EvvaRex_Person
			{
				IntTipoPersona = 2,
				IntIdTipoIdentificacion = 1,
				StrNitUsuario = item.NumeroIdentificacion,
				PrimerApellido = item.PrimerApellido,
				SegundoApellido = item.SegundoApellido,
				PrimerNombre = item.PrimerNombre,
				FechaNacimiento = item.FechaNacimiento,
				SegundoNombre = item.SegundoNombre,
				IntIdSexo = item.Genero == "M" ? 2 : 1,
				BitCliente = false,
				StrDireccion = item.DireccionVivienda.IsNullOrEmptyOrWhiteSpace()
					? await Cache.GetParmAsync<string>("StrDireccion", context, false)
					: item.DireccionVivienda,
				StrCuentaBancariaProv = item.Cuenta,
				StrEmail = item.Email ?? string.Empty,
				IntIdListaPrecios = idListaDefault,
				StrTelefono = string.Empty,
				StrTipoCuentaBancaria = Funcs.IdTipoCuentaBancariaToCodigo(item.TipoCuenta),
				BitEsContrato = false,
				BitEmpleado = true
			};

			// Validation runs before creation, so a person who fails validation is never saved.
			await TerceroFuncs.ValidatePerson(persona, context);
			var tercero = await TerceroFuncs.CreateFrom(persona, context, persona.GetFieldsToUpdate());
			// The shift template is assigned after creation, so the contract that is returned
			// already carries it.
			await AsignarPlantillaDeTurnosDesdeImportacionAsync(tercero, item, dpCx);
			return tercero;
		}

		private static async Task CrearAusentismoProgramadoDesdeImportacionAsync(EvvaRex_NM_Contratos contrato, ImportarContratosTemplate item, DapperContext context, DapperContext dpCx)
		{
			// A null or zero concept means the row has no absence to schedule.
			if (item.ConceptoAusentismo.IsZeroOrNull())
				return;

			// Any existing scheduled absence for the contract stops the insert, so importing the
			// same row again adds no duplicate.
			int cantidad = await dpCx.SelectCount<EvvaRex_NM_AusentismoProgramado>()
				.Where<EvvaRex_NM_AusentismoProgramado>(x => x.IdContrato == contrato.Id)
				.FirstOrDefaultAsync<int>();

			if (cantidad > 0)
				return;

			// The dates are read with .Value, so a row that has a concept must also carry both
			// absence dates.
			var ausentismo = new EvvaRex_NM_AusentismoProgramado
			{
				IdContrato = contrato.Id,
				IdConcepto = item.ConceptoAusentismo.Value,
				FechaInicial = item.FechaAusentismoInicial.Value,
				FechaFinal = item.FechaAusentismoFinal.Value
			};

			// The insert runs on a disposable clone of context, not on dpCx.
			using (DapperContext cx = Clone.Invoke(context))
			{
				await cx.InsertAsync(ausentismo);
			}
		}

		private static async Task AsignarPlantillaDeTurnosDesdeImportacionAsync(Merlin_Contratos tercero, ImportarContratosTemplate item, DapperContext dpCx)
		{
			// The lookup matches the exact template name and selects only its id.
			var plantilla = await dpCx.Select<Merlin_nm_enc_PlantillasTurnos>(s => s.IntIdPlantilla)
				.Where<Merlin_nm_enc_PlantillasTurnos>(x => x.StrNombrePlantilla == item.PlantillaTurnos)
				.FirstOrDefaultAsync<Merlin_nm_enc_PlantillasTurnos>();

			// An unknown template name leaves the third party without a template.
			if (plantilla == null)
				return;

			tercero.IntIdPlantillaTurnoAsociada = plantilla.IntIdPlantilla;
			await ReasignarPlantillaDeTurnosAsync(tercero, dpCx);
		}
    }
}
