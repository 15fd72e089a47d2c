using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    /// <summary>
    /// Item functions that the purchase engine steps call: weighted cost of an incoming line and
    /// new internal barcodes for imported purchases.
    /// </summary>
    public static partial class ItemFuncs
    {
        /// <summary>
        /// The line's unit cost becomes its last purchase cost, and the average cost weighs the stock
        /// of its warehouse at its average cost against the incoming quantity at that unit cost.
        /// Example: 10 in stock at 100 plus 5 bought at 130 give (1000 + 650) / 15 = 110. With no
        /// stock left (or negative stock) the average is the purchase cost itself.
        /// </summary>
        public static async Task CalcularCostoPonderadoAsync(IDetalleMovimiento det, DapperContext context)
        {
            var existencia = await DataRepository.InventariosRepository.GetInventoryByItemStore(det.NumIdConcepto, det.IntIdBodega ?? 0, context);
            decimal cantidadActual = existencia?.NumCantidad ?? 0;
            decimal cantidadTotal = cantidadActual + det.NumCantidad;

            det.NumCostoUltimaCompra = det.NumCostoUnitaro;
            det.NumCostoPromedio = cantidadActual <= 0 || cantidadTotal <= 0
                ? det.NumCostoUnitaro
                : (cantidadActual * existencia.NumCostoPromedioUnitario + det.NumCantidad * det.NumCostoUnitaro) / cantidadTotal;
        }

        /// <summary>
        /// Hands out the next internal EAN-13 codes: prefix 2 (restricted circulation), a
        /// sequence that follows the highest internal code already given to an item or to its
        /// other barcodes, and the EAN check digit.
        /// </summary>
        public static async Task<List<string>> GetNewIternalBarCodesAsync(int cantidad, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                const string cmd = @"select max(cod) from (
    select StrCodBarras as cod from Merlin_ConceptosFacturacion with(nolock) where StrCodBarras like '2%' and len(StrCodBarras) = 13 and StrCodBarras not like '%[^0-9]%'
    union all
    select StrCodBarras from Merlin_ConceptosFacturacion_Ean13 with(nolock) where StrCodBarras like '2%' and len(StrCodBarras) = 13 and StrCodBarras not like '%[^0-9]%'
) as t";
                string ultimo = (await dpCx.QueryAsync<string>(cmd)).FirstOrDefault();
                long secuencia = ultimo == null ? 0 : long.Parse(ultimo.Substring(1, 11));

                var codigos = new List<string>();
                for (int i = 0; i < cantidad; i++)
                {
                    string cuerpo = "2" + (++secuencia).ToString("D11");
                    codigos.Add(cuerpo + DigitoVerificacionEan13(cuerpo));
                }
                return codigos;
            }
        }

        /// <summary>
        /// EAN-13 check digit of the first 12 digits: odd positions weigh 1 and even positions 3.
        /// </summary>
        static int DigitoVerificacionEan13(string cuerpo)
        {
            int suma = cuerpo.Select((c, i) => (c - '0') * (i % 2 == 0 ? 1 : 3)).Sum();
            return (10 - suma % 10) % 10;
        }
    }
}
