/*
 * Three status values; Ninguno, Correcto and Advertencia alias them, so Ninguno equals IsNotValid
 * (0).
 */
namespace EvvaRex.Modelos.Shared.Base
{
    public enum IndicadorEstado
    {
        IsNotValid,
        IsValid,
        IsWarning,
        Ninguno = IsNotValid,
        Correcto = IsValid,
        Advertencia = IsWarning,
    }
}
