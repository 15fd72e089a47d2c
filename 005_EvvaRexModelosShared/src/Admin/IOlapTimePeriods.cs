/*
 * A date broken down into integer year, semester, quarter, bimester and month, plus the weekday as
 * text.
 */
namespace EvvaRex.Modelos.Shared.Admin
{
    public interface IOlapTimePeriods
    {
        int Year { get; set; }
        int Semestre { get; set; }
        int Trimestre { get; set; }
        int Bimestre { get; set; }
        int Mes { get; set; }
        string DiaSemana { get; set; }
    }
}
