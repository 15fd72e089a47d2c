using EvvaRex.Recursos.Lenguaje;
using Xunit;

namespace EvvaRex.Tests.Recursos
{
    // The expected texts are the ones part 005 holds for the same keys (PLabels, Errors, PScripts).
    public class LenguajeTests
    {
        [Fact]
        public void Label_error_and_script_come_back_with_the_texts_of_005()
        {
            Assert.Equal("Centro de acopio:", Labels.ACOPIO_Bodega);
            Assert.Equal("Documento {0} descuadrado. El valor Débito {1} es diferente del valor Crédito {2}.", Errores.CONTABILIDAD_DocumentoDescuadrado);
            Assert.Equal("exec dbo.Merlin_sp_IOKernel_DocumentosAnular @p_StrIdDocumento ='{0}'", Scripts.DOCUMENTO_AnularDocumento);
            // escaped quotes and line breaks of the 005 literals survive
            Assert.Equal("No se puede anular \"confirmar planilla\" de una planilla que ya fue liquidada.", Errores.ACOPIO_NoSePuiedeAnularConfirmarLiquidado);
            Assert.Equal("exec Merlin_Sp_IoKernel_ConfirmarDocumento @p_StrIdDocumentoFinal = '{0}' , @p_IntIdDocumento = {1} , @p_numDocumentoNumero = {2}, @p_StrIdDocumentoDummie = '{3}' \r\nexec Merlin_Sp_IOKernel_ProporcionarRetenciones '{0}',1,0", Scripts.DOCUMENTO_ConfirmarDummie);
            // a key that has no text anywhere answers its own name
            Assert.Equal("usuario", Mensajes.usuario);
        }
    }
}
