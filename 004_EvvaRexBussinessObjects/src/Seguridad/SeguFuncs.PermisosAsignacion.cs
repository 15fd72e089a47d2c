/*
 * Assigns security permissions to groups and users and stores the users. For a group, it attaches
 * each non-deprecated flag the group lacks by loading that group's object row from the database.
 * It then moves each security object whose stored parent module differs from its flag's module,
 * and reruns itself while anything changed, up to a retry cap. For users, it can validate once in
 * full and then revalidate on property changes. When trySave is set and the user is valid, it
 * updates or inserts the user depending on whether a row with the same user name exists. All
 * database work goes through the passed DapperContext.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace EvvaRex.BussinessObjects.Seguridad
{
    public static partial class SeguFuncs
    {
        public static partial class Permisos
        {
            public static async Task<segu_Grupos?> SetPermisosGrupoAsync(segu_Grupos grupo, bool validable, bool trySave, DapperContext dpCx, int actualTry)
            {
                // Flags and modules are read once per pass, so every lookup below runs in memory
                // against these lists.
                List<Segu_Flags> allFlags = (await SeguFlagsDataRepository.AllAsync(dpCx)).ToList();
                List<Segu_FlagModule> allModulos = (await SeguFlagModuleDataRepository.AllAsync(dpCx)).ToList();
                // These are the flags the group already holds; object rows without a Flag play no
                // part.
                List<Segu_Flags> allFlagsInGroup = grupo.segu_Objetos_grupo.Where(x => x.Flag != null).Select(x => x.Flag).ToList();

                bool reasignados = false;

                foreach (Segu_Flags flag in allFlags)
                {
                    // A flag counts as missing when no group flag has its Id, and deprecated flags
                    // are never added.
                    if (!flag.Deprecated && allFlagsInGroup.FirstOrDefault(x => x.Id == flag.Id) == null)
                    {
                        Segu_FlagModule? module = allModulos.Where(x => x.Id == flag.ModuleId).FirstOrDefault();
                        // A flag whose ModuleId matches no module is skipped and does not set
                        // reasignados.
                        if (module != null)
                        {
                            reasignados = true;
                            // Enum.Parse throws when the flag's Name is not a member name of
                            // SecurityFlags.
                            segu_objetos objeto = (await GetObjetoAsync((SecurityFlags)Enum.Parse(typeof(SecurityFlags), flag.Name), dpCx))!;
                            // The group-object row for this group and object must already exist in
                            // the database, or the exception ends the whole call.
                            segu_Objetos_grupo? objGr = await dpCx.Select<segu_Objetos_grupo>().Where(x => x.oGrIdGrupo == grupo.GrpId && x.oGrIdObjeto == objeto.ObjId).FirstOrDefaultAsync() ?? throw new Exception("No se pudo obtener el objeto de seguridad");
                            objGr.segu_objetos = objeto;
                            objGr.Flag = flag;
                            grupo.segu_Objetos_grupo.Add(objGr);
                            // The row also joins the group's matching module when the group has
                            // one; otherwise it is only in the flat list.
                            grupo.Modulos.Where(x => x.Id == flag.ModuleId).FirstOrDefault()?.Objetos.Add(objGr);
                        }
                    }
                }

                foreach (segu_Objetos_grupo item in grupo.segu_Objetos_grupo)
                {
                    if (item.Flag == null)
                        continue;

                    // The first flag sharing the item's ModuleId leads to the module the item's
                    // flag belongs to.
                    Segu_Flags infoActual = allFlags.Where(x => x.ModuleId == item.Flag.ModuleId).FirstOrDefault();
                    Segu_FlagModule module = allModulos.Where(x => x.Id == infoActual.ModuleId).FirstOrDefault();
                    segu_objetos obj = item.segu_objetos;
                    // Objects with no stored parent name get a null module and are never moved.
                    Segu_FlagModule moduloActual = obj.ObjObjetoParent == null ? null : allModulos.Where(x => x.Name == obj.ObjObjetoParent).FirstOrDefault();

                    //Reasignar si se cambiaron flags o submodules
                    if (module != null && moduloActual != null && module.Id != moduloActual.Id)
                    {
                        obj.ObjIdObjetoPrincipal = await GetIdObjetoPrincipalDeModuloAsync(module, dpCx);
                        // A principal object id of zero leaves the object's parent and path
                        // unchanged and unsaved.
                        if (obj.ObjIdObjetoPrincipal != 0)
                        {
                            obj.ObjObjetoParent = module.Name;
                            // For example, module "Ventas" and object "Alta" give the path
                            // "Ventas.Alta".
                            obj.ObjFullPath = module.Name + "." + obj.ObjNombre;
                            await dpCx.UpdateAsync<segu_objetos>(obj);
                            reasignados = true;
                        }
                    }
                }


                // Each rerun reloads flags and modules and checks again. With actualTry starting
                // at 0, passes run with 0 through 5. The recursive result is ignored because the
                // group is changed in place.
                if (reasignados && actualTry < 5)
                {
                    await SetPermisosGrupoAsync(
                        grupo,
                        validable,
                        trySave,
                        dpCx,
                        ++actualTry
                        );
                }

                return grupo;
            }

            public static async Task<segu_usuarios_grupo> SetPermisosUsuarioAsync(segu_usuarios_grupo usuario, bool validable, bool trySave, DapperContext dpCx)
            {

                // The first validation checks every rule with saving off, so nothing is written
                // here.
                if (validable && usuario != null)
                {
                    //Validamos el usuario inicial
                    await ValidarUsuarioAsync(usuario, VldConstants.ValidateAll, false, dpCx);
                    // The handler keeps trySave and dpCx. A property change revalidates only when
                    // trySave is true, and that validation may save.
                    usuario.PropertyChanged += async (sender, e) =>
                    {
                        if (sender is segu_usuarios_grupo && trySave)
                        {
                            await ValidarUsuarioAsync((segu_usuarios_grupo)sender, e.PropertyName, trySave, dpCx);
                        }
                        else if (sender is Segu_Usuarios_PropiedadesExtendidas && trySave)
                        {
                            await ValidarUsuarioAsync(usuario, e.PropertyName, trySave, dpCx);
                        }
                    };
                    // For changes on the extended properties, the outer user is validated rather
                    // than the sender.
                    usuario.Segu_Usuarios_PropiedadesExtendidas.PropertyChanged += async (sender, e) =>
                    {
                        if (sender is segu_usuarios_grupo && trySave)
                        {
                            await ValidarUsuarioAsync((segu_usuarios_grupo)sender, e.PropertyName, trySave, dpCx);
                        }
                        else if (sender is Segu_Usuarios_PropiedadesExtendidas && trySave)
                        {
                            await ValidarUsuarioAsync(usuario, e.PropertyName, trySave, dpCx);
                        }
                    };
                }



                if (trySave)
                {
                    if (usuario!.IsValid)
                    {
                        if (await pee())
                        {
                            // A user counts as existing when any row has the same user name. A
                            // match is updated; otherwise the user is inserted.
                            if (await ExisteUsuarioAsync())
                                await dpCx.UpdateAsync(
                                    usuario
                               );
                            else
                                await dpCx.InsertAsync(
                                    usuario
                               );
                        }
                    }
                }


                return usuario;

                async Task<bool> ExisteUsuarioAsync()
                {
                    return await dpCx.Select<segu_usuarios_grupo>().Where(s => s.UgrnombreUsuario == usuario.UgrnombreUsuario).FirstOrDefaultAsync() != null;
                }

                // The user's extended properties (pee) are saved first, under the user's name; the
                // user is saved only once they are.
                async Task<bool> pee()
                {
                    var propiedades = usuario.Segu_Usuarios_PropiedadesExtendidas;
                    // With no extended properties there is nothing to store, and the user is still
                    // saved.
                    if (propiedades == null) return true;
                    // The name is copied first so the lookup and the stored row both use the
                    // user's name.
                    propiedades.StrUsuario = usuario.UgrnombreUsuario;
                    if (await dpCx.Select<Segu_Usuarios_PropiedadesExtendidas>().Where(s => s.StrUsuario == propiedades.StrUsuario).FirstOrDefaultAsync() != null)
                        await dpCx.UpdateAsync(propiedades);
                    else
                        await dpCx.InsertAsync(propiedades);
                    // Both paths return true, so only an exception stops the user from being
                    // saved.
                    return true;
                }
            }

            /// <summary>
            /// Works like SetPermisosUsuarioAsync, but validates with ValidarUsuarioEnGrupo,
            /// listens only to the user's own events and stores no extended properties.
            /// </summary>
            public static async Task<segu_usuarios_grupo> SetPermisosUsuarioGrupoAsync(segu_usuarios_grupo usuario, bool validable, bool trySave, DapperContext dpCx)
            {

                if (validable && usuario != null)
                {
                    //Validamos el usuario inicial
                    await ValidarUsuarioEnGrupo(usuario, VldConstants.ValidateAll, false, dpCx);
                    usuario.PropertyChanged += async (sender, e) =>
                    {
                        // The matched sender is the object passed on for revalidation.
                        if (sender is segu_usuarios_grupo u && trySave)
                        {
                            await ValidarUsuarioEnGrupo(u, e.PropertyName, trySave, dpCx);
                        }
                    };
                }



                if (trySave)
                {
                    if (usuario!.IsValid)
                    {
                        // Existence is again decided by user name alone.
                        if (await ExisteUsuarioAsync())
                            await dpCx.UpdateAsync(
                                usuario
                           );
                        else
                            await dpCx.InsertAsync(
                                usuario
                           );
                    }
                }


                return usuario;

                async Task<bool> ExisteUsuarioAsync()
                {
                    return await dpCx.Select<segu_usuarios_grupo>().Where(s => s.UgrnombreUsuario == usuario.UgrnombreUsuario).FirstOrDefaultAsync() != null;
                }
            }
        }
    }
}
