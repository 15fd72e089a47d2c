using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// The third party's default shifts: one row a day of the shift template its contract names
        /// (IntIdPlantillaTurnoAsociada), with the times of the template's shift. Empty when the third party
        /// has no template.
        /// </summary>
        public static async Task<List<Merlin_Terceros_TurnosxTercero>> GetTurnosDefectoopenDaysAsync(decimal idTercero, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var idPlantilla = await dpCx.Select<Merlin_Contratos>(s => s.IntIdPlantillaTurnoAsociada).Where(x => x.NumIdContrato == idTercero).FirstOrDefaultAsync<int>();
            var plantilla = await dpCx.Select<Merlin_nm_PlantillasTurnos>().Where(x => x.IntIdPlantilla == idPlantilla).ToListAsync();
            var turnos = new List<Merlin_Terceros_TurnosxTercero>();
            foreach (var dia in plantilla.OrderBy(p => p.IntIdPlantillaTurno))
            {
                var turno = dia.IntIdTurno == null ? null : await CacheInfo.Cache.GetAsync<Merlin_NM_Turnos>(dia.IntIdTurno, dpCx);
                turnos.Add(new Merlin_Terceros_TurnosxTercero
                {
                    IntIdTerceroTurno = dia.IntIdPlantillaTurno,
                    NumIdTercero = idTercero,
                    IntIdTurno = dia.IntIdTurno,
                    Merlin_NM_Turnos = turno,
                    DtfHoraInicial = turno?.DatHoraInicial ?? default,
                    DtfHoraFinal = turno == null ? default : turno.DatHoraFinal.AddDays(turno.DiasPosterioresParaHoraFinal)
                });
            }
            return turnos;
        }

        /// <summary>
        /// The shift the third party starts its cycle with by default: the first day of its template, or null.
        /// </summary>
        public static async Task<Merlin_Terceros_TurnosxTercero> GetTurnoDefectoTerceroAsync(decimal idTercero, DapperContext context)
            => (await GetTurnosDefectoopenDaysAsync(idTercero, context)).FirstOrDefault(t => t.IntIdTurno != null);

        /// <summary>
        /// Fills the day next to a run of days without a shift (cantidad days from antes): the day after the
        /// run (siguiente) copies the shift before it, the day before the run copies the shift after it. The copy
        /// keeps the shift's times moved to its own day and records the day it comes from.
        /// </summary>
        private static void ReplicateBreak(bool siguiente, DapperContext context, List<Merlin_Terceros_TurnosxTercero> turnos,
            List<Merlin_Terceros_TurnosxTercero> breakList, uint cantidad, uint antes, List<IntervalDayBreak> intervalos, int diasCiclo)
        {
            var dia = siguiente ? (int)(antes + cantidad) : (int)antes - 1;
            if (dia < 1 || dia > diasCiclo || turnos.Any(t => t.IntIdTerceroTurno == dia))
                return;

            var origen = (siguiente
                    ? turnos.Where(t => t.IntIdTerceroTurno < dia && t.IntIdTurno != null).OrderByDescending(t => t.IntIdTerceroTurno)
                    : turnos.Where(t => t.IntIdTerceroTurno > dia && t.IntIdTurno != null).OrderBy(t => t.IntIdTerceroTurno)).FirstOrDefault()
                ?? breakList.FirstOrDefault();
            if (origen == null)
                return;

            var replica = new Merlin_Terceros_TurnosxTercero
            {
                NumIdTercero = origen.NumIdTercero,
                IntIdTerceroTurno = dia,
                IntIdTurno = origen.IntIdTurno,
                Merlin_NM_Turnos = origen.Merlin_NM_Turnos,
                DtfHoraInicial = origen.DtfHoraInicial,
                DtfHoraFinal = origen.DtfHoraFinal,
                SubIntDia = origen.IntIdTerceroTurno,
                NumReloj = turnos.GetNumReloj(origen.NumIdTercero, context)
            };
            replica.AddDays(dia - origen.IntIdTerceroTurno);
            turnos.Add(replica);
        }
    }
}
