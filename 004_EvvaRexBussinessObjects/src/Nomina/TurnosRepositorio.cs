using Dapper;
using EvvaRex.Modelos.Shared.Nomina;
using Microsoft.Data.SqlClient;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    /// <summary>
    /// Reads the payroll shifts (Merlin_NM_Turnos) on an open connection.
    /// </summary>
    public class TurnosRepositorio
    {
        private readonly SqlConnection connection;

        public TurnosRepositorio(SqlConnection connection) => this.connection = connection;

        /// <summary>
        /// A shift and how its hours count: Nocturno when it starts inside the night band of the payroll
        /// parameters NomHoraInicioHorarioNocturno/NomHoraFinHorarioNocturno. A shift names no date, so its
        /// TipoDia stays empty. Null when no shift has the id.
        /// </summary>
        public async Task<TurnoInfo> GetTurnoById(int idTurno)
        {
            var turno = await connection.QueryFirstOrDefaultAsync<TurnoInfo>(
                "select IntIdTurno, DatHoraInicial, DatHoraFinal, " +
                "       cast(dbo.gep('NomHoraInicioHorarioNocturno') as datetime) as InicioNocturno, " +
                "       cast(dbo.gep('NomHoraFinHorarioNocturno') as datetime) as FinNocturno " +
                "  from Merlin_NM_Turnos where IntIdTurno = @idTurno", new { idTurno });
            if (turno is not null)
            {
                var inicio = turno.DatHoraInicial.TimeOfDay;
                var (desde, hasta) = (turno.InicioNocturno.TimeOfDay, turno.FinNocturno.TimeOfDay);
                turno.Nocturno = desde <= hasta ? inicio >= desde && inicio < hasta : inicio >= desde || inicio < hasta;
            }
            return turno;
        }

        public class TurnoInfo
        {
            public int IntIdTurno { get; set; }
            public DateTime DatHoraInicial { get; set; }
            public DateTime DatHoraFinal { get; set; }
            public DateTime InicioNocturno { get; set; }
            public DateTime FinNocturno { get; set; }
            public bool Nocturno { get; set; }
            public TipoDia? TipoDia { get; set; }
        }
    }
}
