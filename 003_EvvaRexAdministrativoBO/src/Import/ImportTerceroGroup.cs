/*
 * Numbers the sections of a third-party record import from 0 to 8, and adds alias names that share
 * those values.
 */
namespace EvvaRex.Administrativo.BO.Import
{
    public enum ImportTerceroGroup
    {
        DatosDelTercero = 0,
        ClasificacionDelTercero = 1,
        Contacto = 2,
        SaldosInicialesMov = 3,
        SaldosInicialesDoc = 4,
        DatosDelContrato = 5,
        DatosDelCliente = 6,
        DatosDelProveedor = 7,
        DatosDelPaciente = 8,
        // the names the third-party import (ImportConfigTercero) gives these sections
        ContactoTercero = Contacto,
        /// <summary>
        /// Aliases hold the same values as the originals, so converting 5 back to a name may yield
        /// either DatosDelContrato or DatosContrato.
        /// </summary>
        DatosContrato = DatosDelContrato,
        DatosCliente = DatosDelCliente,
        DatosProveedor = DatosDelProveedor
    }
}
