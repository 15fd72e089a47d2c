/*
 * Reads veterinary patients, species and breeds and saves species and patients, all through
 * Dapper. Methods that run SQL open their own clone of the passed context with Cx.Clone and
 * dispose it when done. Patient reads use multi-mapping: marker columns named _SplitPoint_
 * separate the column groups, and a map callback attaches the species, breed and sex objects to
 * the patient. Species and patient saves run a validation set through VldFuncs.ValidateObject with
 * a callback that inserts when the id is zero and updates otherwise, and only when the object's
 * IsValid is true. Deleting a species runs the full species validation first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Salud {
    public static partial class SaludFuncs {
        /// <summary>
        /// Returns the first row for the given patient id, or null when none matches.
        /// </summary>
        public static async Task<Merlin_vet_pacientes> GetPacienteVeterinario(decimal? numIdPacienteVeterinario, DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                var cmd = @"SELECT  Merlin_vet_pacientes.*,Merlin_vet_pacientes.NumIdPacienteVeterinario as _SplitPoint_, 
		Merlin_vet_Especies.*, Merlin_vet_Especies.IdEspecie as _SplitPoint_, 
		Merlin_vet_Razas.* 
FROM Merlin_vet_pacientes LEFT OUTER JOIN 
     Merlin_vet_Especies ON Merlin_vet_pacientes.IdEspecie = Merlin_vet_Especies.IdEspecie LEFT OUTER JOIN 
     Merlin_vet_Razas ON Merlin_vet_pacientes.IdRaza = Merlin_vet_Razas.IdRaza WHERE NumIdPacienteVeterinario = @NumIdPacienteVeterinario ";
                // The types array must list the classes in the same order as the column groups in
                // the SELECT, because the map callback reads objects[0], [1] and [2] by position.
                return (await dpCx.QueryAsync<Merlin_vet_pacientes>(cmd:cmd,types: new Type[] { typeof(Merlin_vet_pacientes),typeof(Merlin_vet_Especies),typeof(Merlin_vet_Razas)},
                    map:(objects)=> {
                        var res = (Merlin_vet_pacientes)objects[0];
                        res.Merlin_vet_Especies = (Merlin_vet_Especies)objects[1];
                        res.Merlin_vet_Razas = (Merlin_vet_Razas)objects[2];
                        return res;
                    }, param: new {
                        NumIdPacienteVeterinario = numIdPacienteVeterinario
                    })).FirstOrDefault();
            }
        }




        /// <summary>
        /// Lists every patient whose NumIdTercero equals idOwner, with species, breed and sex
        /// attached, and returns an empty list when the owner has none.
        /// </summary>
        public static async Task<List<Merlin_vet_pacientes>> GetPacientesVeterinariosByOwnerAsync(decimal idOwner,DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                // Here the split markers are literal strings rather than key columns, and a fourth
                // group brings in EvvaRex_Sexo joined on pac.Sexo.
                var cmd = @"
select 
	pac.* , '_SplitPoint_' as _SplitPoint_,
	esp.* , '_SplitPoint_' as _SplitPoint_,
	raz.* , '_SplitPoint_' as _SplitPoint_,
	sex.*
	from merlin_vet_pacientes as pac 
		left outer join Merlin_vet_Especies as esp on pac.IdEspecie = esp.IdEspecie
		left outer join Merlin_vet_Razas as raz on pac.IdRaza = raz.IdRaza
		left outer join EvvaRex_Sexo as sex on sex.Id = pac.Sexo
	where pac.NumIdTercero = @NumIdTercero
";
                // Four types are listed, so the callback can read obs[0] to obs[3] in the SELECT
                // order.
                return (await dpCx.QueryAsync<Merlin_vet_pacientes>(cmd:cmd,types:new Type[] { typeof(Merlin_vet_pacientes),typeof(Merlin_vet_Especies),typeof(Merlin_vet_Razas),typeof(EvvaRex_Sexo)}, 
                    map: (obs) => {
                        var ptVets = (Merlin_vet_pacientes)obs[0];
                        ptVets.Merlin_vet_Especies = (Merlin_vet_Especies)obs[1];
                        ptVets.Merlin_vet_Razas = (Merlin_vet_Razas)obs[2];
                        ptVets.EvvaRex_Sexo = (EvvaRex_Sexo)obs[3];
                        return ptVets;
                    }, param:new { NumIdTercero = idOwner})).ToList();
            }
        }


        /// <summary>
        /// Breeds of one species, sorted by NombreRaza for display.
        /// </summary>
        public static async Task<List<Merlin_vet_Razas>> GetRazasByIdEspecieAsync(decimal idEspecie , DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                var cmd = @"SELECT * FROM Merlin_vet_Razas WHERE IdEspecie = @IdEspecie order by NombreRaza";
                return (await dpCx.QueryAsync<Merlin_vet_Razas>(cmd:cmd, param:new { IdEspecie = idEspecie })).ToList();
            }
        }

        /// <summary>
        /// Returns all species with no ORDER BY, so the row order is whatever the database gives.
        /// </summary>
        public static async Task<List<Merlin_vet_Especies>> GetEspeciesAsync(DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                var cmd = @"SELECT * FROM Merlin_vet_Especies";
                return (await dpCx.QueryAsync<Merlin_vet_Especies>(cmd:cmd)).ToList();
            }
        }

        public static async Task<Merlin_vet_Especies> GetEspecieByIdAsync(decimal idEspecie,DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                var cmd = @"SELECT * FROM Merlin_vet_Especies WHERE IdEspecie = @IdEspecie";
                // FirstOrDefault yields null when no species has this id.
                return (await dpCx.QueryAsync<Merlin_vet_Especies>(cmd:cmd, param:new { IdEspecie = idEspecie})).FirstOrDefault();
            }
        }

        public static async Task<Merlin_vet_Razas> GetRazaByIdAsync(decimal idRaza, DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                var cmd = @"SELECT * FROM Merlin_vet_Razas WHERE IdRaza = @IdRaza";
                // FirstOrDefault yields null when no breed has this id.
                return (await dpCx.QueryAsync<Merlin_vet_Razas>(cmd:cmd, param:new { IdRaza = idRaza }))
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds a name prefix from the owner id and the patient id, so a patient with
        /// NumIdTercero 15 and NumIdPacienteVeterinario 7 gives "paciente_vet_15_7".
        /// </summary>
        public static string GetImagePrefixPacienteVeterinario(Merlin_vet_pacientes paciente) {
            // For a null patient the ?? falls back to 0, so the result is "paciente_vet_0".
            if (paciente == null) return $"paciente_vet_{paciente?.NumIdPacienteVeterinario ?? 0}";
            
            string prefix = $"paciente_vet_{paciente.NumIdTercero}_{paciente.NumIdPacienteVeterinario}";
            return prefix;
        }

        #region manejo especies veterinarias
        /// <summary>
        /// Returns true once the delete has run; any exception from validation or from DeleteAsync
        /// reaches the caller, since the catch only rethrows.
        /// </summary>
        public static async Task<bool> EliminarEspecieVeterinariaAsync(Merlin_vet_Especies especie, DapperContext context) {
            try {
                // validamos si podemos eliminar la especie
                await CheckearEspecieVeterinariaAsync(especie, context);

                // puede eliminar?, si, entonces eliminamos la especie
                using (var dpCx = Cx.Clone(context)) {
                    // The delete runs only after CheckearEspecieVeterinariaAsync has returned,
                    // with no IsValid check in this method.
                    await dpCx.DeleteAsync(especie);
                }
                return true;
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Runs the whole species validation set with no field name, so every rule is applied.
        /// </summary>
        public static async Task CheckearEspecieVeterinariaAsync(Merlin_vet_Especies especie, DapperContext context) {
            List<ValidationItem<Merlin_vet_Especies>> vldSet = GetEspecieValidationSet();

            // validamos los datos de la especie
            await VldFuncs.ValidateObject(especie, vldSet, context);
        }

        /// <summary>
        /// The callback uses dpCx, so ValidateObject is awaited inside the using block to keep the
        /// clone open until the insert or update has finished.
        /// </summary>
        public static async Task ValidarEspecieVeterinariaAsync(Merlin_vet_Especies especie, string fieldName, DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                List<ValidationItem<Merlin_vet_Especies>> vldSet = GetEspecieValidationSet();
                await VldFuncs.ValidateObject(especie, vldSet, context, fieldName, async () => {
                    if (especie.IsValid) {
                        // An IdEspecie of 0 marks a species not yet stored; any other value
                        // updates the existing row.
                        if (especie.IdEspecie == 0) {
                            await dpCx.InsertAsync(especie);
                        }
                        else {
                            await dpCx.UpdateAsync(especie);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// The modelo instance exists only to read member names; both rules are keyed to
        /// NombreEspecie, the required check as item 1 and the duplicate check as item 2.
        /// </summary>
        private static List<ValidationItem<Merlin_vet_Especies>> GetEspecieValidationSet() {
            var modelo = new Merlin_vet_Especies();
            List<ValidationItem<Merlin_vet_Especies>> res = new List<ValidationItem<Merlin_vet_Especies>>();
            res.Add(new ValidationItem<Merlin_vet_Especies>(1, ValidarEspecieVeterinaria_NombreEspecie, modelo.GetMemberNames(
                m => new { m.NombreEspecie })));
            res.Add(new ValidationItem<Merlin_vet_Especies>(2, ValidarEspecieVeterinaria_NombreEspecieDuplicadoAsync, modelo.GetMemberNames(
                m => new { m.NombreEspecie })));
            return res;
        }

        private static void ValidarEspecieVeterinaria_NombreEspecie(Merlin_vet_Especies especie , DapperContext context) {
            // HandleError records SALUD_Vete_NombreEspecieRequerido when the name is null, empty
            // or only whitespace.
            especie.HandleError(
                expresion: especie.NombreEspecie.IsNullOrEmptyOrWhiteSpace(), Errors.SALUD_Vete_NombreEspecieRequerido
                );
        }

        private static async Task ValidarEspecieVeterinaria_NombreEspecieDuplicadoAsync(Merlin_vet_Especies especie, DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                // A row counts as a duplicate when its name equals the new one or, used as a LIKE
                // pattern, matches it, so a stored "Ga_o" would match "Gato". Excluding the
                // species' own IdEspecie keeps an edit from matching its own row, and a new
                // species with id 0 is compared against all rows.
                var cmd = @"SELECT * FROM Merlin_vet_Especies WHERE (NombreEspecie = @NombreEspecie OR @NombreEspecie LIKE NombreEspecie) AND IdEspecie <> @IdEspecie";
                var query = (await dpCx.QueryAsync<Merlin_vet_Especies>(cmd:cmd, param: new { NombreEspecie = especie.NombreEspecie, IdEspecie = especie.IdEspecie })).FirstOrDefault();
                // Any matching row sets SALUD_Vete_NombreEspecieDuplicado on the species.
                especie.HandleError(
                    expresion: query != null, Errors.SALUD_Vete_NombreEspecieDuplicado
                    );
            }
        }
        #endregion
        /// <summary>
        /// Applies the full patient validation set from GetValidationSet, with no field name.
        /// </summary>
        public static async Task  CheckearPacienteVeterinarioAsync(Merlin_vet_pacientes paciente, DapperContext context) {
            List<ValidationItem<Merlin_vet_pacientes>> vldSet = GetValidationSet();

            // validamos los datos del paciente
            await VldFuncs.ValidateObject(paciente, vldSet, context);
        }

        /// <summary>
        /// Same flow as the species save: validate, then insert when NumIdPacienteVeterinario is 0,
        /// or update otherwise, only if the patient is valid.
        /// </summary>
        public static async Task ValidarPacienteVeterinarioAsync(Merlin_vet_pacientes paciente, string fieldName, DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                List<ValidationItem<Merlin_vet_pacientes>> vldSet = GetValidationSet();
                // ValidateObject is awaited inside the using block because the callback writes
                // through dpCx.
                await VldFuncs.ValidateObject(paciente, vldSet, context, fieldName, async () => {
                    if (paciente.IsValid) {
                        if (paciente.NumIdPacienteVeterinario == 0) {
                            await dpCx.InsertAsync(paciente);
                        }
                        else {
                            await dpCx.UpdateAsync(paciente);
                        }
                    }
                });
            }
        }
    }
}
