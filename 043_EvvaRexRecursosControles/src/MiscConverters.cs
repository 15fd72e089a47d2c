/*
 * WPF binding converters that combine several bound values into one boolean or Visibility, plus
 * one that maps a list of additional captures to Visibility. The multi-value converters reduce
 * each input to true or false and then check whether any input is false. Their ConvertBack methods
 * only wrap the incoming value in a one-element array.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles
{
    public class BoolToVisibilityMultiConverter : BaseConverter, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var lBool = new List<bool>();
                foreach (var i in values)
                {
                    if (i is bool bValue)
                        lBool.Add((bool)bValue);
                    else
                    {
                        // A non-bool input counts as true when it is neither null nor
                        // DependencyProperty.UnsetValue, so any object reference or string passes.
                        lBool.Add((i != null && i != DependencyProperty.UnsetValue) ? true : false);
                    }
                }
                // Visible only when no input is false, which includes an empty values array. With
                // inputs true, a string and null, the null gives false and the result is
                // Collapsed.
                var v = lBool.Where(x => !x).Count() == 0 ? Visibility.Visible : Visibility.Collapsed;
                return v;
            }
            catch
            {
                // Any exception during conversion yields Hidden, which unlike Collapsed still
                // keeps its layout space.
                return Visibility.Hidden;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { value };
        }
    }
    public class BoolMultiConverter : BaseConverter, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var lBool = new List<bool>();
                foreach (var i in values)
                {
                    if (i is bool bValue)
                        lBool.Add((bool)bValue);
                    else
                        lBool.Add((i != null && i != DependencyProperty.UnsetValue) ? true : false);
                }
                // Same reduction as BoolToVisibilityMultiConverter, returning the combined AND as
                // a boolean, and false on any exception.
                return lBool.Where(x => !x).Count() == 0 ? true : false;
            }
            catch
            {
                return false;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { value };
        }
    }

    public class NotBoolToVisibilityMultiConverter : BaseConverter, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Cast<bool> accepts only boxed bools, so a null, unset or other-typed input
                // throws, and the catch returns Collapsed.
                var lBool = values.Cast<bool>().ToList();
                // Visible as soon as at least one input is false, the reverse of
                // BoolToVisibilityMultiConverter's test.
                if (lBool.Where(x => !x).Count() > 0)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            catch
            {
                return Visibility.Collapsed;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { value };
        }
    }

    public class ListaCapturasToIsModal : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return false;
            List<ICapturaAdicional> lstCapturas;
            lstCapturas = value as List<ICapturaAdicional>;
            // Only captures whose Connector has ShowGui set count, and one or more of them makes
            // the result Visible.
            List<ICapturaAdicional> lstCapturasModal = lstCapturas.Where(x => x.Connector.ShowGui).ToList();
            if (lstCapturasModal.Count > 0) return Visibility.Visible;
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("");
        }
    }
}
