using EvvaRex.Recursos.Imagenes;
using System;
using System.Globalization;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles {
    /// <summary>
    /// Convierte el tipo de inconsistencia en su Imagen correspondiente
    /// </summary>
    public class TipoInconsistenciaToImageSource : BaseConverter, IValueConverter {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Starts empty, so a value outside the listed cases yields an empty image path.
            string ret = string.Empty;
            // The cast requires a boxed TipoInconsistencia; null throws.
            var input = (Modelos.Shared.Base.TipoInconsistencia)value;
            switch (input) {
                    case Modelos.Shared.Base.TipoInconsistencia.Advertencia:
                    ret = Imagenes.Imagenes.IMG_Advertencia;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Cancelar:
                    ret = Imagenes.Imagenes.IMG_Cancelar;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Error:
                    ret = Imagenes.Imagenes.IMG_Error;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Mensaje:
                    ret = Imagenes.Imagenes.IMG_Mensajes;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.Aprobado:
                    ret = Imagenes.Imagenes.IMG_Aprobado;
                    break;
                    // SomeFailed and SomeCaution map to the stamp images, unlike Error and
                    // Advertencia, which use the plain icons.
                    case Modelos.Shared.Base.TipoInconsistencia.SomeFailed:
                    ret = Imagenes.Imagenes.IMG_FailStamp;
                    break;
                    case Modelos.Shared.Base.TipoInconsistencia.SomeCaution:
                    ret = Imagenes.Imagenes.IMG_CautionStamp;
                    break;
                    // Ninguno returns IMG_Empty rather than the empty string used for unmatched
                    // values.
                    case Modelos.Shared.Base.TipoInconsistencia.Ninguno:
                    ret = Imagenes.Imagenes.IMG_Empty;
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
