/*
 * Validates veterinary patient and breed records by pairing each rule method with a number and the
 * properties it checks, then handing those sets to VldFuncs.ValidateObject. Each rule reads one
 * record, may look up a related row through the cache, a lookup method or TerceroFuncs, and
 * reports through the record's HandleError with a condition and an error code. For breeds,
 * CheckearRazaVeterinariaAsync runs the rules with no save step. ValidarRazaVeterinariaAsync runs
 * them for a named field and, if the breed ends up valid, inserts or updates it through a cloned
 * Dapper context.
 */
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.CacheInfo;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.Tercero;

namespace EvvaRex.BussinessObjects.Salud
{
    /// <summary>
    /// Funciones parciales para SALUD (Merlin.Salud)
    /// </summary>
    public static partial class SaludFuncs
    {
        /// <summary>
        /// Builds a new list on every call with seven patient rules numbered 1 to 7; the properties
        /// picked in each anonymous projection become the member names tied to that rule.
        /// </summary>
        private static List<ValidationItem<Merlin_vet_pacientes>> GetValidationSet()
        {
            // Empty instance that serves only as the receiver for GetMemberNames; none of its
            // values are read in this method.
            var obj = new Merlin_vet_pacientes();

            var vldSet = new List<ValidationItem<Merlin_vet_pacientes>>();

            vldSet.Add(new ValidationItem<Merlin_vet_pacientes>(1, ValidarPacienteVeterinario_Nombre, obj.GetMemberNames(g => new { g.Nombre })));
            vldSet.Add(new ValidationItem<Merlin_vet_pacientes>(2, ValidarPacienteVeterinario_SexoAsync, obj.GetMemberNames(g => new { g.Sexo })));
            vldSet.Add(new ValidationItem<Merlin_vet_pacientes>(3, ValidarPacienteVeterinario_EspecieAsync, obj.GetMemberNames(g => new { g.IdEspecie })));
            vldSet.Add(new ValidationItem<Merlin_vet_pacientes>(4, ValidarPacienteVeterinario_RazaAsync, obj.GetMemberNames(g => new { g.IdRaza })));
            vldSet.Add(new ValidationItem<Merlin_vet_pacientes>(5, ValidarPacienteVeterinario_PropietarioAsync, obj.GetMemberNames(g => new { g.NumIdTercero })));
            vldSet.Add(new ValidationItem<Merlin_vet_pacientes>(6, ValidarPacienteVeterinario_FechaNacimiento, obj.GetMemberNames(g => new { g.FechaNacimiento })));
            vldSet.Add(new ValidationItem<Merlin_vet_pacientes>(7, ValidarPacienteVeterinario_Color, obj.GetMemberNames(g => new { g.Color })));

            return vldSet;
        }

        private static void ValidarPacienteVeterinario_Nombre(Merlin_vet_pacientes paciente, DapperContext context)
        {
            // The error condition is true when Nombre is null, empty or only whitespace, so any
            // blank name is reported.
            paciente.HandleError(paciente.Nombre.IsNullOrEmptyOrWhiteSpace(), Errors.TAGS_NombreRequerido);
        }

        public static async Task ValidarPacienteVeterinario_SexoAsync(Merlin_vet_pacientes paciente, DapperContext context)
        {
            // The Sexo value is used as the cache key; if the cache returns no entry, the sex is
            // reported as required.
            var sexo = await Cache.GetAsync<EvvaRex_Sexo>(paciente.Sexo, context);
            paciente.HandleError(sexo == null, Errors.SALUD_Vete_SexoRequerido);
        }

        public static async Task ValidarPacienteVeterinario_EspecieAsync(Merlin_vet_pacientes paciente, DapperContext context)
        {
            var especie = await GetEspecieByIdAsync(paciente.IdEspecie, context);
            paciente.HandleError(especie == null, Errors.SALUD_Vete_EspecieRequerido);
        }

        public static async Task ValidarPacienteVeterinario_RazaAsync(Merlin_vet_pacientes paciente, DapperContext context)
        {
            var raza = await GetRazaByIdAsync(paciente.IdRaza, context);
            paciente.HandleError(raza == null, Errors.SALUD_Vete_RazaRequerido);
        }

        public static async Task ValidarPacienteVeterinario_PropietarioAsync(Merlin_vet_pacientes paciente, DapperContext context)
        {
            // The owner must resolve to an existing Tercero looked up by NumIdTercero; a null
            // result raises the owner-required error.
            var propietario = await TerceroFuncs.GetByIdAsync(paciente.NumIdTercero, context);
            paciente.HandleError(propietario == null, Errors.SALUD_Vete_PropietarioRequerido);
        }

        public static void ValidarPacienteVeterinario_FechaNacimiento(Merlin_vet_pacientes paciente, DapperContext context)
        {
            // Only future dates fail, compared against local DateTime.Now: a birth date of
            // tomorrow raises the error, while today or any past date passes.
            paciente.HandleError(paciente.FechaNacimiento > DateTime.Now, Errors.SALUD_Vete_FechaNacimientoInvalida);
        }

        public static void ValidarPacienteVeterinario_Color(Merlin_vet_pacientes paciente, DapperContext context)
        {
            paciente.HandleError(paciente.Color.IsNullOrEmptyOrWhiteSpace(), Errors.SALUD_Vete_ColorRequerido);
        }

        public static async Task CheckearRazaVeterinariaAsync(Merlin_vet_Razas raza, DapperContext context)
        {
            var vldSet = GetRazaValidationSet();

            // The cast gives the null a type so the call binds to the overload whose fourth
            // parameter is a Func<Task>; no save callback runs.
            await VldFuncs.ValidateObject(raza, vldSet, context, (Func<Task>)null);
        }

        public static async Task ValidarRazaVeterinariaAsync(Merlin_vet_Razas raza, string fieldName, DapperContext context)
        {
            // Clone of the caller's context that performs the insert or update; it is disposed
            // when the using block ends, after the awaited validation has finished.
            using (var dpCx = Cx.Clone(context))
            {
                var vldSet = GetRazaValidationSet();

                // The callback holds the save step and checks IsValid itself, so a breed that
                // failed any rule is never written.
                await VldFuncs.ValidateObject(raza, vldSet, context, fieldName, async () =>
                {
                    if (raza.IsValid)
                    {
                        // An IdRaza of zero marks a breed not yet stored: IdRaza 0 is inserted,
                        // while IdRaza 12 updates the existing row.
                        if (raza.IdRaza == 0M)
                        {
                            await dpCx.InsertAsync(raza);
                        }
                        else
                        {
                            await dpCx.UpdateAsync(raza);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Four breed rules; rules 1 and 4 are both tied to NombreRaza, and rule 3 is tied to both
        /// IdEspecie and the Merlin_vet_Especies member.
        /// </summary>
        private static List<ValidationItem<Merlin_vet_Razas>> GetRazaValidationSet()
        {
            var obj = new Merlin_vet_Razas();

            var vldSet = new List<ValidationItem<Merlin_vet_Razas>>();

            vldSet.Add(new ValidationItem<Merlin_vet_Razas>(1, ValidarRazaVeterinaria_NombreRaza, obj.GetMemberNames(g => new { g.NombreRaza })));
            vldSet.Add(new ValidationItem<Merlin_vet_Razas>(2, ValidarRazaVeterinaria_IdEspecieAsync, obj.GetMemberNames(g => new { g.IdEspecie })));
            vldSet.Add(new ValidationItem<Merlin_vet_Razas>(3, ValidarRazaVeterinaria_Merlin_vet_EspeciesAsync, obj.GetMemberNames(g => new { g.IdEspecie, g.Merlin_vet_Especies })));
            vldSet.Add(new ValidationItem<Merlin_vet_Razas>(4, Salud_ValidacionRaza, obj.GetMemberNames(g => new { g.NombreRaza })));

            return vldSet;
        }

        private static void ValidarRazaVeterinaria_NombreRaza(Merlin_vet_Razas raza, DapperContext context)
        {
            // A blank breed name reuses the SALUD_Vete_RazaRequerido error code that the patient
            // breed rule also uses.
            raza.HandleError(raza.NombreRaza.IsNullOrEmptyOrWhiteSpace(), Errors.SALUD_Vete_RazaRequerido);
        }

        public static async Task ValidarRazaVeterinaria_IdEspecieAsync(Merlin_vet_Razas raza, DapperContext context)
        {
            // The breed's species is checked through the cache, whereas the patient species rule
            // uses GetEspecieByIdAsync.
            var especie = await Cache.GetAsync<Merlin_vet_Especies>(raza.IdEspecie, context);
            raza.HandleError(especie == null, Errors.SALUD_Vete_EspecieRequerido);
        }
    }
}
