/*
 * Checks that the resource-backed classes Labels, Errores and Scripts return the same texts as the
 * constant classes PLabels, Errors and PScripts. It checks a few named keys first and then every
 * key the two share. It also checks that a key with no text returns its own name.
 */
using System.Linq;
using System.Reflection;
using System.Resources;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Lenguaje;
using Xunit;

namespace EvvaRex.Tests.Recursos
{
    public class LenguajeTests
    {
        [Fact]
        public void Labels_errors_and_scripts_come_back_with_the_texts_of_005()
        {
            Assert.Equal(PLabels.ACOPIO_Bodega, Labels.ACOPIO_Bodega);
            Assert.Equal(Errors.ACOPIO_NoSePuiedeAnularConfirmarLiquidado.Descripcion, Errores.ACOPIO_NoSePuiedeAnularConfirmarLiquidado);
            Assert.Equal(PScripts.DOCUMENTO_ConfirmarDummie, Scripts.DOCUMENTO_ConfirmarDummie);

            // every key that 005 holds answers 005's text
            AllMatch(Labels.ResourceManager, typeof(PLabels), f => (string)f.GetValue(null));
            AllMatch(Errores.ResourceManager, typeof(Errors), f => ((Error)f.GetValue(null)).Descripcion);
            AllMatch(Scripts.ResourceManager, typeof(PScripts), f => (string)f.GetValue(null));

            // a key that has no text anywhere answers its own name
            Assert.Equal("usuario", Mensajes.usuario);
        }

        /// <summary>
        /// Walks the public static fields of source. For each field whose name is also a key in
        /// resources, it requires the two texts to be equal. Fields with no resource key are
        /// skipped rather than failing.
        /// </summary>
        private static void AllMatch(ResourceManager resources, System.Type source, System.Func<FieldInfo, string> text)
        {
            foreach (var field in source.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => resources.GetString(f.Name) != null))
                Assert.Equal(text(field), resources.GetString(field.Name));
        }
    }
}
