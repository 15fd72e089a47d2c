/*
 * Checks whether an IEtiquetable entity, an identification type or a geographic location has the
 * tags expected in a given tag group, and records the results in an EstadoProceso. Each check
 * builds a task info with id "ADMINISTRATIVO_Etiquetar" whose parameters identify the item to tag,
 * and attaches it to any reported problem. The geographic methods first map a level-3 geographic
 * code to its level-1 code through a view query on a cloned context. Tag lookups always use the
 * context chosen at construction.
 */
using Dapper;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Facturacion
{
    public class FACE_PersonValidator
    {
        /// <summary>
        /// Without an argument the validator uses Cx.Default(); the other constructor uses the
        /// caller's context.
        /// </summary>
        public FACE_PersonValidator()
        {
            Context = Cx.Default();
        }
        public FACE_PersonValidator(DapperContext context)
        {
            Context = context;
        }

        private DapperContext Context { get; set; }


        /// <summary>
        /// Adds a warning-group inconsistency when the entity has no tag codes in the economic
        /// activities group. The returned state is new on every call, so results are not shared
        /// between calls.
        /// </summary>
        public async Task<EstadoProceso> TieneActividadesEconomicas<T>(T person) where T : IEtiquetable
        {

            MerlinTaskInfo info = new MerlinTaskInfo("Etiquetar a:", TaskInfoType.Advertencia)
            {
                TaskId = "ADMINISTRATIVO_Etiquetar",
                Parameters = new List<string>() { person.TagIdEntidad.ToString(), person.TagTipoEntidad.ToString(), 9.ToString().Trim() }
            };

            EstadoProceso estado = new EstadoProceso();
            // The count check below is true only for an empty result, so any number of tags from
            // one upward passes.
            var actEconomicas = await person.GetTagCodesByGroup(EvvaRexTagsGroups.EvvaRex_Terceros_Actividades_Economicas,Context);
            estado.AddInconsistencia(actEconomicas.Count() == 0, "", Errors.FACE_FaltanActividadesEconomicas.Descripcion, TipoInconsistencia.Otra, GrupoInconsistencias.Advertencia, taskInfo: new[] { info });
            return estado;

        }
        /// <summary>
        /// Casts to short; a value outside the short range wraps under the default unchecked
        /// context before the lookup.
        /// </summary>
        public async Task<EstadoProceso> TipoIdentificacionEtiquetada(int tipoId, EstadoProceso estado = null)
        {
            return await TipoIdentificacionEtiquetada((short)tipoId, estado);
        }
        /// <summary>
        /// Reports one error for zero tags and another for more than one, so only exactly one tag
        /// passes. A caller-supplied estado accumulates these results alongside earlier ones.
        /// </summary>
        public async Task<EstadoProceso> TipoIdentificacionEtiquetada(short tipoId, EstadoProceso estado = null)
        {
            estado = estado ?? new EstadoProceso();
            Merlin_Terceros_Tipos_De_Identificacion identificacion = new Merlin_Terceros_Tipos_De_Identificacion() { IntIdTipoIdentificacion = tipoId };
            MerlinTaskInfo info = new MerlinTaskInfo("Etiquetar a:", TaskInfoType.Advertencia)
            {
                TaskId = "ADMINISTRATIVO_Etiquetar",
                Parameters = new List<string>() { tipoId.ToString("G0").Trim(), 9.ToString(), ((int)EvvaRexTagsGroups.EvvaRex_Terceros_Tipos_De_Identificacion).ToString() }
            };
            var tipoIdent = await identificacion.GetTagCodesByGroup(EvvaRexTagsGroups.EvvaRex_Terceros_Tipos_De_Identificacion, Context);
            estado.HandleError(tipoIdent.Count() == 0, Errors.FACE_SinEtiquetar, new object[] { "Tipo Identificacion", tipoId.ToString(), EvvaRexTagsGroups.EvvaRex_Terceros_Tipos_De_Identificacion.ToString() }, taskInfo: new MerlinTaskInfo[] { info });
            estado.HandleError(tipoIdent.Count() > 1, Errors.FACE_MultiplesEtiquetas, new object[] { "Tipo Identificacion" }, taskInfo: new MerlinTaskInfo[] { info });
            return estado;
        }
                
        /// <summary>
        /// Returns the country's tag itself rather than a validation state. The clone is used only
        /// for the view query.
        /// </summary>
        public async Task<EvvaRex_Tags> GetEtiquetaPaisISO31661(string codigoGeo)
        {
            using (var dpCx = Cx.Clone(Context))
            {
                EstadoProceso estado = new EstadoProceso();

                var cmd = $@"select StrCodigoGeoNivel1    from Merlin_vw_GeoUbicaciones_tres_Niveles    where StrCodigoGeonivel3 = @StrCodigoGeonivel3 ";
                // When the view has no row for the code, the input is taken as the country code.
                // For example, a level-1 code passed directly is used unchanged.
                var codigoPais = (await dpCx.Cx.QueryAsync<string>(cmd, new { StrCodigoGeonivel3 = codigoGeo })).FirstOrDefault() ?? codigoGeo;


                Merlin_Geo_Ubicaciones merlin_Geo = new Merlin_Geo_Ubicaciones() { StrCodigoGeo = codigoPais.Trim() };
                var tipoIdent = await merlin_Geo.GetTagByGroup(EvvaRexTagsGroups.EvvaRex_Terceros_Ubicaciones_Geograficas, Context);
                return tipoIdent;
            }
        }


        public async Task<EstadoProceso> UbicacionGeograficaEtiquetada(string codigoGeo, EstadoProceso estado = null)
        {
            using (var dpCx = Cx.Clone(Context))
            {
                estado = estado ?? new EstadoProceso();

                var cmd = $@"select StrCodigoGeoNivel1    from Merlin_vw_GeoUbicaciones_tres_Niveles    where StrCodigoGeonivel3 = @StrCodigoGeonivel3 ";
                var codigoPais = (await dpCx.Cx.QueryAsync<string>(cmd, new { StrCodigoGeonivel3 = codigoGeo })).FirstOrDefault() ?? codigoGeo;


                Merlin_Geo_Ubicaciones merlin_Geo = new Merlin_Geo_Ubicaciones() { StrCodigoGeo = codigoPais.Trim() };

                MerlinTaskInfo info = new MerlinTaskInfo("Etiquetar a:", TaskInfoType.Advertencia)
                {
                    TaskId = "ADMINISTRATIVO_Etiquetar",
                    Parameters = new List<string>() { codigoPais, 5.ToString(), ((int)EvvaRexTagsGroups.EvvaRex_Terceros_Ubicaciones_Geograficas).ToString() }
                };

                var tipoIdent = await merlin_Geo.GetTagCodesByGroup(EvvaRexTagsGroups.EvvaRex_Terceros_Ubicaciones_Geograficas, Context);
                // A null lookup result counts as untagged. The null guard on the next line keeps
                // that case from also reporting multiple tags.
                estado.HandleError(tipoIdent == null || tipoIdent.Count() == 0, Errors.FACE_SinEtiquetar, new object[] { "País", codigoPais, EvvaRexTagsGroups.EvvaRex_Terceros_Ubicaciones_Geograficas.ToString() }, taskInfo: new MerlinTaskInfo[] { info });
                estado.HandleError(tipoIdent != null && tipoIdent.Count() > 1, Errors.FACE_MultiplesEtiquetas, new object[] { "País" }, taskInfo: new MerlinTaskInfo[] { info });
                return estado;
            }
        }
    }

}
