/*
 * Maps a TipoInconsistencia value to the image string in the matching PImages constant, so each
 * kind of inconsistency shows its own icon. The mapping is one-way, and ConvertBack always throws.
 */
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System;
using System.Globalization;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles {
    /// <summary>
    /// Convierte el tipo de inconsistencia en su Imagen correspondiente
    /// </summary>
    public class TipoInconsistenciaToImageSource : BaseConverter, IValueConverter {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Because the result starts as string.Empty, a TipoInconsistencia value not named in
            // the switch returns an empty string. This differs from Ninguno, which maps to
            // IMG_Empty.
            string ret = string.Empty;
            // The value must be a boxed TipoInconsistencia; unboxing null or another type throws
            // before any image is chosen.
            var input = (Modelos.Shared.Base.TipoInconsistencia)value;
            switch (input) {
                    case Modelos.Shared.Base.TipoInconsistencia.Advertencia:
                    ret = Imagenes.IMG_Advertencia;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Cancelar:
                    ret = Imagenes.IMG_Cancelar;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Error:
                    ret = Imagenes.IMG_Error;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Mensaje:
                    ret = Imagenes.IMG_Mensajes;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Aprobado:
                    ret = Imagenes.IMG_Aprobado;
                    break;
                    // SomeFailed and SomeCaution map to stamp images, not to the Error and
                    // Advertencia icons.
                    case Modelos.Shared.Base.TipoInconsistencia.SomeFailed:
                    ret = Imagenes.IMG_FailStamp;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.SomeCaution:
                    ret = Imagenes.IMG_CautionStamp;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Ninguno:
                    ret = Imagenes.IMG_Empty;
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
