using System.Collections.Generic;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Shared definitions of the business layer.
    /// </summary>
    public static class LanretixFunctions
    {
        /// <summary>
        /// The costing modes of inventory: each cost column that the movements carry, with the name
        /// under which reports show it.
        /// </summary>
        public static class ModoCosteo
        {
            public class Costo
            {
                public string StrNombre { get; set; }
            }

            public static readonly IReadOnlyDictionary<string, Costo> Costos = new Dictionary<string, Costo>
            {
                ["NumCostoPromedio"] = new Costo { StrNombre = "Costo Promedio" },
                ["NumCostoUltimo"] = new Costo { StrNombre = "Ultimo Costo" },
                ["NumCostoEstandar"] = new Costo { StrNombre = "Costo Estandar" },
                ["NumCostoFacturacion"] = new Costo { StrNombre = "Costo Facturacion" },
            };
        }
    }
}
