/*
 * Runs three validations on a segu_usuarios_grupo record before it is saved: that the user name is
 * not already taken, that the third-party id points to an existing contract, and that no other
 * user already holds that id. Each method clones the given context into its own handle inside a
 * using block and runs one FirstOrDefaultAsync query. It then reports the outcome through
 * usuario.HandleError instead of returning a value. ValidarNumeroIdentificacionExiste also writes
 * the contract it finds back onto the user's extended properties.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;

namespace EvvaRex.BussinessObjects.Seguridad
{
    public static partial class SeguFuncs
    {
        #region Permisos
        public static partial class Permisos
        {
            /// <summary>
            /// Función responsable de validar que el usuario no existe en BD
            /// </summary>
            /// <param name="usuario"></param>
            /// <param name="context"></param>
            public static async Task ValidarNombreRepetido(
                segu_usuarios_grupo usuario,
                DapperContext context
            )
            {
                // The cloned handle is disposed when the using block ends, including when the
                // query throws.
                using (var dpCx = Cx.Clone(context))
                {
                    // Any row with exactly the same UgrnombreUsuario counts as a match, whatever
                    // its other fields hold.
                    var exists = await dpCx.Select<segu_usuarios_grupo>()
                        .Where(s => s.UgrnombreUsuario == usuario.UgrnombreUsuario)
                        .FirstOrDefaultAsync();

                    // The condition is true when a matching row was found; what happens with the
                    // flag is up to HandleError.
                    usuario.HandleError(
                        exists != null,
                        Errors.SEGURIDAD_NombreUsuarioYaExiste
                    );
                }
            }
            /// <summary>
            /// Función responsable de validar que el tercero existe en BD
            /// </summary>
            /// <param name="usuario"></param>
            /// <param name="context"></param>
            public static async Task ValidarNumeroIdentificacionExiste(
                segu_usuarios_grupo usuario,
                DapperContext context
            )
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // The id is null when the extended properties are missing or NumIdTercero is
                    // zero or null. For example, NumIdTercero 0 gives null and 123 gives 123.
                    decimal? idtercero =
                        usuario.Segu_Usuarios_PropiedadesExtendidas is not null
                        && !usuario
                            .Segu_Usuarios_PropiedadesExtendidas.NumIdTercero.IsZeroOrNull()
                            ? usuario.Segu_Usuarios_PropiedadesExtendidas.NumIdTercero
                            : null;
                    Merlin_Contratos? persona = null;
                    // With no usable id there is no query, so persona stays null and the error
                    // below is raised.
                    if (idtercero.IsZeroOrNull())
                    {
                        persona = null;
                    }
                    else
                    {
                        // The third-party id is matched against NumIdContrato, not against a
                        // separate third-party key.
                        persona = await dpCx.Select<Merlin_Contratos>()
                            .Where(s => s.NumIdContrato == idtercero)
                            .FirstOrDefaultAsync();
                    }

                    // The lookup result, null included, replaces whatever Merlin_Contratos held
                    // before.
                    if (usuario.Segu_Usuarios_PropiedadesExtendidas is not null)
                        usuario.Segu_Usuarios_PropiedadesExtendidas.Merlin_Contratos = persona;
                    // Raised both when the id is missing and when no contract matches it.
                    usuario.HandleError(
                        persona == null,
                        Errors.SEGURIDAD_TerceroNoValido
                    );
                }
            }

            /// <summary>
            /// Función responsable de validar que el tercero no está asignado a otro usuario
            /// </summary>
            /// <param name="usuario"></param>
            /// <param name="context"></param>
            public static async Task ValidarTerceroRepetido(
                segu_usuarios_grupo usuario,
                DapperContext context
            )
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // Same derivation as in ValidarNumeroIdentificacionExiste: a zero, null or
                    // absent id skips the lookup.
                    decimal? idtercero =
                        usuario.Segu_Usuarios_PropiedadesExtendidas is not null
                        && !usuario
                            .Segu_Usuarios_PropiedadesExtendidas.NumIdTercero.IsZeroOrNull()
                            ? usuario.Segu_Usuarios_PropiedadesExtendidas.NumIdTercero
                            : null;
                    Segu_Usuarios_PropiedadesExtendidas? prop = null;
                    if (idtercero.IsZeroOrNull())
                    {
                        prop = null;
                    }
                    else
                    {
                        // Finds whichever extended-properties row already holds this third-party
                        // id, read with WithNoLock.
                        prop = await dpCx.Select<Segu_Usuarios_PropiedadesExtendidas>()
                            .WithNoLock()
                            .Where(s => s.NumIdTercero == idtercero)
                            .FirstOrDefaultAsync();
                    }

                    // Fails only when such a row exists and its StrUsuario differs from this
                    // user's name after trimming, with nulls treated as empty. So "ana " matches
                    // "ana" and passes. The other user's trimmed name is passed as the message
                    // argument.
                    usuario.HandleError(
                        prop != null
                            && (usuario.UgrnombreUsuario?.Trim() ?? string.Empty)
                                != (prop?.StrUsuario?.Trim() ?? string.Empty),
                        Errors.SEGURIDAD_TerceroYaAsociado,
                        new object[] { prop?.StrUsuario?.Trim() },
                        default(TipoInconsistencia),
                        null,
                        true
                    );
                }
            }
        }

        #endregion
    }
}
