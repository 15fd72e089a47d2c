/*
 * Fills a label template once for each item by replacing ***PropertyName*** markers with that
 * item's property values. The filled copies are then joined into one string, and an empty item
 * list gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Pos.Labeling
{
    public static class ZPLPrinting
    {
        static ZPLPrinting()
        {
            // The property names are read once, so every item is matched against the same list of
            // ItemLabelInfo public properties.
            _Properties = typeof(ItemLabelInfo).GetProperties().Select(x => x.Name).ToList();
        }

        static List<string> _Properties { get; set; }
    
        public static string BuildZPL(List<ItemLabelInfo> itemsToPrint,string template)
        {
            string result = string.Empty;
            foreach (var item in itemsToPrint)
            {
                var labelData = template;
                foreach (var prop in _Properties)
                {                    
                     // Example: for a quantity of 3, ***NumCantidad*** becomes "3". Null values
                     // become empty strings, and markers that name no property stay as written.
                     labelData = labelData.Replace("***" + prop + "***", GetPropertyValue(item, prop));
                }
                result += labelData;
            }

            return result;
        }

        public static string GetPropertyValue(object obj,string propertyName)
        {
            var result = obj.GetType().GetProperty(propertyName).GetValue(obj, null);
            return result?.ToString() ?? string.Empty;
        }
    }
}
