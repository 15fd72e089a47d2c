/*
 * Lists the headers in one module whose document id equals
 * ParametrosEmpresa.OtrosParametros.DummieDocId, each projected into a DummieInfo that also
 * carries the contract's user name and the module description.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {
        public static async Task<List<DummieInfo>> GetDummieInfo(Modules module)
        {
            // The await sits inside the using, so the context is disposed only after the query
            // finishes.
            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                var IdDocDummie = ParametrosEmpresa.OtrosParametros.DummieDocId;
                // The projection runs in SQL, with the related values joined. No match yields an
                // empty list.
                return await db.Merlin_MovimientoDocumentosFacturacion_Enc
                    .Where(x => x.IntIdModulo == (int)module && x.IntIdDocumento == IdDocDummie)
                    .Select(s => new DummieInfo {
                        StrIdDocumento = s.StrIdDocumento,
                        DatFechaDocumento = s.DatFechaDocumento,
                        StrNombreUsuario = s.Merlin_Contratos.StrNombreUsuario,
                        StrUsuarioGenera = s.StrUsuarioGenera,
                        DatFechaGenera = s.DatFechaGenera,
                        NombreModulo = s.Merlin_Modulos.StrDescripcion
                    }).ToListAsync();
            }
        }
    }
}
