using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        // Un documento es "dummie" (borrador sin confirmar) cuando su tipo de documento es el que el
        // parametro de empresa StrDummieDoc indica; sin ese parametro ningun documento lo es.
        const string DummieTipoDocSql =
            "SELECT CASE WHEN E.IntIdDocumento = CAST(dbo.gep('StrDummieDoc') AS int) THEN 1 ELSE 0 END " +
            "FROM Merlin_MovimientoDocumentosFacturacion_Enc AS E WITH (NOLOCK) WHERE E.StrIdDocumento = @StrIdDocumento";

        /// <summary>
        /// Indica si el documento es un borrador (tipo de documento dummie) pendiente de confirmar.
        /// </summary>
        public static Task<bool> DocEsDummieAsync(this EngineDocument doc)
            => DocEsDummieByDocObjectAsync(doc.Header, doc.Context);

        /// <summary>
        /// Igual que DocEsDummieAsync, con el tipo de documento del encabezado ya cargado.
        /// </summary>
        public static async Task<bool> DocEsDummieByDocObjectAsync(Merlin_MovimientoDocumentosFacturacion_Enc header, DapperContext context)
        {
            if (header == null) return false;
            int idDummie = await Cache.GetParmAsync<int>("StrDummieDoc", context);
            return idDummie != 0 && header.IntIdDocumento == idDummie;
        }

        /// <summary>
        /// Indica si el documento guardado con esa clave es un borrador; un id nulo o inexistente no lo es.
        /// </summary>
        public static async Task<bool> DocEsDummieByIdAsync(string idDocumento, DapperContext context)
        {
            if (idDocumento == null) return false;
            using (var dpCx = Cx.CloneOrDefault(context))
                return (await dpCx.QueryAsync<int>(DummieTipoDocSql, new { StrIdDocumento = idDocumento })).FirstOrDefault() == 1;
        }

        /// <summary>
        /// Igual que DocEsDummieByIdAsync, de forma sincrónica.
        /// </summary>
        public static bool DocEsDummieById(string idDocumento, DapperContext context)
        {
            if (idDocumento == null) return false;
            using (var dpCx = Cx.CloneOrDefault(context))
                return dpCx.Query<int>(DummieTipoDocSql, new { StrIdDocumento = idDocumento }).FirstOrDefault() == 1;
        }

        /// <summary>
        /// Carga en HeaderAuxPedidos el encabezado auxiliar de pedidos del documento (fechas de
        /// entrega, evento, alquiler); si aun no esta guardado se deja uno nuevo con la clave del documento.
        /// </summary>
        public static async Task EncabezadoAuxiliarPedido(this EngineDocument doc)
        {
            string idDocumento = doc.Header?.StrIdDocumento;
            Merlin_MovimientoDocumentos_Pedidos_Enc aux = null;
            if (idDocumento != null)
                using (var dpCx = Cx.CloneOrDefault(doc.Context))
                    aux = await dpCx.Select<Merlin_MovimientoDocumentos_Pedidos_Enc>()
                        .Where(x => x.StrIdDocumento == idDocumento).FirstOrDefaultAsync();
            doc.HeaderAuxPedidos = aux ?? new Merlin_MovimientoDocumentos_Pedidos_Enc { StrIdDocumento = idDocumento };
        }
    }
}
