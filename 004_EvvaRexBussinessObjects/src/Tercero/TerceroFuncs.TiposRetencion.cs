/*
 * Reads and writes third-party (contract) data through Dapper. It assigns default
 * electronic-invoicing tax tags by person type, resolves the logged-in user's contract and
 * profile, reads and replaces retention types, aligns a branch's tags with its parent's, and loads
 * contracts with related records. Every method takes a DapperContext, and most work on a Clone or
 * CloneOrDefault of it inside a using block, so each call owns and disposes its own connection.
 * Retention types make a round trip: the readers return a contract's rows with IsSelected set, and
 * ProcesarTipoRetencion deletes each row and reinserts it only while IsSelected stays true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using System.Data;
using EvvaRex.BussinessObjects.CacheInfo;


using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;
namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {

        #region Tipos de Retención
        #region Tipos de Retención para Personas y Clientes

        /// <summary>
        /// Errors from the tag lookups and from the default-tag helpers are not thrown. Both catch
        /// blocks record them as an inconsistency on the returned EstadoProceso, labelled with the
        /// contract's StrNombreUsuario, so callers must inspect the result to learn of a failure.
        /// </summary>
        public static async Task<EstadoProceso> AsignarEtiquetasFACE(Merlin_Contratos tercero, bool forzarPorDefecto, DapperContext context)
        {
            var estado = new EstadoProceso();

            try
            {
  
                //Armar las etiquetas por defecto
                var tagTipoImpuest = await tercero.GetTagByGroup(EvvaRexTagsGroups.FACETiposdeimpuestos, context);
                var tagTipoRespons = await tercero.GetTagByGroup(EvvaRexTagsGroups.FACETipoResponsabilidad, context);
                var tagTipoRegimen = await tercero.GetTagByGroup(EvvaRexTagsGroups.FACERegimenFiscal, context);
                // The three group lookups above run before AsignarTagsPorDefecto, so the null
                // checks in the person-type helpers see the tags the contract had before this
                // call.
                await AsignarTagsPorDefecto(tercero, context);
                try
                {
                    
                    // Both helpers are called, but each acts only when IntTipoPersona matches its
                    // own person type, so at most one of them inserts tags. A null argument means
                    // the contract had no tag in that group, and that group gets the default.
                    await EtiquetasFacePersonaNatural(tercero, tagTipoImpuest, tagTipoRespons, tagTipoRegimen, context);
                    await EtiquetasFacePersonaJuridica(tercero, tagTipoImpuest, tagTipoRespons, tagTipoRegimen, context);
                    

                }
                catch (Exception exa)
                {
                    estado.AddInconsistencia("TercerFuncs.AsignarEtiquetasFACE()", tercero.StrNombreUsuario, exa,
                                            TipoInconsistencia.DatosIncorrectos, GrupoInconsistencias.ErroCampoRequerido);
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("TercerFuncs.AsignarEtiquetasFACE()", tercero.StrNombreUsuario, ex,
                                            TipoInconsistencia.DatosIncorrectos, GrupoInconsistencias.ErroCampoRequerido);
            }

            return estado;
        }

        private static async Task EtiquetasFacePersonaJuridica(Merlin_Contratos tercero, EvvaRex_Tags tagTipoImpuest,
            EvvaRex_Tags tagTipoRespons, EvvaRex_Tags tagTipoRegimen, DapperContext context)
        {
   
            // For legal persons the defaults are IVA as tax type, not responsible as
            // responsibility, and sales tax (IVA) as fiscal regime. Each is inserted only where
            // the matching lookup came back null, so existing choices are kept.
            if (tercero.IntTipoPersona == (int)TipoPersona.Juridica)
            {
                // All inserts share this one connection, which is released when the using block
                // ends. Each row links the contract's TagTipoEntidad and its id, as text, to one
                // tag, so contract 1234 is stored with IdEntidad "1234".
                using (var dpCx = context.CloneOrDefault())
                {

                    //Verificar si las etiquetas ya estan asociadas al tercero.

                    if (tagTipoImpuest == null)
                        await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas()
                        {
                            IdTipoEntidad = tercero.TagTipoEntidad,
                            IdTag = (int)Tags.FACETiposdeimpuestos.Iva,
                            IdEntidad = tercero.NumIdContrato.ToString("G0").Trim()
                        });

                    if (tagTipoRespons == null)
                        await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas()
                        {
                            IdTipoEntidad = tercero.TagTipoEntidad,
                            IdTag = (int)Tags.FACETipoResponsabilidad.NoResponsable,
                            IdEntidad = tercero.NumIdContrato.ToString("G0").Trim()
                        });

                    if (tagTipoRegimen == null)
                        await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas()
                        {
                            IdTipoEntidad = tercero.TagTipoEntidad,
                            IdTag = (int)Tags.FACERegimenFiscal.ImpuestoSobreLasVentas_Iva,
                            IdEntidad = tercero.NumIdContrato.ToString("G0").Trim()
                        });
                }
            }

        }

        private static async Task EtiquetasFacePersonaNatural(Merlin_Contratos tercero, EvvaRex_Tags tagTipoImpuest,
            EvvaRex_Tags tagTipoRespons, EvvaRex_Tags tagTipoRegimen, DapperContext context)
        {
   
            // Natural persons get the not-applicable tax scheme, not responsible, and the
            // not-responsible-for-IVA regime, again only for groups where the contract had no tag.
            if (tercero.IntTipoPersona == (int)TipoPersona.Natural)
            {
                using (var dpCx = context.CloneOrDefault())
                {

                    //Verificar si las etiquetas ya estan asociadas al tercero.

                    if (tagTipoImpuest == null)
                        await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas()
                        {
                            IdTipoEntidad = tercero.TagTipoEntidad,
                            IdTag = (int)Tags.FACE_EsquemaImpuestosPartyTaxScheme.NoAplica,
                            IdEntidad = tercero.NumIdContrato.ToString("G0").Trim()
                        });

                    if (tagTipoRespons == null)
                        await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas()
                        {
                            IdTipoEntidad = tercero.TagTipoEntidad,
                            IdTag = (int)Tags.FACETipoResponsabilidad.NoResponsable,
                            IdEntidad = tercero.NumIdContrato.ToString("G0").Trim()
                        });

                    if (tagTipoRegimen == null)
                        await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas()
                        {
                            IdTipoEntidad = tercero.TagTipoEntidad,
                            IdTag = (int)Tags.FACERegimenFiscal.NoResponsableDeIva,
                            IdEntidad = tercero.NumIdContrato.ToString("G0").Trim()
                        });
                }
            }

        }

        #endregion
        #endregion

        /// <summary>
        /// Finds the contract linked to the current login by joining the user's extended properties
        /// to Merlin_Contratos on NumIdTercero; returns null when no user row matches.
        /// </summary>
        public static async Task<Merlin_Contratos> GetTerceroByLoginName(DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // Both sides are trimmed and the collation is case- and accent-insensitive, so a
                // stored " ADMIN " matches login "admin". The nolock hint reads without waiting on
                // locks and may see uncommitted rows.
                var cmd = @"select c.* 
    from Segu_Usuarios_PropiedadesExtendidas as s with (nolock) 
        left outer join Merlin_Contratos as c with (nolock) on s.NumIdTercero = c.NumIdContrato 
    where ltrim(rtrim(StrUsuario)) = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI 
";
                var result = await dpCx.QueryAsync<Merlin_Contratos>(cmd, new { StrUsuario = dpCx.UserName.Trim() });
                // If several user rows match after trimming and case folding, only the first is
                // used.
                return result.FirstOrDefault();
            }
        }

        public static async Task<SystemUser> GetSystemUserInfo(DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var userId = context.UserName.Trim();
                // Three result sets come back in one round trip: the user's security row, the
                // display data of the contract linked to that user, and the user's supervisor.
                var cmd = @"select * 
   from Segu_Usuarios_PropiedadesExtendidas with (nolock) 
   where ltrim(rtrim(StrUsuario)) = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI 
select StrNombreUsuario as UserName, MyColor as Color, StrIdArchivoImagen, NumIdContrato as IdTercero 
   from Merlin_Contratos with (nolock) 
   where NumIdContrato in (
                               select NumIdTercero 
                                   from Segu_Usuarios_PropiedadesExtendidas with (nolock) 
                                   where ltrim(rtrim(StrUsuario)) = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI 
                           )
select UgrNombreUsuarioSupervisor from segu_usuarios_grupo where UgrnombreUsuario = @StrUsuario collate SQL_Latin1_General_CP1_CI_AI ";

                // The reader must be consumed in the same order the selects appear in the batch.
                var reader = await dpCx.QueryMultipleAsync(cmd, new { StrUsuario = userId });
                var userSeguInfo = (await reader.ReadAsync<Segu_Usuarios_PropiedadesExtendidas>()).FirstOrDefault();
                SystemUser userInfo = null;
                // When the login has no security row, the method returns null and the remaining
                // result sets are left unread.
                if (userSeguInfo != null)
                {
                    // A user without a linked contract still gets a SystemUser built from the
                    // security row, with the fixed colour FFFFFFA0 and no IdTercero.
                    userInfo = (await reader.ReadAsync<SystemUser>()).FirstOrDefault() ?? new SystemUser
                    {

                        UserId = userSeguInfo.StrUsuario.Trim(),
                        UserName = userSeguInfo.StrNombreCompleto,
                        Color = "FFFFFFA0",
                        IdTercero = null
                    };
                    // UserId is set from the security row in both cases, trimmed, because the
                    // contract query does not select it.
                    userInfo.UserId = userSeguInfo.StrUsuario.Trim();
                    // The supervisor is the first row of the third set, trimmed, or null when the
                    // user has none.
                    userInfo.SupervisorName = (await reader.ReadAsync<string>()).FirstOrDefault();
                    userInfo.SupervisorName = userInfo.SupervisorName?.Trim();
                }
                return userInfo;
            }
        }

        /// <summary>
        /// Reads a tag id from the cached parameter EtiquetaRegimenSimplificado and reports whether
        /// the contract carries that tag. The decimal parameter is cast to int and then to
        /// EvvaRexTags, and the contract is a stub holding only its id instead of a loaded record.
        /// </summary>
        public static async Task<bool> TerceroNoResponsableIvaAsync(decimal idTercero, DapperContext context)
        {
            var etiqRS = await Cache.GetParmAsync<decimal>("EtiquetaRegimenSimplificado", context, false);
            var ter = new Merlin_Contratos { NumIdContrato = idTercero };
            return ter.IsTagged((EvvaRexTags)(int)etiqRS, context);
        }

        /// <summary>
        /// Returns the Codigo of the FACE identification-type tag attached to the contract's
        /// identification type, or null when that type has no such tag.
        /// </summary>
        public static async Task<string> GetTipoIdFaceByTerIdAsync(IValidable vld, decimal idTercero, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var ter = await GetByIdAsync(idTercero, dpCx);
                var tipoId = new Merlin_Terceros_Tipos_De_Identificacion { IntIdTipoIdentificacion = ter.IntIdTipoIdentificacion };
                var tag = await tipoId.GetTagByGroup(EvvaRexTagsGroups.FACETiposDeIdentificacion, dpCx);
                // Validation of the same tag group writes its findings into vld.EstadoValidar; the
                // returned code comes only from the lookup above.
                await tipoId.ValidarEtiquetas(context,
                    new List<EvvaRexTagsGroups> { EvvaRexTagsGroups.FACETiposDeIdentificacion },
                    vld.EstadoValidar);
                return tag?.Codigo;
            }
        }

        #region TIPOS DE RETENCION

        /// <summary>
        /// Actualiza la colección de tipos de retención para un contrato
        /// </summary>
        /// <param name="context">Contexto de conexión a Dapper</param>
        public static async Task<List<Merlin_Terceros_Tipos_de_Retencion>> GetTiposDeRetencionPorCliente(
            Merlin_Contratos tercero, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // Client-mode rows (BitTerceroProveedor false) are marked selected, so passing
                // them back unchanged to ProcesarTipoRetencion deletes and reinserts each one;
                // clearing IsSelected on one removes it instead.
                var reteActuales = await GetTiposRetenciones(tercero.NumIdContrato, false, context);
                var todosLosTipos = await dpCx.Select<Merlin_ConceptosFacturacion_Retenciones_Tipos>()
                    .ToListAsync();
                foreach (var t in reteActuales)
                {
                    t.IsSelected = true;
                }

                return reteActuales;
            }
        }

        /// <summary>
        /// Actualiza la colección de tipos de retención para un contrato
        /// </summary>
        /// <param name="context">Contexto de conexión a Dapper</param>
        public static async Task<List<Merlin_Terceros_Tipos_de_Retencion>> GetTiposDeRetencionPorProveedor(
            Merlin_Contratos tercero, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // Same as the client version, but with provider-mode rows (BitTerceroProveedor
                // true).
                var reteActuales = await GetTiposRetenciones(tercero.NumIdContrato, true, context);
                var retesEmpresa = await dpCx.Select<Merlin_ParametrosEmpresa_Tipos_de_retencion>().ToListAsync();
                foreach (var t in reteActuales)
                {
                    t.IsSelected = true;
                }

                return reteActuales;
            }
        }

        /// <summary>
        /// Loads a contract's retention rows for one mode, each with its contract and
        /// retention-type record attached.
        /// </summary>
        private static async Task<List<Merlin_Terceros_Tipos_de_Retencion>> GetTiposRetenciones(decimal idTercero,
            bool modoProveedor, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // Each '_Split_' literal is aliased _SplitPoint_, the column name passed as
                // splitOn, so Dapper starts a new object at each marker: r columns map to the
                // retention, t columns to the contract and tr columns to the retention type.
                var cmd = @"select r.*, '_Split_' as _SplitPoint_, 
    t.*, '_Split_' as _SplitPoint_, 
    tr.* 
from Merlin_Terceros_Tipos_de_Retencion as r 
    left outer join Merlin_Contratos as t on r.NumIdTercero = t.NumIdContrato 
    left outer join Merlin_ConceptosFacturacion_Retenciones_Tipos as tr on r.IntIdTipoRetencion = tr.IntIdTipoRetencion 
where NumIdTercero = @NumIdTercero and BitTerceroProveedor = @ModoProveedor 
";
                var tipos = new[]
                {
                    typeof(Merlin_Terceros_Tipos_de_Retencion), typeof(Merlin_Contratos),
                    typeof(Merlin_ConceptosFacturacion_Retenciones_Tipos)
                };

                var retenciones = await dpCx.QueryAsync<Merlin_Terceros_Tipos_de_Retencion>(cmd, tipos,
                    obs =>
                    {
                        // obs follows the order of the tipos array, so index 0 is the retention, 1
                        // the contract and 2 the retention type.
                        var retencion = (Merlin_Terceros_Tipos_de_Retencion)obs[0];
                        retencion.Merlin_Contratos = (Merlin_Contratos)obs[1];
                        retencion.Merlin_ConceptosFacturacion_Retenciones_Tipos =
                            (Merlin_ConceptosFacturacion_Retenciones_Tipos)obs[2];
                        return retencion;
                    },
                    new { NumIdTercero = idTercero, ModoProveedor = modoProveedor }, splitOn: "_SplitPoint_");

                return retenciones.ToList();
            }
        }

        /// <summary>
        /// Replaces one retention row: it is always deleted, then inserted again only when
        /// IsSelected is true. An unselected item therefore ends up removed, and a selected one is
        /// rewritten with its current values.
        /// </summary>
        public static async Task ProcesarTipoRetencion(Merlin_Terceros_Tipos_de_Retencion t, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                await dpCx.DeleteAsync(t);
                if (t.IsSelected)
                    await dpCx.InsertAsync(t);
            }
        }

        #endregion

        #region Normalizacion de Etiquetas de Sucursal
        /// <summary>
        /// Makes a branch's tags match its parent's: parent tags are added to the branch, then
        /// branch tags the parent lacks are removed.
        /// </summary>
        public static async Task NormalizarEtiquetasSucursal(decimal idTercero, DapperContext context)
        {

            //Obtener el tercero padre
            var parent = await TerceroFuncs.GetParentByIdAsync(idTercero, context);
            // A contract that is its own parent is top-level and is left unchanged.
            if (parent.NumIdContrato != idTercero)
            {
                //Normalizar las etiquetas de este tercero, en base al padre

                var sucursal = await GetByIdAsync(idTercero, context);
                var tagsPadre = await parent.GetTagsAsync(context);
                foreach (var t in tagsPadre)
                {
                    await sucursal.AddNew(t.IdTag, context);
                }

                // Branch tags are read after the additions so the removal pass sees the current
                // set. For example, with parent tags A and B and branch tags B and C, A is added
                // and C is then removed, leaving A and B.
                var tagsHijo = await sucursal.GetTagsAsync(context);
                // The comparison is on IdTag only.
                var tagsAEliminar = tagsHijo.Where(t => !tagsPadre.Any(p => p.IdTag == t.IdTag));
                foreach (var t in tagsAEliminar)
                {
                    await sucursal.RemoveTag((EvvaRexTags)t.IdTag, context);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns every contract's number, id and NIT as TerceroInfoBasica, with no filter, by
        /// projecting just those three columns.
        /// </summary>
        public static async Task<List<TerceroInfoBasica>> GetAllBasicInfoAsync(DapperContext context)
        {

            using (var dpCx = context.Clone())
            {
                return await dpCx
                             .Select<Merlin_Contratos>(s => new
                             {
                                 s.NumContratoNumero, s.NumIdContrato, s.StrNitUsuario,

                             })
                             .ToListAsync<TerceroInfoBasica>();
            }
        }

        #region Jerarquia de permisos de roles
        public static async Task<List<Merlin_Contratos>> GetRelacionTerceros(DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // Here each split column is the joined table's key, aliased _SplitPoint_. When a
                // left join finds no row, that key is null, and Dapper leaves that part null
                // instead of building an empty object.
                var cmd = @"select 
    ter.*, tas.IntTipoAsociado as _SplitPoint_, 
    tas.*, tid.IntIdTipoIdentificacion as _SplitPoint_, 
    tid.*, geo.StrCodigoGeo as _SplitPoint_, 
    geo.*, pac.NumIdTercero_DatosPaciente as _SplitPoint_, 
    pac.* 
from Merlin_Contratos as ter 
    left outer join Merlin_TipoAsociado as tas on ter.IntTipoAsociado = tas.IntTipoAsociado 
    left outer join Merlin_Terceros_Tipos_De_Identificacion as tid on ter.IntIdTipoIdentificacion = tid.IntIdTipoIdentificacion 
    left outer join Merlin_Geo_Ubicaciones as geo on ter.StrCodigoGeo = geo.StrCodigoGeo 
    left outer join Merlin_Terceros_DatosPaciente as pac on ter.NumIdContrato = pac.NumIdTercero_DatosPaciente 
";
                // Loads every contract with its associate type, identification type, geo location
                // and patient data attached; the types array sets the order of obs below.
                return (await dpCx.QueryAsync<Merlin_Contratos>(cmd, new[]
                {
                    typeof(Merlin_Contratos), typeof(Merlin_TipoAsociado),
                    typeof(Merlin_Terceros_Tipos_De_Identificacion),
                    typeof(Merlin_Geo_Ubicaciones), typeof(Merlin_Terceros_DatosPaciente)
                }, (obs) =>
                {
                    var object1 = (Merlin_Contratos)obs[0];
                    var object2 = (Merlin_TipoAsociado)obs[1];
                    var object3 = (Merlin_Terceros_Tipos_De_Identificacion)obs[2];
                    var object4 = (Merlin_Geo_Ubicaciones)obs[3];
                    var object5 = (Merlin_Terceros_DatosPaciente)obs[4];

                    object1.Merlin_TipoAsociado = object2;
                    object1.Merlin_Terceros_Tipos_De_Identificacion = object3;
                    object1.Merlin_Geo_Ubicaciones = object4;
                    object1.Merlin_Terceros_DatosPaciente = object5;

                    // Every contract with a geo location gets a geo-location type object, so callers
                    // can read it without checking for null. A contract with no matching location
                    // keeps Merlin_Geo_Ubicaciones null here.
                    if (object1.Merlin_Geo_Ubicaciones != null &&
                        object1.Merlin_Geo_Ubicaciones.Merlin_Geo_Ubicaciones_TipoCOP == null)
                    {
                        object1.Merlin_Geo_Ubicaciones.Merlin_Geo_Ubicaciones_TipoCOP =
                            new Merlin_Geo_Ubicaciones_Tipos();
                    }

                    return object1;
                }, splitOn: "_SplitPoint_")).ToList();
            }
        }

        #endregion
    }

}
