/*
 * Loads one appointment header with its child collections, and checks species and breed names for
 * duplicates. Each method opens its own context through Cx.Clone on the optional context passed
 * in, and disposes it on return. The appointment loader queries the header, then its details and
 * worksheet rows, then each detail's diagnoses and files. That makes three queries plus two per
 * detail: three details cost nine queries. The validations return nothing and report a duplicate
 * through HandleError on the entity.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        #region MERLIN_CITAS_ENCABEZADO
        public static async Task<Merlin_Citas_Encabezado> Salud_ConsultarCita(decimal idCita, DapperContext context = null)
        {
            using DapperContext _context = EvvaRex.Tools.Dapper.Cx.Clone(context);

            Merlin_Citas_Encabezado item = await _context.Select<Merlin_Citas_Encabezado>().Where(x => x.NumIdCita == idCita).FirstOrDefaultAsync();
            // When no header matches, the method returns null before running any child query.
            if (item == null)
                return null;

            item.Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>(await _context.Select<Merlin_Citas_Detalle>().Where(x => x.NumIdEncCita == idCita).ToListAsync());
            item.Merlin_Citas_HojaDeTrabajo = new ObservableCollection<Merlin_Citas_HojaDeTrabajo>(await _context.Select<Merlin_Citas_HojaDeTrabajo>().Where(x => x.NumIdCita == idCita).ToListAsync());
            foreach (Merlin_Citas_Detalle detalle in item.Merlin_Citas_Detalle)
            {
                // Rows must match both the appointment id and this detail's id before they are
                // attached to the detail.
                detalle.Merlin_Citas_Detalle_Diagnostico = new ObservableCollection<Merlin_Citas_Detalle_Diagnostico>(await _context.Select<Merlin_Citas_Detalle_Diagnostico>().Where(x => x.NumIdEncCita == idCita && x.NumIdDetCita == detalle.NumIdDetCita).ToListAsync());
                detalle.Merlin_Citas_Detalle_Archivos = new ObservableCollection<Merlin_Citas_Detalle_Archivos>(await _context.Select<Merlin_Citas_Detalle_Archivos>().Where(x => x.NumIdEncCita == idCita && x.NumIdDetCita == detalle.NumIdDetCita).ToListAsync());
            }

            return item;
        }

        //Especies

        public static async Task Salud_ValidacionEspecie(Merlin_vet_Especies especie, DapperContext context = null)
        {
            using DapperContext _context = EvvaRex.Tools.Dapper.Cx.Clone(context);


            // Another species with the same name counts as a duplicate only if its id differs, so
            // re-validating a saved species with an unchanged name passes.
            Merlin_vet_Especies Duplicado = await _context.Select< Merlin_vet_Especies>().Where(x => x.NombreEspecie == especie.NombreEspecie && x.IdEspecie != especie.IdEspecie).FirstOrDefaultAsync();
            
            especie.HandleError(Duplicado != null, Errors.SALUD_Vete_NombreEspecieDuplicado);
            
        }
        #endregion

        #region Razas
        public static async Task Salud_ValidacionRaza(Merlin_vet_Razas raza, DapperContext context = null)
        {
            using DapperContext _context = EvvaRex.Tools.Dapper.Cx.Clone(context);


            // The same id exclusion applies here, and names are checked across all breeds, with no
            // filter by species.
            Merlin_vet_Razas? Duplicado = await _context.Select<Merlin_vet_Razas>().Where(x => x.NombreRaza == raza.NombreRaza && x.IdRaza != raza.IdRaza).FirstOrDefaultAsync();

            raza.HandleError(Duplicado != null, Errors.SALUD_Vete_NombreRazaDuplicado);
        }
        #endregion
    }
}
