/*
 * Preset date ranges numbered implicitly from 0 in the order written, so Hoy is 0 and Todas is 17.
 * Inserting a member shifts every later value and changes the meaning of any number already
 * stored.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum RangosPredeterminadosFechas
    {
        Hoy,
        Ayer,
        ElDiaProximo,
        EstaSemana,
        LaSemanaPasada,
        LaProximaSemana,
        EsteMes,
        ElMesPasado,
        ElMesProximo,
        EsteAnio,
        ElAnioPasado,
        LosUltimos15Dias,
        LosUltimos30Dias,
        LosUltimos60Dias,
        LosUltimos90Dias,
        LosUltimos180Dias,
        LosUltimos360Dias,
        Todas,
    }
}
