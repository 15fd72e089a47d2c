namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Method an access-control rule runs (IdMetododEjecutar of EvvaRex_NM_ReglasControlDeAcceso).
    /// </summary>
    public enum EJECUTARREGLACONTROLACCESO
    {
        Aplicable = 1,
        Horarios = 2,
        Verificacion = 3,
        CildeSegunTurno = 4,
        Agrupar = 5,
        Festivo = 6,
        MaxHorasDiarioSemana = 7,
        MaxHorasDiario = 8,
        MaximoHorasSemanales = 9,
    }
}
