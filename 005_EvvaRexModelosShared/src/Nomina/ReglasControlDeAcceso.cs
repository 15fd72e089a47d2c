/*
 * Access-control rules, implicitly Ninguno 0 to ConsiderarTrabajoFestivoComoExtraSiNoHayDescanso
 * 13. Since each value comes from position, adding a rule anywhere but at the end renumbers the
 * rules after it.
 */
namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum ReglasControlDeAcceso
    {
        Ninguno,
        AjustarHoraEntradaAInicioDeTurno,
        AjustarHoraEntradaaRealSiNoSeHaAjustado,
        AjustarHoraSalidaARealSiNoSeHaAjustado,
        RedondearTiempoTrabajadoAEsperado,
        RedondearFraccionDeTiempoTrabajado,
        RegistrarLlegadaTarde,
        RegistrarTiempoFaltante,
        RegistrarTiempoExtra,
        CompenzarLlegadaTardeConSalida,
        AplicarReglasManuales,
        AjustarTurnoaLaFraccionIndicada,
        ConsiderarTrabajoFestivoComoExtra,
        ConsiderarTrabajoFestivoComoExtraSiNoHayDescanso


    }
}
