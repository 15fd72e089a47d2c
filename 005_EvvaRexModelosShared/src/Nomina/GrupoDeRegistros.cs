using System;
using System.Linq;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Group of worked-shift records with their access rules. Most members read
    /// RegistrosControlDeAccceso without a null check, so it must be assigned before they are used.
    /// </summary>
    public class GrupoDeRegistros:BaseModel
    {
        private decimal _IdGrupoDeRegistros;
        private AsyncObservableCollection<Merlin_Nm_TurnosTrabajados> _RegistrosControlDeAccceso;
        private AsyncObservableCollection<ReglaControlDeAcceso> _ReglasAplicables;


        public decimal IdGrupoDeRegistros { get => _IdGrupoDeRegistros; set => SetProperty(ref _IdGrupoDeRegistros, value); }
        public AsyncObservableCollection<Merlin_Nm_TurnosTrabajados> RegistrosControlDeAccceso { get => _RegistrosControlDeAccceso; set => SetProperty(ref _RegistrosControlDeAccceso, value); }
        public AsyncObservableCollection<ReglaControlDeAcceso> ReglasAplicables { get => _ReglasAplicables; set => SetProperty(ref _ReglasAplicables, value); }

        public Merlin_Nm_TurnosTrabajados First
        {
            // Includes ignored records, unlike Last.
            get => RegistrosControlDeAccceso.OrderBy(o => o.DatFechaIngreso).FirstOrDefault();
        }
        public Merlin_Nm_TurnosTrabajados Last
        {
            // Skips records marked IgnorarRegistro. This is null when every record is ignored,
            // which makes MinutosEsperados throw.
            get => RegistrosControlDeAccceso.Where(x => !x.IgnorarRegistro).OrderBy(o => o.DatFechaIngreso).LastOrDefault();
        }

        public bool HayRegistrosSinSalidaAjustada => RegistrosControlDeAccceso.Where(x => x.DatFechaSalida_Ajustada == null).Count() > 0;
        public bool HayRegistrosIncompletos => RegistrosControlDeAccceso.Where(x => x.FechaIngreso == null || x.FechaSalida == null).Count() > 0;

        public string RegistrosIncompletos => RegistrosControlDeAccceso.Where(x => x.FechaIngreso == null || x.FechaSalida == null).Select(s => s.NumIdTurnoTrabajado).ToList().NumberListToString(",");

        /// <summary>
        /// Calls .Value on every adjusted exit date, so it throws if HayRegistrosSinSalidaAjustada
        /// is true; check that first.
        /// </summary>
        public int MinutosTotalesTrabajadosAjustado => (this.RegistrosControlDeAccceso.Sum(s => s.DatFechaIngreso_Ajustada.MinutesBetweenDates( s.DatFechaSalida_Ajustada.Value)));

        public int MinutosEsperados
        {
            // Expected minutes come only from the shift assigned to the last non-ignored record,
            // not from the sum over the group.
            get => Last.IntIdTurnoAsignado == null ? 0 : Convert.ToInt32(Last.DatHoraInicialTurno.MinutesBetweenDates(Last.DatHoraFinalTurno));
            
        }

        public decimal? IdTercero
        {
            // Gives 0, not null, for an empty group, and reads NumIdContrato of the first record
            // in collection order, not ordered by date.
            get => RegistrosControlDeAccceso == null || RegistrosControlDeAccceso.Count() == 0 ? 0 : RegistrosControlDeAccceso.First().Merlin_Contratos.NumIdContrato;
        }

        /// <summary>
        /// The worker's other records in force for the group: those of the same week before the
        /// group's first entry, which the weekly limit counts (PrepararGrupoDeRegistros loads them).
        /// </summary>
        public System.Collections.Generic.List<Merlin_Nm_TurnosTrabajados> FiltrosVigenteAlRegistro { get; set; } = new System.Collections.Generic.List<Merlin_Nm_TurnosTrabajados>();

        /// <summary>
        /// The record that closes the worker's ordinary day: the last one not ignored.
        /// </summary>
        public Merlin_Nm_TurnosTrabajados JornadaOrdinaria => Last;

        /// <summary>Holidays between the group's first and last entry.</summary>
        public System.Collections.Generic.List<DateTime> Festivos { get; set; } = new System.Collections.Generic.List<DateTime>();

        /// <summary>Ordinary minutes of a day and of a week for the worker (from the base hours of a month).</summary>
        public int MinutosMaximosDia { get; set; }
        public int MinutosMaximosSemana { get; set; }

    }

}
