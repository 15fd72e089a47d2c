/*
 * Loads a billing document header by its string id, then the movement rows tied to it, for
 * accounting use. LoadHeaderAsync fetches the header and attaches its document type, module,
 * contract and, when set, its transactional concept. LoadSnapshotAsync takes that filled header,
 * loads detail, cash and production movements, and packs them with the header into an
 * AccountingSnapshot. Loading the detail also attaches per-movement taxes and a per-movement
 * third-party contract through further queries. The header must be loaded first, because the
 * snapshot takes its document type from the header.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    internal static class AccountingSnapshotLoader
    {
        /// <summary>
        /// Returns null when no header matches idDoc. Each related lookup keeps only its first
        /// match and leaves the property null when nothing matches.
        /// </summary>
        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> LoadHeaderAsync(string idDoc, DapperContext context, CancellationToken ct)
        {
            using (var cx = Cx.Clone(context))
            {
                // If several rows share the same StrIdDocumento, all but the first are ignored.
                var header = (await cx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(x => x.StrIdDocumento == idDoc).ToListAsync()).FirstOrDefault();

                if(header != null)
                {
                    header.Merlin_TiposDocumentos = (await cx.Select<Merlin_TiposDocumentos>().Where(x => x.IntIdDocumento == header.IntIdDocumento).ToListAsync()).FirstOrDefault();
                    header.Merlin_Modulos = (await cx.Select<Merlin_Modulos>().Where(x => x.IntIdModulo == header.IntIdModulo).ToListAsync()).FirstOrDefault();
                    header.Merlin_Contratos = (await cx.Select<Merlin_Contratos>().Where(x => x.NumIdContrato == header.NumIdContrato).ToListAsync()).FirstOrDefault();

                    // The concept is looked up only when the header has one. The cast to int?
                    // makes the comparison match the nullable id.
                    if (header.IntIdConceptoTransaccional != null)
                        header.Merlin_ConceptosTransaccionales = (await cx.Select<Merlin_ConceptosTransaccionales>().Where(x => x.IntIdConceptoTransaccional == (int?)header.IntIdConceptoTransaccional).ToListAsync()).FirstOrDefault();
                }
                return header;
            }
        }
        /// <summary>
        /// header must not be null, so a null result from LoadHeaderAsync has to be checked before
        /// this call. The three loads are awaited one after another on the same dpCx.
        /// </summary>
        public static async Task<AccountingSnapshot> LoadSnapshotAsync(Merlin_MovimientoDocumentosFacturacion_Enc header, DapperContext context, CancellationToken ct)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var snapshot = new AccountingSnapshot
                {
                    Header = header,
                    DocumentType = header.Merlin_TiposDocumentos,
                    Detail = await LoadDetailAsync(header.StrIdDocumento, dpCx),
                    Caja = await LoadCajaAsync(header.StrIdDocumento, dpCx),
                    Produccion = await LoadProduccionAsync(header.StrIdDocumento, dpCx)                    
                };

                // The header's collections are built from the snapshot lists, so both hold the
                // same movement objects. Changing an item through one is visible through the
                // other.
                header.Merlin_Movimientos_Caja = new ObservableCollection<Merlin_Movimientos_Caja>(snapshot.Caja);
                header.Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>(snapshot.Produccion);

                return snapshot;
            }
        }



        private static async Task<List<Merlin_Movimientos>> LoadDetailAsync(string idDoc, DapperContext context)
        {
            // Each _SplitPoint_ column marks where Dapper starts the next object. The select order
            // mv, i, d, dc, ct, td, tm must match the lambda's parameter order: d is the
            // movement's own document and dc is the crossing document. The ct, td and tm tables
            // join on dc, so they are attached to the crossing document.
            var cmd = @"select mv.*, '_' as _SplitPoint_, i.*, '_' as _SplitPoint_, d.*, '_' as _SplitPoint_, dc.*, '_' as _SplitPoint_, ct.*, '_' as _SplitPoint_, td.* , '_' as _SplitPoint_, tm.* 
    from Merlin_Movimientos as mv 
        left outer join Merlin_ConceptosFacturacion as i with (nolock) on mv.NumIdConcepto = i.NumIdConcepto 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as dc with (nolock) on mv.StrIdDocumentoCruce = dc.StrIdDocumento 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as d with (nolock) on mv.StrIdDocumento = d.StrIdDocumento 
        left outer join Merlin_ConceptosTransaccionales as ct with (nolock) on dc.IntIdConceptoTransaccional = ct.IntIdConceptoTransaccional 
        left outer join Merlin_TiposDocumentos as td with (nolock) on dc.IntIdDocumento = td.IntIdDocumento 
        left outer join Merlin_Modulos as tm with(nolock) on dc.IntIdModulo = tm.IntIdModulo 
    where mv.StrIdDocumento = @StrIdDocumento 
";
            var mov = (await context.QueryAsync<Merlin_Movimientos, Merlin_ConceptosFacturacion, Merlin_MovimientoDocumentosFacturacion_Enc, Merlin_MovimientoDocumentosFacturacion_Enc, Merlin_ConceptosTransaccionales, Merlin_TiposDocumentos, Merlin_Modulos, Merlin_Movimientos>(
                cmd,
                (mov, itm, doc, docCruce, ct, td, m) =>
                {
                    mov.Merlin_ConceptosFacturacion = itm;
                    mov.Merlin_MovimientoDocumentosFacturacion_Enc = doc;
                    mov.Merlin_MovimientoDocumentosFacturacion_EncDocCruce = docCruce;
                    mov.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales = ct;
                    mov.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_TiposDocumentos = td;
                    mov.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_Modulos = m;
                    // Runs one extra query per movement row. For example, a document with 20
                    // movements issues 20 tax queries while its rows are mapped.
                    mov.Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>(LoadImpuestos(mov.NumIdTransaccion, context));
                    return mov;
                },
                new { StrIdDocumento = idDoc }, splitOn: "_SplitPoint_")).ToList();

            // Runs after the mapping so that every movement in the list gets its third-party
            // contract.
            await AssignTerceroDetalleAsync(idDoc, mov, context);            
            
            return mov;
        }

        /// <summary>
        /// Each tax row carries its tax concept, joined through NumIdConcepto_Impuesto.
        /// </summary>
        private static List<Merlin_Movimientos_Impuestos> LoadImpuestos(decimal idTrans, DapperContext context)
        {
            var cmd = @"select m.*, '_' as _SplitPoint_,i.* 
    from Merlin_Movimientos_Impuestos as m with (nolock) 
        left outer join Merlin_ConceptosFacturacion as i with (nolock) on m.NumIdConcepto_Impuesto = i.NumIdConcepto 
    where m.NumIdTransaccion = @NumIdTransaccion 
";
            return context.Query<Merlin_Movimientos_Impuestos, Merlin_ConceptosFacturacion, Merlin_Movimientos_Impuestos>(cmd,
                (m, i) =>
                {
                    m.Merlin_ConceptosFacturacion_Impuesto = i;
                    return m;
                },
                new { NumIdTransaccion = idTrans }, splitOn: "_SplitPoint_").ToList();
        }

        private static async Task AssignTerceroDetalleAsync(string idDoc, List<Merlin_Movimientos> mov, DapperContext context)
        {
            // Returns one row per movement and third-party link, holding only the transaction id
            // plus the contract columns. The results are matched back to the full movement list by
            // NumIdTransaccion.
            var cmd = @"select mov.NumIdTransaccion , 'ter' as _SplitPoint_, ter.* 
    from Merlin_Movimientos as mov 
        left outer join Merlin_Movimientos_Tercero as det on det.NumIdTransaccion = mov.NumIdTransaccion 
        left outer join Merlin_Contratos as ter on ter.NumIdContrato = det.NumIdTercero 
    where mov.StrIdDocumento = @StrIdDocumento 
";

            var terceros = (await context.QueryAsync<Merlin_Movimientos, Merlin_Contratos, Merlin_Movimientos>(cmd, (mv, tr) =>
            {
                mv.Merlin_Contratos = tr;
                return mv;
            }, new { StrIdDocumento = idDoc }, splitOn: "_SplitPoint_")).ToList();

            foreach(var item in mov)
            {
                // When a movement has several third-party rows, only the first is kept. A movement
                // with no row gets null.
                item.Merlin_Tercero_Detalle = terceros.Where(x=>x.NumIdTransaccion == item.NumIdTransaccion).FirstOrDefault()?.Merlin_Contratos;
            }
        }

        private static async Task<List<Merlin_Movimientos_Caja>> LoadCajaAsync(string idDoc, DapperContext context)
        {
            // Each cash movement is returned with its cash box and with its own document header.
            var cmd = @"select mv.*, '_' as _SplitPoint_, cj.*,  '_' as _SplitPoint_,de.* 
    from Merlin_Movimientos_Caja as mv with(nolock) 
        left outer join Merlin_cajas as cj with(nolock) on mv.IntIdCaja = cj.IntIdCaja 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as de with(nolock) on mv.StrIdDocumento = de.StrIdDocumento 
    where mv.StrIdDocumento = @StrIdDocumento 
";
            return (await context.QueryAsync<Merlin_Movimientos_Caja, Merlin_cajas, Merlin_MovimientoDocumentosFacturacion_Enc, Merlin_Movimientos_Caja>(cmd,
                (mv, caj, de) =>
                {
                    mv.Merlin_cajas = caj;
                    mv.Merlin_MovimientoDocumentosFacturacion_Enc = de;
                    return mv;
                },
                new { StrIdDocumento = idDoc }, splitOn: "_SplitPoint_")).ToList();
        }
        private static async Task<List<Merlin_Movimientos_Produccion>> LoadProduccionAsync(string idDoc, DapperContext context)
        {
            // Production movements are read with no joins, so their related properties are left
            // unset.
            var cmd = @"select * 
    from Merlin_Movimientos_Produccion as pr with(nolock) 
    where StrIdDocumento = @StrIdDocumento 
";
            return (await context.QueryAsync<Merlin_Movimientos_Produccion>(cmd, new { StrIdDocumento = idDoc })).ToList();
        }
    }
}
