/*
 * Preset date ranges numbered 0 to 17 in declaration order. They run from single days through
 * weeks, months, years and trailing day counts, ending with Todas.
 */
namespace EvvaRex.Common.Enums
{
    public enum RangosPredeterminadosFechas
    {
        Hoy=0,
        Ayer=1,
        ElDiaProximo=2,
        EstaSemana=3,
        LaSemanaPasada=4,
        LaProximaSemana=5,
        EsteMes=6,
        ElMesPasado=7,
        ElMesProximo=8,
        EsteAnio=9,
        ElAnioPasado=10,
        LosUltimos15Dias=11,
        LosUltimos30Dias=12,
        LosUltimos60Dias=13,
        LosUltimos90Dias=14,
        LosUltimos180Dias=15,
        LosUltimos360Dias=16,
        Todas=17
    }
}
