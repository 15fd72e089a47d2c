/*
 * Reads module rows and per-company module settings, and validates and saves those settings. Each
 * list query clones the given context, reads Merlin_Modulos with WithNoLock, may filter, and then
 * sorts in memory by group code and description. GetParametrosEmpresaModuloAsync joins one module
 * with the current company's settings row. When asked to validate, it fills in missing ids, runs
 * the settings checks, and attaches PropertyChanged handlers so that later edits are checked and
 * written back. The validation methods build numbered ValidationItem lists and hand them, with a
 * save callback, to VldFuncs.ValidateObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.BussinessObjects.FilesBO;

namespace EvvaRex.BussinessObjects.Settings
{
    public static class ModuloFuncs
    {
        #region Consultas

        /// <summary>
        /// Returns every module, deprecated ones included. Sorting by StrCodigoGrupoModulo and then
        /// StrDescripcion happens in memory after the rows are read, so the order does not depend
        /// on the database.
        /// </summary>
        public static async Task<List<Merlin_Modulos>> GetModulosAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var modulos = await dpCx.Select<Merlin_Modulos>()
                    .WithNoLock()
                    .ToListAsync();

                return modulos.OrderBy(o => o.StrCodigoGrupoModulo)
                    .ThenBy(o => o.StrDescripcion)
                    .ToList();
            }
        }


        /// <summary>
        /// Obtiene los módulos activos.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_Modulos>> GetModulosActivosAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The query is the same as in GetModulosAsync, except that rows with Deprecated
                // set are left out on the database side.
                var modulos = await dpCx.Select<Merlin_Modulos>()
                    .WithNoLock()
                    .Where(x => x.Deprecated == false)
                    .ToListAsync();

                return modulos.OrderBy(o => o.StrCodigoGrupoModulo)
                    .ThenBy(o => o.StrDescripcion)
                    .ToList();
            }
        }

        /// <summary>
        /// When validable is false, the joined row is returned as read, and that is null if
        /// idModulo matches no module. When validable is true, the result is completed, validated
        /// and wired so that later property changes are checked and saved through the clone.
        /// </summary>
        public static async Task<Merlin_ParametrosEmpresa_x_Modulo> GetParametrosEmpresaModuloAsync
            (int idModulo, DapperContext context, bool validable, bool ifValidableTrySave)
        {
            // This is not a using block. The PropertyChanged handlers below capture the clone and
            // keep calling into it after this method returns, so finally disposes it only when no
            // handler was attached.
            var dpCx = Cx.Clone(context);
            var cxEnUso = false;

            try
            {
                // The company id comes from the cached "IntIdEmpresa" parameter, so the result is
                // always for the current company and never for one chosen by the caller.
                var idEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx, false);
                // Merlin_Modulos drives the query and the settings table is left-joined to it, so
                // a module with no settings row for this company still returns a row. The literal
                // _SplitPoint_ column marks where the settings columns end and the module columns
                // begin, and the same name is passed as the split column below.
                var cmd = @"select 
    emp.* , '_SplitPoint_' as _SplitPoint_, 
    mod.* 
from Merlin_Modulos as mod 
    left outer join Merlin_ParametrosEmpresa_x_Modulo as emp on mod.IntIdModulo = emp.IntIdModulo and emp.IntIdEmpresa = @IntIdEmpresa 
where mod.IntIdModulo = @IntIdModulo 
";
                var qry = await dpCx.QueryAsync<Merlin_ParametrosEmpresa_x_Modulo>
                    (cmd,
                    new[] { typeof(Merlin_ParametrosEmpresa_x_Modulo), typeof(Merlin_Modulos) },
                    (obs =>
                    {
                        // The positions in obs follow the type array: index 0 holds the settings
                        // columns and index 1 holds the module columns, which are attached as the
                        // settings' module.
                        var parametro = (Merlin_ParametrosEmpresa_x_Modulo)obs[0];
                        parametro.Merlin_Modulos = (Merlin_Modulos)obs[1];
                        return parametro;

                    }),
                    new { IntIdModulo = idModulo, IntIdEmpresa = idEmpresa },
                    null,
                    true,
                    "_SplitPoint_");

                // The join filters on the module id and the current company, so only this
                // company's settings row for the module is taken.
                var info = qry.FirstOrDefault();

                if (validable == true)
                {
                    // No row comes back when the module id matches nothing in Merlin_Modulos. A
                    // fresh settings object is then built for the current company and this module,
                    // and its module is taken from the cache, which can be null. In that case the
                    // module handler further down is not attached.
                    if (info == null)
                    {
                        info = new Merlin_ParametrosEmpresa_x_Modulo();
                        info.IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx, false);
                        info.IntIdModulo = idModulo;
                        info.Merlin_Modulos = await Cache.GetAsync<Merlin_Modulos>(idModulo, dpCx, false);
                    }

                    // A zero company id is replaced by the current company, so that validation and
                    // any insert are aimed at the right company.
                    if (info.IntIdEmpresa == 0)
                    {
                        info.IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx, false);
                    }

                    if (info.IntIdModulo == 0)
                    {
                        info.IntIdModulo = idModulo;
                    }

                    // This is a full pass with trySave true, so the save callback in
                    // ValidarParametrosEmpresaModulo can already insert or update the row during
                    // this call.
                    await ModuloFuncs.ValidarParametrosEmpresaModulo(info, VldConstants.ValidateAll, dpCx, true);

                    // Each later change validates only the property that changed and tries to save
                    // again through the same clone.
                    info.PropertyChanged += async (sender, e) =>
                    {
                        await ModuloFuncs.ValidarParametrosEmpresaModulo((Merlin_ParametrosEmpresa_x_Modulo)sender, e.PropertyName, dpCx, true);
                    };
                    // From this point on, the clone is used by the handlers and by info.Context,
                    // so the finally block must leave it open.
                    cxEnUso = true;

                    if (info.Merlin_Modulos != null)
                    {
                        info.Context = dpCx;

                        // Only these four module fields, when they change on the attached module,
                        // are validated and written back. Edits to any other module property are
                        // ignored by the handler.
                        var camposModificablesDesdeParametrosEmpresa = new List<string>() { nameof(Merlin_Modulos.StrDocumentoPorDefecto),
                            nameof(Merlin_Modulos.StrDocumentoAlterno),
                            nameof(Merlin_Modulos.IntIdMovimientoInv),
                            nameof(Merlin_Modulos.IntIdMovimientoInv_02) };
                        

                        info.Merlin_Modulos.PropertyChanged += async (sender, e) =>
                        {
                            var m = sender as Merlin_Modulos;

                            if (m != null)
                            {
                                if (camposModificablesDesdeParametrosEmpresa.Contains(e.PropertyName))
                                {
                                    // Each write uses its own clone of dpCx, which is disposed
                                    // after the update. ValidarModuloAsync is called with trySave
                                    // false, so it never saves the whole module. Only the changed
                                    // column is updated, and only if the module is valid. For
                                    // example, changing StrDocumentoAlterno updates that single
                                    // column.
                                    using (var dpCxUpdate = Cx.Clone(dpCx))
                                    {
                                        await ModuloFuncs.ValidarModuloAsync(m, e.PropertyName, dpCxUpdate, false);

                                        if (m.IsValid)
                                            await dpCxUpdate.UpdateAsync(m, new List<string>() { e.PropertyName });
                                    }
                                }
                            }
                        };
                    }

                }

                return info;

            }
            finally
            {
                // An exception thrown before the handlers are attached also reaches this point, so
                // the clone is released in that case too.
                if (dpCx != null && !cxEnUso)
                    dpCx.Dispose();
            }

            
        }

        /// <summary>
        /// Lists non-deprecated modules whose DocMgr_ModoImpuestosVentasCompras equals 1, sorted
        /// the same way as the other lists.
        /// </summary>
        public static async Task<List<Merlin_Modulos>> GetModulosModoImpuestoVentasAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var modulos = await dpCx.Select<Merlin_Modulos>()
                    .WithNoLock()
                    .Where(x => x.DocMgr_ModoImpuestosVentasCompras == 1 && x.Deprecated == false)
                    .ToListAsync();

                return modulos.OrderBy(o => o.StrCodigoGrupoModulo)
                    .ThenBy(o => o.StrDescripcion)
                    .ToList();
            }
        }

        /// <summary>
        /// Like the method above, but it selects DocMgr_ModoImpuestosVentasCompras equal to 2.
        /// </summary>
        public static async Task<List<Merlin_Modulos>> GetModulosModoImpuestoComprasAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var modulos = await dpCx.Select<Merlin_Modulos>()
                    .WithNoLock()
                    .Where(x => x.DocMgr_ModoImpuestosVentasCompras == 2 && x.Deprecated == false)
                    .ToListAsync();

                return modulos.OrderBy(o => o.StrCodigoGrupoModulo)
                    .ThenBy(o => o.StrDescripcion)
                    .ToList();
            }
        }

        #endregion

        #region Validaciones

        /// <summary>
        /// Callers pass VldConstants.ValidateAll for a full pass, or the single property name that
        /// came from PropertyChanged. That name goes to ValidateObject together with the member
        /// names tied to each numbered item.
        /// </summary>
        public static async Task ValidarParametrosEmpresaModulo(Merlin_ParametrosEmpresa_x_Modulo parametro, string propertyName, DapperContext context, bool trySave = true)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The company id is read once here and used by the save callback. The existing row
                // is matched on the current company, not on parametro.IntIdEmpresa.
                var idEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx, false);

                var vldSet = new List<ValidationItem<Merlin_ParametrosEmpresa_x_Modulo>>();

                vldSet.Add(new ValidationItem<Merlin_ParametrosEmpresa_x_Modulo>(1, ModuloFuncs.ModuloExiste,
                    parametro.GetMemberNames(g => new { g.IntIdModulo }), false));

                vldSet.Add(new ValidationItem<Merlin_ParametrosEmpresa_x_Modulo>(2, ModuloFuncs.TipoDocumentoExiste,
                    parametro.GetMemberNames(g => new { g.IntIdDocumento }), false));

                vldSet.Add(new ValidationItem<Merlin_ParametrosEmpresa_x_Modulo>(3, ModuloFuncs.ValidarNumeroCopias,
                    parametro.GetMemberNames(g => new { g.IntNumeroCopias }), false));

                vldSet.Add(new ValidationItem<Merlin_ParametrosEmpresa_x_Modulo>(4, ModuloFuncs.ValidarNombreCopias,
                    parametro.GetMemberNames(g => new { g.StrNombreCopias }), false));

                // The permission check is keyed to ValidateAll rather than to a real field name.
                vldSet.Add(new ValidationItem<Merlin_ParametrosEmpresa_x_Modulo>(5, ModuloFuncs.ValidarPermiso,
                    parametro.GetMemberNames(g => new { ValidateAll = VldConstants.ValidateAll }), false));

                // The callback saves only when trySave is true and the object is valid after the
                // checks.
                await VldFuncs.ValidateObject(parametro, vldSet, dpCx, propertyName, async () =>
                {
                    if (trySave)
                    {
                        if (parametro.IsValid)
                        {
                            // This lookup decides between update and insert. For example, if
                            // module 7 already has a row for the current company 3, the row is
                            // updated; if it has none, a new row is inserted.
                            var existente = await dpCx.Select<Merlin_ParametrosEmpresa_x_Modulo>()
                                .WithNoLock()
                                .Where(x => x.IntIdModulo == parametro.IntIdModulo && x.IntIdEmpresa == idEmpresa)
                                .FirstOrDefaultAsync();

                            if (existente != null)
                            {
                                // An update stamps only who modified the row and when, leaving the
                                // creation fields as they are.
                                parametro.StrUsuariomodifica = dpCx.UserName;
                                parametro.DatFechaModifica = DateTime.Now;
                                await dpCx.UpdateAsync(parametro);
                            }
                            else
                            {
                                // An insert stamps the creator and creation time, stores an empty
                                // consolidation script, and turns a null StrNombreCopias into an
                                // empty string.
                                parametro.StrUsuarioCrea = dpCx.UserName;
                                parametro.TxtConsolidationScript = string.Empty;
                                parametro.DatFechaCrea = DateTime.Now;
                                parametro.StrNombreCopias = parametro.StrNombreCopias ?? string.Empty;
                                await dpCx.InsertAsync(parametro);
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// The error is raised only when the id is positive and the cache has no such module. An id
        /// of 0 or below passes this check.
        /// </summary>
        public static async Task ModuloExiste(Merlin_ParametrosEmpresa_x_Modulo parm, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                parm.HandleError(
                    parm.IntIdModulo > 0 && await Cache.GetAsync<Merlin_Modulos>(parm.IntIdModulo, dpCx, false) == null,
                    Errors.GENERAL_ModuloNoExiste);
            }
        }

        public static async Task TipoDocumentoExiste(Merlin_ParametrosEmpresa_x_Modulo parm, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // A null IntIdDocumento is looked up as 0 through GetValueOrDefault, so whether an
                // unset document raises an error depends on what GetTipoDocByIdAsync returns for
                // 0.
                parm.HandleError(
                    await TipoDocFuncs.GetTipoDocByIdAsync(parm.IntIdDocumento.GetValueOrDefault(), dpCx) == null,
                    Errors.DOCUMENTO_DocumentoNoExiste);
            }
        }

        /// <summary>
        /// A copy count of 0 or below is an error. For example, 0 fails and 1 passes.
        /// </summary>
        public static void ValidarNumeroCopias(Merlin_ParametrosEmpresa_x_Modulo parm, DapperContext context)
        {
            parm.HandleError(
                parm.IntNumeroCopias <= 0, Errors.GENERAL_NumeroCopiasNoEsValido);
        }

        public static void ValidarNombreCopias(Merlin_ParametrosEmpresa_x_Modulo parm, DapperContext context)
        {
            // The name list is split on commas, and it is wrong if any part is blank. For example,
            // "Original,Copia" passes, while "Original," fails because Split yields an empty last
            // element. A null value gives false here, so it is caught by the blank test below
            // instead.
            var isWRongFormat = parm.StrNombreCopias
                ?.Split(',')
                .Any(element => element.IsNullOrEmptyOrWhiteSpace()) ?? false;

            // These problems are reported at Warning level, not as errors.
            parm.HandleError(
                parm.StrNombreCopias.IsNullOrEmptyOrWhiteSpace() || isWRongFormat,
                Errors.GENERAL_NombreCopiasNoEsValido,
                tipo: TipoInconsistencia.Warning);
        }

        public static async Task ValidarPermiso(Merlin_ParametrosEmpresa_x_Modulo parm, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Write authorization for this module is requested first, and the ticket on the
                // same object is checked right after. Swapping these two calls would check before
                // any request had been made.
                await SeguFuncs.GetAuthorizeRequestAsync(parm, SecurityFlags.Write, parm.MyGuid, parm.IntIdModulo, null, dpCx);

                parm.HandleError(!SeguFuncs.HasValidTicket(parm, SecurityFlags.Write), Errors.MODULOS_SinPermisoConfigEmpresaModulo);
            }
        }

        #endregion

        #region Validaciones Módulo

        /*Validación campo StrDocumentoPorDefecto, StrDocumentoAlterno de la tabla [Merlin_Modulos]*/
        public static async Task ValidarModuloAsync(Merlin_Modulos modulo, string fieldName, DapperContext context, bool trySave)
        {
            // Three checks run: the default format, the alternate format and the permission to
            // configure the module. When trySave is true, a valid module with a positive id is
            // updated in full; otherwise it is inserted.
            var vldSet = new List<ValidationItem<Merlin_Modulos>>();

            vldSet.Add(new ValidationItem<Merlin_Modulos>(1, ModuloFuncs.ValidarFormatoAsync,
                modulo.GetMemberNames(g => new { g.StrDocumentoPorDefecto }),false));

            vldSet.Add(new ValidationItem<Merlin_Modulos>(2, ModuloFuncs.ValidarFormatoAlterno,
                modulo.GetMemberNames(g => new { g.StrDocumentoAlterno })));


            vldSet.Add(new ValidationItem<Merlin_Modulos>(3, ModuloFuncs.ValidarPermisoModificarModuloAsync,
                modulo.GetMemberNames(g => new { ValidateAll = VldConstants.ValidateAll })));


            // Unlike the settings validation, this uses the caller's context directly rather than
            // a clone, so any save runs on the connection that was passed in.
            await VldFuncs.ValidateObject(modulo, vldSet, context, fieldName, async () =>
            {
                if (trySave)
                {
                    if (modulo.IsValid)
                    {
                        if (modulo.IntIdModulo > 0)
                        {
                            await context.UpdateAsync(modulo);
                        }
                        else
                        {
                            await context.InsertAsync(modulo);
                        }
                    }
                }
            });
        }

        private static async Task ValidarFormatoAsync(Merlin_Modulos modulo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // A blank default format raises a Required-level error. The existence check below
                // is skipped when the value is blank, so a blank value raises only that one error.
                modulo.HandleError(modulo.StrDocumentoPorDefecto.IsNullOrEmptyOrWhiteSpace(), Errors.GENERAL_NoHayFormatoParaImprimirONoExiste, tipo: TipoInconsistencia.Required);

                modulo.HandleError(!modulo.StrDocumentoPorDefecto.IsNullOrEmptyOrWhiteSpace() && await ArchivoFuncs.GetInfoArchivoAsync(modulo.StrDocumentoPorDefecto, dpCx) == null, Errors.REPORTES_FormatoPorDefectoNoExiste);
            }
        }

        private static async Task ValidarFormatoAlterno(Merlin_Modulos modulo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The alternate format is optional: it is checked against the stored files only
                // when it is not blank.
                modulo.HandleError(!modulo.StrDocumentoAlterno.IsNullOrEmptyOrWhiteSpace() && await ArchivoFuncs.GetInfoArchivoAsync(modulo.StrDocumentoAlterno, dpCx) == null, Errors.REPORTES_FormatoAlternooNoExiste);
            }
        }

        private static async Task ValidarPermisoModificarModuloAsync(Merlin_Modulos modulo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // This asks for the Configurate flag, not Write, so changing a module's own fields
                // needs a different permission than editing company settings, and it reports its
                // own error.
                await SeguFuncs.GetAuthorizeRequestAsync(modulo, SecurityFlags.Configurate, modulo.MyGuid, modulo.IntIdModulo, null, dpCx);

                modulo.HandleError(!SeguFuncs.HasValidTicket(modulo, SecurityFlags.Configurate), Errors.MODULOS_SinPermisoConfigModulo);
            }
        }

        #endregion
    }
}
