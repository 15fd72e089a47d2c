using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        const string SqlResolucionElectronica =
            " select tRes.DocumentoElectronico from Merlin_TiposDocumentos_Resoluciones r with(nolock) " +
            " inner join Merlin_TiposDocumentos_TiposDeResoluciones tRes with(nolock) on tRes.Id = r.TipoResolucion ";

        /// <summary>
        /// True when the document's invoicing authorization is of an electronic type
        /// (Merlin_TiposDocumentos_TiposDeResoluciones.DocumentoElectronico).
        /// </summary>
        public static async Task<bool> EsDocElectronicoAsync(this EngineDocument doc)
        {
            if (doc?.Header?.IntIdResolucion == null) return false;
            using (DapperContext dpCx = Cx.CloneOrDefault(doc.Context))
                return (await dpCx.QueryAsync<bool>(SqlResolucionElectronica + " where r.IntIdResolucion = @id ",
                    new { id = doc.Header.IntIdResolucion })).FirstOrDefault();
        }

        /// <summary>
        /// True when the saved document with this id was issued under an electronic authorization.
        /// </summary>
        public static async Task<bool> EsDocElectronicoAsync(this string idDoc, DapperContext context)
        {
            if (string.IsNullOrWhiteSpace(idDoc)) return false;
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
                return (await dpCx.QueryAsync<bool>(SqlResolucionElectronica +
                    " inner join Merlin_MovimientoDocumentosFacturacion_Enc e with(nolock) on e.IntIdResolucion = r.IntIdResolucion " +
                    " where e.StrIdDocumento = @idDoc ", new { idDoc })).FirstOrDefault();
        }

        /// <summary>
        /// True for a note whose base document (StrIdDocumentoBaseNota) is electronic.
        /// </summary>
        public static async Task<bool> EsNotaVentaFace(string idDoc, DapperContext context)
        {
            if (string.IsNullOrWhiteSpace(idDoc)) return false;
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                var idBase = (await dpCx.QueryAsync<string>(" select StrIdDocumentoBaseNota from Merlin_MovimientoDocumentosFacturacion_Enc with(nolock) where StrIdDocumento = @idDoc ",
                    new { idDoc })).FirstOrDefault();
                return await EsDocElectronicoAsync(idBase, dpCx);
            }
        }

        /// <summary>
        /// True when the document is electronic, or is a note of an electronic document.
        /// </summary>
        public static async Task<bool> EsDocumentoFace(EngineDocument doc)
        {
            return await doc.EsDocElectronicoAsync()
                || await EsDocElectronicoAsync(doc.Header.StrIdDocumentoBaseNota, doc.Context);
        }

        /// <summary>
        /// True when the electronic send queue holds the document as sent.
        /// </summary>
        public static async Task<bool> DocumentoFaceEnviado(string idDoc, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
                return (await dpCx.QueryAsync<int>(" select count(1) from EvvaRex_FACE_SendQueue with(nolock) where StrIdDocumento = @idDoc and Enviado = 1 ",
                    new { idDoc })).FirstOrDefault() > 0;
        }

        public static Task<bool> DocumentoFaceEnviado(EngineDocument doc) => DocumentoFaceEnviado(doc.Header.StrIdDocumento, doc.Context);

        /// <summary>
        /// The cash or bank account with this id, or null.
        /// </summary>
        public static async Task<Merlin_cajas> GetCajaByIdAsync(int idCaja, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            return await dpCx.Select<Merlin_cajas>().WithNoLock().Where<Merlin_cajas>(x => x.IntIdCaja == idCaja).FirstOrDefaultAsync();
        }

        /// <summary>
        /// The cash account tied to this workstation (StrEstacionAsociada), or null.
        /// </summary>
        public static async Task<Merlin_cajas> GetCajaByMachineNameAsync(string machineName, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            return await dpCx.Select<Merlin_cajas>().WithNoLock().Where<Merlin_cajas>(x => x.StrEstacionAsociada == machineName).FirstOrDefaultAsync();
        }

        /// <summary>
        /// The movement table that holds the document's lines, from the table code of the module on
        /// its header (as DocumentsRepositoryHelper.AsignarOrigenMov does): Nov, Mov or Ped; any
        /// other code, or no header, gives SinEstablecer.
        /// </summary>
        public static async Task<OrigenDelMovimiento> GetOrigenMovByDocIdAsync(string idDoc, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                var tabla = (await dpCx.QueryAsync<string>(" select m.DocMgr_TablaMovimiento from Merlin_MovimientoDocumentosFacturacion_Enc e with(nolock) " +
                    " inner join Merlin_Modulos m with(nolock) on m.IntIdModulo = e.IntIdModulo where e.StrIdDocumento = @idDoc ", new { idDoc })).FirstOrDefault();
                switch (tabla?.Trim())
                {
                    case "Nov": return OrigenDelMovimiento.Novedades;
                    case "Mov": return OrigenDelMovimiento.ComprasVentas;
                    case "Ped": return OrigenDelMovimiento.Pedidos;
                    default: return OrigenDelMovimiento.SinEstablecer;
                }
            }
        }

        /// <summary>
        /// Drops the warnings and notes of the document and its header, leaving the errors that
        /// block it (those TieneErroresFuncionales counts).
        /// </summary>
        public static void RemoveNonFunctionalErrors(EngineDocument doc)
        {
            foreach (var estado in new[] { doc.EstadoValidar, doc.Header?.EstadoValidar })
            {
                estado?.Clean(TipoInconsistencia.Advertencia);
                estado?.Clean(TipoInconsistencia.Info);
            }
        }

        /// <summary>
        /// Clears the printed mark (BitEstadoImpreso) of the document, so it shows as not printed.
        /// </summary>
        public static async Task QuitarMarcaDeImpresion(EngineDocument doc)
        {
            doc.Header.BitEstadoImpreso = false;
            await QuitarMarcaDeImpresion(doc.Header.StrIdDocumento, doc.Context);
        }

        public static async Task QuitarMarcaDeImpresion(string idDoc, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                var enc = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = idDoc, BitEstadoImpreso = false };
                await dpCx.UpdateAsync(enc, enc.GetMemberNames(g => g.BitEstadoImpreso));
            }
        }
    }
}
