/*
 * Numbers the treasury modes: the first five are fixed at 1 to 5, and the unset members count on
 * from there, so TransaccionesDeTesoreria is 6 and CobrosPuntoPago is 15.
 */
namespace EvvaRex.Modelos.Shared.Tesoreria
{
    public enum ModosTesoreriaEnum
    { 
        Causados = 1,
        OtrosIngresos = 2,
        OtrosEgresos = 3,
        AnticiposCxC = 4,
        AnticiposCxP = 5,
        // members the document engine (EngineFuncs) uses
        TransaccionesDeTesoreria,
        RecaudoSaldar,
        RecaudoAplicar,
        PagoSaldar,
        PagoAplicar,
        PagosPuntoPago,
        IngresosPuntoPago,
        EgresosPuntoPago,
        CruceCuentas,
        CobrosPuntoPago,
        /// <summary>
        /// AC and AP are aliases sharing the values 4 and 5, so ToString on those values may give
        /// either name.
        /// </summary>
        AC = AnticiposCxC,
        AP = AnticiposCxP,
    }
}
