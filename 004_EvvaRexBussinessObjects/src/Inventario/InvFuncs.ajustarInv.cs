/*
 * Inventory-adjustment helpers. They keep a serial's master inventory row in step with the net sum
 * of that serial's movements, and classify a count-versus-book line by quantity and cost
 * differences. They also derive the unit cost and movement type for an adjustment, and build SQL
 * text and WHERE fragments by string formatting. The filter builders return fragments that begin
 * with "and" and must be appended after an existing condition.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Inventario
{
    public static partial class InvFuncs
    {
        private static  Modelos.Shared.Transaccional.Merlin_Inv_InventarioFisico_Enc h = new Modelos.Shared.Transaccional.Merlin_Inv_InventarioFisico_Enc();
        private static Modelos.Shared.Transaccional.Merlin_Inv_InventarioFisico_Detalle d = new Modelos.Shared.Transaccional.Merlin_Inv_InventarioFisico_Detalle();

        /// <summary>
        /// Does nothing for serial 0, or when the detail already carries a movement for this
        /// serial. Otherwise it sums the direction factor of every stored movement of the serial,
        /// then deletes the master row when the sum nets to zero and inserts it otherwise.
        /// </summary>
        public static async Task ActualizarInventarioSerialesAsync(Modelos.Shared.Transaccional.IDetalleMovimiento detalle, decimal idSerial, DapperContext context)
        {
            if (idSerial == 0) return;
            using (var dpCx = Cx.Clone(context))
            {
                var movSerial = detalle.Merlin_Movimientos_Seriales.Where(x => x.NumIdSerial == idSerial).FirstOrDefault();
                if (movSerial != null) return;
                var maeInvSerial = new Modelos.Shared.Transaccional.Merlin_INV_MaestroInventarios_seriales
                {
                    NumIdSerial = idSerial,
                    NumId = 0
                };
                var cmd = @"select sum(dbo.fn_FactorSentidoInvSeriales(tm.StrSentido)) as Cantidad
    from Merlin_Movimientos_Seriales as m 
        left outer join Merlin_INV_TipoMovimiento as tm on m.IntIdMovimientoInv = tm.IntIdMovimientoInv 
    where NumIdSerial = @NumIdSerial 
";
                // FirstOrDefault gives 0 when no value comes back, so that case also takes the
                // delete branch.
                var valor = (await dpCx.QueryAsync<int>(cmd, new { NumIdSerial = idSerial })).FirstOrDefault();
                if (valor == 0)
                    await dpCx.DeleteAsync(maeInvSerial);
                else
                    await dpCx.InsertAsync(maeInvSerial);
            }
        }

        /// <summary>
        /// Fills both cost totals, then classifies. For example, adjustment 3 with unit costs 10
        /// versus 12 gives DiferenciasCantidad and then Variacion. Adjustment 0 with differing
        /// costs gives SoloCosto, and adjustment 0 with equal costs stays SinAjuste.
        /// </summary>
        internal static void DoAjusteInventario(Modelos.Shared.Inventario.InformeAjuste i)
        {
            i.NumCostoTFisico = i.CostoUFisico * i.CantidadFisico;
            i.NumCostoTTeorico = i.CostoUTeorico * i.CantidadTeorico;
            i.Tipo = i.CantidadAjuste != 0 ? Modelos.Shared.Inventario.TipoAjusteInventario.DiferenciasCantidad : Modelos.Shared.Inventario.TipoAjusteInventario.SinAjuste;
            // Must run after the line above because it reads the Tipo set there.
            i.Tipo = i.Tipo == Modelos.Shared.Inventario.TipoAjusteInventario.DiferenciasCantidad && i.CostoUTeorico != i.CostoUFisico ? Modelos.Shared.Inventario.TipoAjusteInventario.Variacion : i.CantidadAjuste == 0 && i.CostoUTeorico != i.CostoUFisico ? Modelos.Shared.Inventario.TipoAjusteInventario.SoloCosto : i.Tipo;
        }

        /// <summary>
        /// Physical total 120, theoretical total 100 and adjustment -2 give 20 / 2 = 10. An
        /// adjustment of 0 divides a decimal by zero and throws DivideByZeroException.
        /// </summary>
        private static decimal CostoUnitarioAjuste(InformeAjuste i)
        {
            return Math.Abs(i.NumCostoTFisico - i.NumCostoTTeorico) / CantidadAjusteAbsoluta(i);
        }

        /// <summary>
        /// A positive adjustment takes the module's first movement type; zero or negative takes the
        /// second. Either nullable id being empty makes .Value throw.
        /// </summary>
        private static int MovimientoInvAjuste(InformeAjuste i, EngineInventarioFisico objetoAjuste)
        {
            return i.CantidadAjuste > 0 ? objetoAjuste.Documento.Header.Merlin_Modulos.IntIdMovimientoInv.Value : objetoAjuste.Documento.Header.Merlin_Modulos.IntIdMovimientoInv_02.Value;
        }

        private static decimal CantidadAjusteAbsoluta(InformeAjuste i)
        {
            return Math.Abs(i.CantidadAjuste);
        }

        /// <summary>
        /// Selects the billing value of the highest transaction id for the ***ITEM*** concept. Only
        /// incoming movement types (StrSentido 'I') dated before fn_Fecha_AntesDiaSiguiente of the
        /// final date count, and module 25 is excluded. The closing parenthesis of the IN subquery
        /// sits at the end of the last fragment.
        /// </summary>
        private static string ScriptUltimoValorEntrada(DateTime fechaFinal)
        {
            string str = "select NumValorFacturacion from Merlin_Movimientos";
            str = str + " where NumIdTransaccion in (";
            str += " select MAX(NumIdTransaccion)";
            str += " from Merlin_vw_Movimientos";
            str = str + " where NumIdConcepto = ***ITEM***";
            string[] strArrays = ( new string[] { str, " and DatFechaDocumento<dbo.fn_Fecha_AntesDiaSiguiente('", fechaFinal.ToANSI(false, "").ToString(), "')" } );
            str = String.Concat(strArrays);
            str += " and IntIdMovimientoInv in ";
            str += " (select distinct IntIdMovimientoInv from Merlin_INV_TipoMovimiento where StrSentido = 'I') and IntIdModulo != 25)";
            return str;
        }

        /// <summary>
        /// The period is exclusive at the truncated start date and inclusive up to just before the
        /// day after the end date. The warehouse condition is left out when all warehouses are
        /// selected.
        /// </summary>
        private static string FiltroConsolidadoPeriodo(FiltroAnalisisInv filtroParms)
        {
            string str = String.Format(" {0} {1} {2}", GetScriptFiltroItems(filtroParms.FiltroItems), filtroParms.TodasLasBodegas ? String.Empty : String.Format(" and Bodega = {0}", filtroParms.Bodega.IntIdBodega), String.Format(" and (DatFechaDocumento > '{0}' and DatFechaDocumento <= '{1}') ", filtroParms.FechaInicial.TruncTime().ToANSI(false, ""), filtroParms.FechaFinal.JustBeforeNextDay().ToANSI(false, "")));
            str = str.Trim();
            return str;
        }

        /// <summary>
        /// Cut-off variant with no lower bound; it compares against FechaFinal as given, without
        /// extending it to the end of the day.
        /// </summary>
        private static string FiltroConsolidadoCorte(FiltroAnalisisInv filtroParms)
        {
            string str = String.Format(" {0} {1} {2}", GetScriptFiltroItems(filtroParms.FiltroItems), filtroParms.TodasLasBodegas ? String.Empty : String.Format(" and Bodega = {0}", filtroParms.Bodega.IntIdBodega), String.Format(" and DatFechaDocumento <= '{0}' ", filtroParms.FechaFinal.ToANSI(false, "")));
            str = str.Trim();
            return str;
        }

        /// <summary>
        /// The argument is dynamic, so a missing member fails only at run time. The fragment is
        /// empty when every item is selected.
        /// </summary>
        private static string FiltroItem(dynamic filtro)
        {
            return filtro.TodosLosItems ? String.Empty : String.Format(" and NumIdConcepto = {0} ", filtro.Item.NumIdConcepto);
        }

        private static string FiltroGrupo(dynamic filtro)
        {
            return filtro.TodosLosGrupos ? String.Empty : String.Format(" and NumIdGrupoProducto = {0} ", filtro.Grupo.NumIdGrupoProducto);
        }

        private static string FiltroLinea(dynamic filtro)
        {
            return filtro.TodasLasLineas ? String.Empty : String.Format(" and NumIdLineaProducto = {0} ", filtro.Linea.NumIdLineaProducto);
        }

        private static string FiltroClase(dynamic filtro)
        {
            return filtro.TodasLasClases ? String.Empty : String.Format(" and NumIdClaseProducto = {0} ", filtro.Clase.NumIdClaseProducto);
        }

        /// <summary>
        /// Private property bag of an int factor, a warehouse id and a decimal transaction id.
        /// </summary>
        private class MovimientoSeriales
        {
            public int Factor { get; set; }

            public int IntIdBodega { get; set; }

            public decimal NumIdTransaccion { get; set; }
        }
    }
}
