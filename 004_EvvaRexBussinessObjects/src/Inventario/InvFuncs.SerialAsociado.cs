/*
 * Checks whether a serial code is already attached to an item under a different serial id, reading
 * through a cloned Dapper context without taking locks. When such a row exists, it is returned
 * with MovimientoRelacionadoCount filled in from the serial-movement table. Otherwise null comes
 * back and no count query runs.
 */
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Inventario
{
    public static partial class InvFuncs
    {
        public static async Task<Merlin_ConceptosFacturacion_Seriales> ValidarSerialYaAsociadoAItem(decimal idItem, decimal idSerial, string codigoSerial, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {

                var SerialYaRelacionadoConItem = await dpCx.Select<Merlin_ConceptosFacturacion_Seriales>()
                    .WithNoLock()
                    .Where<Merlin_ConceptosFacturacion_Seriales>(x => x.StrSerial == codigoSerial && x.NumIdConcepto == idItem && x.NumIdSerial != idSerial)
                    .FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Seriales>();
                if (SerialYaRelacionadoConItem != null)
                {

                    // The count uses the idSerial passed in, not the id of the row just found, so
                    // it reports movements of the caller's serial.
                    SerialYaRelacionadoConItem.MovimientoRelacionadoCount = await dpCx
                        .SelectCount<Merlin_Movimientos_Seriales>()
                        .Where<Merlin_Movimientos_Seriales>(x => x.NumIdSerial == idSerial)
                        .FirstOrDefaultAsync<int>();
                }
                return SerialYaRelacionadoConItem;

            }

        }
    }
}
