using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        // A document is electronic when the kind of its authorization (resolution) is marked
        // DocumentoElectronico; a document without an authorization is not.
        private const string SqlResolucionElectronica = @"
                select tr.DocumentoElectronico
                    from Merlin_TiposDocumentos_Resoluciones as r with(nolock)
                        inner join Merlin_TiposDocumentos_TiposDeResoluciones as tr with(nolock) on r.TipoResolucion = tr.Id
                    where r.IntIdResolucion = ";

        /// <summary>
        /// Indica si el documento guardado se emite con una resolución electrónica
        /// </summary>
        public static async Task<bool> EsDocElectronicoAsync(this string idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = SqlResolucionElectronica + "(select IntIdResolucion from Merlin_MovimientoDocumentosFacturacion_Enc with(nolock) where StrIdDocumento = @idDocumento)";
                return (await dpCx.QueryAsync<bool>(cmd, new { idDocumento })).FirstOrDefault();
            }
        }

        /// <summary>
        /// Indica si el documento en edición usa una resolución electrónica
        /// </summary>
        public static async Task<bool> EsDocElectronicoAsync(this EngineDocument doc)
        {
            if (doc.Header.IntIdResolucion == null) return false;
            using (var dpCx = Cx.CloneOrDefault(doc.Context))
            {
                return (await dpCx.QueryAsync<bool>(SqlResolucionElectronica + "@idResolucion", new { idResolucion = doc.Header.IntIdResolucion })).FirstOrDefault();
            }
        }
    }
}
