/*
 * Handles security groups and user-group records: it validates and saves groups, loads or creates
 * a group that revalidates itself when edited, reads a flag-module record by id, builds a login
 * name for a user-group record and checks that group names are unique. Each method works on its
 * own Dapper context, cloned or created from the caller's. SaveAsync runs its numbered rules
 * through VldFuncs.ValidateObject first, and then saves only if the group came out valid.
 * GetGrupoAsync attaches a PropertyChanged handler so that each edit to the loaded group is passed
 * to ValidarGrupoUsuariosAsync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Seguridad
{
    public static partial class SeguFuncs
    {
        //*****************************************************************************
        // PERMISOS
        //*****************************************************************************
        public static partial class Permisos
        {
            /// <summary>
            /// Builds the login name from the contract names held in the user's extended
            /// properties. Example: "Juan", "Carlos", "Perez" give "JCPerez", which is stored as
            /// "jcperez".
            /// </summary>
            static async Task ValidarUsuarioAsync(EvvaRex.Modelos.Shared.Transaccional.segu_usuarios_grupo usuario, DapperContext context)
            {
                using var dpCx = Cx.Clone(context);

                #region Nombre Usuario
                UgrnombreUsuario();
                void UgrnombreUsuario()
                {
                    // Without contract data the username is left untouched.
                    if (usuario.Segu_Usuarios_PropiedadesExtendidas?.Merlin_Contratos != null)
                    {
                        string primerNombre = usuario.Segu_Usuarios_PropiedadesExtendidas.Merlin_Contratos.PrimerNombre;
                        string segundoNombre = usuario.Segu_Usuarios_PropiedadesExtendidas.Merlin_Contratos.SegundoNombre;
                        string primerApellido = usuario.Segu_Usuarios_PropiedadesExtendidas.Merlin_Contratos.PrimerApellido;
                        // The initials-plus-surname form needs both a first name and a first
                        // surname.
                        if (!primerNombre.IsNullOrEmptyOrWhiteSpace() && !primerApellido.IsNullOrEmptyOrWhiteSpace())
                        {
                            string nombreUsuario = primerNombre[0].ToString();
                            // The second name is optional, and only its first letter is used.
                            if(!string.IsNullOrEmpty(segundoNombre))
                                nombreUsuario += segundoNombre[0].ToString();
                            nombreUsuario += primerApellido;
                            // A numbered suffix is looked up only when the record already carries
                            // the name-exists error; otherwise the composed name is used as it is.
                            if (usuario.HasError(Errors.SEGURIDAD_NombreUsuarioYaExiste))
                                nombreUsuario = GetAvailableNombreUsuario(nombreUsuario);
                            usuario.UgrnombreUsuario = nombreUsuario.ToLower();
                        }
                        else
                        {
                            // Fallback form: up to 15 characters of the first name, with specials
                            // removed and trimmed, and always checked for availability.
                            string nombreUsuario = new string(primerNombre.Take(15).ToArray()).RemoveSpecials().Trim();
                            nombreUsuario = GetAvailableNombreUsuario(nombreUsuario);
                            usuario.UgrnombreUsuario = nombreUsuario.ToLower();
                        }
                    }
                }
                #endregion

                // The first of nombre, nombre1, nombre2 ... that no user has yet.
                string GetAvailableNombreUsuario(string nombre)
                {
                    var disponible = nombre;
                    // Each loop pass runs one query, comparing the lowercased candidate. Example:
                    // if "jperez" and "jperez1" both exist, the loop returns "jperez2".
                    for (int i = 1; dpCx.Select<segu_usuarios_grupo>().Where(x => x.UgrnombreUsuario == disponible.ToLower()).FirstOrDefault<segu_usuarios_grupo>() != null; i++)
                        disponible = nombre + i;
                    return disponible;
                }
            }

            #region Grupo


            /// <summary>
            /// Runs validation and then saving. With trySave false, the group is only validated.
            /// Rules 1 and 2 are tied to the name and description members, and rule 3 is always
            /// run.
            /// </summary>
            public static async Task SaveAsync(EvvaRex.Modelos.Shared.Transaccional.segu_Grupos grupo, DapperContext context, bool trySave = true)
            {
                List<ValidationItem<segu_Grupos>> validationRules()
                {
                    return new List<ValidationItem<segu_Grupos>>
                    {
                        new ValidationItem<segu_Grupos>(1, ValidarNombreAsync, grupo.GetMemberNames(g => new { g.GrpNombre})),
                        new ValidationItem<segu_Grupos>(2, ValidarDescripcion, grupo.GetMemberNames(g => new { g.GrpDescripcion})),
                        new ValidationItem<segu_Grupos>(3, ValidarPermisoEdicionGrupo, new List<string>{ VldConstants.ValidateAlways}),

                    };
                }

                var dpCx = (context as DapperContext).Create();

                async Task<decimal> GetNextId()
                {
                    // The next id is the current maximum GrpId plus one. Example: a maximum of 41
                    // gives 42.
                    return await dpCx.SelectMax<segu_Grupos>(s => s.GrpId).FirstOrDefaultAsync<decimal>() + 1;
                }

                async Task SaveObject()
                {
                    if (trySave && grupo.IsValid)
                    {
                        // A GrpId of 0 marks a group that has not been stored yet, such as the
                        // template from GetGrupoAsync.
                        if (grupo.GrpId == 0)
                        {
                            grupo.GrpId = await GetNextId();
                            await dpCx.InsertAsync(grupo);
                        }
                        else
                        {
                            // Only updates stamp the modifying user and the local time. Creation
                            // fields come from the object itself.
                            grupo.GrpUsuarioModifica = dpCx.UserName;
                            grupo.GrpFechaModifica = DateTime.Now;
                            await dpCx.UpdateAsync(grupo);
                        }
                    }
                }

                // Validation must come before SaveObject, because SaveObject reads IsValid, which
                // the validation step sets.
                var rules = validationRules();
                await VldFuncs.ValidateObject(grupo, rules, dpCx, VldConstants.ValidateAlways);
                await SaveObject();
            }

            /// <summary>
            /// An id of 0 returns an unsaved "Nuevo Grupo" template. Any other id is read from the
            /// database, and gives null if no row matches.
            /// </summary>
            public static async Task<EvvaRex.Modelos.Shared.Transaccional.segu_Grupos> GetGrupoAsync(decimal grpId, DapperContext context, bool validable = true, bool trySave = true)
            {
                var dpCx = (context as DapperContext).Create();
                var grupo = await GetGrupo();

                async Task<segu_Grupos> GetGrupo()
                {
                    if (grpId == 0)
                        return new segu_Grupos
                        {
                            GrpIdAplicacion = 1,
                            GrpId = 0,
                            GrpNombre = "Nuevo Grupo",
                            GrpAllowed = true,
                            GrpUsuarioCrea = dpCx.UserName,
                            GrpFechaCrea = DateTime.Now
                        };
                    return await dpCx.Select<segu_Grupos>().Where(s => s.GrpId == grpId).FirstOrDefaultAsync();
                }

                // Runs validation for each property change, using the trySave value of the
                // original call.
                async void PropertyChanged(object sender, PropertyChangedEventArgs e)
                {
                    if (sender is EvvaRex.Modelos.Shared.Transaccional.segu_Grupos g)
                        await ValidarGrupoUsuariosAsync(g, e.PropertyName, dpCx, trySave);
                }

                void RegistrarPropertyChanged()
                {
                    // Null groups and non-validable loads get no handler.
                    if (validable && grupo != null)
                    {
                        grupo.PropertyChanged += PropertyChanged;
                    }
                }

                RegistrarPropertyChanged();
                return grupo;
            }
            #endregion
            #region inventario


            /// <summary>
            /// Reads one flag-module row by id with a no-lock hint, and returns null when no row
            /// matches.
            /// </summary>
            public static async Task<Segu_FlagModule> GetInventarioAsync(decimal id, DapperContext context)
            {
                using var dpCx = Cx.Clone(context);
                return await dpCx.Select<Segu_FlagModule>()
                    .WithNoLock()
                    .Where(x => x.Id == id)
                    .FirstOrDefaultAsync();
            }
            #endregion

            #region Validar Grupo
            static async Task ValidarBaseGrupoAsync(EvvaRex.Modelos.Shared.Transaccional.segu_Grupos grupo, DapperContext context)
            {
                using var dpCx = Cx.Clone(context);
                // Looks for a different group with the same name; the group's own row is excluded
                // by its id.
                var obj = await dpCx.Select<segu_Grupos>().Where(s => s.GrpNombre == grupo.GrpNombre && s.GrpId != grupo.GrpId).FirstOrDefaultAsync();
                // A duplicate name is flagged as SEGURIDAD_ObjetoNoRegistrado.
                grupo.HandleError(obj != null, Errors.SEGURIDAD_ObjetoNoRegistrado);
                // A blank or whitespace-only name is flagged separately, as an invalid group name.
                grupo.HandleError(grupo.GrpNombre.IsNullOrEmptyOrWhiteSpace(), Errors.SEGURIDAD_NombreGrupoNoValido);
            }
            #endregion
        }
    }
}
