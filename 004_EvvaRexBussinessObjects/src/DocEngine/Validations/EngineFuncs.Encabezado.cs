using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Header values taken from elsewhere: the transaction concept of a note's base invoice and the
    /// price list of the document.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The transaction concept of the invoice a note is based on.
        /// </summary>
        static async Task<int?> ObtenerConceptoFacturaBaseAsync(EngineDocument doc, DapperContext dpCx)
            => (await dpCx.QueryAsync<int?>("SELECT IntIdConceptoTransaccional FROM Merlin_MovimientoDocumentosFacturacion_Enc WITH (NOLOCK) WHERE StrIdDocumento = @idBase",
                new { idBase = doc.Header.StrIdDocumentoBaseNota })).FirstOrDefault();

        /// <summary>
        /// The system price list.
        /// </summary>
        static async Task AsignarListaPreciosDefaultAsync(EngineDocument doc)
        {
            using (var dpCx = Cx.CloneOrDefault(doc.Context))
                AsignarListaPrecios(doc, (await dpCx.QueryAsync<int?>("SELECT TOP 1 IntIdLista FROM Merlin_ListasPrecios WITH (NOLOCK) WHERE BitListaSistema = 1 ORDER BY IntIdLista")).FirstOrDefault());
        }

        /// <summary>
        /// The third party's purchase price list, else the system list.
        /// </summary>
        static async Task AsignarListaPreciosComprasAsync(EngineDocument doc)
        {
            int? lista = doc.Header.Merlin_Contratos?.IntIdListaPreciosCompras;
            if (lista.IsZeroOrNull())
                await AsignarListaPreciosDefaultAsync(doc);
            else
                AsignarListaPrecios(doc, lista);
        }

        /// <summary>
        /// The third party's sales price list, else the system list.
        /// </summary>
        static async Task AsignarListaPreciosVentasAsync(EngineDocument doc)
        {
            int? lista = doc.Header.Merlin_Contratos?.IntIdListaPrecios;
            if (lista.IsZeroOrNull())
                await AsignarListaPreciosDefaultAsync(doc);
            else
                AsignarListaPrecios(doc, lista);
        }

        static void AsignarListaPrecios(EngineDocument doc, int? lista)
        {
            doc.Header.IntIdListaPrecios = lista;
            doc.AddToRefreshAndUpdateHeaderList(nameof(doc.Header.IntIdListaPrecios));
        }

        /// <summary>
        /// A footer discount given as a rate is applied when discounts may be given: the value is
        /// cleared and every line is priced again with the rate.
        /// </summary>
        static async Task CalcularDescuentoPorcentaje(EngineDocument document)
        {
            using (var dpCx = Cx.Clone(document.Context))
                if (await PuedoAplicarDescuentosAsync(dpCx, document))
                    await LimpiarDescuentoPiePaginaEnValor(document);
        }

        /// <summary>
        /// A footer discount given as a value is checked like a rate and refused: it is not
        /// implemented.
        /// </summary>
        static async Task CalcularDescuentoValor(EngineDocument document)
        {
            using (var dpCx = Cx.Clone(document.Context))
                await Porcentaje(dpCx, document);
        }

        /// <summary>
        /// The footer discount is recalculated only when every line has its price.
        /// </summary>
        static Task<bool> RevisarPrecioItems(EngineDocument document)
            => Task.FromResult(!(document.Detail ?? new AsyncObservableCollection<MovimientoBase>()).Any(d => d.EstadoValidar.HasError(Errors.PRECIOS_ItemSinPrecio)));

        /// <summary>
        /// The discounts and promotions in force: those whose company parameter, named after them,
        /// is on.
        /// </summary>
        static async Task GetDyPActivos(EngineDocument doc)
        {
            var activos = new List<DescuentosYPromociones>();
            foreach (DescuentosYPromociones promo in Enum.GetValues(typeof(DescuentosYPromociones)))
                if (promo != default && await CacheInfo.Cache.GetParmAsync<bool>(promo.ToString(), doc.Context, false))
                    activos.Add(promo);
            DyPActivos = activos;
        }
    }
}
