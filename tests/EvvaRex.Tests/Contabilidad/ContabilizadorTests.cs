/*
 * Checks the zero-value credit line that Contabilizador.RegistrarOtrasInconsistencias builds to
 * carry a document's accounting inconsistencies.
 */
using EvvaRex.ContabilidadBO;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.Contabilidad
{
    public class ContabilizadorTests
    {
        [Fact]
        public void RegistrarOtrasInconsistencias_gives_a_zero_credit_line_of_the_document_with_its_company_and_inconsistencies()
        {
            var doc = new Merlin_MovimientoDocumentosFacturacion_Enc
            {
                StrIdDocumento = "FV-100",
                IntIdEmpresa = 3,
                NumIdContrato = 55,
                IntIdModulo = 1,
                StrDocReferenciaCompras = "CC-9",
                Merlin_Contratos = new Merlin_Contratos { StrNitUsuario = "900123" }
            };
            var proc = new EstadoProceso(doc);
            proc.AddInconsistencia("FV-100", "sin cuenta");

            // The line takes the company from the header, the document id as its cross document,
            // the nit from the related contract and the purchases reference as its accounting
            // document. It has zero value and zero tax, side 'C', and holds the very EstadoProceso
            // passed in.
            var reg = Contabilizador.RegistrarOtrasInconsistencias(doc, proc);

            Assert.Equal(3, reg.IntIdEmpresa);
            Assert.Equal(0m, reg.NumPorcentajeImpuesto);
            Assert.Equal("C", reg.StrIdCrDb);
            Assert.Equal(0m, reg.NumValor);
            Assert.Equal("FV-100", reg.StrIdDocumentoCruce);
            Assert.Equal("900123", reg.StrNit);
            Assert.Equal("CC-9", reg.StrIdDocContable);
            Assert.Same(proc, reg.InconsistenciasContables);
        }
    }
}
