/*
 * Drives two posting steps of ContabilizarRecaudo on in-memory objects, with no database. Each
 * test builds a ContabilizarDocInfo with a voucher, the line to post and an empty
 * DetalleContabilizado. It calls one method on that line and then checks the rows added to
 * DetalleContabilizado, together with what was written back onto the line itself.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvvaRex.BussinessObjects.Contabilidad;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.Contabilidad
{
    public class ContabilizarRecaudoTests
    {
        [Fact]
        public void ContabilizarDeduccion_posts_the_debit_and_leaves_the_credit_on_the_line()
        {
            // The crossed invoice FV 42 supplies the account of its transactional concept, 130505,
            // which the test expects as the credit account.
            var cruce = new Merlin_MovimientoDocumentosFacturacion_Enc
            {
                NumDocumentonumero = 42,
                Merlin_TiposDocumentos = new Merlin_TiposDocumentos { StrPrefijoDocumento = "FV" },
                Merlin_ConceptosTransaccionales = new Merlin_ConceptosTransaccionales { StrCuentaContable = "130505" }
            };
            // Deduction line of 10 whose billing concept points to 530535, the account expected on
            // the debit.
            var item = new Merlin_Movimientos
            {
                StrIdDocumento = "RC-1",
                NumValor = 10m,
                StrObservacionConcepto = "Descuento",
                Merlin_ConceptosFacturacion = new Merlin_ConceptosFacturacion { StrCuentaDestino = "530535" },
                Merlin_MovimientoDocumentosFacturacion_EncDocCruce = cruce
            };
            var info = new ContabilizarDocInfo
            {
                Documento = new Documento { IntIdComprobante = 1, StrNitUsuario = "900123" },
                DetalleContabilizar = new List<IMovimientoContable> { item },
                DetalleContabilizado = new ObservableCollection<Merlin_LotesContabilizados_Detalle>()
            };

            new ContabilizarRecaudo { Info = info }.ContabilizarDeduccion(item);

            // Only the debit becomes a posted row; the credit stays on the line, so
            // DetalleContabilizado must hold exactly one row.
            var debito = Assert.Single(info.DetalleContabilizado);
            Assert.Equal(("530535", "D", 10m), (debito.StrCuenta, debito.StrIdCrDb, debito.NumValor));
            // The line itself now carries the credit: account 130505, side C, accounting value 10,
            // which balances the debit of 10.
            Assert.Equal(("130505", "C", 10m), (item.StrCuenta, item.StrIdCrDb, item.NumValorContable));
        }

        [Fact]
        public void ContabilizarImpuesto_posts_one_row_per_tax_of_the_line()
        {
            // The line is marked as a credit, and the tax row below is expected on that same side.
            var item = new Merlin_Movimientos
            {
                StrIdDocumento = "RC-1",
                StrIdCr_Db = "C",
                Merlin_MovimientoDocumentosFacturacion_EncDocCruce = new Merlin_MovimientoDocumentosFacturacion_Enc
                {
                    NumDocumentonumero = 42,
                    Merlin_TiposDocumentos = new Merlin_TiposDocumentos { StrPrefijoDocumento = "FV" }
                }
            };
            // One tax on the line: 19 on a base of 100 at a rate of 19, with purchase destination
            // account 240810.
            item.Merlin_Movimientos_Impuestos.Add(new Merlin_Movimientos_Impuestos
            {
                NumValor = 100m,
                NumValorImpuesto = 19m,
                NumTasa = 19m,
                Merlin_ConceptosFacturacion_Impuesto = new Merlin_ConceptosFacturacion { StrCuentaDestinoCompras = "240810", StrDescripcionConcepto = "IVA" }
            });
            var info = new ContabilizarDocInfo
            {
                Documento = new Documento { IntIdComprobante = 1, StrNitUsuario = "900123" },
                DetalleContabilizar = new List<IMovimientoContable> { item },
                DetalleContabilizado = new ObservableCollection<Merlin_LotesContabilizados_Detalle>()
            };

            new ContabilizarRecaudo { Info = info }.ContabilizarImpuesto(item);

            // One tax gives exactly one row, with the tax value 19 as its amount and 100 as its
            // base.
            var impuesto = Assert.Single(info.DetalleContabilizado);
            Assert.Equal(("240810", "C", 19m, 100m), (impuesto.StrCuenta, impuesto.StrIdCrDb, impuesto.NumValor, impuesto.NumValorBase));
            // The credit total grows by the tax value, from 0 to 19.
            Assert.Equal(19m, info.TotalValorCredito);
        }
    }
}
