/*
 * Merges posting rows that share the same nine-field key into one row per key and adds up their
 * NumValor and NumValorBase. It then returns the merged rows sorted by those same nine fields.
 * BuildLegacyKey turns a null field into empty text, so a null field and an empty field give the
 * same key.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    internal static class AccountingConsolidation
    {
        public static List<EvvaRex_Contabilidad_Detalle> ConsolidateLegacyEquivalent(IEnumerable<EvvaRex_Contabilidad_Detalle> rows)
        {
            // A null input gives an empty list instead of an exception.
            if (rows == null) return new List<EvvaRex_Contabilidad_Detalle>();

            var keep = new Dictionary<string, EvvaRex_Contabilidad_Detalle>();

            foreach (var r in rows)
            {
                var key = BuildLegacyKey(r);

                // The first row seen for a key is the one kept. Later rows with that key only add
                // their amounts to it, and their other fields are dropped. For example, two rows
                // with the same key and NumValor 100 and 50 become one row with 150.
                if (!keep.TryGetValue(key, out var e))
                {
                    keep[key] = r;
                }
                else
                {
                    e.NumValor     += r.NumValor;
                    e.NumValorBase += r.NumValorBase;
                }
            }

            // The sort follows the key's field order, so the output does not depend on the order
            // of the input.
            return keep.Values
                .OrderBy(x => x.StrCuenta)
                .ThenBy(x => x.StrIdDocumento)
                .ThenBy(x => x.StrIdDocumentoCruce)
                .ThenBy(x => x.StrNit)
                .ThenBy(x => x.StrIdCrDb)
                .ThenBy(x => x.StrIdDocContableCruce)
                .ThenBy(x => x.StrDetalle)
                .ThenBy(x => x.IntIdCentroDeCostos)
                .ThenBy(x => x.NumPorcentajeImpuesto)
                .ToList();
        }

        // Clave consolidada por cuenta+documento+documento cruce+nit+cr/db+doc contable cruce+detalle+centrodecostos+impuesto
        // (vacío cuando no aplica)
        private static string BuildLegacyKey(EvvaRex_Contabilidad_Detalle r)
            => string.Join("|",
                r.StrCuenta ?? "",
                r.StrIdDocumento ?? "",
                r.StrIdDocumentoCruce ?? "",
                r.StrNit ?? "",
                r.StrIdCrDb ?? "",
                r.StrIdDocContableCruce ?? "",
                r.StrDetalle ?? "",
                r.IntIdCentroDeCostos?.ToString() ?? "",
                r.NumPorcentajeImpuesto?.ToString() ?? "");
    }
}
