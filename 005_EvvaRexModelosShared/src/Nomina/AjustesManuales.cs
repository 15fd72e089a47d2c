/*
 * Manual corrections to a clock record, 0 to 5; RegistrarComoIgnorado and
 * AplicarIntervaloDeTurnoRegistrado repeat 2 and 3.
 */
namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum AjustesManuales
    {
        AsignarHoraDeSalidaDeTurnoComoSalidaReal=0,
        MoverEntradaASalidaYAsignarInicioDeTurnoComoEntrada=1,
        IgnorarRegistro=2,
        HacerRegistroIgualATurno=3,
        SustituiHoraDeEntrada = 4,
        SustituiHoraDeSalida = 5,
        RegistrarComoIgnorado = IgnorarRegistro,
        AplicarIntervaloDeTurnoRegistrado = HacerRegistroIgualATurno,
    }
}
