using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Demanda;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Links the settlement to the order it settles (the order references its settlements), with the
        /// document's reference type.
        /// </summary>
        static async Task ReferenciarDocumentosAsync(EngineDocument docLiquida, DapperContext dpCx)
        {
            await ReferenciarDocumentoEnContextoExterno(docLiquida.DocumentoQueReferencia, docLiquida.Header.StrIdDocumento, docLiquida.TipoReferencia, dpCx);
        }

        /// <summary>
        /// The order's rental lines, one per item with the rented quantities added up.
        /// </summary>
        static async Task GetCantidadAlquilada(InfoLiquidarAlquilerHeader info, string idPedido, DapperContext dpCx)
        {
            var alquilado = await FormatInfoLiquidarAlquiler(idPedido, dpCx);
            info.InfoPedido = alquilado.InfoPedido;
            foreach (var item in alquilado.Detalle)
                info.Detalle.Add(item);
        }

        /// <summary>
        /// What earlier settlements of the order already settled, per item: the quantities of the same item on
        /// the documents the order references that are not voided.
        /// </summary>
        static async Task GetCantidadLiquidadaAnteriormente(InfoLiquidarAlquilerHeader info, string idPedido, DapperContext dpCx)
        {
            var liquidado = (await dpCx.QueryAsync<(decimal NumIdConcepto, decimal Cantidad)>(@"select m.NumIdConcepto, sum(m.NumCantidad) as Cantidad
    from EvvaRex_DocumentosReferenciados r
        inner join Merlin_MovimientoDocumentosFacturacion_Enc e on e.StrIdDocumento = r.DocumentoReferenciado and e.BitEstadoAnulado = 0
        inner join Merlin_Movimientos m on m.StrIdDocumento = r.DocumentoReferenciado
    where r.DocumentoQueReferencia = @idPedido and r.BitEstadoAnulado = 0
    group by m.NumIdConcepto", new { idPedido })).ToList();
            foreach (var item in info.Detalle)
                item.CantidadLiquidadaAnterior = liquidado.Where(x => x.NumIdConcepto == item.ItemAlquiler.NumIdConcepto).Sum(s => s.Cantidad);
        }

        /// <summary>
        /// The settlements by date of the order, oldest first; the last one is the latest date settled.
        /// </summary>
        static async Task GetLiquidacionesPendientePorFecha(InfoLiquidarAlquilerHeader info, string idPedido, DapperContext dpCx)
        {
            info.LiquidacionesPorFecha = (await GetDocReferenciadosAsync(idPedido, dpCx))
                .Where(x => x.IdTipoReferencia == (int)TipoReferenciaDocumento.LiquidarAlquilerPorFecha && !x.BitEstadoAnulado)
                .OrderBy(x => x.FechaBase).ToList();
            info.UltimaLiquidacionPorFecha = info.LiquidacionesPorFecha.LastOrDefault();
        }

        /// <summary>
        /// A settlement up to a date starts where the latest earlier settlement by date ended, or at the start of
        /// the order's event (its delivery date when it has no event start).
        /// </summary>
        static DateTime GetFechaDesdePorFechaAsync(InfoLiquidarAlquilerHeader info, DateTime fecha)
        {
            var anterior = info.LiquidacionesPorFecha?.Where(x => x.FechaBase.HasValue && x.FechaBase.Value <= fecha).Max(x => x.FechaBase);
            return anterior ?? info.InfoPedido.DatFechaInicioEvento ?? info.InfoPedido.DatFechaEntrega;
        }

        /// <summary>
        /// Clears the settlement errors of an earlier run before the lines are settled again.
        /// </summary>
        static void CleanErrors(EngineDocument doc)
        {
            doc.Header.EstadoValidar.RemoveError(Errors.RENTAACTIVOS_CantidadALiquidarExcedeCantidadLiquidada);
            doc.Header.EstadoValidar.RemoveError(Errors.RENTAACTIVOS_PeridosDeAlquilerRequeridos);
            foreach (var item in doc.InfoLiquidarAlquiler?.Detalle ?? new AsyncObservableCollection<InfoLiquidarAlquiler>())
            {
                item.EstadoValidar.RemoveError(Errors.RENTAACTIVOS_CantidadALiquidarExcedeCantidadLiquidada);
                item.EstadoValidar.RemoveError(Errors.RENTAACTIVOS_PeridosDeAlquilerRequeridos);
            }
        }

        /// <summary>
        /// An asset rental line with a quantity to settle needs its periods.
        /// </summary>
        static void VldPeriodosLiquidar(EngineDocument document, InfoLiquidarAlquiler info)
        {
            info.HandleError(info.ItemAlquiler?.Bit_AF_Alquiler == true && info.CantidadLiquidar > 0 && info.PeriodosAlquilerLiquidar <= 0,
                Errors.RENTAACTIVOS_PeridosDeAlquilerRequeridos);
        }

        /// <summary>
        /// What is settled now plus what was settled before cannot pass what was rented.
        /// </summary>
        static void VldAlquiladoVSPeriLiquidar(EngineDocument document, InfoLiquidarAlquiler info)
        {
            info.HandleError(info.CantidadLiquidar + info.CantidadLiquidadaAnterior > info.CantidadAlquilada,
                Errors.RENTAACTIVOS_CantidadALiquidarExcedeCantidadLiquidada);
        }

        /// <summary>
        /// The settlement lines show the rental item and its asset by name: an item the order's lines
        /// brought without its description, and an asset not loaded yet, are read by id.
        /// </summary>
        static async Task TraerNombresItemsLiquidacion(string idPedido, InfoLiquidarAlquilerHeader info)
        {
            using var dpCx = Cx.Default();
            foreach (var item in info.Detalle.Where(x => x.ItemAlquiler != null))
            {
                if (string.IsNullOrWhiteSpace(item.ItemAlquiler.StrDescripcionConcepto))
                    item.ItemAlquiler = await ItemFuncs.GetItemAsync(item.ItemAlquiler.NumIdConcepto, dpCx);
                if (item.ItemActivoFijo == null && item.ItemAlquiler.NumIdConceptoActivo.HasValue)
                    item.ItemActivoFijo = await ItemFuncs.GetItemAsync(item.ItemAlquiler.NumIdConceptoActivo.Value, dpCx);
            }
        }

        /// <summary>
        /// Damages reported now plus those reported before cannot pass what was rented.
        /// </summary>
        static Task VldLiquidarAlquilerAsync(EngineDocument document, InfoLiquidarAlquiler info)
        {
            info.HandleError(info.CantidadAverias + info.CantidadAveriasAnterior > info.CantidadAlquilada,
                Errors.RENTAACTIVOS_CantidadAveriasExcedeCantidadLiquidada);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The whole order cannot be settled beyond what it rented: the line's error is also raised on the
        /// header when any line of the settlement goes past its rented quantity.
        /// </summary>
        static Task ValidarPermitirLiquidarMasQueAlquiladoAsync(EngineDocument document, InfoLiquidarAlquiler info)
        {
            document.Header.EstadoValidar.HandleError(
                document.InfoLiquidarAlquiler?.Detalle?.Any(x => x.CantidadLiquidar + x.CantidadLiquidadaAnterior > x.CantidadAlquilada) == true,
                Errors.RENTAACTIVOS_CantidadALiquidarExcedeCantidadLiquidada);
            return Task.CompletedTask;
        }
    }
}
