/*
 * Validates and saves a person's contract, title, address and patient data, reporting each failed
 * rule as an error code on the object being checked. Most methods clone the given DapperContext
 * into a disposable connection, check one field against a rule or a database lookup, and call
 * HandleError with the outcome. Writes happen only after the relevant error is absent: titles,
 * extra addresses and patient details are inserted when their Id is zero and updated otherwise.
 * ValidarPaciente runs a validation set and saves the patient details through a callback. The
 * smaller checks feed Merlin_Terceros_DatosPaciente errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Dapper;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Common;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Removes the contract's concept rows whose IdConcepto is flagged Opcional = 1 for any
        /// contract type in the law-concepts table, not only for this contract's type.
        /// </summary>
        public static async Task DeleteConceptosOpcionalesAsync(decimal idContrato, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"delete from EvvaRex_NM_Contratos_Conceptos 
				   where IdContrato = @IdContrato
				   and IdConcepto in (select distinct IdConcepto from EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato where Opcional = 1) ";

                await dpCx.ExecuteAsync(cmd, new { IdContrato = idContrato });

            }
        }

        /// <summary>
        /// The error list is updated in place, so the outcome is read from ter.EstadoValidar rather
        /// than from a return value.
        /// </summary>
        public static void ValidarSalarioContrato(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            

            // Clears an earlier salary error first, so a contract that is now fixed no longer
            // carries it.
            ter.EstadoValidar.RemoveError(Errors.TERCERO_EmpleadoSinSalarioBasico);
            
            ter.EstadoValidar.HandleError(contrato.IdCargo == 0, Errors.NOMINA_FaltaCargoParaProcesarSalario);

            // Salary is judged only when a cargo is set. For example, IdCargo 5,
            // UsarSalarioDelCargo false and ValorSalario 0 raise TERCERO_EmpleadoSinSalarioBasico,
            // while IdCargo 0 raises only the cargo error.
            if (!ter.EstadoValidar.HasError(Errors.NOMINA_FaltaCargoParaProcesarSalario))
                ter.EstadoValidar.HandleError(!contrato.UsarSalarioDelCargo && contrato.ValorSalario <= 0, Errors.TERCERO_EmpleadoSinSalarioBasico);

        }

        /// <summary>
        /// Static list shared by every call in the process and guarded by locking on itself.
        /// Entries are matched by reference, so two separate objects with the same description are
        /// both let through.
        /// </summary>
        private static readonly List<Merlin_Terceros_TitulosProfesionales> TitulosEnValidacion = new List<Merlin_Terceros_TitulosProfesionales>();

        public static async Task ValidarTituloProfesionalAsync(Merlin_Contratos ter, Merlin_Terceros_TitulosProfesionales titulo, DapperContext context)
        {

            // A null title or a blank description ends the call with no error and no write.
            if (titulo == null || titulo.DescripcionTitulo.IsNullOrEmptyOrWhiteSpace())
                return;

            // Registered before the first await so a second call for the same title made while
            // this one runs returns early instead of inserting it twice. Other titles are not held
            // back, and the entry is removed even when an exception is thrown.
            lock (TitulosEnValidacion)
            {
                if (TitulosEnValidacion.Any(t => ReferenceEquals(t, titulo)))
                    return;
                TitulosEnValidacion.Add(titulo);
            }
            try
            {
            using (var dpCx = Cx.Clone(context))
            {

                // A title with no contract takes the contract number of ter before it is saved.
                if (titulo.NumIdContrato == 0)
                    titulo.NumIdContrato = ter.NumIdContrato;

                // Looks for any other stored title, across all contracts, whose description is the
                // same. A row with the same Id is skipped, so re-saving an existing title does not
                // match itself.
                var existe = await dpCx.Select<Merlin_Terceros_TitulosProfesionales>().Where(x => x.Id != titulo.Id && x.DescripcionTitulo == titulo.DescripcionTitulo).FirstOrDefaultAsync();

                ter.EstadoValidar.HandleError(titulo.DescripcionTitulo.IsNullOrEmptyOrWhiteSpace() || existe != null, Errors.TERCERO_TituloProfesionalNoEsValido);

                if (!ter.EstadoValidar.HasError(Errors.TERCERO_TituloProfesionalNoEsValido))
                {
                    // Id 0 means a new row. Otherwise only the DescripcionTitulo column is sent in
                    // the update.
                    if (titulo.Id == 0)
                        await dpCx.InsertAsync(titulo);
                    else
                        await dpCx.UpdateAsync(titulo, titulo.GetMemberNames(g => g.DescripcionTitulo));
                }
            }

            }
            finally
            {
                lock (TitulosEnValidacion)
                    TitulosEnValidacion.RemoveAll(t => ReferenceEquals(t, titulo));
            }


        }

        /// <summary>
        /// Fills in defaults and a line number for an extra address, validates it, logs a tracking
        /// entry and saves it if ter has no errors at all.
        /// </summary>
        public static async Task ValidarOtraDireccion(Merlin_Contratos ter, EvvaRex_Terceros_OtrasDirecciones otraDireccion, string idDocumentoActual, DapperContext context)
        {

            using (var dpCx = Cx.Clone(context))
            {

                // A missing address type defaults to Residencia before anything else is checked.
                if (otraDireccion.TipoDireccion == null)
                    otraDireccion.TipoDireccion = TipoDireccionEnum.Residencia;

                otraDireccion.IdTercero = ter.NumIdContrato;

                // With no owner contract the call stops here, so none of the later checks, the
                // tracking call or the save happen.
                if (otraDireccion.IdTercero == 0) { ter.EstadoValidar.HandleError(true, Errors.TERCERO_NoExiste); return; }

                // Gives a new address the next line number for this owner. For example, stored
                // items 1 to 3 give 4. If rows with the same non-null uuid exist, their maximum
                // plus one replaces that value, so a uuid maximum of 7 gives 8.
                if (otraDireccion.ItemDomicilio == 0 || otraDireccion.ItemDomicilio == null)
                {
                    var maxTercero = await dpCx.Select<EvvaRex_Terceros_OtrasDirecciones>().Max(t => t.ItemDomicilio).Where(qb => qb.IdTercero == ter.NumIdContrato).FirstOrDefaultAsync();

                    var maxuuId = await dpCx.Select<EvvaRex_Terceros_OtrasDirecciones>().Max(t => t.ItemDomicilio).Where(qb => qb.uuid == otraDireccion.uuid && qb.uuid != null).FirstOrDefaultAsync();

                    otraDireccion.ItemDomicilio = (maxTercero == null || maxTercero.ItemDomicilio == null) ? 1 : maxTercero.ItemDomicilio + 1;
                    otraDireccion.ItemDomicilio = (maxuuId == null || maxuuId.ItemDomicilio == null) ? otraDireccion.ItemDomicilio : maxuuId.ItemDomicilio + 1;
                  
                }

                // For an address not flagged active, the owner's stored addresses are counted. An
                // error is raised when none of them is active.
                if (otraDireccion.Activa ==null || !otraDireccion.Activa)
                {
                    var direcciones = await dpCx.Select<EvvaRex_Terceros_OtrasDirecciones>().Where(qb => qb.IdTercero == otraDireccion.IdTercero).ToListAsync();
                    int correcto = 0;
                    foreach (var d in direcciones)
                    {
                        if (d.Activa) correcto++;
                    }
                    ter.EstadoValidar.HandleError(correcto == 0, Errors.TERCERO_DireccionDebeSerActiva);
                }

                if (otraDireccion.Codigo.IsNullOrEmptyOrWhiteSpace())
                    ter.EstadoValidar.HandleError(true, Errors.ALGUNCODIGO_ParaESTEObjetoNODebeEstarEnBlanco);

                if (otraDireccion.Nombre.IsNullOrEmptyOrWhiteSpace())
                    ter.EstadoValidar.HandleError(true, Errors.ALGUNNOMBRE_ParaESTEObjetoNODebeEstarEnBlanco);

                if (otraDireccion.Descripcion.IsNullOrEmptyOrWhiteSpace())
                    ter.EstadoValidar.HandleError(true, Errors.TERCERO_OtraDireccionDescripcionIncorrecto);
                // The tracking key joins owner and line number, such as "15-4" for owner 15, item
                // 4.
                var parametros = new
                {
                    T = "RC0",
                    ioticket = "0",
                    IdDocumentoActual = idDocumentoActual,
                    Key = $"{otraDireccion.IdTercero}-{otraDireccion.ItemDomicilio}"

                };
                // Runs before the error check below, so the tracking entry is written even when
                // the address then fails validation and is not saved.
                await dpCx.ExecuteAsync(TerceroProcedures.Tracking_Registrar, parametros, commandType: CommandType.StoredProcedure);


                if (!ter.EstadoValidar.HasError())
                {
                    // Predeterminada is true when the address's Activa equals the negation of
                    // TerceroInactivo. That covers an active address on an active owner, or an
                    // inactive one on an inactive owner.
                    if (otraDireccion.Activa == !ter.TerceroInactivo)
                        otraDireccion.Predeterminada = true;
                    else
                        otraDireccion.Predeterminada = false;

                    if (otraDireccion.Id == 0 || otraDireccion.Id == null)
                    {
                        await dpCx.InsertAsync(otraDireccion);
                    }
                    else
                    {
                        // On update, these names are loaded into CamposEditados before UpdateAsync
                        // is called with IdTercero and ItemDomicilio.
                        otraDireccion.CamposEditados.LoadFromPascalCase("Codigo, Nombre, Descripcion, Tipo, Direccion, FechaInicio," + 
                            "StrCodigoGeo_Direccion, StrTelefono, NumIdSector_Direccion, ValorIVA, B_EsDomicilio, Activa, ModificarFacturacion, " +
                            "StrCodigoGeo_DireccionFiscal_Nacional, StrDireccionInternacional_DireccionFiscal, PaisOpDireccion_DireccionFiscal, StrCodigoGeo_DireccionFiscal_Internacional," +
                            "StrCodigoPostal_Direccion, uuid, NumNivelEmpresa, Latitud, Longitud");

                        await dpCx.UpdateAsync(otraDireccion, "IdTercero, ItemDomicilio");
                    }
                }
            }
        }

        /// <summary>
        /// Only builds an active, unsaved address for ter with an empty phone. Nothing is read from
        /// or written to the database.
        /// </summary>
        public static EvvaRex_Terceros_OtrasDirecciones GetNuevaDireccion(Merlin_Contratos ter, DapperContext context)
        {
            var direccion = new EvvaRex_Terceros_OtrasDirecciones
            {
                IdTercero = ter.NumIdContrato,
                Activa = true,
                
                Telefono = string.Empty
            };
            return direccion;
        }

        public static async Task<EvvaRex_Terceros_OtrasDirecciones> GetDireccionByIdAsync(decimal id, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var result = await dpCx.Select<EvvaRex_Terceros_OtrasDirecciones>().Where(x => x.Id == id).FirstOrDefaultAsync();
                return result;
            }
        }

        /// <summary>
        /// Records TERCERO_NoExiste only for 0. A negative number returns false without adding that
        /// error.
        /// </summary>
        public static bool TerceroExiste(Merlin_Contratos tercero)
        {

            tercero.HandleError(tercero.NumIdContrato == 0, Errors.TERCERO_NoExiste);

            return tercero.NumIdContrato > 0;
        }

        public static async Task<Merlin_Terceros_Profesiones> GetProfesionByIdAsync(int idProfesion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var result = await dpCx.Select<Merlin_Terceros_Profesiones>().Where(x => x.IntIdProfesion == idProfesion).FirstOrDefaultAsync();
                return result;
            }
        }

        public static async Task<Merlin_Sectores> GetSectorByIdAsync(decimal idSector, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var result = await dpCx.Select<Merlin_Sectores>().Where(x => x.NumIdSector == idSector).FirstOrDefaultAsync().ConfigureAwait(false);
                return result;
            }
        }

        public static void ValidarFechaNacimiento(Merlin_Contratos tercero, DapperContext context)
        {
            
            // Because && short-circuits, the patient data is not read when the owner check fails.
            tercero.HandleError(TerceroExiste(tercero) && tercero.Merlin_Terceros_DatosPaciente.DatFechaNacimiento > DateTime.Now, Errors.SALUD_FechaNacimientoNoValida);
        }

        public static string IdSexoToDescripcion(int id, ModoSexo modo)
        {
            // 0 gives "N/A" and 1 gives "Mujer" or "Hembra". Any other value, such as 2 or -1,
            // gives "Hombre" or "Macho" depending on the mode.
            if (id == 0)
                return "N/A";

            if (modo == ModoSexo.Humanos)
            {
                return id == 1 ? "Mujer" : "Hombre";
            }
            else
            {
                return id == 1 ? "Hembra" : "Macho";
            }

        }


        public static async Task ValidarPaciente(Merlin_Contratos paciente, string fieldName, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var vldSet = GetValidationSetPaciente();
                // The callback saves the patient details only if they report IsValid. The update
                // passes fieldName as its second argument.
                await VldFuncs.ValidateObject(paciente, vldSet, dpCx, fieldName, async () =>
                {
                    

                    if (((BaseModel)paciente.Merlin_Terceros_DatosPaciente).IsValid)
                    {
                        // A zero owner id marks details not yet stored. They are tied to the
                        // contract number and inserted.
                        if (paciente.Merlin_Terceros_DatosPaciente.NumIdTercero_DatosPaciente == 0)
                        {
                            paciente.Merlin_Terceros_DatosPaciente.NumIdTercero_DatosPaciente = paciente.NumIdContrato;
                            await dpCx.InsertAsync(paciente.Merlin_Terceros_DatosPaciente);
                        }
                        else
                            await dpCx.UpdateAsync(paciente.Merlin_Terceros_DatosPaciente, fieldName);
                    };
                });



            }
        }

        public static void ValidarFechaNacimientoPaciente(Merlin_Contratos tercero, DapperContext context)
        {

            // With no owner, or when the person is not a patient, no date error is raised; the age
            // step below then sets the age to 0 when the date is null.
            tercero.Merlin_Terceros_DatosPaciente.HandleError(TerceroExiste(tercero) && tercero.BitPaciente && (tercero.Merlin_Terceros_DatosPaciente.DatFechaNacimiento == null || tercero.Merlin_Terceros_DatosPaciente.DatFechaNacimiento > DateTime.Now || tercero.Merlin_Terceros_DatosPaciente.DatFechaNacimiento == new DateTime()), Errors.SALUD_FechaNacimientoNoValida);
            // The age is worked out only when a date is set and passed the check; otherwise it is set to 0.
            tercero.Merlin_Terceros_DatosPaciente.IntEdad = tercero.Merlin_Terceros_DatosPaciente.DatFechaNacimiento.HasValue && !tercero.Merlin_Terceros_DatosPaciente.HasError(Errors.SALUD_FechaNacimientoNoValida) ? tercero.Merlin_Terceros_DatosPaciente.DatFechaNacimiento.Value.CalcularEdad(DateTime.Now).Years : 0;
        }

        public static void ValidarEstadoCivil(Merlin_Contratos tercero, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Zero means no civil status chosen.
                tercero.Merlin_Terceros_DatosPaciente.HandleError(tercero.Merlin_Terceros_DatosPaciente.IntIdEstadoCivil == 0, Errors.SALUD_FaltaEstadoCivil);
            }
        }

        public static async Task ValidarLugarnacimiento(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {


                // A null code is flagged, but the lookup still runs with that null. The second
                // check raises the same error when the code matches no geographic record.
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.StrCodigoGeo_LugarNacimiento == null, Errors.SALUD_FaltaLugarNacimiento);
                var existe = await Funcs.GetInfoGeo(ter.Merlin_Terceros_DatosPaciente.StrCodigoGeo_LugarNacimiento, dpCx);
                ter.Merlin_Terceros_DatosPaciente.HandleError(existe == null, Errors.SALUD_FaltaLugarNacimiento);
            }
        }

        public static async Task ValidarOcupacion(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The occupation id is looked up in the professions table through
                // GetProfesionByIdAsync. A null id is sent as 0 and is expected to find nothing.
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.IntIdOcupacion.IsZeroOrNull(), Errors.SALUD_FaltaOcupacion);


                var existe = await GetProfesionByIdAsync(ter.Merlin_Terceros_DatosPaciente.IntIdOcupacion ?? 0, dpCx);
                ter.Merlin_Terceros_DatosPaciente.HandleError(existe == null, Errors.SALUD_FaltaOcupacion);
            }
        }

        public static async Task ValidarProfesion(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // This check catches only 0. A null id is turned into 0 for the lookup below,
                // which raises the same error if no profession matches.
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.IntIdProfesion == 0, Errors.SALUD_Faltaprofesion);


                var existe = await GetProfesionByIdAsync(ter.Merlin_Terceros_DatosPaciente.IntIdProfesion ?? 0, dpCx);
                ter.Merlin_Terceros_DatosPaciente.HandleError(existe == null, Errors.SALUD_Faltaprofesion);
            }
        }

        public static void ValidarNombreEmpresa(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.StrNombreEmpresa.IsNullOrEmptyOrWhiteSpace(), Errors.SALUD_FaltaEmpresa);
            }

        }

        public static void ValidarTelefonoEmpresa(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.StrTelefonoEmpresa.IsNullOrEmptyOrWhiteSpace(), Errors.SALUD_FaltaTelefonoEmpresa);
            }
        }

        public static async Task ValidarAseguradoraAsync(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The || short-circuits, so GetByIdAsync runs only for a non-zero insurer id. The
                // error is raised when the id is empty or the insurer is not found.
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.NumIdTercero_Aseguradora.IsZeroOrNull() || await GetByIdAsync(ter.Merlin_Terceros_DatosPaciente.NumIdTercero_Aseguradora ?? 0, dpCx) == null, Errors.SALUD_FaltaAseguradora);
            }
        }

        public static void ValidarTipoVinculacion(Merlin_Contratos ter, DapperContext context)
        {
            // Checks only that a link type is chosen. The id is not looked up in the database.
            ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.IntIdTipoVinculacion.IsZeroOrNull(), Errors.SALUD_FaltaTipoVinculacion);
        }

        public static async Task ValidarLugarDomicilio(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // As with the birthplace, the null check and the geographic lookup both report the
                // same domicile error.
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.StrCodigoGeo_Domicilio == null, Errors.SALUD_FaltaLugarDomicilio);
                var existe = await Funcs.GetInfoGeo(ter.Merlin_Terceros_DatosPaciente.StrCodigoGeo_Domicilio, dpCx);
                ter.Merlin_Terceros_DatosPaciente.HandleError(existe == null, Errors.SALUD_FaltaLugarDomicilio);
            }
        }

        public static async Task ValidarSectorAsync(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The sector is fetched only when an id is set. A missing id or an unknown sector
                // gives SALUD_FaltaSectorDomicilio.
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.NumIdSector_Domicilio.IsZeroOrNull() || await GetSectorByIdAsync(ter.Merlin_Terceros_DatosPaciente.NumIdSector_Domicilio ?? 0, dpCx) == null, Errors.SALUD_FaltaSectorDomicilio);
            }
        }
    }
}
