/*
 * Checks the entries that ContabilizarVentas.ContabilizarItems produces for a sale line under
 * perpetual inventory. Posting is replaced by a stub IAsentarRegistroBehavior that records each
 * entry's account, side and accounting value, in call order, instead of writing it anywhere. The
 * posting object is created without running its constructor, and only the state the method reads
 * is filled in.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EvvaRex.ContabilidadBO;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.Contabilidad
{
    public class ContabilizarVentasTests
    {
        /// <summary>
        /// Records each entry as (account, debit/credit side, accounting value) and returns the
        /// inconsistency state it was given, unchanged.
        /// </summary>
        class Asentador : IAsentarRegistroBehavior
        {
            public List<(string, string, decimal)> Lineas = new();
            public Contabilizador Parent { get; set; }
            public EstadoProceso AsentarRegistroContable(IMovimientoContable Registro, EstadoProceso Inconsistencias, decimal? ValorCartera = null, MovimientosContablesEspeciales TipoMovEspecial = MovimientosContablesEspeciales.NoAplica, [CallerMemberName] string LlamadoDesde = "")
            {
                Lineas.Add((Registro.StrCuenta, Registro.StrIdCrDb, Registro.NumValorContable));
                return Inconsistencias;
            }
        }

        [Fact]
        public void ContabilizarItems_under_perpetual_inventory_credits_inventory_and_debits_cost_on_a_sale()
        {
            var asentador = new Asentador();
            // The constructor posts at once against the database, so the posting state is set by hand.
            var ventas = (ContabilizarVentas)RuntimeHelpers.GetUninitializedObject(typeof(ContabilizarVentas));
            // Perpetual inventory switched on, so that the cost of goods sold is posted together
            // with the income.
            ventas.InventarioPermanente = true;
            ventas.AsentarRegistro = asentador;
            ventas.DocumentoLocal = new Merlin_MovimientoDocumentosFacturacion_Enc
            {
                IntIdModulo = 1,
                NumDocumentonumero = 7,
                Merlin_TiposDocumentos = new Merlin_TiposDocumentos { StrPrefijoDocumento = "FV" }
            };
            // Sale of 100 with a total cost of 60, for an item whose concept controls inventory
            // and names its income, inventory and expense accounts.
            var item = new Merlin_Movimientos
            {
                NumValor = 100m,
                NumCostoTotal = 60m,
                Merlin_ConceptosFacturacion = new Merlin_ConceptosFacturacion
                {
                    StrCuentaDestino = "413505",
                    StrCuentaDestinoInventario = "143505",
                    StrCuentaDestinoGastos = "613505",
                    StrDescripcionConcepto = "Articulo",
                    BitControlInventario = true
                }
            };

            ventas.ContabilizarItems(new List<IMovimientoContable> { item });

            // The sequence comparison also fixes the order: income credited 100 first, then
            // inventory credited 60, then cost debited 60, so the two cost entries balance each
            // other.
            Assert.Equal(new[] { ("413505", "C", 100m), ("143505", "C", 60m), ("613505", "D", 60m) }, asentador.Lineas);
        }
    }
}
