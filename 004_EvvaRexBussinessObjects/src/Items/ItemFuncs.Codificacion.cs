/*
 * Creates and tidies the class, line and group hierarchy of billing concepts, and the items that
 * hang from it, using Dapper against SQL Server tables. CrearLinea and CrearGrupo first look up an
 * existing row by trimmed, case-insensitive description under the same parent, and only insert a
 * new one when nothing matches; in that case they get a code from CodigoLinea or CodigoGrupo. New
 * ids for classes and items are taken as the current maximum plus one. The delete,
 * predetermination and lookup helpers return an EstadoProceso or a list rather than throwing.
 * Callers can then find empty groups and lines, delete them inside their own transaction, and fill
 * group accounts and line taxes from what existing items use most.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Builds a line code from the class code followed by a numeric part. When idActual is 0,
        /// the numeric part is the number of lines the class already has. For example, a class with
        /// 4 lines gives "4", which is then shaped by GetCodePart to IntDigitosLinea digits. Any
        /// other idActual is used as given.
        /// </summary>
        public static async Task<string> CodigoLinea(Merlin_ConceptosFacturacion_Clases clase, int idActual, ParametrosCodificacion parametros, DapperContext cx)
        {
            var cmd = @"select count(*) as CantidadLineas
                    from Merlin_ConceptosFacturacion_Lineas
                    where NumIdClaseProducto = @NumIdClaseProducto ";
            SqlMapper.GridReader reader = await cx.QueryMultipleAsync(cmd, new { NumIdClaseProducto = clase.NumIdClaseProducto });
            // The count query returns a single row. Only the first value read is used, and the
            // reader is disposed right after.
            int lastId = (idActual == 0) ? (await reader.ReadAsync<int>()).Cast<int>().First() : idActual++;
            reader.Dispose();
            decimal tmpId = lastId;

            string codigo = GetCodePart(clase.StrCodigoClase, parametros.IntDigitosClaseHeredables) +
                            GetCodePart(tmpId.ToString().Trim(), parametros.IntDigitosLinea);

            string tmpCodigo = codigo;

            // Starts at 1 so the uniqueness check runs at least once.
            int existe = 1;
            while (existe > 0)
            {
                cmd = @"select *
                    from Merlin_ConceptosFacturacion_Lineas
                    where StrCodigoLinea = @StrCodigoLinea ";
                // The select returns whole rows, and only their count is used. Any match means the
                // code is taken.
                existe = (await cx.QueryAsync<int>(cmd, new { StrCodigoLinea = tmpCodigo })).Count();
                if (existe > 0)
                    tmpCodigo = "~" + tmpCodigo;
            }
            return tmpCodigo;
        }

        /// <summary>
        /// Inserts a new class whose id is the table maximum plus one. For example, with a maximum
        /// of 7 the new id is 8. The code generator receives the old maximum (7), not the new id.
        /// The whole operation runs on a cloned context that the using block disposes.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Clases> CrearClaseAsync(string descripcion, ParametrosCodificacion codPrm, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                int max = await dpCx.SelectMax<Merlin_ConceptosFacturacion_Clases>(s => s.NumIdClaseProducto).FirstOrDefaultAsync<int>();
                Merlin_ConceptosFacturacion_Clases clase = new Merlin_ConceptosFacturacion_Clases();
                clase.NumIdClaseProducto = max + 1;
                clase.StrCodigoClase = await CodigoCLase(max, codPrm, dpCx);
                clase.StrDescripcion = descripcion;
                clase.StrUsuarioCrea = dpCx.UserName;
                clase.DatfechaCrea = DateTime.Now;
                // The class is created with IntModocontrol set to 1 and
                // BitControlOtrosConceptosIngresoEgreso switched off.
                clase.IntModocontrol = 1;
                clase.BitControlOtrosConceptosIngresoEgreso = false;
                await dpCx.InsertAsync(clase);
                return clase;
            }
        }

        /// <summary>
        /// Returns the existing line when one with the same description already belongs to the
        /// class. Only otherwise does it generate a code and insert a new line, so calling it twice
        /// with the same name yields one row.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Lineas> CrearLinea(Merlin_ConceptosFacturacion_Clases clase, string nombre, int idActual, ParametrosCodificacion parametros, DapperContext cx)
        {
            // The match trims and lower-cases both sides, so " Bebidas" and "bebidas" count as the
            // same line. The nolock hint lets the read see rows that are not yet committed.
            string cmd = @"select * 
                    from Merlin_ConceptosFacturacion_Lineas with (nolock) 
                    where NumIdClaseProducto = @NumIdClaseProducto 
                        and lower(LTRIM(rtrim(StrDescripcion))) = lower(LTRIM(rtrim(@StrDescripcion))) 
";
            IEnumerable<Merlin_ConceptosFacturacion_Lineas> lineas = await cx.QueryAsync<Merlin_ConceptosFacturacion_Lineas>(cmd, new { NumIdClaseProducto = clase.NumIdClaseProducto, StrDescripcion = nombre });
            Merlin_ConceptosFacturacion_Lineas existe = lineas.FirstOrDefault();
            if (existe != null)
                return existe;

            Merlin_ConceptosFacturacion_Lineas linea = new Merlin_ConceptosFacturacion_Lineas();
            linea.NumIdClaseProducto = clase.NumIdClaseProducto;
            // The code is generated only after the duplicate check fails, so existing lines never
            // consume a code.
            linea.StrCodigoLinea = await CodigoLinea(clase, idActual, parametros, cx);
            linea.StrDescripcion = nombre;
            linea.DatFechaCrea = DateTime.Now;
            linea.StrUsuarioCrea = cx.UserName;
            linea.StrRGB_BR = String.Empty;
            linea.StrLinkImagen = String.Empty;
            await cx.InsertAsync(linea);
            return linea;
        }
        /// <summary>
        /// Works the same way as CrearLinea, one level down. Duplicates are looked for within the
        /// given line, and a new group's code comes from CodigoGrupo.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Grupos> CrearGrupo(Merlin_ConceptosFacturacion_Clases clase, Merlin_ConceptosFacturacion_Lineas linea, string nombre, int idActual, ParametrosCodificacion parametros, DapperContext cx)
        {
            string cmd = @"select * 
                    from Merlin_ConceptosFacturacion_Grupos with (nolock) 
                    where NumIdLineaProducto = @NumIdLineaProducto 
                        and lower(LTRIM(rtrim(StrDescripcion))) = lower(LTRIM(rtrim(@StrDescripcion))) 
";
            IEnumerable<Merlin_ConceptosFacturacion_Grupos> grupos = await cx.QueryAsync<Merlin_ConceptosFacturacion_Grupos>(cmd, new { NumIdLineaProducto = linea.NumIdLineaProducto, StrDescripcion = nombre });
            Merlin_ConceptosFacturacion_Grupos existe = grupos.FirstOrDefault();
            if (existe != null)
                return existe;

            Merlin_ConceptosFacturacion_Grupos grupo = new Merlin_ConceptosFacturacion_Grupos();
            grupo.NumIdLineaProducto = linea.NumIdLineaProducto;
            grupo.StrCodigoGrupo = await CodigoGrupo(linea, idActual, parametros, cx);
            // The inventory-control flag is copied from the class, so a new group follows the
            // class setting.
            grupo.BitControlInventario = clase.BitControlInventario;
            grupo.StrDescripcion = nombre;
            grupo.DatFechaCrea = DateTime.Now;
            grupo.StrUsuarioCrea = cx.UserName;
            grupo.StrRGB_BR = String.Empty;
            grupo.StrLinkImagen = String.Empty;
            // All accounting accounts start empty. PredeterminarCuentasContablesGrupo can later
            // fill them from the items in the group.
            grupo.StrCuentaDestino = String.Empty;
            grupo.StrCuentaDestinoDevoluciones = String.Empty;
            grupo.StrCuentaDestinoCompras = String.Empty;
            grupo.StrCuentaDestinoComprasDevoluciones = String.Empty;
            grupo.StrCuentaDestinoGastos = String.Empty;
            grupo.StrCuentaDestinoInventario = String.Empty;
            grupo.StrCuentaContableDiferido = String.Empty;
            grupo.IntNumeroPartes_Ref = 0;
            await cx.InsertAsync(grupo);
            return grupo;
        }
        /// <summary>
        /// Inserts the item only when the basic validations report no inconsistencies. Problems are
        /// recorded on the item itself, so callers must check TieneInconsistencias instead of
        /// expecting an exception from the insert.
        /// </summary>
        public static async Task CrearItem(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                await item.ValidateObject(GetBasicItemValidations(), dpCx);
                if (!item.TieneInconsistencias)
                {
                    try
                    {
                        // The new concept id is the table maximum plus one, read just before the
                        // insert.
                        decimal max = await dpCx.SelectMax<Merlin_ConceptosFacturacion>(s => s.NumIdConcepto).FirstOrDefaultAsync<decimal>();
                        item.NumIdConcepto = max + 1;
                        await dpCx.InsertAsync(item);
                    }
                    catch (Exception ex)
                    {
                        item.EstadoValidar.AddInconsistencia(ex);
                        // On a failed insert the id is reset to 0, so the item does not keep an id
                        // that was never stored.
                        item.NumIdConcepto = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one line using the caller's connection and transaction. Errors are collected
        /// into the returned state instead of being thrown, so the caller decides whether to commit
        /// or roll back.
        /// </summary>
        public static async Task<EstadoProceso> DeleteLinea(Merlin_ConceptosFacturacion_Lineas linea, IDbConnection connection, IDbTransaction transaction)
        {
            EstadoProceso estado = new EstadoProceso();
            try
            {
                string cmd = @"delete from Merlin_ConceptosFacturacion_Lineas where NumIdLineaProducto = @NumIdLineaProducto ";
                await connection.ExecuteAsync(cmd, new { NumIdLineaProducto = linea.NumIdLineaProducto }, transaction);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "ItemsFuncs.DeleteLinea()", ex);
            }
            return estado;
        }

        /// <summary>
        /// Same pattern as DeleteLinea, for a single group keyed by NumIdGrupoProducto.
        /// </summary>
        public static async Task<EstadoProceso> DeleteGrupo(Merlin_ConceptosFacturacion_Grupos grupo, IDbConnection connection, IDbTransaction transaction)
        {
            EstadoProceso estado = new EstadoProceso();
            try
            {
                string cmd = @"delete from Merlin_ConceptosFacturacion_Grupos where NumIdGrupoProducto = @NumIdGrupoProducto ";
                await connection.ExecuteAsync(cmd, new { NumIdGrupoProducto = grupo.NumIdGrupoProducto }, transaction);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "ItemsFuncs.DeleteGrupo()", ex);
            }
            return estado;
        }

        /// <summary>
        /// Lists groups that no item points to.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion_Grupos>> GetGruposVacios(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var cmd = @"select *
                    from Merlin_ConceptosFacturacion_Grupos
                    where NumIdGrupoProducto not in (select distinct NumIdGrupoProducto from Merlin_ConceptosFacturacion where NumIdgrupoProducto is not null) ";
                return (await dpCx.Cx.QueryAsync<Merlin_ConceptosFacturacion_Grupos>(cmd, new { })).ToList();
            }
        }

        /// <summary>
        /// Lists lines that no group points to. This pairs with GetGruposVacios, since a line only
        /// becomes empty once its groups are gone.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion_Lineas>> GetLineasVacias(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var cmd = @"select *
                    from Merlin_ConceptosFacturacion_Lineas
                    where NumIdLineaProducto not in (select distinct NumIdLineaProducto from Merlin_ConceptosFacturacion_Grupos ) ";
                return (await dpCx.Cx.QueryAsync<Merlin_ConceptosFacturacion_Lineas>(cmd, new { })).ToList();
            }
        }

        /// <summary>
        /// Sets each of the group's seven accounts to the value its items use most often, then
        /// updates only those seven columns. It runs one grouped count query per account column.
        /// </summary>
        public static async Task<EstadoProceso> PredeterminarCuentasContablesGrupo(Merlin_ConceptosFacturacion_Grupos grupo,
                                                                                        DapperContext cx)
        {
            EstadoProceso estado = new EstadoProceso();
            try
            {
                using (DapperContext dpCx = Cx.Clone(cx))
                {
                    // ***Cuenta*** is a placeholder that each query below replaces with one fixed
                    // account column name. Every query is otherwise identical.
                    var cmd = @"select ***Cuenta*** as Item , count(*) as Veces
                    from Merlin_ConceptosFacturacion
                    where NumIdgrupoProducto = @NumIdgrupoProducto
                    group by ***Cuenta*** ";
                    var prm = new { NumIdgrupoProducto = grupo.NumIdGrupoProducto };
                    List<Moda> modaCuentaVentas = (await dpCx.Cx.QueryAsync<Moda>(cmd.Replace("***Cuenta***", "StrCuentaDestino"), prm)).ToList();
                    List<Moda> modaCuentaDevVentas = (await dpCx.Cx.QueryAsync<Moda>(cmd.Replace("***Cuenta***", "StrCuentaDestinoDevoluciones"), prm)).ToList();
                    List<Moda> modaCuentaCompras = (await dpCx.Cx.QueryAsync<Moda>(cmd.Replace("***Cuenta***", "StrCuentaDestinoCompras"), prm)).ToList();
                    List<Moda> modaCuentaDevCompras = (await dpCx.Cx.QueryAsync<Moda>(cmd.Replace("***Cuenta***", "StrCuentaDestinoComprasDevoluciones"), prm)).ToList();
                    List<Moda> modaCuentaCostoInv = (await dpCx.Cx.QueryAsync<Moda>(cmd.Replace("***Cuenta***", "StrCuentaDestinoGastos"), prm)).ToList();
                    List<Moda> modaCuentaInv = (await dpCx.Cx.QueryAsync<Moda>(cmd.Replace("***Cuenta***", "StrCuentaDestinoInventario"), prm)).ToList();
                    List<Moda> modaCuentaDiferido = (await dpCx.Cx.QueryAsync<Moda>(cmd.Replace("***Cuenta***", "StrCuentaContableDiferido"), prm)).ToList();

                    // Keeps the values whose count equals the maximum and takes the first. If two
                    // accounts tie, the pick depends on the row order the database returns, since
                    // the query has no ORDER BY. If the group has no items the list is empty,
                    // First throws, and the catch below turns that into an inconsistency.
                    grupo.StrCuentaDestino = modaCuentaVentas.Where(x => x.Veces == modaCuentaVentas.Max(s => s.Veces)).Select(s => s.Item).First();
                    grupo.StrCuentaDestinoDevoluciones = modaCuentaDevVentas.Where(x => x.Veces == modaCuentaDevVentas.Max(s => s.Veces)).Select(s => s.Item).First();
                    grupo.StrCuentaDestinoCompras = modaCuentaCompras.Where(x => x.Veces == modaCuentaCompras.Max(s => s.Veces)).Select(s => s.Item).First();
                    grupo.StrCuentaDestinoComprasDevoluciones = modaCuentaDevCompras.Where(x => x.Veces == modaCuentaDevCompras.Max(s => s.Veces)).Select(s => s.Item).First();
                    grupo.StrCuentaDestinoGastos = modaCuentaCostoInv.Where(x => x.Veces == modaCuentaCostoInv.Max(s => s.Veces)).Select(s => s.Item).First();
                    grupo.StrCuentaDestinoInventario = modaCuentaInv.Where(x => x.Veces == modaCuentaInv.Max(s => s.Veces)).Select(s => s.Item).First();
                    grupo.StrCuentaContableDiferido = modaCuentaDiferido.Where(x => x.Veces == modaCuentaDiferido.Max(s => s.Veces)).Select(s => s.Item).First();

                    // The write goes through the caller's context, while the reads above used the
                    // cloned one.
                    await cx.UpdateAsync(grupo, grupo.GetMemberNames(g => new
                    {
                        g.StrCuentaDestino,
                        g.StrCuentaDestinoDevoluciones,
                        g.StrCuentaDestinoCompras,
                        g.StrCuentaDestinoComprasDevoluciones,
                        g.StrCuentaDestinoGastos,
                        g.StrCuentaDestinoInventario,
                        g.StrCuentaContableDiferido
                    }));
                }
            }
            catch (Exception ex)
            {
                // The error message includes the group description so the failing group can be
                // identified.
                estado.AddInconsistencia("", Errors.ITEMS_NoSePudoPredeterminarLasCuentasContablesDelGrupo.Descripcion + " (" + grupo.StrDescripcion + ")", ex);
            }
            return estado;
        }

        /// <summary>
        /// Picks the tax concept most often attached to items in any group of the line. It then
        /// replaces the line's taxes with that single tax.
        /// </summary>
        public static async Task<EstadoProceso> PredeterminarImpuestosLinea(Merlin_ConceptosFacturacion_Lineas linea, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // Walks from the line to its groups, then to their items, then to the tax rows of
                // those items, and counts each tax concept. For example, tax 10 on five items and
                // tax 20 on three gives 10.
                var cmd = @"select NumIdConcepto_Impuesto as Item , count(*) as Veces
    from Merlin_Impuestos_x_Concepto
    where NumIdConcepto in
        ( Select NumIdConcepto
           from Merlin_ConceptosFacturacion 
            where NumIdgrupoProducto in
                (select NumIdgrupoProducto
                    from Merlin_ConceptosFacturacion_Grupos
                    where NumIdLineaProducto = @NumIdLineaProducto
                )
        )
    group by NumIdConcepto_Impuesto";
                IEnumerable<ModaDecimal> moda = await context.QueryAsync<ModaDecimal>(cmd, new { NumIdLineaProducto = linea.NumIdLineaProducto });
                List<ModaDecimal> modas = moda.ToList();
                // Max is evaluated only inside the filter, so an empty list never calls it. The
                // cast to decimal? makes FirstOrDefault return null instead of 0 when there is
                // nothing to choose.
                decimal? impuesto = modas.Where(x => x.Veces == modas.Max(s => s.Veces)).Select(s => (decimal?)s.Item).FirstOrDefault();
                if (impuesto != null)
                {
                    // Existing line taxes are removed before the insert, so the line ends with
                    // exactly the chosen tax. The removal's state is merged into the result.
                    estado.JoinSimple(await EliminarImpuestosLinea(linea, context));
                    Merlin_ConceptosFacturacion_ImpuestosxLinea imp = new Merlin_ConceptosFacturacion_ImpuestosxLinea()
                    {
                        NumIdLineaProducto = linea.NumIdLineaProducto,
                        NumIdConcepto_Impuesto = impuesto.Value,
                        StrUsuariocrea = context.UserName,
                        DatFechaCrea = DateTime.Now
                    };
                    await context.InsertAsync(imp);
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", Errors.ITEMS_NoSePudoPredeterminarImpuestosLinea.Descripcion + " (" + linea.StrDescripcion + ")", ex);
            }
            return estado;
        }
    }
}
