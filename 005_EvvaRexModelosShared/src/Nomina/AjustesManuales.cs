namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum AjustesManuales
    {
        AsignarHoraDeSalidaDeTurnoComoSalidaReal=0,
        MoverEntradaASalidaYAsignarInicioDeTurnoComoEntrada=1,
        IgnorarRegistro=2,
        HacerRegistroIgualATurno=3,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        SustituiHoraDeEntrada = 4,
        SustituiHoraDeSalida = 5,
        RegistrarComoIgnorado = IgnorarRegistro,
        AplicarIntervaloDeTurnoRegistrado = HacerRegistroIgualATurno,
    }
}
