using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// A document can be sent to the DIAN when it is electronic, or a note of an electronic document,
        /// and the send queue does not hold it as sent yet.
        /// </summary>
        public static async Task<bool> SePuedeEnviarAsync(string idDoc, Modules module, DapperContext context)
        {
            if (!await EsDocElectronicoAsync(idDoc, context) && !await EsNotaVentaFace(idDoc, context))
                return false;
            return !await DocumentoFaceEnviado(idDoc, context);
        }

        /// <summary>
        /// Puts the document in the electronic send queue (EvvaRex_FACE_SendQueue) with its module and the
        /// current date as scheduled date; queryName carries the id of the DIAN test set the document belongs to,
        /// when any. A document already in the queue is left as it is.
        /// </summary>
        public static async Task<EstadoProceso> Push(this string idDocumento, string queryName = null, DapperContext context = null)
        {
            var estado = new EstadoProceso();
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    await dpCx.ExecuteAsync(@"if not exists (select 1 from EvvaRex_FACE_SendQueue where StrIdDocumento = @StrIdDocumento)
    insert into EvvaRex_FACE_SendQueue (IntIdModulo, StrIdDocumento, FechaProgramado, EstadoEnvio, Status, SetPruebasId, Generado, Enviado, Aprobado, EnContingencia, Verificado, CorreoEnviado)
    select IntIdModulo, StrIdDocumento, getdate(), 0, 0, @SetPruebasId, 0, 0, 0, 0, 0, 0
    from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento",
                        new { StrIdDocumento = idDocumento, SetPruebasId = queryName });
                }
                catch (System.Exception ex)
                {
                    estado.AddInconsistencia("", "EngineFuncs.Push()", ex);
                }
            }
            return estado;
        }

        public static Task<EstadoProceso> Push(string idDocumento, DapperContext transaction) => Push(idDocumento, null, transaction);
    }
}
