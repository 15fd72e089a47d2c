/*
 * Hour bands 0 to 7: day and night, each as ordinary, on holidays, overtime, and overtime on
 * holidays. The aliases below add no values, so every name still resolves to one of these eight
 * numbers.
 */
namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum TipoHorario
    {
        Diurno=0,
        Nocturno=1,
        DiurnoFestivo=2,
        NocturnoFestivo=3,
        ExtraDiurno=4,
        ExtraNocturno=5,
        ExtraDiurnoFestivo=6,
        ExtraNocturnoFestivo=7,
        // Names the payroll files give the same bands (ordinary/surcharge/overtime, day/night,
        // holiday): HRD/HRN ordinary hours, HED/HEN overtime, the Dominical* ones on holidays.
        Normal = Diurno,
        Diurna = Diurno,
        HRD = Diurno,
        Nocturna = Nocturno,
        HorarioNocturno = Nocturno,
        HRN = Nocturno,
        FestivoDiurno = DiurnoFestivo,
        DominicalHRDF = DiurnoFestivo,
        FestivoNocturno = NocturnoFestivo,
        DominicalHRNF = NocturnoFestivo,
        ExtraDiurna = ExtraDiurno,
        HED = ExtraDiurno,
        ExtraNocturna = ExtraNocturno,
        HEN = ExtraNocturno,
        ExtraOrdinariaNocturna = ExtraNocturno,
        DominicalHEF = ExtraDiurnoFestivo,
        DominicalFestivoOrdinaria = ExtraDiurnoFestivo,
        DominicalHEN = ExtraNocturnoFestivo,
        DominicalFestivoNocturna = ExtraNocturnoFestivo,
        /// <summary>
        /// NocturnaEextra names the alias ExtraNocturna rather than a base member, which C# allows,
        /// so it still resolves to ExtraNocturno (5).
        /// </summary>
        NocturnaEextra = ExtraNocturna,
    }
}
