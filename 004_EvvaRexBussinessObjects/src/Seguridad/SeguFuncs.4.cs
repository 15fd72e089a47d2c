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

            public static async Task<segu_usuarios_grupo> SetPermisosUsuarioAsync(segu_usuarios_grupo usuario, bool validable, bool trySave, DapperContext dpCx)
            {

                if (validable && usuario != null)
                {
                    //Validamos el usuario inicial
                    await ValidarUsuarioAsync(usuario, VldConstants.ValidateAll, false, dpCx);
                    // Saving only happens inside these handlers when trySave is true, and each
                    // change revalidates the user with that property name; the first validation
                    // runs with saving off.
                    usuario.PropertyChanged += async (sender, e) =>
                    {
                        if (sender is segu_usuarios_grupo && trySave)
                        {
                            await ValidarUsuarioAsync((segu_usuarios_grupo)sender, e.PropertyName, trySave, dpCx);
                        }
                        else if (sender is Segu_Usuarios_PropiedadesExtendidas && trySave)
                        {
                            // Extended-property changes validate the owning user, not the sender.
                            await ValidarUsuarioAsync(usuario, e.PropertyName, trySave, dpCx);
                        }
                    };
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
                    // When validable is false the user is not validated here, so IsValid keeps
                    // whatever state it already had; a null user with trySave set throws here.
                    if (usuario!.IsValid)
                    {
                        // Insert or update happens only when pee() returns true.
                        if (await pee())
                        {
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
                    // A user counts as existing when a row with the same user name is found, so
                    // the name decides whether to insert or update.
                    return await dpCx.Select<segu_usuarios_grupo>().Where(s => s.UgrnombreUsuario == usuario.UgrnombreUsuario).FirstOrDefaultAsync() != null;
                }
            }

            public static async Task<segu_usuarios_grupo> SetPermisosUsuarioGrupoAsync(segu_usuarios_grupo usuario, bool validable, bool trySave, DapperContext dpCx)
            {

                if (validable && usuario != null)
                {
                    //Validamos el usuario inicial
                    await ValidarUsuarioEnGrupo(usuario, VldConstants.ValidateAll, false, dpCx);
                    usuario.PropertyChanged += async (sender, e) =>
                    {
                        if (sender is segu_usuarios_grupo u && trySave)
                        {
                            await ValidarUsuarioEnGrupo(u, e.PropertyName, trySave, dpCx);
                        }
                    };
                }



                if (trySave)
                {
                    // Same save rule as for users: update by user name if a row exists, otherwise
                    // insert, and only when valid.
                    if (usuario!.IsValid)
                    {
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
