/*
 * Maps an IndicadorEstado value to the image string in the matching PImages constant for one-way
 * bindings; ConvertBack always throws.
 */
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System;
using System.Globalization;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles {
    /// <summary>
    /// Conventes Estado indicador en su Imagen correspondiente
    /// </summary>
    public class IndicadorEstadoToImage : BaseConverter, IValueConverter {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Because the result starts as the correct image, any IndicadorEstado value not named
            // in the switch still returns IMG_Correcto.
            string ret = Imagenes.IMG_Correcto;
            // The bound value must be a boxed IndicadorEstado; a null or any other type fails this
            // cast.
            var input = (Modelos.Shared.Base.IndicadorEstado)value;
            switch (input) {
                    case Modelos.Shared.Base.IndicadorEstado.Ninguno:
                    ret = Imagenes.IMG_Stop;
                    break;
                    case Modelos.Shared.Base.IndicadorEstado.Correcto:
                    ret = Imagenes.IMG_Correcto;
                    break;
                    case Modelos.Shared.Base.IndicadorEstado.Advertencia:
                    ret = Imagenes.IMG_Advertencia;
                    break;
                default:
                    break;
            }
            return ret;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException("");
        }
    }
}
