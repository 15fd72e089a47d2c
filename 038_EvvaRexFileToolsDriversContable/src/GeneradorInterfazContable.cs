/*
 * Runs the accounting export through the driver chosen by the company parameter
 * "IdDriverContable". The driver row names an assembly and a class, which are loaded by reflection
 * and instantiated. Generar builds an IDriver for a batch and merges its process state. The
 * GenerarTodo overloads build an IInterfazContable and request the movement file and then the NITs
 * file, joining the two strings. InitializeFields rebuilds every driver's field list from the
 * properties of each origin view.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.FileTools;
using EvvaRex.Recursos.Lenguaje;

namespace  EvvaRex.FileTools.Drivers.Contable
{
    // ReSharper disable once InconsistentNaming
    public static class GeneradorInterfazContable
    {
        public static async Task<EstadoProceso> Generar(decimal Lote)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                EstadoProceso estado = new EstadoProceso();
                // The parameter must be set, because Value on an empty nullable throws
                // InvalidOperationException.
                int idDriver = ParametrosEmpresa.ParametroEmpresaToInt("IdDriverContable").Value;
                var driver = await context.EvvaRex_ContabilidadDrivers.FirstOrDefaultAsync(x => x.IdDriver == idDriver);
                if (driver != null)
                {
                    // The class is expected in a namespace named after the assembly. For example,
                    // Libreria "Drivers.X " and Clase "Export" give "Drivers.X.Export".
                    string fullClassName = driver.Libreria.Trim() + "." + driver.Clase.Trim();

                    // Libreria is trimmed both for the assembly load and in the class name.
                    Assembly assembly = System.Reflection.Assembly.Load(driver.Libreria.Trim());
                    // GetType returns null instead of throwing when the class is absent, which
                    // leads to the "not found in library" inconsistency below.
                    Type MyType = assembly.GetType(fullClassName);
                    // ReSharper disable once PossibleNullReferenceException
                    if (MyType != null)
                    {
                        // The batch number is passed as the only constructor argument, so the
                        // class needs a constructor taking one decimal and must implement IDriver,
                        // or the cast throws.
                        IDriver Interface = (IDriver)Activator.CreateInstance(MyType, Lote);
                        // The driver's own result is merged into estado, so its inconsistencies
                        // reach the caller together with any added here.
                        estado.JoinSimple(await Interface.GenerateFiles());
                    }
                    else
                        estado.AddInconsistencia("", string.Format(Errores.CONTABILIDAD_DriverNoEncontradoEnLibreria,driver.Libreria,driver.Clase),TipoInconsistencia.Error);
                }
                else
                    estado.AddInconsistencia("", Errores.CONTABILIDAD_DriverNoConfigurado, TipoInconsistencia.Error);
                return estado;
            }
        }

        /// <summary>
        /// Unlike Generar, this overload reports a missing driver or class by returning null, not
        /// by adding an inconsistency.
        /// </summary>
        public static async Task<string> GenerarTodo(decimal Escenario, decimal Lote)
        {

            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                int idDriver = ParametrosEmpresa.ParametroEmpresaToInt("IdDriverContable").Value;

                var driver = await context.EvvaRex_ContabilidadDrivers.FirstOrDefaultAsync(x => x.IdDriver == idDriver);
                if (driver != null)
                {
                    string fullClassName = driver.Libreria.Trim() + "." + driver.Clase.Trim();

                    // Create the instance of the dynamic class:
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(driver.Libreria);
                    Type MyType = assembly.GetType(fullClassName);

                    // ReSharper disable once PossibleNullReferenceException
                    if (MyType != null)
                    {
                        // This path needs a parameterless constructor, unlike the one used by
                        // Generar.
                        IInterfazContable Interface = (IInterfazContable)Activator.CreateInstance(MyType);
                        return await GenerarTodo(Escenario, Lote, Interface);
                    }
                    return null;
                }
                return null;
            }
        }


        /// <summary>
        /// The movement file is requested with OpenTargetFolder false and the NITs file with it
        /// true, so the flag is raised only for the last file. Each call gets a fresh default
        /// configuration.
        /// </summary>
        public static async Task<string> GenerarTodo(decimal Escenario, decimal Lote, IInterfazContable Interface)
        {
            Interface.OpenTargetFolder = false;
            string data = String.Empty;


            string dataMov = await Interface.ObtenerArchivoMov(new FieldsToExportConfiguration(), Escenario, Lote);
            Interface.OpenTargetFolder = true;
            string dataNit = await Interface.ObtenerArchivoNits(new FieldsToExportConfiguration(), Escenario, Lote);
            // A null result counts as empty, so "A" followed by null yields "A".
            data += dataMov ?? String.Empty;
            data += dataNit ?? String.Empty;
            return data;
        }

        /// <summary>
        /// Requests only the movement file, with OpenTargetFolder set because no other file
        /// follows.
        /// </summary>
        public static async Task<string> GenerarPlanoMovimiento(decimal Escenario, decimal Lote, IInterfazContable Interface)
        {
            Interface.OpenTargetFolder = true;
            string dataMov = await Interface.ObtenerArchivoMov(new FieldsToExportConfiguration(), Escenario, Lote);
            return dataMov;
        }
        public static async Task<string> GenerarPlanoNits(decimal Escenario, decimal Lote, IInterfazContable Interface)
        {
            Interface.OpenTargetFolder = true;
            string dataNit = await Interface.ObtenerArchivoNits(new FieldsToExportConfiguration(), Escenario, Lote);
            return dataNit;
        }

        /// <summary>
        /// Deletes every stored field of every driver, saving once per driver. It then adds one
        /// field per property of each origin's view, with header equal to the property name, and
        /// commits all additions in a single final save. It returns true whenever it completes.
        /// </summary>
        public static async Task<bool> InitializeFields()
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                FileGenerator fGen = new FileGenerator();
                List<EvvaRex_ContabilidadDrivers> drivers = await context.EvvaRex_ContabilidadDrivers
                    .Include(i => i.EvvaRex_ContabilidadDrivers_Fields).ToListAsync();

                // Eliminar todos los fields
                foreach (EvvaRex_ContabilidadDrivers driver in drivers)
                {
                    // The loop runs over a copy, so marking rows Deleted cannot disturb the
                    // collection being enumerated.
                    foreach (var field in driver.EvvaRex_ContabilidadDrivers_Fields.ToList())
                    {
                        context.Entry(field).State = System.Data.Entity.EntityState.Deleted;
                    }
                    await context.SaveChangesAsync();
                }

                var fields = new List<EvvaRex_ContabilidadDrivers_Fields>();
                foreach (EvvaRex_ContabilidadDrivers driver in drivers)
                {
                    var origenes = await context.EvvaRex_ContabilidadDrivers_Origenes
                        .Where(x => x.IdDriver == driver.IdDriver).ToListAsync();
                    foreach (EvvaRex_ContabilidadDrivers_Origenes origen in origenes)
                    {
                        // Orden restarts for each origin, so properties A, B, C get 0, 1, 2.
                        int orden = 0;
                        List<PropertyInfo> props = fGen.EntityProps(origen.Vista);
                        foreach (PropertyInfo prop in props)
                        {
                            var field = new EvvaRex_ContabilidadDrivers_Fields()
                            {
                                IdDriver = driver.IdDriver,
                                IdOrigen = origen.IdOrigen,
                                Orden = orden++,
                                FieldSource = prop.Name,
                                FieldHeader = prop.Name
                            };
                            context.Entry(field).State = System.Data.Entity.EntityState.Added;
                            fields.Add(field);
                        }
                    }

                }
                await context.SaveChangesAsync();
                return true;
            }
        }
    }
}
