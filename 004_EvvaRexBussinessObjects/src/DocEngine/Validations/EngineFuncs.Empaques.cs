/*
 * Loads the cargo-sheet detail rows for one document and marks the result as an update, or, when
 * none exist, as a create. In the create case it returns a single new row that carries only the
 * document id.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
       

        public static partial class Empaques
        {
            private static async Task<InfoDetallePlanilla> GetDatosDocumento(string idDocumento, DapperContext context)
            {
                using var dpCx = context.Clone();
                var result = new InfoDetallePlanilla { CrudOperation = CrudOperation.Update };

                var Registros = await dpCx.Select<EvvaRex_DetallePlanillaCarga>().Where(x => x.StrIdDocumento == idDocumento).ToListAsync();
                // When there are no rows, a placeholder row is built with just StrIdDocumento set,
                // and the operation becomes Create. Callers therefore always receive at least one
                // row, and the CrudOperation tells them whether it is new.
                if (Registros.Count() == 0)
                {
                    Registros = new List<EvvaRex_DetallePlanillaCarga>()
                {
                    new EvvaRex_DetallePlanillaCarga
                    {
                        StrIdDocumento = idDocumento
                    }
                };
                    result.CrudOperation = CrudOperation.Create;
                }
                result.Registros = Registros;

                return result;
            }
        }
    }
}
