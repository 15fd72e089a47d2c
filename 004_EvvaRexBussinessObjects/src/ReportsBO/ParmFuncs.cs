using System.Collections.ObjectModel;
using System.Dynamic;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Mantenimiento;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.BussinessObjects.ReportsBO
{
    /// <summary>
    /// Builds the parameters of the company reports (ReportFactory) and reads back the value each one sends to
    /// the report's stored procedure.
    /// </summary>
    public static class ParmFuncs
    {
        public static InfoParametro CreateParm(TipoParmetro tipo, ParmsAllowed nombreInterno, string nombre, string descripcion, List<Opcion> opciones, Func<InfoParametro, string> getValue)
            => new InfoParametro(tipo, nombreInterno, nombre, descripcion) { Opciones = new ObservableCollection<Opcion>(opciones), GetValue = getValue };

        public static InfoParametro CreateParm(TipoParmetro tipo, ParmsAllowed nombreInterno, string nombre, string descripcion, DateTime fecha, Func<InfoParametro, string> getValue)
            => new InfoParametro(tipo, nombreInterno, nombre, descripcion) { FechaIni = fecha, GetValue = getValue };

        public static InfoParametro CreateParm(TipoParmetro tipo, ParmsAllowed nombreInterno, string nombre, string descripcion, List<IEasySearchParms> busquedas, Func<InfoParametro, string> getValue)
            => new InfoParametro(tipo, nombreInterno, nombre, descripcion) { Busqueda1 = busquedas.First(), GetValue = getValue };

        public static InfoParametro CreateParm(TipoParmetro tipo, ParmsAllowed nombreInterno, string nombre, string descripcion, bool isChecked, Func<InfoParametro, string> getValue)
            => new InfoParametro(tipo, nombreInterno, nombre, descripcion) { IsChecked = isChecked, GetValue = getValue };

        /// <summary>Null when nothing is selected.</summary>
        public static string GetSelected(InfoParametro parm) => parm.Opciones.FirstOrDefault(x => x.IsSelected)?.Valor.ToString();

        /// <summary>The selected values joined with commas, e.g. 3 and 7 give "3,7".</summary>
        public static string GetSelecteds(InfoParametro parm) => string.Join(",", parm.Opciones.Where(x => x.IsSelected).Select(s => s.Valor));

        public static string GetSearchKey(InfoParametro parm) => parm.FoundItemKey?.ToString();
        public static string GetSearchKeyDefaultStringEmpty(InfoParametro parm) => parm.FoundItemKey?.ToString() ?? string.Empty;

        /// <summary>
        /// Dates in ANSI form, the end of a range moved to the end of its day so the whole day is included;
        /// a check box as "1" or "0"; any other parameter its text.
        /// </summary>
        public static string GetReferencedValue(InfoParametro parm) => parm.NombreInterno switch
        {
            ParmsAllowed.RANGE_DATE_END => ((DateTime?)parm.FechaIni).FinDelDia().ToANSI(false),
            _ when parm.Tipo is TipoParmetro.RangeDate or TipoParmetro.Fecha => parm.FechaIni.ToANSI(false),
            _ when parm.Tipo == TipoParmetro.Logico => parm.IsChecked ? "1" : "0",
            _ => parm.Texto
        };

        /// <summary>
        /// The parameters of a stored procedure call: one member per parameter named NombreInterno plus
        /// "Value", as the exec command names them.
        /// </summary>
        public static object ParametersToObject(this List<InfoParametro> parms)
        {
            IDictionary<string, object> values = new ExpandoObject();
            foreach (var parm in parms)
                values.Add($"{parm.NombreInterno}Value", parm.GetValue(parm));
            return values;
        }
    }
}
