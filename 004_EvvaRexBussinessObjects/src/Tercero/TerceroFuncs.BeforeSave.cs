using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
namespace EvvaRex.BussinessObjects.Tercero
{
    /// <summary>
    /// Provides functionality for managing third-party (tercero) entities.
    /// Third parties are external entities such as customers, suppliers, employees, 
    /// or any other business partner with whom the system interacts.
    /// </summary>
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Validates and updates the tercero (contrato) before saving.
        /// </summary>
        /// <param name="ter">The Merlin_Contratos object to validate.</param>
        /// <param name="context">The database context.</param>
        public static async Task ValidateTerceroBeforeSaveAsync(Merlin_Contratos ter, DapperContext context)
        {
            using (var context1 = context.Clone())
            {
                // The stored integer is cast directly, so a value outside the enum passes the
                // Nan (not selected) check.
                TipoPersona personOperation = (TipoPersona)ter.IntTipoPersona;

                //Validaciones para Tipo de persona
                ter.EstadoValidar.HandleError(personOperation == TipoPersona.Nan, Errors.TERCERO_TipoDePersonaNoValido);
                // Natural persons need both a first name and a first surname. For Juridica,
                // PrimerNombre holds the legal business name.
                ter.EstadoValidar.HandleError(personOperation == TipoPersona.Natural && ter.PrimerNombre.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_PrimerNombreRequerido);
                ter.EstadoValidar.HandleError(personOperation == TipoPersona.Natural && ter.PrimerApellido.IsNullOrEmptyOrWhiteSpace(), Errors.VALIDATING_Ter_PrimerApellidoRequerido);
                ter.EstadoValidar.HandleError(personOperation == TipoPersona.Juridica && ter.PrimerNombre.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_NombreRazonSocialRequerido);
                // Build the display name only when none of the four person-type or name errors is
                // present, including any recorded earlier on the same EstadoValidar. PrimerNombre
                // may still be null below, because every selected type other than
                // Natural or Juridica passes the checks without requiring PrimerNombre.
                if (!ter.EstadoValidar.HasAnyOfThisErrors(Errors.TERCERO_PrimerNombreRequerido, Errors.VALIDATING_Ter_PrimerApellidoRequerido, Errors.TERCERO_NombreRazonSocialRequerido, Errors.TERCERO_TipoDePersonaNoValido))
                {
                    // The parameter is read through the caller's context rather than the clone.
                    // Example for a surname-first order: "Ana", null, "Ruiz", "Paz" becomes "Ruiz
                    // Paz Ana". A null middle part leaves a double space inside the name, because
                    // the outer Trim only removes spaces at the ends.
                    bool parmValue = await Cache.GetParmAsync<bool>("BitOrdenarNombrePorApellido", context);
                    // Si el parámetro "Ordenar nombres por apellido" está activado,
                    // StrNombreUsuario se arma con los apellidos primero (útil para listas alfabéticas por apellido)
                    if (parmValue)
                        ter.StrNombreUsuario = $"{ter.PrimerApellido?.Trim()} {ter.SegundoApellido?.Trim()} {ter.PrimerNombre?.Trim()} {ter.SegundoNombre?.Trim()}".Trim();
                    else
                        // De lo contrario, el nombre commpleto del tercero se arma con el nombre primero y los apeliidos después
                        ter.StrNombreUsuario = $"{ter.PrimerNombre?.Trim()} {ter.SegundoNombre?.Trim()} {ter.PrimerApellido?.Trim()} {ter.SegundoApellido?.Trim()}".Trim();
                    // The assembled name is registered so that the save and refresh include this
                    // derived column.
                    ter.AddToRefreshAndUpdateList(nameof(ter.StrNombreUsuario));
                }
            }
        }

        /// <summary>
        /// Validates the other contact relations before save.
        /// </summary>
        /// <param name="contacto">The Merlin_Terceros_OtrosContactos to validate.</param>
        /// <param name="context">The database context.</param>
        public static async Task ValidarRelTerceroContactoBeforeSave(Merlin_Terceros_OtrosContactos contacto, DapperContext context)
        {
            using (var cTask = context.Clone())
            {
                contacto.EstadoValidar.HandleError(contacto.NumIdTercero == 0, Errors.TERCERO_ContactoSinTerceroAsociado);

                // Zero already records the missing-partner error, so the existence query runs only
                // for a real id.
                if (contacto.NumIdTercero != 0)
                {
                    // Only the key is selected, and it is read as decimal?, so a missing partner
                    // comes back as null rather than as a default zero id.
                    decimal? ter = await cTask.Select<Merlin_Contratos>(s => s.NumIdContrato).WithNoLock().Where(x => x.NumIdContrato == contacto.NumIdTercero).FirstOrDefaultAsync<decimal?>();
                    contacto.EstadoValidar.HandleError(!ter.HasValue, Errors.TERCERO_TerceroDelContactoNoExiste);
                }
            }
        }

        /// <summary>
        /// Validates and updates the alias of a third-party (tercero) object before saving.
        /// </summary>
        /// <param name="ter">The Merlin_Contratos object to validate and update.</param>
        /// <param name="context">The database context to use for querying.</param>
        public static async Task ValidateTerceroAliasBeforeSaveAsync(Merlin_Contratos ter, DapperContext context)
        {
            using (var context1 = context.Clone())
            {
                if (ter.BitCliente || ter.BitProveedor)
                {
                    // The uniqueness check applies only to branches. Within one NumIdTerceroParent
                    // no two branch records may share StrAliasNitTercero.
                    if (ter.EsSucursal)
                    {
                        //Validar que el parent y alias del tercero NO exista
                        List<Merlin_Contratos> lstContratos = await context1.Select<Merlin_Contratos>().WithNoLock()
                        .Where(x => x.NumIdTerceroParent == ter.NumIdTerceroParent && x.StrAliasNitTercero == ter.StrAliasNitTercero && x.NumIdContrato != ter.NumIdContrato).ToListAsync();
                        // The lookup excludes the record's own NumIdContrato, so re-saving an
                        // existing branch with an unchanged alias does not flag itself as a
                        // duplicate.
                        ter.EstadoValidar.HandleError(lstContratos.Count() > 0, Errors.TERCERO_AliasSucursalYaExiste, new object[] { ter.StrAliasNitTercero });
                    }
                }
                else
                {
                    // Records that are neither client nor supplier keep no alias. Clearing it also
                    // removes any duplicate-alias error left from an earlier validation, so a
                    // stale error cannot block the save.
                    ter.StrAliasNitTercero = string.Empty;
                    ter.EstadoValidar.RemoveError(Errors.TERCERO_AliasSucursalYaExiste);
                }
            }
        }
    }
}
