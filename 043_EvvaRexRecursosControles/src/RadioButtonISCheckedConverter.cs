using System;
using System.Globalization;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles
{
    /// <summary>
       /// convierte el Objeto que tiene un Valor , en un booleano que sirve para ser enlanzado a la propiedad IsChecked de un RadioButton.
       /// De esta forma se puede asociar el Valor de una propiedad , con el indice de la seleción del RadioButton 
       /// CUIDADO que se ponene en el RadioButton.
       /// ejemplo de Uso: IsChecked={Binding filtroActual.Orden, Converter={StaticResource conRD}, ConverterParameter=0} />
       /// En ese ejemplo la propiedad "SelectedIndex" del RadioButton, actualiza la propiedad "filtroActual.Orden" otorgandole el valor del Indice de la seleccion RadioButton
       /// Nota: para que esto funcione el ItemsSource del grupo debe ser enlazado Mode=OneTimeToSource
       /// 
       ///  
       /// solo se soporta Int32 y Int16
    /// </summary>
    public class RadioButtonISCheckedConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool ret = false;
            Int16 _Short = 0;
            Int32 _Int = 0;
            try
            {
                // Only Int16 and Int32 values are compared; any other type, including null, leaves
                // the result false.
                if( value is Int16) { _Short = (Int16)value; if (_Short == System.Convert.ToInt16(parameter)) ret = true;}
                if (value is Int32) { _Int = (Int32)value; if (_Int== System.Convert.ToInt32(parameter)) ret =  true; }
            }
            catch
            {
                // A parameter that cannot be turned into the value's integer type is rethrown as
                // InvalidCastException carrying both values.
                throw new InvalidCastException( string.Format("value={0}, parameter={1} no se pueden convertir en int (RadioButtonISCheckedConverter) ", value , parameter ));
            }
            return ret ;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unchecking returns Binding.DoNothing, so only the checked button in a group writes
            // its parameter to the source.
            if ((bool)value)
            {
                // Only int and Int16 target types are handled; any other checked case falls
                // through and throws.
                if (targetType == typeof(int))
                    return System.Convert.ToInt32(parameter);
                if (targetType == typeof(Int16 ))
                    return System.Convert.ToInt16(parameter);
            }
            else
                return Binding.DoNothing;
            throw new NotImplementedException("RadioButtonISCheckedConverter.ConvertBack(" + targetType.Name + "), No se pudo convertir");
        }
    }
}
