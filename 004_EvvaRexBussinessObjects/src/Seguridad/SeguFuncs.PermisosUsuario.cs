/*
 * Validation rules and setup helpers for assigning users to security groups.
 * GetUsuarioEnGrupoValidationSet gathers the rule methods; ValidarUsuarioAsync then runs them
 * through VldFuncs.ValidateObject for one changed field. GetPlantillaUsuarioAsync builds a blank
 * user, chooses a starting group and fills that group's permission objects and modules from one
 * joined query. Every rule receives the user and a DapperContext and reports problems through
 * HandleError, so later rules can read errors that earlier ones left on the same user. Most
 * methods clone the context they receive and dispose the clone when they finish.
 */
using Dapper;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Seguridad
{
    public static partial class SeguFuncs
    {
        #region Permisos
        public static partial class Permisos
        {
            /// <summary>
            /// The number passed to each ValidationItem sets its position in the set, and the list
            /// of names says which changed fields trigger it. With the flag set, the set grows from
            /// rules 1–5 to 1–9, adding name, password, login and permission checks.
            /// </summary>
            private static List<ValidationItem<segu_usuarios_grupo>> GetUsuarioEnGrupoValidationSet(bool indcluirValidacionCrearUsuario = false)
            {

                // This instance only supplies member names through GetMemberNames; it is never
                // validated itself.
                var plantilla = new segu_usuarios_grupo();
                var set = new List<ValidationItem<segu_usuarios_grupo>>
                {
                    new ValidationItem<segu_usuarios_grupo>(1, ValidarUsuarioEnGrupo, plantilla.GetMemberNames(g => new { g.UgrnombreUsuario }), false),
                    new ValidationItem<segu_usuarios_grupo>(2, ValidarGrupo, plantilla.GetMemberNames(g => new { g.UgrIdGrupo }), false),
                    new ValidationItem<segu_usuarios_grupo>(3, ValidarPermisoSeguridad, new List<string> { VldConstants.ValidateAlways }, false),
                    new ValidationItem<segu_usuarios_grupo>(4, ValidarTerceroExiste, new List<string> { VldConstants.ValidateAlways }, false),
                    new ValidationItem<segu_usuarios_grupo>(5, ValidarTerceroYaAsociado, new List<string> { VldConstants.ValidateAlways }, false),
                };
                if (indcluirValidacionCrearUsuario)
                {
                    set.AddRange(new List<ValidationItem<segu_usuarios_grupo>>
                    {
                        new ValidationItem<segu_usuarios_grupo>(6, ValidarNombreUsuario, new List<string> { "Merlin_Contratos", "NumIdTercero" }, false),
                        new ValidationItem<segu_usuarios_grupo>(7, ValidarPassword, new List<string> { VldConstants.ValidateAlways }, false),
                        new ValidationItem<segu_usuarios_grupo>(8, CreateLoginAsync, new List<string> { VldConstants.ValidateAlways }, false),
                        new ValidationItem<segu_usuarios_grupo>(9, PuedesCrearUsuarios, new List<string> { VldConstants.ValidateAlways }, false),
                    });
                }
                return set;
            }

            /// <summary>
            /// Flags the user as invalid when the name is blank or no extended-properties row has
            /// that exact StrUsuario value.
            /// </summary>
            private static async Task ValidarUsuarioEnGrupo(segu_usuarios_grupo usuario, DapperContext context)
            {

                using var dpCx = Cx.Clone(context);
                var existe = await dpCx.Select<Segu_Usuarios_PropiedadesExtendidas>().Where(s => s.StrUsuario == usuario.UgrnombreUsuario).FirstOrDefaultAsync();

                usuario.HandleError((usuario.UgrnombreUsuario.IsNullOrEmptyOrWhiteSpace() || existe == null), Errors.SEGURIDAD_UsuarioNoValido);
            }

            /// <summary>
            /// GetGrupoAsync is called with its defaults, so the group it returns also gets its
            /// change handler attached. Id 0 gives the unsaved placeholder group, which is not null
            /// and raises no error.
            /// </summary>
            private static async Task ValidarGrupo(segu_usuarios_grupo usuario, DapperContext context)
            {

                using var dpCx = Cx.Clone(context);
                var existe = await GetGrupoAsync(usuario.UgrIdGrupo, dpCx);
                usuario.segu_Grupos = existe;
                usuario.HandleError(existe == null, Errors.SEGURIDAD_GrupoNoValido);
            }

            private static async Task ValidarTerceroExiste(segu_usuarios_grupo usuario, DapperContext context)
            {

                // Only a warning (TipoInconsistencia.Advertencia), so a user without a linked
                // contract still gets this message but at warning level.
                if (usuario.Segu_Usuarios_PropiedadesExtendidas.Merlin_Contratos == null)
                    usuario.HandleError(true, Errors.SEGURIDAD_AsociarTerceroConUsuario, null, TipoInconsistencia.Advertencia);
            }

            private static async Task ValidarTerceroYaAsociado(segu_usuarios_grupo usuario, DapperContext context)
            {

                // Skipped when the contract is missing or its id is 0, as in the template from
                // GetPlantillaUsuarioAsync. Otherwise an error is raised when any stored
                // user-group row already has the same contract id.
                if ((usuario.Segu_Usuarios_PropiedadesExtendidas.Merlin_Contratos?.NumIdContrato ?? 0) != 0)
                {
                    using var dpCx = Cx.Clone(context);
                    var existe = await dpCx.Select<segu_usuarios_grupo>().Where(g => g.Segu_Usuarios_PropiedadesExtendidas.Merlin_Contratos.NumIdContrato == usuario.Segu_Usuarios_PropiedadesExtendidas.Merlin_Contratos.NumIdContrato).FirstOrDefaultAsync();
                    usuario.HandleError(existe != null, Errors.SEGURIDAD_TerceroYaLigadoUsuarioOtra);
                }
            }

            private static async Task ValidarPermisoSeguridad(segu_usuarios_grupo usuario, DapperContext context)
            {

                using var dpCx = Cx.Clone(context);
                // The authorization request must be made before HasValidTicket is read, because
                // the ticket being checked comes from that request for the user's group.
                await GetAuthorizeRequestAsync(usuario, SecurityFlags.CONSULTAR | SecurityFlags.REDEFINIR | SecurityFlags.VER_PARAM_RELACIONADOS, usuario.MyGuid, usuario.UgrIdGrupo, null, dpCx);

                usuario.HandleError(!HasValidTicket(usuario, SecurityFlags.CONSULTAR | SecurityFlags.REDEFINIR | SecurityFlags.VER_PARAM_RELACIONADOS),
                                    Errors.MODULOS_SinPermisoSeguridad);
            }

            public static async Task<segu_usuarios_grupo> GetPlantillaUsuarioAsync(bool validable, bool trySave, DapperContext context)
            {

                using var dpCx = Cx.Clone(context);
                var usuario = new segu_usuarios_grupo()
                {
                    UgrIdAplicacion = 1,
                    UgrNombreUsuarioSupervisor = string.Empty,
                    Segu_Usuarios_PropiedadesExtendidas = new Segu_Usuarios_PropiedadesExtendidas()
                    {
                        Merlin_Contratos = new Merlin_Contratos { NumIdContrato = 0 }
                    }
                };

                // Reacts only to changes of oGrAllowed on a group permission object, and only when
                // trySave is on; the call goes to a different ValidarPermisoSeguridad overload
                // that takes the field name and trySave.
                async void validarPermisoSegUsu(object sender, PropertyChangedEventArgs e)
                {

                    if (trySave && sender is segu_Objetos_grupo g && e.PropertyName == nameof(g.oGrAllowed))
                        await ValidarPermisoSeguridad(g, e.PropertyName, trySave, dpCx);
                }

                async Task llenarObjetosGrupo(segu_Grupos grp = null)
                {

                    var allFlagsInGroup = new List<Segu_Flags>();
                    // Each row is split at the '_SplitPoint_' columns into four objects. Every row
                    // adds its permission object to the group, and rows sharing a module id are
                    // gathered under one module, whose flag and object collections are created
                    // when it is first seen.
                    var all = await dpCx.QueryAsync(SQL_SELECT_OBJETOSGRUPO_X_ID(), (segu_Objetos_grupo objG, Segu_FlagModule flgM, Segu_Flags flg, segu_objetos obj) =>
                    {
                        objG.Flag = flg;
                        objG.segu_objetos = obj;
                        grp.segu_Objetos_grupo.Add(objG);

                        var m = grp.Modulos.FirstOrDefault(x => x.Id == flgM.Id);
                        if (m == null)
                        {
                            m = flgM;
                            m.Segu_Flags = new ObservableCollection<Segu_Flags>();
                            m.Objetos = new ObservableCollection<segu_Objetos_grupo>();
                            grp.Modulos.Add(m);
                        }

                        m.Segu_Flags.Add(objG.Flag);
                        m.Objetos.Add(objG);
                        allFlagsInGroup.Add(objG.Flag);
                        return objG;
                    }, new { IdGrupo = grp.GrpId });
                    // Handlers are attached only after the query has finished, so filling the
                    // collections does not trigger revalidation.
                    if (validable && grp?.segu_Objetos_grupo != null)
                        foreach (var item in grp.segu_Objetos_grupo)
                            item.PropertyChanged += validarPermisoSegUsu;
                }
                usuario.UgrnombreUsuario = "GenericUser";
                // A group whose AllFlags is empty is taken first; the fallback below is used only
                // when every group has at least one flag.
                var InfoGroups = await dpCx.SelectAsync<segu_Grupos>(x => x.WithIdentity<segu_Grupos>());
                usuario.segu_Grupos = InfoGroups.FirstOrDefault(x => x.AllFlags.Count == 0);
                if (usuario.segu_Grupos == null)
                {
                    // SELECT TODOS LOS GRUPOS
                    var tareaGrupos = dpCx.SelectAsync<segu_Grupos>(x => x.WithIdentity<segu_Grupos>());
                    // GetGrupoActualAsync is awaited before GetGrupoAsync starts; a null result
                    // turns into id 0, which makes GetGrupoAsync return the placeholder group.
                    var tareaGrupoActual = GetGrupoAsync((await GetGrupoActualAsync(dpCx))?.UgrIdGrupo ?? 0, dpCx);
                    await Task.WhenAll(tareaGrupos, tareaGrupoActual);

                    // Without CONSULTAR on the current group, the user gets a new unsaved group
                    // with id 0 and type "V". Otherwise the first group the select returns is
                    // used; First throws if that select returns no groups.
                    if (!HasValidTicket(tareaGrupoActual.Result, SecurityFlags.CONSULTAR))
                        usuario.segu_Grupos = new segu_Grupos
                        {
                            GrpId = 0,
                            UgrTipo = "V",
                            GrpDescripcion = UITexts.SEGURIDAD_GrupoNvoDesc,
                            GrpFechaCrea = Funcs.Now,
                            GrpFechaModifica = Funcs.Now
                        };
                    else
                    {
                        var masRestrictivo = tareaGrupos.Result.First();
                        usuario.segu_Grupos = masRestrictivo;
                    }
                    // UgrEsUltimoGrupo marks that the group came from this fallback rather than
                    // from the empty-flag match above.
                    usuario.UgrEsUltimoGrupo = true;
                    await llenarObjetosGrupo(usuario.segu_Grupos);
                }
                else
                {
                    usuario.UgrEsUltimoGrupo = false;
                    await llenarObjetosGrupo(usuario.segu_Grupos);
                }

                if (trySave)
                {
                    // This replaces the extended-properties object built at the start, so the
                    // contract with id 0 set there no longer applies once trySave is on.
                    usuario.Segu_Usuarios_PropiedadesExtendidas = new Segu_Usuarios_PropiedadesExtendidas
                    {
                        UsrAplicaRestriccionIp = false,
                        UsrRestriccionesIp = UITexts.SEGURIDAD_TooltipRestriccionesIp,
                        IpTelefono = string.Empty,
                        TimeOutInicial = 120,
                        TimeOutFacturacion = 120,
                        StrUsuarioCreacion = context.Credentials?.Usuario,
                        StrUsuario = null,
                    };
                    // Setting a new simple access code clears the complex one. A photo change
                    // refreshes the viewer copy as Base64, or sets it to null when the value is
                    // not a byte array.
                    usuario.Segu_Usuarios_PropiedadesExtendidas.PropertyChanged += (sender, eventArgs) =>
                    {
                        if (eventArgs.PropertyName == nameof(Segu_Usuarios_PropiedadesExtendidas.StrCodigoAccesoSimple))
                        {
                            usuario.Segu_Usuarios_PropiedadesExtendidas.StrCodigoAccesoComplejo = string.Empty;
                        }
                        if (eventArgs.PropertyName == nameof(Segu_Usuarios_PropiedadesExtendidas.StrFotoUsuario))
                        {
                            usuario.Segu_Usuarios_PropiedadesExtendidas.StrFotoUsuarioVisor = usuario.Segu_Usuarios_PropiedadesExtendidas.StrFotoUsuario is byte[] foto ? Convert.ToBase64String(foto) : null;
                        }
                    };

                    // The handler is attached before this default photo is assigned, so it is
                    // already in place if the assignment raises PropertyChanged.
                    switch (usuario.tipoUsuario)
                    {
                        default:
                            usuario.Segu_Usuarios_PropiedadesExtendidas.StrFotoUsuario = BitMapHelper.ObjectToByteArray(EvvaRex.Recursos.Resources.Per_sin_foto);
                            break;
                    }
                }
                return usuario;
            }

            public static async Task ValidarUsuarioAsync(segu_usuarios_grupo usuario, string fieldName, bool trySave, DapperContext context)
            {
                using var dpCx = Cx.Clone(context);
                // Always the full set, including the user-creation rules 6–9; fieldName decides
                // which of them run.
                var vldSet = GetUsuarioEnGrupoValidationSet(true);

                await VldFuncs.ValidateObject(usuario, vldSet, dpCx, fieldName, async () =>
                {
                    await Funcs.Empty;
                });
            }

            public static async Task ValidarNombreUsuario(segu_usuarios_grupo usuario, DapperContext context)
            {

                using var dpCx = Cx.Clone(context);
                // Fails when any extended-properties row already uses this name, so a name must be
                // new to pass.
                var tukuai = await dpCx.Select<Segu_Usuarios_PropiedadesExtendidas>().Where(s => s.StrUsuario == usuario.UgrnombreUsuario).AnyAsync();
                usuario.HandleError(tukuai, Errors.SEGURIDAD_NombreUsuarioNoDisp);
            }

            public static async Task ValidarPassword(segu_usuarios_grupo usuario, DapperContext context)
            {

                using var dpCx = Cx.Clone(context);
                var password = usuario.Segu_Usuarios_PropiedadesExtendidas.StrCodigoAccesoSimple;
                var existe = await context.Select<Segu_Usuarios_PropiedadesExtendidas>().Where(s => s.StrUsuario != usuario.UgrnombreUsuario && s.StrCodigoAccesoSimple  == password).FirstOrDefaultAsync();

                // A password passes only if it is non-empty, has at least six characters and
                // contains no space. For example, "abc123" passes, while "abc 12" and "abc12"
                // fail. It also fails when another user already has the same simple access code.
                var isValid = !string.IsNullOrEmpty(password) &&
                            password.Length > 5 &&
                            !password.Contains(" ");
                usuario.HandleError(!isValid || existe != null, Errors.SEGURIDAD_PasswordUsuarioNoValido);

                // HandleError gets the result of ValidatePasswordAsync directly, so this error is
                // set when that call returns true.
                usuario.HandleError(await Login.ValidatePasswordAsync(password, dpCx), Errors.SEGURIDAD_NoPuedesCrearLogin);
                // Both values are trimmed before comparing, so trailing spaces do not cause a
                // mismatch; two null values count as matching.
                usuario.HandleError(usuario.Segu_Usuarios_PropiedadesExtendidas?.StrCodigoAccesoSimple?.Trim() != usuario.Segu_Usuarios_PropiedadesExtendidas?.ConfirmaCodigoAccesoSimple?.Trim(),  Errors.SEGURIDAD_ClaveNoCoincide);
            }

            public static async Task PuedesCrearUsuarios(segu_usuarios_grupo usuario, DapperContext context)
            {

                using var dpCx = Cx.Clone(context);

                // This flag is true only when the login check fails and no login error is already
                // on the user; a login error left by ValidarPassword skips the CanCreateLogin
                // call.
                var canCreateLogin = !usuario.HasError(Errors.SEGURIDAD_NoPuedesCrearLogin) && !await Login.CanCreateLogin(context);
                usuario.HandleError(canCreateLogin, Errors.SEGURIDAD_NoPuedesCrearLogin);

                // Works the same way for the user-creation permission: the error is set only when
                // permission is missing and the error is not already present.
                var canCreateUser = !usuario.HasError(Errors.SEGURIDAD_NoPuedesCrearUsuario) && !await Login.HasPermissionToCreateUsersAsync(context);
                usuario.HandleError(canCreateUser, Errors.SEGURIDAD_NoPuedesCrearUsuario);
            }

            public static async Task CreateLoginAsync(segu_usuarios_grupo usuario, DapperContext context)
            {
                usuario.HandleError(true, Errors.SEGURIDAD_ErrorCreandoLogin);

            }

            /// <summary>
            /// NULL = 0 is false in SQL, so the Deprecated filters also drop rows where either
            /// outer join found no module or flag. The order by module name, then flag name, sets
            /// the order in which modules are added to Modulos.
            /// </summary>
            internal static string SQL_SELECT_OBJETOSGRUPO_X_ID() => @"select objG.*, '_SplitPoint_' as _SplitPoint_ , 
    flgM.*, '_SplitPoint_' as _SplitPoint_ , 
    flg.* , '_SplitPoint_' as _SplitPoint_ , 
    obj.* 
from segu_Objetos_grupo as objG 
    left outer join segu_objetos as obj on objG.oGrIdObjeto = obj.ObjId 
    left outer join Segu_FlagModule as flgM on flgM.Name = obj.ObjObjetoParent 
    left outer join Segu_Flags as flg on obj.ObjNombre= flg.Name 
where objG.oGrIdGrupo = @IdGrupo 
    and flgM.Deprecated = 0 
    and flg.Deprecated = 0 
order by flgM.Name, flg.Name 
";

            internal static List<ValidationItem<segu_Objetos_grupo>> GetSegObjGrupoValidationSet()
            {

                return new List<ValidationItem<segu_Objetos_grupo>>
                {
                    new ValidationItem<segu_Objetos_grupo>(1, ValidarPermisoEdicionObjeto, new List<string> { VldConstants.ValidateAlways }, false),
                };
            }

            internal static async Task<bool> EstaEnDepuracionAsync() { return false; }

            /// <summary>
            /// Lowercases the name and adds a random four-digit suffix from 0000 to 9999; for
            /// example, "JPerez" with a draw of 42 becomes "jperez0042".
            /// </summary>
            internal static string GenerarNombreUsuarioConSufijo(string user)
            {
                Random r = new Random();
                var sufij = r.Next(0, 10000).ToString("D4");
                user = user.ToLower() + sufij;
                return user;
            }
        }
        #endregion
    }
}
