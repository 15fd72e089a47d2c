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
            var cruce = new Merlin_MovimientoDocumentosFacturacion_Enc
            {
                NumDocumentonumero = 42,
                Merlin_TiposDocumentos = new Merlin_TiposDocumentos { StrPrefijoDocumento = "FV" },
                Merlin_ConceptosTransaccionales = new Merlin_ConceptosTransaccionales { StrCuentaContable = "130505" }
            };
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

            var debito = Assert.Single(info.DetalleContabilizado);
            Assert.Equal(("530535", "D", 10m), (debito.StrCuenta, debito.StrIdCrDb, debito.NumValor));
            Assert.Equal(("130505", "C", 10m), (item.StrCuenta, item.StrIdCrDb, item.NumValorContable));
        }
    }
}
