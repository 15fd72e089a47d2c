using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static class SettingsRepository
    {

        /// <summary>
        /// Obtiene parámetros de configuración de un módulo
        /// Busca el módulo en la tabla Merlin_Módulos
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public static async Task<Merlin_Modulos> GetModuleSettingsAsync(Modules module)
        {
            using (EvvaRexEntities cx = Credentials.Db)
            {
                // The enum's numeric value must match IntIdModulo. Returns null if no module
                // matches.
                Merlin_Modulos mod = await cx.Merlin_Modulos.Where(x => x.IntIdModulo == (int)module).FirstOrDefaultAsync();
                return mod;
            }
        }

        /// <summary>
        /// Obtiene el módulo asociado al documento de facturación indicado
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <returns></returns>
        public static async Task<Merlin_Modulos> GetModuleSettingsByDocAsync(string IdDocumento)
        {
            using (EvvaRexEntities cx = Credentials.Db)
            {
                // Returns null if there is no document with that Id. If several headers share the
                // Id, only the first one's module is returned.
                Merlin_Modulos mod = await cx.Merlin_MovimientoDocumentosFacturacion_Enc
                    .Where(x => x.StrIdDocumento == IdDocumento)
                    .Select(s => s.Merlin_Modulos).FirstOrDefaultAsync();
                return mod;
            }
        }
    }
}
