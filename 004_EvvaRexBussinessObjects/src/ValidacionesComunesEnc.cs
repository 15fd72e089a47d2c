/*
 * Validates a billing document header by passing it and the database context straight to
 * ValidacionesComunes.ValidarComunesEncabezado and returning that result.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public static class ValidacionesComunesEnc
    {

        public static async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc enc, EvvaRexEntities dbContext)
        {
            return await ValidacionesComunes.ValidarComunesEncabezado(enc, dbContext);

        }

    }
}
