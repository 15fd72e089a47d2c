/*
 * Parses a XAML Path element from the bound string, or from a default Path when the value is null,
 * and returns the one Path property named by the converter parameter.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Xml;

namespace EvvaRex.Recursos.Controles

{
    public class PathData : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This markup is used only for a null value: a centered Path, stretched to fill, 20
            // units high, with automatic width.
            string result = @"<Path Data=""M88.5,0 L90,297 156,297 156,0 z"" HorizontalAlignment=""Center"" Margin=""0"" VerticalAlignment=""Center"" Height=""20"" Stretch=""Fill"" Width=""Auto"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""/>";
            if (value != null)
                result = (string)value;
            // Rewrites resource references that use the short "/Gramas;" prefix so they point to
            // "/EvvaRex.Gramas;".
            result = result.Replace("/Gramas;", "/EvvaRex.Gramas;");
            // The markup is parsed again on every call. Invalid XAML makes XamlReader.Load throw,
            // and a root element that is not a Path fails the cast.
            var stringReader = new StringReader(result);
            var xmlReader = XmlReader.Create(stringReader);
            var path = (System.Windows.Shapes.Path)System.Windows.Markup.XamlReader.Load(xmlReader);
            // Parameter names are case-sensitive, so "Height" or a null parameter falls to the
            // default branch and yields null.
            switch ((string)parameter)
            {
                case "data":
                    return path.Data;
                case "fill":
                    return path.Fill;
                case "height":
                    return path.Height;
                case "width":
                    return path.Width;
                case "verticalAlignment":
                    return path.VerticalAlignment;
                case "horizontalAlignment":
                    return path.HorizontalAlignment;
                case "stretch":
                    return path.Stretch;
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }

}
