/*
 * Keeps company parameters in static fields: one fixed record, a list of typed flex name/value
 * rows, the workstation configuration and its site. The properties load lazily from the database
 * on first read, through GetParms or LoadWorkStationConfig. Refresh clears the two parameter
 * caches and reloads them. ParametroEmpresa looks a name up first in the flex list, then by
 * reflection on the fixed record, and records any failure in EstadoParametroEmpresa. The async
 * methods skip the cache and query or update the tables directly with Dapper, on connections
 * derived from the context passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using Dapper;
using DefaultMessenger;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.Modelos.Transaccional {
    public static class ParametrosEmpresa {
        #region parámetros

        /// <summary>
        /// Fixed parameters taken from the first row of Merlin_ParametrosEmpresa; GetParms fills it
        /// only while it is null.
        /// </summary>
        private static Merlin_ParametrosEmpresa _ParametrosFijos;

        /// <summary>
        /// Flex rows, each one typed by its StrTipo code.
        /// </summary>
        private static List<Merlin_parametrosEmpresa_Flex> _ParametrosFlex;

        /// <summary>
        /// Created empty on first read; nothing here loads it from the database.
        /// </summary>
        private static OtrosParametrosEmpresa _OtrosParametros;

        private static EvvaRex_Sedes _SedeSettings;

        private static Merlin_ParametrosEmpresa_Estaciones _ParametrosEstacion;

        public static Merlin_ParametrosEmpresa ParametrosFijos {
            get {
                // GetParms does nothing while LoadingParms is true, so a read made during a load
                // returns whatever is cached, which may be null.
                if (_ParametrosFijos == null) GetParms();
                return _ParametrosFijos;
            }
            set { _ParametrosFijos = value; }
        }

        public static List<Merlin_parametrosEmpresa_Flex> ParametrosFlex {
            get {
                if (_ParametrosFlex == null) {
                    GetParms();
                }

                return _ParametrosFlex;
            }
            set { _ParametrosFlex = value; }
        }

        public static OtrosParametrosEmpresa OtrosParametros {
            get {
                if (_OtrosParametros == null) _OtrosParametros = new OtrosParametrosEmpresa();
                return _OtrosParametros;
            }
            set { _OtrosParametros = value; }
        }

        public static EvvaRex_Sedes SedeSettings {
            get {

                if (_SedeSettings == null) {

                    // When the station has no IdSede, nothing is loaded and the property returns
                    // null.
                    if (ParametrosEstacion.IdSede != null) {
                        using (var p = Credentials.DbNoDetectChanges) {
                            _SedeSettings = p.EvvaRex_Sedes.Where(x => x.Id == ParametrosEstacion.IdSede).FirstOrDefault();
                            // The ObservableCollection constructor enumerates the query, so the
                            // site's module rows are read before the using block disposes the
                            // context.
                            _SedeSettings.EvvaRex_Sedes_Parametros_x_Modulo = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo>(p.EvvaRex_Sedes_Parametros_x_Modulo.Where(x => x.IdSede == ParametrosEstacion.IdSede));
                        }
                    }
                }
                return _SedeSettings;
            }
            set { _SedeSettings = value; }
        }

        public static Merlin_ParametrosEmpresa_Estaciones ParametrosEstacion {
            get {
                if (_ParametrosEstacion == null)
                    ParametrosEstacion = LoadWorkStationConfig();
                return _ParametrosEstacion;
            }
            set { _ParametrosEstacion = value; }
        }

        /// <summary>
        /// Resolves the configuration row for wsName, or for the machine name when wsName is null,
        /// and returns null when no row matches. For a Terminal Services station each user gets a
        /// separate row: machine "SRV" and user "u1" give "SRV_u1".
        /// </summary>
        public static Merlin_ParametrosEmpresa_Estaciones LoadWorkStationConfig(string wsName = null) {

            var args = new Merlin_ParametrosEmpresa_Estaciones();
            var name = wsName ?? EstacionDeTrabajo;
            var parms = Credentials.Db.Merlin_ParametrosEmpresa_Estaciones.Where(x => x.StrNombreEstacion == name).FirstOrDefault();

            if (parms != null && parms.TerminalServicesStation) {
                // The per-user name is built from the machine name, not from wsName.
                var tsName = EstacionDeTrabajo.Trim() + "_" + Credentials.usuario.Trim();
                var tsParms = Credentials.Db.Merlin_ParametrosEmpresa_Estaciones.Where(x => x.StrNombreEstacion.Trim() == tsName.Trim()).FirstOrDefault();
                if (tsParms == null) {
                    using (EvvaRexEntities cx = Credentials.Db) {
                        // A missing per-user row is cloned from the shared row, with the flag
                        // cleared so the copy is treated as an ordinary station.
                        var addWs = TransMapper.Mapper.Map<Merlin_ParametrosEmpresa_Estaciones>(parms);
                        addWs.StrNombreEstacion = tsName;
                        addWs.TerminalServicesStation = false;
                        // Marking the mapped copy as Added makes SaveChanges insert it as a new
                        // row.
                        cx.Entry(addWs).State = EntityState.Added;
                        cx.SaveChanges();
                        tsParms = addWs;
                    }

                }

                args = tsParms;
            }
            else {
                args = parms;
            }
            return args;
        }

        /// <summary>
        /// Re-entrancy guard for GetParms.
        /// </summary>
        private static bool LoadingParms { get; set; }

        public static string EstacionDeTrabajo {
            get { return Environment.MachineName; }
        }
        #endregion

        /// <summary>
        /// Converts Decimal, Int16 and Int32 values to int; any other type, or a null value, gives
        /// null. For example, a decimal 12.7 goes through decimal.ToInt32, which truncates to 12.
        /// </summary>
        public static int? ParametroEmpresaToInt(string ParmName) {
            var getParm = ParametroEmpresa(ParmName);
            // The runtime type name is lowercased, so "Int32" becomes "int32"; a null value leaves
            // ParmType null, which falls to default.
            var ParmType = (string)getParm?.GetType().Name.ToLower();
            switch (ParmType) {
                case "decimal":
                    return decimal.ToInt32((decimal)ParametroEmpresa(ParmName));
                case "int16":
                    return int.Parse(ParametroEmpresa(ParmName).ToString());
                case "int32":
                    return (int)ParametroEmpresa(ParmName);
                default:
                    return null;
            }

        }

        public static async Task<object> ParametroEmpresaAsync(string ParmName) {
            var parm = new object();
            // Runs the synchronous lookup on a thread-pool task; the placeholder object is always
            // overwritten before the value is returned.
            await Task.Factory.StartNew(() => { parm = ParametroEmpresa(ParmName); });
            return parm;
        }

        public static async Task<object> GetFlexAsync(string parmName, DapperContext context) {

            using (CloneCx(context)) {
                return await GetFlexAsync(parmName, context.Cx);
            }
        }

        public static async Task<object> GetFlexAsync(string parmName, EvvaRexEntities context) {
            // The Dapper connection is built from the EF context and disposed once the awaited
            // lookup finishes.
            using (var dpCx = Credentials.DapperCxFromEfFactory(context)) {
                return await GetFlexAsync(parmName, dpCx);
            }
        }

        /// <summary>
        /// Reads straight from the table, so it reflects the current database rather than
        /// ParametrosFlex. StrTipo picks the column: C string, B bool?, N decimal?, D DateTime. A
        /// missing name or an unknown code gives null.
        /// </summary>
        public static async Task<object> GetFlexAsync(string parmName, IDbConnection dpCx) {

            var result = await GetFlex(parmName, dpCx);
            object value = null;

            if (result != null) {
                switch (result.StrTipo) {
                    case "C":
                        value = result.StrValue;
                        break;
                    case "B":
                        value = result.BitValue;
                        break;
                    case "N":
                        value = result.NumValue;
                        break;
                    case "D":
                        value = result.DatValue;
                        break;

                }
            }

            return value;
        }

        private static async Task<FlexResult> GetFlex(string parmName, IDbConnection dpCx) {
            const string command = @"  select StrTipo, NumValue, BitValue, StrValue, DatValue
                                            from Merlin_parametrosEmpresa_Flex
                                        where StrNombreParametro = @parmName";
            // The name is sent as a Dapper parameter; the first row wins if there are duplicates,
            // and null is returned when there are none.
            var result = (await dpCx.QueryAsync<FlexResult>(command, new { parmName })).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Dapper fills these properties by matching column names in the select.
        /// </summary>
        private class FlexResult {
            public string StrTipo { get; set; }
            public decimal? NumValue { get; set; }
            public bool? BitValue { get; set; }
            public string StrValue { get; set; }
            public DateTime DatValue { get; set; }
        }

        /// <summary>
        /// parmName is pasted into the SQL text as a column name, while the module's integer value
        /// becomes the filter; a module value of 3 gives "where IntIdModulo = 3". Returns
        /// default(T) when no row matches.
        /// </summary>
        public static async Task<T> GetModuleParamAsync<T>(string parmName, Modules module, EvvaRexEntities context) {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context)) {

                string command = @"select " + parmName +
                                  @"   from Merlin_Modulos" +
                         string.Format(@"  where IntIdModulo = {0} ", (int)module);
                var result = (await dpCx.QueryAsync<T>(command)).FirstOrDefault();
                return result;

            }
        }

        /// <summary>
        /// Reads the named column from the first row of the fixed-parameter table, through the
        /// connection returned by CloneCx.
        /// </summary>
        public static async Task<T> GetParamAsync<T>(string parmName, DapperContext context) {
            using (var dpCx = CloneCx(context)) {

                string command = @"select " + parmName +
                                  @"   from Merlin_ParametrosEmpresa ";
                var result = (await dpCx.Cx.QueryAsync<T>(command)).FirstOrDefault();
                return result;

            }
        }

        public static async Task<T> GetParamAsync<T>(string parmName, EvvaRexEntities context) {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context)) {

                string command = @"select " + parmName +
                                  @"   from Merlin_ParametrosEmpresa ";
                var result = (await dpCx.QueryAsync<T>(command)).FirstOrDefault();
                return result;

            }
        }

        /// <summary>
        /// The update has no where clause, so it sets the column on every row. The cached
        /// ParametrosFijos is left as it was; Refresh reloads it.
        /// </summary>
        public static async Task UpdateParm(string parametro, object value, EvvaRexEntities context) {

            using (var dpCx = Credentials.DapperCxFromEfFactory(context)) {
                string command = @"update Merlin_ParametrosEmpresa set " + parametro + " = @Valor ";
                await dpCx.ExecuteAsync(command, new { parametro, Valor = value });
            }
        }

        public static async Task UpdateFlexAsync(string parmName, object value, EvvaRexEntities context) {

            // Builds a DapperContext from the EF connection string and reuses the DapperContext
            // overload.
            await UpdateFlexAsync(parmName, value, DapperContextFromEfFactory(context.Database.Connection.ConnectionString));
        }

        public static async Task UpdateFlexAsync(string parmName, object value, DapperContext context) {
            using (var dpCx = CloneOrDefault(context)) {
                // parmName must name an existing flex row, because result is dereferenced without
                // a null check.
                var result = await GetFlex(parmName, dpCx.Cx);

                // StrValue is the column written for any unrecognised type code.
                string campo = "StrValue";
                switch (result.StrTipo) {
                    case "C":
                        campo = "StrValue";
                        break;
                    case "N":
                        campo = "NumValue";
                        break;
                    case "B":
                        campo = "BitValue";
                        break;
                    case "D":
                        campo = "DatValue";
                        break;
                }

                var command = string.Empty;
                // A null value is written as a SQL NULL literal; the anonymous parameters are
                // still passed to ExecuteAsync.
                if (value == null) {
                    command =
                        @"  update Merlin_ParametrosEmpresa_Flex
                                       set " + campo + @" = null
                                       where StrNombreParametro = @parmName";
                }
                else {
                    command =
                        @"  update Merlin_ParametrosEmpresa_Flex
                                       set " + campo + @" = @value
                                       where StrNombreParametro = @parmName";

                }

                await dpCx.Cx.ExecuteAsync(command, new { parmName, value });

            }
        }

        /// <summary>
        /// Cleared at the start of each ParametroEmpresa call, so it only describes the latest
        /// lookup.
        /// </summary>
        public static EstadoProceso EstadoParametroEmpresa = new EstadoProceso();
        #region Metodos

        /// <summary>
        /// Flex names are trimmed but compared case-sensitively with ParmName, while the fixed
        /// fallback ignores case. A flex match with an unknown type code returns null without
        /// trying the fixed record.
        /// </summary>
        public static object ParametroEmpresa(string ParmName) {
            EstadoParametroEmpresa.Clean();
            // Clears the guard so a load is forced even if one appears to be in progress.
            if (ParametrosFlex == null) { LoadingParms = false; GetParms(); }
            var flex = ParametrosFlex.Where(e => e.StrNombreParametro.Trim() == ParmName).Select(e => new { e.StrTipo, e.StrValue, e.BitValue, e.NumValue, e.DatValue });

            // Count runs the query once and First runs it again; the first matching row wins.
            if (flex.Count() > 0) {
                var item = flex.First();
                switch (item.StrTipo) {
                    case "B":
                        return item.BitValue;
                    case "D":
                        return item.DatValue;
                    case "N":
                        return item.NumValue;
                    case "C":
                        return item.StrValue;
                    default:
                        return null;
                }
            }

            try {
                // An unknown name makes GetProperty return null, so GetValue throws and the catch
                // below handles it.
                return ParametrosFijos.GetType().GetProperty(ParmName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase).GetValue(ParametrosFijos, null);

            }
            catch (Exception cx) {
                var msg = string.Empty;
                // The message is only set when ParmName is not a property of the fixed record; the
                // comparison uses the lowercased names. If the property exists but reading it
                // failed, only the exception is recorded.
                if ( ParametrosFijosDisponibles.Where( x => x == ParmName.ToLower() ).Count() == 0)
                    msg = $"No se pudo conultar el parametro de empresa {ParmName}";

                EstadoParametroEmpresa.AddInconsistencia( "", msg, cx );
                return null; }
        }

        /// <summary>
        /// Returns default(T) when the value is null or of another type. An N parameter, which is a
        /// boxed decimal, requested as int gives 0.
        /// </summary>
        public static T ParametroEmpresa<T>(string ParmName) {
            EstadoParametroEmpresa.Clean();
            var parametro = ParametroEmpresa(ParmName);
            if (parametro is T) return (T)parametro;
            else return default(T);
        }

        /// <summary>
        /// Lowercased property names of the fixed record, filled by GetParms.
        /// </summary>
        private static List<string> ParametrosFijosDisponibles { get; set; }

        private static void GetParms() {
            if (!LoadingParms) {
                // Reading ParametrosFijos below goes through its getter, which calls GetParms
                // again; setting the flag first makes that inner call return at once.
                LoadingParms = true;
                using (var cx = Credentials.Db) {
                    if (ParametrosFijos == null) ParametrosFijos = cx.Merlin_ParametrosEmpresa.FirstOrDefault();
                    ParametrosFijosDisponibles = ParametrosFijos.GetType().GetProperties().Select( s => s.Name.ToLower() ).ToList();
                    if (ParametrosFlex == null) {
                        var elements = from f in cx.Merlin_parametrosEmpresa_Flex
                                       select f;
                        ParametrosFlex = elements.ToList();
                    }

                }
                LoadingParms = false;
            }
        }
        #endregion

        /// <summary>
        /// Clears and reloads only the fixed and flex caches, on a thread-pool task; the station
        /// and site caches are kept. Always returns true.
        /// </summary>
        public static async Task<bool> Refresh() {

            await Task.Factory.StartNew(() => {
                ParametrosFijos = null;
                ParametrosFlex = null;
                GetParms();
            });

            return true;
        }

        public static void ParametersChanged() {
            // Only broadcasts the change; subscribers decide whether to call Refresh.
            Messenger.Send(new GenericMessage(MsgEventTypes.ParametrosEmpresa, string.Empty, string.Empty, null), MsgEventTypes.ParametrosEmpresa);
        }
    }
}
