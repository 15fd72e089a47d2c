using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Functions that a model runs when one of its properties changes. An entry that is off is not
    /// run: it marks that the handling of its property is already set up.
    /// </summary>
    public class PropertyChangedFunctions : List<PropertyChangedFunction>
    {
        public PropertyChangedFunctions(INotifyPropertyChanged owner)
        {
            owner.PropertyChanged += (sender, e) =>
            {
                foreach (var entry in this.Where(f => !f.Off && f.PropertyName == e.PropertyName).ToList())
                    entry.Function();
            };
        }

        public void Add(bool off, string propertyName, Action function)
            => Add(new PropertyChangedFunction { Off = off, PropertyName = propertyName, Function = function });
    }

    public class PropertyChangedFunction
    {
        public string PropertyName { get; set; }
        public bool Off { get; set; }
        internal Action Function { get; set; }
    }
}
