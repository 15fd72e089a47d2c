using Dapper;
using EvvaRex.Modelos.Salud.ERPs.FacturacionPlus;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using static Dapper.SqlMapper;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Strings;
using EvvaRex.Modelos.Shared.Salud;
using EvvaRex.Modelos.Salud.CostosSalud;
using EvvaRex.Tools.Fechas;
using EvvaRex.BussinessObjects.Engine.Core;
using EvvaRex.Modelos.Salud.Servicios.Exportaciones;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        public static async Task ActualizarDatosBasicosRaza(Merlin_vet_Especies especie, Merlin_vet_Razas raza, DapperContext context) 
        {
            using var cx = context.Clone();

            var razaCoin = await cx.Select<Merlin_vet_Razas>().Where(x => 
                    x.IdEspecie == raza.IdEspecie &&
                    x.NombreRaza == raza.NombreRaza &&
                    x.IdRaza != raza.IdRaza
            ).FirstOrDefaultAsync();

            raza.HandleError(razaCoin != null, Modelos.Shared.Base.Errors.SALUD_Vete_NombreRazaDuplicado);
        }
    }
}
