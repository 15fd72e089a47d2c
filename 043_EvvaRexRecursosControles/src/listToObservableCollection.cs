/*
 * Converts a bound HashSet of Merlin_Configuracion_CBC items into an ObservableCollection for the
 * view and returns the value as a set on the way back, keeping the last result of each direction
 * in a public property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles
{
    public class listToObservableCollection : BaseConverter, IValueConverter
    {
        public HashSet<EvvaRex.Modelos.Shared.Transaccional.Merlin_Configuracion_CBC> JustForPath { get; set; }

        public ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Configuracion_CBC> JustForPathObservable { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            HashSet<EvvaRex.Modelos.Shared.Transaccional.Merlin_Configuracion_CBC> myHs = (HashSet<EvvaRex.Modelos.Shared.Transaccional.Merlin_Configuracion_CBC>)value;
            // Each call builds a new collection from the set's elements and replaces the previous
            // one, so adding or removing items in it does not change the source set.
            JustForPathObservable = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Configuracion_CBC>(myHs);

            return JustForPathObservable;
        }

        public object ConvertBack(object value, Type targetType, object
        parameter, System.Globalization.CultureInfo culture)
        {

            JustForPath = (HashSet<EvvaRex.Modelos.Shared.Transaccional.Merlin_Configuracion_CBC>)value;

            return JustForPath;

        }
    }
}
