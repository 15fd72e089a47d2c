/*
 * Loads stored templates from the database. GetPlantilla builds one template with its sections,
 * the header objects of each section and the sub-headers of each header, all from four result sets
 * of one query batch. GetPlantillasAsync returns the flat list of templates.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Data.SqlClient;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Printing;

namespace EvvaRex.BussinessObjects.Salud.Plantillas.Funcs
{
    public static class Plantilla
    {
        public static async Task<Modelos.Shared.Transaccional.Merlin_Plantillas?> GetPlantilla(int idPlantilla, bool makeItValidable, EvvaRex.Tools.Dapper.DapperContext context)
        {
            Modelos.Shared.Transaccional.Merlin_Plantillas? plantilla = new Modelos.Shared.Transaccional.Merlin_Plantillas();
            using (var dpCx = Cx.Clone(context))
            {
                // The reads below must take the four result sets in this same order.
                var reader = await dpCx.QueryMultipleAsync(@"select * from Merlin_Plantillas where NumIdPlantilla = @NumIdPlantilla 
select * from Merlin_Plantillas_Secciones where NumIdPlantilla = @NumIdPlantilla 
select * from Merlin_PlantillasEncabezado where NumIdPlantilla = @NumIdPlantilla 
select * from Merlin_PlantillasSubEncabezado where NumIdPlantilla = @NumIdPlantilla 
", new { NumIdPlantilla = idPlantilla });

                // ReadSingleAsync throws unless exactly one template row comes back, so an unknown
                // idPlantilla ends in an exception, not null.
                plantilla = await reader.ReadSingleAsync<Modelos.Shared.Transaccional.Merlin_Plantillas>();

                if (makeItValidable)
                {

                }
                plantilla.Secciones = new AsyncObservableCollection<Modelos.Shared.Transaccional.Merlin_Plantillas_Secciones>(await reader.ReadAsync<Modelos.Shared.Transaccional.Merlin_Plantillas_Secciones>());

                var encabezados = await reader.ReadAsync<Modelos.Shared.Transaccional.Merlin_PlantillasEncabezado>();

                var subEncabezados = await reader.ReadAsync<Modelos.Shared.Transaccional.Merlin_PlantillasSubEncabezado>();


                foreach (var seccion in plantilla.Secciones)
                {
                    // Headers attach to sections by IntIdSeccion, so a header whose section id
                    // matches no loaded section is dropped.
                    seccion.Objetos = new AsyncObservableCollection<Merlin_PlantillasEncabezado>(encabezados.Where(x => x.IntIdSeccion == seccion.IntIdSeccion));

                    foreach (var objeto in seccion.Objetos)
                    {
                        // Sub-headers attach to their header by NumIdEncPlantilla.
                        objeto.Merlin_PlantillasSubEncabezado = new AsyncObservableCollection<Merlin_PlantillasSubEncabezado>(subEncabezados.Where(x=> x.NumIdEncPlantilla == objeto.NumIdEncPlantilla));
                    }
                }

                return plantilla;
            }
        }

        public static async Task<List<Merlin_Plantillas>> GetPlantillasAsync(DapperContext dpCx)
        {
            // Reads every template row, with no filter, on the given context itself.
            return await dpCx.Select<Merlin_Plantillas>().ToListAsync();
        }

    }
}
