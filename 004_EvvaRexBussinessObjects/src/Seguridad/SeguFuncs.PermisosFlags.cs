/*
 * Reads security flags and resolves the security objects behind them through DapperContext
 * queries. Each method works on a clone of the given context that is disposed when the call ends.
 * Before a SecurityFlags value is looked up in segu_objetos, VerificarRegistroAsync makes sure its
 * object exists under its group's module path. Missing objects are inserted together with group
 * assignments, and each flag is recorded in FlagsRegistradas so the check runs once per flag.
 * Group permission edits and removing a user from a group both need a SeguridadMaster
 * authorization ticket before anything is saved or deleted.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Seguridad
{
    public static partial class SeguFuncs
    {
        public static partial class Permisos
        {
            /// <summary>
            /// Returns the first Segu_Flags row whose Name equals flagName, or null when none
            /// matches, read without locks.
            /// </summary>
            public static async Task<Segu_Flags> GetFlagAsync(string flagName, DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    return await (from x in dpCx.Select<Segu_Flags>().WithNoLock()
                                  where x.Name == flagName
                                  select x).FirstOrDefaultAsync();
                }
            }


            /// <summary>
            /// Returns all flags whose Deprecated is false, or an empty list when there are none.
            /// </summary>
            public static async Task<List<Segu_Flags>> GetAllFlagsAsync(DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    return await (from x in dpCx.Select<Segu_Flags>().WithNoLock()
                                  where x.Deprecated == false
                                  select x).ToListAsync();
                }
            }

            /// <summary>
            /// Resolves the segu_objetos row for an enum flag. Registration runs first, so a flag
            /// that has not been stored yet is inserted before the lookup.
            /// </summary>
            public static async Task<segu_objetos> GetObjetoAsync(SecurityFlags flag, DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    // Primero verificamos que el flag esté registrado en la aplicación, esto verifica que no existan flags faltantes o nuevos 
                    await VerificarRegistroAsync(flag, dpCx);
                    // The enum member name is the key in ObjNombre, so
                    // SecurityFlags.SeguridadMaster matches the row named "SeguridadMaster".
                    var flagKey = flag.ToString();
                    var ret = await (from x in dpCx.Select<segu_objetos>().WithNoLock()
                                     where x.ObjNombre == flagKey
                                     select x).FirstOrDefaultAsync();
                    // Null when no object carries the flag's name.
                    return ret;
                }
            }

            /// <summary>
            /// Obtiene el Id del objeto de seguridad con propiedad ".ObpNombre" igual al nombre del grupo;
            /// si no existe ,entonces , este procedimiento lo registra.
            /// </summary>
            /// <param name="grupo">Grupo de objetos de seguridad. Su nombre es el código obtenido de la tabla "Segu_FlagModule"</param>
            /// <param name="context">DapperContext con el que se realizan los queries</param>
            /// <returns>El Id del objeto con propiedad "ObpNombre" que sea igual al nombre del grupo ,de la tabla segu_objetos; registrando uno si no existiera. </returns>
            /// <exception cref="Exception"></exception>
            public static async Task<decimal> GetIdObjetoPrincipalDeModuloAsync(Segu_FlagModule grupo, DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    //Buscamos el objeto con ObpNombre igual al nombre del grupo y ObpModulo igual al módulo raíz del sistema, donde quedan registrados los grupos de seguridad
                    var grupoNombre = grupo.Name;
                    // Groups are looked up and registered under the fixed root module code
                    // "EVVAREX!". The same literal is written below, so both places must change
                    // together.
                    var existe = await dpCx.Select<segu_objetos_principales>().WithNoLock().Where(x => x.ObpModulo == "EVVAREX!" && x.ObpNombre == grupo.Name).FirstOrDefaultAsync();
                    // The group is created only when no principal object with this name exists
                    // under the root module.
                    if (existe == null)
                    {
                        // The module is needed only on this insert path, and its absence stops the
                        // registration with an exception.
                        var moduloExiste = await GetModuloAsync(grupo.Id, dpCx) ?? throw new Exception("No se pudo obtener el modulo de seguridad");
                        // The new ObpId is the current maximum plus one, so a table whose highest
                        // ObpId is 41 gets 42.
                        existe = new segu_objetos_principales
                        {
                            ObpId = (await dpCx.SelectMax<segu_objetos_principales>(x => x.ObpId).FirstOrDefaultAsync<decimal>()) + 1,
                            //En "ObpModulo" la abreviura del modulo raíz
                            ObpModulo = "EVVAREX!",
                            //e ObpNombre el nombre del grupo
                            ObpNombre = grupo.Name,
                            ObpUsuarioCrea = dpCx.UserName,
                            ObpFechaCrea = DateTime.Now,
                            StrModoOperacion = "Estandar"
                        };
                        await dpCx.InsertAsync(existe);
                    }
                    // Returns either the existing id or the one just inserted.
                    return existe.ObpId;
                }
            }

            public static async Task VerificarRegistroAsync(SecurityFlags flag, DapperContext context)
            {
                // FlagsRegistradas serves as an in-memory record, so only flags not yet in it
                // cause reflection and database checks.
                if (FlagsRegistradas.Where(x => x == flag).Count() == 0)
                {
                    using (var dpCx = context.CloneOrDefault())
                    {
                        // Reads the attributes declared on the enum member whose name matches the
                        // flag.
                        var info = typeof(SecurityFlags).GetMember(flag.ToString()).FirstOrDefault();
                        // Only the first SecurityFlagGroupAttribute is used, because the loop
                        // breaks right after handling it.
                        foreach (var attrib in info.GetCustomAttributes(true))
                        {
                            if (attrib is SecurityFlagGroupAttribute grupo)
                            {
                                // The path joins the group's module and the flag name, so module M
                                // and flag F give "M.F". RegistrarFlagProcesoAsync builds the same
                                // string, which keeps the count and the insert consistent.
                                var fullpath = $"{grupo.Modulo}.{flag}";
                                var registrado = await dpCx.SelectCount<segu_objetos>().WithNoLock()
                                                        .Where(x => x.ObjFullPath == fullpath)
                                                        .FirstOrDefaultAsync<int>();
                                // Registration happens only when no object has this path, and it
                                // passes isAllowed true, so groups receive the new object as
                                // allowed.
                                if (registrado == 0)
                                {
                                    await RegistrarFlagProcesoAsync(flag, grupo, true, context);
                                }
                                break;
                            }

                        }
                    }
                    // The flag is recorded even when it has no group attribute, so such a flag is
                    // not checked again.
                    FlagsRegistradas.Add(flag);
                }
            }

            /// <summary>
            /// Registra las flags del sistema en caso de consistencias o nuevas flags
            /// </summary>
            private static async Task<EstadoProceso> RegistrarFlagProcesoAsync(SecurityFlags flag, SecurityFlagGroupAttribute grupo, bool isAllowed, DapperContext context)
            {
                // The enum member name becomes ObjNombre and the last segment of ObjFullPath.
                var method = flag.ToString();
                using (var dpCx = context.CloneOrDefault())
                {
                    var fullpath = $"{grupo.Modulo}.{method}";
                    // Collects inconsistencies for this path and is returned to the caller whether
                    // or not an insert happened.
                    var estado = new EstadoProceso(fullpath);
                    // Id of the principal object for the flag's group; a value of 0 or less blocks
                    // the insert below.
                    var objPpalId = await SeguFuncs.GetIdObjetoPrincipalAsync(grupo, dpCx);
                    var objRef = await dpCx.Select<segu_objetos>(x => x.ObjFullPath).WithNoLock()
                                        .Where(o => o.ObjFullPath == fullpath)
                                        .FirstOrDefaultAsync<string>();
                    // The insert runs only when the group's principal object exists and no object
                    // with this path is stored yet.
                    if (objPpalId > 0 & objRef == null)
                    {
                        // The new ObjId is the current maximum plus one, and the same id is used
                        // for the group assignments below.
                        var idObj = (await dpCx.SelectMax<segu_objetos>(x => x.ObjId).FirstOrDefaultAsync<decimal>()) + 1;

                        // Application id 1, level 1 and sequence 2 are fixed here, and the group's
                        // FlagDescripcion becomes the object's comment.
                        segu_objetos obj = new()
                        {
                            ObjIdAplicacion = 1,
                            ObjIdObjetoPrincipal = objPpalId,
                            ObjId = idObj,
                            ObjObjetoParent = grupo.Modulo.ToString(),
                            ObjFullPath = fullpath,
                            ObjNombre = method,
                            ObjObjetoClaseBase = "EvvaRexBase",
                            ObjParentClaseBase = "EvvaRexBase",
                            ObjToolTipText = "",
                            ObjComment = grupo.FlagDescripcion,
                            ObjNivel = 1,
                            ObjSecuencia = 2,
                            ObjUsuarioCrea = "EvvaRex",
                            ObjFechaCrea = DateTime.Now,
                            BitSecuritySchema = true,
                            BitPermiteArgot = false,
                            hlp_link = "",
                            Supervised = false,
                        };
                        await dpCx.InsertAsync(obj);
                        // Copies, for the new object id, every row the
                        // segu_vw_ObjetosSinAsignarAgrupo view yields into segu_Objetos_grupo. The
                        // allowed column is replaced by the literal placed at {0}.
                        var cmd = "insert into segu_Objetos_grupo    select oGrIdGrupo , oGrIdObjeto , {0} as oGrAllowed , oGrNodeIndex  , oGrUsuarioCrea , oGrFechaCrea , oGrUsuarioModifica , oGrFechaModifica    from segu_vw_ObjetosSinAsignarAgrupo    where oGrIdObjeto = {1} ";

                        // {0} becomes 1 or 0 from isAllowed and {1} the new ObjId. For example,
                        // with isAllowed true and id 57 the query selects "1 as oGrAllowed" where
                        // oGrIdObjeto = 57.
                        await dpCx.ExecuteAsync(string.Format(cmd, isAllowed ? "1" : "0", idObj));
                    }
                    else
                    {
                        // This branch also runs when the path already exists, which records an
                        // inconsistency with the ObjetoNoRegistrado description.
                        estado.AddInconsistencia("", $"{fullpath}: {Errors.SEGURIDAD_ObjetoNoRegistrado.Descripcion}");
                    }
                    return estado;
                }
            }
            /// <summary>
            /// Runs the permission validation set against objeto for the field named by fieldName.
            /// The save callback updates the row only when trySave is set and the object is valid
            /// after validation.
            /// </summary>
            public static async Task ValidarPermisoSeguridad(segu_Objetos_grupo objeto, string fieldName, bool trySave, DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    var vldSet = GetPermisoValidationSet();
                    await VldFuncs.ValidateObject(objeto, vldSet, context, fieldName, async () =>
                    {
                        if (trySave)
                            if (objeto.IsValid)
                            {
                                //Por auditoria debemos mantener que usuario / fecha hizo el cambio
                                objeto.oGrUsuarioModifica = dpCx.UserName;
                                // The modification user and date are stamped before the update so
                                // the audit columns travel with it.
                                objeto.oGrFechaModifica = DateTime.Now;
                                await dpCx.UpdateAsync(objeto);
                            }
                    });
                }
            }

            /// <summary>
            /// Rules of a group's permission (segu_Objetos_grupo): changing whether it is allowed needs
            /// the SeguridadMaster authorization.
            /// </summary>
            private static List<ValidationItem<segu_Objetos_grupo>> GetPermisoValidationSet()
            {
                // This empty instance only serves to read member names for the rule below.
                var objeto = new segu_Objetos_grupo();
                return new List<ValidationItem<segu_Objetos_grupo>>
                {
                    new ValidationItem<segu_Objetos_grupo>(101, ValidarPermisoEdicionObjeto, NameReaderExtensions.GetMemberNames(objeto, g => new { g.oGrAllowed }))
                };
            }

            private static async Task ValidarPermisoEdicionObjeto(segu_Objetos_grupo objeto, DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    // The flag's module is loaded only when it is not already attached, because
                    // its Description is used in the log text.
                    objeto.Flag.Segu_FlagModule ??= await GetModuloAsync(objeto.Flag.ModuleId, dpCx);

                    // Log text naming the user, the object's short description and the group's
                    // module description, passed along with the authorization request.
                    var logDetail = $"{context.UserName} quiere cambiar el Objeto: {objeto.Flag.ShortDescription.Trim()} - Grupo: {objeto.Flag.Segu_FlagModule.Description.Trim()}";
                    // Requests a SeguridadMaster authorization for this object, keyed by its
                    // MyGuid and group id.
                    await SeguFuncs.GetAuthorizeRequestAsync(objeto, SecurityFlags.SeguridadMaster, objeto.MyGuid, objeto.oGrIdGrupo, logDetail, dpCx);

                    // Without a valid SeguridadMaster ticket the object receives the
                    // MODULOS_SinPermisoSeguridad error.
                    objeto.HandleError(!SeguFuncs.HasValidTicket(objeto, SecurityFlags.SeguridadMaster), Errors.MODULOS_SinPermisoSeguridad);
                    if (objeto.HasError(Errors.MODULOS_SinPermisoSeguridad))
                    {
                        // On that error oGrAllowed is flipped back, so an edit from true to false
                        // returns to true in memory.
                        objeto.oGrAllowed = !objeto.oGrAllowed;
                    }
                }
            }
            /// <summary>
            /// Returns a new, unsaved segu_usuarios_grupo for application 1 with an empty
            /// supervisor name and empty extended properties.
            /// </summary>
            public static async Task<segu_usuarios_grupo> GetPlantillaUsuarioEnGrupoAsync(bool validable, bool trySave, DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    var usuario = new segu_usuarios_grupo
                    {
                        UgrIdAplicacion = 1,
                        UgrNombreUsuarioSupervisor = string.Empty,
                        Segu_Usuarios_PropiedadesExtendidas = new Segu_Usuarios_PropiedadesExtendidas()
                    };
                    return usuario;
                }
            }

            /// <summary>
            /// Remover un usuario de un grupo
            /// </summary>
            public static async Task<bool> EliminarUsuarioDeGrupoAsync(segu_usuarios_grupo usuario, DapperContext context)
            {
                // Stays false unless the delete completes, so a missing ticket and a failed delete
                // both return false.
                var deleted = false;
                using (var dpCx = context.Clone())
                {
                    // Same SeguridadMaster authorization as for permission edits, keyed by the
                    // user's MyGuid and group id, with no log detail.
                    await SeguFuncs.GetAuthorizeRequestAsync(usuario, SecurityFlags.SeguridadMaster, usuario.MyGuid, usuario.UgrIdGrupo, null, dpCx);
                    if (SeguFuncs.HasValidTicket(usuario, SecurityFlags.SeguridadMaster))
                    {
                        try
                        {
                            await dpCx.DeleteAsync(usuario);
                            deleted = true;
                        }
                        catch (Exception ex)
                        {
                            // A delete failure is stored on the user as a generic error carrying
                            // the exception message instead of being thrown.
                            usuario.HandleError(true, Errors.GENERAL_GenericError, [ex.Message]);
                        }
                    }
                }
                return deleted;
            }

            /// <summary>
            /// Runs the validations from GetUsuarioEnGrupoValidationSet(false) against the user for
            /// the field named by fieldName.
            /// </summary>
            public static async Task ValidarUsuarioEnGrupo(segu_usuarios_grupo usuario, string fieldName, bool trySave, DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    var vldSet = GetUsuarioEnGrupoValidationSet(false);
                    await VldFuncs.ValidateObject(usuario, field: fieldName, context: dpCx, validations: vldSet, saveFunc: async () =>
                    {
                        if (trySave)
                            if (usuario.IsValid)
                            {
                            }
                    });
                }
            }
        }
    }
}
