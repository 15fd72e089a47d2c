using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// State of the price import that ActualizarPreciosImportados runs in the background: set
        /// CancelarImport to stop it at the next row; ItemsActualizados counts the rows written
        /// (the caller resets it); ModeloImportPrecios names the template being imported and is
        /// emptied when the run ends.
        /// </summary>
        public static bool CancelarImport { get; set; }
        public static int ItemsActualizados { get; set; }
        public static string ModeloImportPrecios { get; set; }

        /// <summary>
        /// Active prices of the list for the items whose shelf label is still to be printed
        /// (Merlin_ConceptosFacturacion_Costos.EtiquetaPreciosPorImprimir, cleared by
        /// MarcarPreciosEstanteriaComoImpresosAsync).
        /// </summary>
        public static async Task<List<Merlin_ListaPreciosdetalle>> GetPreciosActualizadosParaEtiquetasEstanteriaAsync(int idLista, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var cmd = @"select P.* from Merlin_ListaPreciosdetalle as P
    inner join merlin_ListaPreciosDetalle_Activa as Lpa on P.NumIdPrecio = Lpa.NumIdPrecio
    inner join Merlin_ConceptosFacturacion_Costos as C on C.NumIdConcepto = P.NumIdConcepto
    where Lpa.IntIdLista = @idLista and C.EtiquetaPreciosPorImprimir = 1";
                return (await dpCx.QueryAsync<Merlin_ListaPreciosdetalle>(cmd, new { idLista })).ToList();
            }
        }

        /// <summary>
        /// The price calculator works on the item's standard cost: when it (or the latest cost)
        /// changes, the latest cost is brought to it and every list's suggested price is
        /// recomputed (AjustarCostoEstandarAsync).
        /// </summary>
        static async void CalcularTarifaImpuestoItem(CalculadoraPrecio calculadora)
        {
            await calculadora.AjustarCostoEstandarAsync(calculadora.Item.NumValorCostoEstandar);
        }

        /// <summary>
        /// With "PreciosComoPrecioNuevo" an edited price is kept as a new row, active from now,
        /// and the earlier row stays as history.
        /// </summary>
        static async Task Precio(DapperContext context, Merlin_ListaPreciosdetalle precio)
        {
            var ahora = await context.NowOnServerAsync();
            precio.NumIdPrecio = 0;
            precio.DatFechaActivacion = ahora;
            precio.DatFechacrea = ahora;
            precio.StrUsuariocrea = context.UserName;
        }

        /// <summary>
        /// Otherwise the price row is rewritten in place, stamped with who changed it and when.
        /// </summary>
        static async Task PrecioAnterior(DapperContext context, Merlin_ListaPreciosdetalle precio)
        {
            precio.DatFechaModifica = await context.NowOnServerAsync();
            precio.StrusuarioModifica = context.UserName;
        }

        /// <summary>
        /// Import through the API (ImportarPreciosJsonAsync): whether the item already has a price
        /// in the row's list, which then is the one to change.
        /// </summary>
        static async Task ValidarPrecioExisteJsonAsync(InformeImportarPrecios informe, DapperContext context)
        {
            informe.InfoPrecio = await GetIdPrecioByItemAsync(informe.NumIdConcepto, informe.Idlista, context);
            informe.EsExistente = informe.InfoPrecio != null;
        }

        /// <summary>
        /// An item without a price in the list gets one, taxes included, active from now.
        /// </summary>
        static async Task GenerarPrecioNuevoJsonAsync(InformeImportarPrecios informe, DapperContext context)
        {
            var precio = await CreatePrecioAsync(informe.Idlista, informe.NumIdConcepto, informe.NuevoPrecio, true, context);
            informe.InfoPrecio = new PrecioSistema { IntIdLista = precio.IntIdlista, NumIdPrecio = precio.NumIdPrecio, NumValorFacturacion = precio.NumValorFacturacion };
        }

        /// <summary>
        /// An existing price is changed as in the Excel import, under the price-change permission.
        /// </summary>
        static Task AplicarCambiosPreciosJsonAsync(InformeImportarPrecios informe, DapperContext context)
        {
            return _AutorizarCambioPrecio(informe, context);
        }

        /// <summary>
        /// The new price must be above zero; below the item's latest cost it is only a warning.
        /// </summary>
        static async Task ValidarPrecioIsInvalidoeAsync(InformeImportarPrecios informe, DapperContext context)
        {
            informe.HandleError(informe.NuevoPrecio <= 0, Errors.PRECIOS_ItemSinPrecio, new object[] { informe.DescripcionItem, informe.Idlista });
            var costo = await GetUltimoCostoByItemIdAsync(informe.NumIdConcepto, context);
            informe.HandleError(informe.NuevoPrecio > 0 && informe.NuevoPrecio < (costo?.NumCostoUltimo ?? 0), Errors.PRECIOS_PrecioDeVentaMenorQueCosto, null, TipoInconsistencia.Advertencia);
        }

        /// <summary>
        /// The row's item, found by its barcode or, without one, by its id.
        /// </summary>
        static async Task ValidarCodigoBarras(InformeImportarPrecios informe, DapperContext context)
        {
            informe.Item = !informe.StrCodBarras.IsNullOrEmptyOrWhiteSpace()
                ? await SearchItemByEanCodeAsync(informe.StrCodBarras.Trim(), context)
                : await GetItemAsync(informe.NumIdConcepto, context);
            informe.HandleError(informe.Item == null, Errors.ITEMS_CodigoDeBarrasNoEncontrado);
            if (informe.Item != null)
            {
                informe.NumIdConcepto = informe.Item.NumIdConcepto;
                informe.DescripcionItem = informe.Item.StrDescripcionConcepto;
            }
        }

        /// <summary>
        /// The row's price list must exist and hold an active price of the item, which becomes the
        /// row's current price.
        /// </summary>
        static async Task ValidarListaPrecios(InformeImportarPrecios informe, DapperContext context)
        {
            var lista = await GetListaPreciosByIdAsync(informe.Idlista, context);
            informe.HandleError(lista == null, Errors.GENERAL_NoExisteListaDePrecios, new object[] { informe.Idlista });
            if (lista == null || informe.Item == null) return;
            var precio = await GetPrecioActivoAsync(informe.Idlista, informe.NumIdConcepto, context);
            informe.HandleError(precio == null, Errors.PRECIOS_ItemSinPrecioEnLista, new object[] { lista.StrNombreLista?.Trim() });
            if (precio != null)
            {
                informe.InfoPrecio = new PrecioSistema { IntIdLista = informe.Idlista, NumIdPrecio = precio.NumIdPrecio, NumValorFacturacion = precio.NumValorFacturacion };
                informe.PrecioActual = precio.NumValorFacturacion;
            }
        }

        /// <summary>
        /// The new price must be above zero and differ from the current one.
        /// </summary>
        static Task ValidarPreciosEditados(InformeImportarPrecios informe, DapperContext context)
        {
            informe.HandleError(informe.NuevoPrecio <= 0, Errors.PRECIOS_ItemSinPrecio, new object[] { informe.DescripcionItem, informe.Idlista });
            informe.HandleError(informe.NuevoPrecio > 0 && informe.NuevoPrecio == informe.PrecioActual, Errors.PRECIOS_SinCambios);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Before confirming, the stored price must still be the one the preview showed.
        /// </summary>
        static async Task ValidarPrecioYaFueModificado(InformeImportarPrecios informe, DapperContext context)
        {
            if (informe.InfoPrecio == null) return;
            var precio = await GetPrecioActivoAsync(informe.Idlista, informe.NumIdConcepto, context);
            bool cambio = precio == null || precio.NumIdPrecio != informe.InfoPrecio.NumIdPrecio || precio.NumValorFacturacion != informe.PrecioActual;
            informe.HandleError(cambio, Errors.GENERAL_GenericError,
                new object[] { $"El precio de {informe.DescripcionItem?.Trim()} en la lista {informe.Idlista} cambió después de la vista previa ({informe.PrecioActual:n2} a {precio?.NumValorFacturacion:n2})." });
            if (cambio) informe.Actualizar = false;
        }

        /// <summary>
        /// After the import is stored, the rows go to Excel with what was done to each.
        /// </summary>
        static Task GenerarInformeCargaDatosDesdeExcel(List<InformeImportarPrecios> precios, DapperContext context)
        {
            var config = new FieldsToExportConfiguration { ExcludeNotMapped = true, ExcludedFields = new List<string> { "Item", "InfoPrecio" } };
            return precios.SendToExcel($"CargaPrecios_{DateTime.Now.ToAnsiPlain()}", config, null, context);
        }
    }

    /// <summary>
    /// Time units of Merlin_UnidadesDeMedida (IntIdUM) that the fixed-asset functions assign.
    /// </summary>
    public enum TiempoUnidadMedida
    {
        Ano = 1
    }
}
