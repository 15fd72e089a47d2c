/*
 * Rejects a breed whose name is already used by another breed of the same species, and reports a
 * duplicate-name error on that breed when one is found.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Linq;
using System.Threading.Tasks;
using static Dapper.SqlMapper;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Salud;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        public static async Task ActualizarDatosBasicosRaza(Merlin_vet_Especies especie, Merlin_vet_Razas raza, DapperContext context) 
        {
            using var cx = context.Clone();

            // Leaves out the breed's own id, so saving a breed again under its current name does
            // not count as a duplicate.
            var razaCoin = await cx.Select<Merlin_vet_Razas>().Where(x => 
                    x.IdEspecie == raza.IdEspecie &&
                    x.NombreRaza == raza.NombreRaza &&
                    x.IdRaza != raza.IdRaza
            ).FirstOrDefaultAsync();

            raza.HandleError(razaCoin != null, Modelos.Shared.Base.Errors.SALUD_Vete_NombreRazaDuplicado);
        }
    }
}
