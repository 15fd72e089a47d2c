/*
 * Manages per-day rows that carry an open or closed flag. Any date is normalized to the start of
 * its day before lookup. Reading a day that has no row creates and saves an open row, so GetById
 * can write to the database. The open and close methods load or create the day through the same
 * context, set the flag and save it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Modelos.DataRepository
{
    public static class FechasRepository
    {
        /// <summary>
        /// Opens and disposes its own context and delegates to the context overload.
        /// </summary>
        public static Merlin_parametrosempresa_Fechas GetById(DateTime fecha)
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                return GetById(fecha, context);
            }
        }
        public static Merlin_parametrosempresa_Fechas GetById(DateTime fecha, EvvaRexEntities context)
        {
            // Normalizing first means that, for example, 10:45 and 23:59 on the same day resolve
            // to the same row.
            DateTime inicioDia = FechasHelper.IncioDelDia(fecha);

            Merlin_parametrosempresa_Fechas merlin_Parametrosempresa_Fechas = context.Merlin_parametrosempresa_Fechas.
                                                                                    Where(x=>x.DatFecha == inicioDia).
                                                                                    FirstOrDefault();
            if(merlin_Parametrosempresa_Fechas == null)
            {
                // A missing day is created open, with no closing date and no closing user, and
                // saved right away.
                Merlin_parametrosempresa_Fechas nuevaFecha = new Merlin_parametrosempresa_Fechas
                {
                    BitCerrado = false,
                    DatFecha = inicioDia,
                    DatFechaCierre = null,
                    StrUsuarioCierra = null,
                };
                context.SaveEntity(nuevaFecha);
                merlin_Parametrosempresa_Fechas = nuevaFecha;
            }

            return merlin_Parametrosempresa_Fechas;
        }

        /// <summary>
        /// Abre una fecha de mov de documento contable
        /// </summary>
        public static async Task<bool> AbrirFechaAsync(DateTime fecha)
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                Merlin_parametrosempresa_Fechas fecha2 = GetById(fecha, context);

                fecha2.BitCerrado = false;
                // Forcing the column into the update means it is written even when the flag
                // already held this value and no change would otherwise be detected.
                context.Entry(fecha2).Property(p => p.BitCerrado).IsModified = true;

                await context.SaveChangesAsync();

                // Returns the in-memory flag, which is always false here. A failed save raises an
                // exception rather than returning true.
                return fecha2.BitCerrado;
            }
        }
        /// <summary>
        /// Cierra una fecha de mov de documento contable
        /// </summary>
        public static async Task<bool> CerrarFechaAsync(DateTime fecha)
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                Merlin_parametrosempresa_Fechas fecha2 = GetById(fecha, context);

                fecha2.BitCerrado = true;
                context.Entry(fecha2).Property(p => p.BitCerrado).IsModified = true;

                await context.SaveChangesAsync();

                // Returns the in-memory flag, which is always true here.
                return fecha2.BitCerrado;
            }
        }

        
    }
}
