/*
 * Runs the accounting export through a driver class chosen from stored configuration. Generar and
 * the two-argument GenerarTodo read the driver id from the cached parameter IdDriverContable, load
 * that driver row and create its class by reflection: Generar as an IDriver built with the batch
 * number, GenerarTodo as an IInterfazContable. GenerarTodo then concatenates movement and nit
 * text, while GenerarPlanoMovimiento and GenerarPlanoNits return one of them, each with a fresh
 * default FieldsToExportConfiguration. InitializeFields rebuilds every driver's stored field rows
 * from the columns of its origins' views.
 */
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public static class GeneradorInterfazContable
    {
        /// <summary>
        /// Genera Archivos Planos
        /// </summary>
        public async static Task<EstadoProceso> Generar(decimal Lote,bool generarNits, ProgresoTarea progreso)
        {
            // The connection is disposed only when the method returns, after the driver has
            // finished.
            using (var dpCx = Cx.Default())
            {
                var estado = new EstadoProceso();
                int idDriver = await CacheInfo.Cache.GetParmAsync<int>("IdDriverContable", dpCx);
                var driver = await dpCx.Select<EvvaRex_ContabilidadDrivers>()
                    .Where(x => x.IdDriver == idDriver)
                    .FirstOrDefaultAsync();
                
                // A missing driver row is reported as an inconsistency in the returned state
                // instead of an exception.
                if (driver != null)
                {
                    // Here the class is resolved inside the EvvaRex.BussinessObjects namespace
                    // and assembly. Libreria is used only in the error text, unlike GenerarTodo.
                    var fullClassName = "EvvaRex.BussinessObjects.FilesBO.Drivers.Contable."+ driver.Clase.Trim();
                    var assembly = System.Reflection.Assembly.Load("EvvaRex.BussinessObjects");

                    // GetType returns null, not an exception, for an unknown class, which leads to
                    // the not-found inconsistency below.
                    var MyType = assembly.GetType(fullClassName);
                    if (MyType != null)
                    {
                        // Needs a public constructor taking the decimal batch; a class without one
                        // throws MissingMethodException, and one that does not implement IDriver
                        // throws InvalidCastException.
                        var Interface = (IDriver)Activator.CreateInstance(MyType,Lote);

                        estado.JoinSimple(await Interface.GenerateFiles(generarNits, progreso));
                    }
                    else
                    {
                        estado.AddInconsistencia("", string.Format(Errors.CONTABILIDAD_DriverNoEncontradoEnLibreria.Descripcion, driver.Libreria, driver.Clase));
                    }
                    

                }
                else
                    estado.AddInconsistencia("", Errors.CONTABILIDAD_DriverNoConfigurado.Descripcion);

                return estado;
            }
        }

        /// <summary>
        /// Returns null both when no driver is configured and when its class is not found, with no
        /// reason reported.
        /// </summary>
        public async static Task<string> GenerarTodo(decimal Escenario, decimal Lote)
        {
            using (var dpCx = Cx.Default())
            {
                int idDriver = await CacheInfo.Cache.GetParmAsync<int>("IdDriverContable", dpCx);
                var driver = await dpCx.Select<EvvaRex_ContabilidadDrivers>()
                    .Where(x => x.IdDriver == idDriver)
                    .FirstOrDefaultAsync();
                if (driver != null)
                {
                    // Libreria serves as both assembly name and namespace: Libreria X.Y with Clase
                    // Z loads assembly X.Y and type X.Y.Z.
                    var fullClassName = driver.Libreria.Trim() + "." + driver.Clase.Trim();
                    var assembly = System.Reflection.Assembly.Load(driver.Libreria.Trim());

                    var MyType = assembly.GetType(fullClassName);
                    if (MyType != null)
                    {
                        // Requires a public parameterless constructor.
                        var Interface = (IInterfazContable)Activator.CreateInstance(MyType);
                        return await GenerarTodo(Escenario, Lote, Interface);
                    }
                    return null;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Genera un plano completo con los movimientos y los nits
        /// </summary>
        /// <param name="Escenario">La integracion a generar</param>
        /// <param name="Lote">El lote</param>
        /// <param name="Interface">La interfaz contable que genera los archivos</param>
        public async static Task<string> GenerarTodo(decimal Escenario, decimal Lote, IInterfazContable Interface)
        {
            // The flag is false during the movement call and true during the nits call, so only
            // the second call sees it set.
            Interface.OpenTargetFolder = false;
            string data = string.Empty;
            var dataMov = await Interface.ObtenerArchivoMov(new FieldsToExportConfiguration(), Escenario, Lote);
            Interface.OpenTargetFolder = true;
            var dataNit = await Interface.ObtenerArchivoNits(new FieldsToExportConfiguration(), Escenario, Lote);

            //Merged file generation
            data += dataMov ?? string.Empty;
            data += dataNit ?? string.Empty;
            // The result is the movement text directly followed by the nit text, with nothing
            // between; a null part counts as empty, so null and "abc" give "abc".
            return data;
        }

        public async static Task<string> GenerarPlanoMovimiento(decimal Escenario, decimal Lote, IInterfazContable Interface)
        {
            // Sets the flag to true before the call, as GenerarTodo does for its second call.
            Interface.OpenTargetFolder = true;
            var dataMov = await Interface.ObtenerArchivoMov(new FieldsToExportConfiguration(), Escenario, Lote);
            return dataMov;
        }

        public async static Task<string> GenerarPlanoNits(decimal Escenario, decimal Lote, IInterfazContable Interface)
        {
            Interface.OpenTargetFolder = true;
            var dataNit = await Interface.ObtenerArchivoNits(new FieldsToExportConfiguration(), Escenario, Lote);
            return dataNit;
        }

        /// <summary>
        /// Rebuilds the field lists from each origin's view columns. Existing field rows are first
        /// deleted, then one row per view property is inserted with the property name as both
        /// source and header. Orden restarts at 0 for each origin.
        /// </summary>
        public async static Task<bool> InitializeFields()
        {
            using (var dpCx = Cx.Default())
            {


                FileGenerator fGen = new FileGenerator();
                var drivers =await dpCx.Select<EvvaRex_ContabilidadDrivers>().ToListAsync();
                foreach (var driver in drivers)
                {
                    // Loads every driver's field rows first so the next loop can delete them all.
                    driver.EvvaRex_ContabilidadDrivers_Fields 
                        = await dpCx.Select<EvvaRex_ContabilidadDrivers_Fields>().Where(x => x.IdDriver == driver.IdDriver).ToObservableAsync();
                }

                foreach (var driver in drivers)
                {
                    foreach (var field in driver.EvvaRex_ContabilidadDrivers_Fields.ToList())
                    {
                        // Removes the rows just read back before the lists are rebuilt.
                        await dpCx.DeleteAsync(field);
                    }
                }


                var fields = new List<EvvaRex_ContabilidadDrivers_Fields>();
                foreach (var driver in drivers)
                {
                    var origenes =await dpCx.Select<EvvaRex_ContabilidadDrivers_Origenes>().Where(x => x.IdDriver == driver.IdDriver).ToListAsync();
                    foreach (var origen in origenes)
                    {
                        int orden = 0;
                        // EntityProps receives the origin's view name; each returned property
                        // becomes one field row.
                        var props = fGen.EntityProps(origen.Vista);
                        foreach (var prop in props)
                        {
                            
                            var field = new EvvaRex_ContabilidadDrivers_Fields()
                            {
                                IdDriver = driver.IdDriver,
                                IdOrigen = origen.IdOrigen,
                                Orden = orden++,
                                FieldSource = prop.Name,
                                FieldHeader =prop.Name
                            };
                            await dpCx.InsertAsync(field);
                            fields.Add(field);
                        }
                    }
                }


                // Returns true when every step completes; a failing query, delete or insert throws
                // out of the method instead of returning false.
                return true;
            }

        }
    }

}
