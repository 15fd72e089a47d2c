/*
 * Roles a third party can hold, numbered 0 to 24 with no gaps; RolNoDefinido is 0, so an unset
 * field reads as undefined.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum RolDelTercero
    {
        RolNoDefinido=0,
        Conductor=1,
        Agencia=2,
        Aerolinea=3,
        PuertoDeEmbarque=4,
        Vendedor=5,
        Empleado=6,
        Paciente=7,
        Aseguradora=8,
        Cliente=9,
        Proveedor=10,
        TerceroSistema=11,
        Todos=12,
        Ancla=13,
        Aprobador=14,
        Asociado=15,
        Coordinador=16,
        Auditor=17,
        Doctote=18,
        Acreedor = 19,
        Empresa = 20,
        RolParticular = 21,
        Tercero = 22,
        Ambas = 23,
        C = 24,
        /// <summary>
        /// AsNONE and Ninguno are further names for 0; ToString on 0 may return any of the three.
        /// </summary>
        AsNONE = RolNoDefinido,
        Ninguno = RolNoDefinido,
    }
}
