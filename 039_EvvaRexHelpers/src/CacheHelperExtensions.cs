using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Helpers of the cache: typed values of a flex setting and the DNA loader of the catalog.
    /// </summary>
    public static class CacheHelperExtensions
    {
        /// <summary>Column that stores a setting of the type code; "C" and "A" share StrValue, others give null.</summary>
        public static string ColumnToUpdateInFlex(string strTipo)
            => strTipo switch { "B" => "BitValue", "D" => "DatValue", "N" => "NumValue", "C" => "StrValue", "A" => "StrValue", _ => null };

        /// <summary>The setting as T; a failed conversion gives default(T).</summary>
        public static T Value<T>(this Merlin_parametrosEmpresa_Flex parametro)
        {
            var t = GetVal(parametro);
            if (t is T value) return value;
            try
            {
                Type typeDest = typeof(T);
                if (typeDest.IsGenericType && typeDest.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    if (t == null) return default(T);
                    typeDest = Nullable.GetUnderlyingType(typeDest);
                    if ((typeDest == typeof(int)) || (typeDest == typeof(short))) return (T)Convert.ChangeType(((decimal)t).ToString("G0"), typeDest);
                }
                return (T)Convert.ChangeType(t, typeDest);
            }
            catch (InvalidCastException) { return default(T); }
        }

        /// <summary>The value of the column the type code names ("N", "B", "C", "D"); other codes give null.</summary>
        public static object GetVal(this Merlin_parametrosEmpresa_Flex parametro)
        {
            switch (parametro.StrTipo)
            {
                case "N": return parametro.NumValue;
                case "B": return parametro.BitValue;
                case "C": return parametro.StrValue;
                case "D": return parametro.DatValue;
            }
            return null;
        }

        /// <summary>
        /// An empty DnaObject when the key is not a DnaElements; otherwise State says whether the
        /// credentials allow the element.
        /// </summary>
        public static async Task<object> GetDnaAsync(object oElement, string creds, DapperContext context)
        {
            var dna = new DnaObject();
            if (oElement is DnaElements element)
            {
                dna = new DnaObject { Element = element };
                IValidable vld = new Validable();
                dna.State = await vld.IsOperationAllowedAsync(element, creds);
            }
            return dna;
        }
    }
}
