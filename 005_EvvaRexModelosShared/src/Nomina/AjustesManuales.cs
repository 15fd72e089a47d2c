namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum AjustesManuales
    {
        AsignarHoraDeSalidaDeTurnoComoSalidaReal=0,
        MoverEntradaASalidaYAsignarInicioDeTurnoComoEntrada=1,
        IgnorarRegistro=2,
        HacerRegistroIgualATurno=3
    }
}
