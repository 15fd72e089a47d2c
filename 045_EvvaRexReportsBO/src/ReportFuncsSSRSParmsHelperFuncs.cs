/*
 * Defines how each report parameter turns its UI state into the string sent to SSRS or to a stored
 * procedure, and how parameters are created. Each SSRSInfoParametro carries a GetValue function
 * chosen at creation, which callers invoke with the parameter itself. ParametersToObject gathers
 * those values into a dynamic object keyed NombreInterno plus "Value" for Dapper.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;


namespace EvvaRex.ReportsBO
{
    public static partial class ReportFuncs
    {
        #region GET VALUES FOR SSRS RLDC PARAMETERS
        /// <summary>
        /// Returns the value of the first selected option as a string, or null when nothing is
        /// selected.
        /// </summary>
        public static string GetSelected(SSRSInfoParametro parm) => parm.Opciones.FirstOrDefault(x => x.IsSelected)?.Valor.ToString();
        /// <summary>
        /// Joins every selected value with commas. For example, selected lists 3 and 7 give "3,7".
        /// </summary>
        private static string GetSelecteds(SSRSInfoParametro parm) => parm.Opciones.Where(x => x.IsSelected).ToList()?.Select(s => s.Valor).ToList().NumberListToString(",");
        public static string GetSearchKey(SSRSInfoParametro parm) => parm.FoundItemKey?.ToString();

        /// <summary>
        /// Date parameters keep their date in FechaIni, including the end date. DateIni and
        /// DatePeriod send that date as ANSI text, DateFin first moves it through FinDelDia(997),
        /// and any other parameter sends its Texto.
        /// </summary>
        public static string GetRefrencedValue(SSRSInfoParametro parm) => parm.NombreInterno switch
        {
            ReportParmsAllowed.DateIni => parm.FechaIni.ToANSI(false),
            ReportParmsAllowed.DateFin => parm.FechaIni.FinDelDia(997).ToANSI(false),
            ReportParmsAllowed.DatePeriod => parm.FechaIni.ToANSI(false),
            _ => parm.Texto
        };
        #endregion

        #region CREATE SSRS PARAMETERS STANDARD PROCEDURES
        /// <summary>
        /// The options list is copied into a new ObservableCollection, so later changes to the
        /// source list do not reach the parameter.
        /// </summary>
        private static SSRSInfoParametro CreateParm(SSRSTipoParm t, ReportParmsAllowed nombreInterno, string nombre, string descripcion, List<Opcion> opciones, Func<SSRSInfoParametro, string> fnGetValue) => new SSRSInfoParametro(t, nombreInterno, nombre, descripcion) { Opciones = new ObservableCollection<Opcion>(opciones), GetValue = fnGetValue };
        private static SSRSInfoParametro CreateParm(SSRSTipoParm t, ReportParmsAllowed nombreInterno, string nombre, string descripcion, DateTime fecha, Func<SSRSInfoParametro, string> fnGetValue) => new SSRSInfoParametro(t, nombreInterno, nombre, descripcion) { FechaIni = fecha, GetValue = fnGetValue };
        /// <summary>
        /// Only the first search definition is used, and an empty list throws.
        /// </summary>
        private static SSRSInfoParametro CreateParm(SSRSTipoParm t, ReportParmsAllowed nombreInterno, string nombre, string descripcion, List<IEasySearchParms> busquedas, Func<SSRSInfoParametro, string> fnGetValue) => new SSRSInfoParametro(t, nombreInterno, nombre, descripcion) { Busqueda1 = busquedas.First(), GetValue = fnGetValue };
        /// <summary>
        /// Builds an ExpandoObject whose property names are the parameter names plus "Value", for
        /// example DateIniValue. Dapper can then bind it to the placeholders written in
        /// BuildExecCommand.
        /// </summary>
        public static object ParametersToObject(List<SSRSInfoParametro> parms)
        {

            Dictionary<string, object> Elementos = new Dictionary<string, object>();
            foreach (SSRSInfoParametro parm in parms)
            {
                // Two parameters with the same NombreInterno make Dictionary.Add throw.
                Elementos.Add($"{parm.NombreInterno}Value", parm.GetValue(parm));
            }
            var eo = new ExpandoObject();
            var eoColl = eo as ICollection<KeyValuePair<string, object>>;
            foreach (var Elemento in Elementos)
            {
                eoColl.Add(Elemento);
            }
            dynamic eoDynamic = eo;
            return eoDynamic;
        }
        #endregion

    }
}
