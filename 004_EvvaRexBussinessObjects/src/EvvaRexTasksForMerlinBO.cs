/*
 * Queues print jobs for a listener workstation by writing Merlin_ServicioTareas rows. Each row
 * carries a comma-separated "Name=Value" parameter string and a five-minute expiry.
 * ListaParametros is state shared across calls: AgregarParametros appends to it, and AgregarTarea
 * or AgregarTareaAsync store it in the row and then reset it to empty. Callers therefore add
 * parameters first and queue the task second, and calls on one instance must not interleave. The
 * listener comes from the cached parameter "StrEstacionGestionaTasks" or from the context's
 * machine name. Problems such as a missing listener or a failed insert are recorded in
 * EstadoValidar instead of being thrown.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public class EvvaRexTasksForMerlinBO
    {
        /// <summary>
        /// Holds the accumulated "Name=Value" pairs joined by commas, for example
        /// "StrIdDocumento=10,Impresora=POS1". It is emptied after each queued task.
        /// </summary>
        public string ListaParametros { get; set; }
        /// <summary>
        /// Holds the inconsistencies from the latest task attempt. Most entry points create a new
        /// instance, so check it right after the call.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; }
        public EvvaRexTasksForMerlinBO()
        {
            ListaParametros = "";
        }

        [Obsolete(
            "Use PrintOrchestrator.ImprimirComandaNetworkAsync from EvvaRex.WebApi.LocalHost. " +
            "Merlin workstation task queue is deprecated; see Solution Items/PRINTING_ARCHITECTURE.md.")]
        public async Task ImprimirComandaAsync(string idDocumento, PrintVersionOptions printVersionOption, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // When the flag is off nothing is queued, and EstadoValidar keeps whatever the
                // previous call left in it.
                var BitImprimirComanda = await Cache.GetParmAsync<bool>("BitImprimirComanda", dpCx, false);

                if (BitImprimirComanda)
                {
                    EstadoValidar = new EstadoProceso(idDocumento);
                    
                    var listener = await Cache.GetParmAsync<string>("StrEstacionGestionaTasks", dpCx, false);
                    // With no listener configured, no parameters are added, so ListaParametros is
                    // left as it was.
                    if (listener == null)
                        EstadoValidar.AddInconsistencia("Imprimir en Comanda", Errors.ABH_ImprimirComandaSinEscucha.Descripcion);
                    else
                    {
                        AgregarParametros(MerlinTipoParametro.IdDocumento, idDocumento);
                        // The enum name is stored, e.g. "PrintVersionOption=LastVersion".
                        AgregarParametros(MerlinTipoParametro.PrintVersionOption, printVersionOption.ToString());
                        // AgregarTareaAsync keeps the EstadoValidar created above, so a failed
                        // insert is added to the same document's state.
                        await AgregarTareaAsync(MerlinTipoTarea.ImprimirComandas, listener, context);
                    }    
                }
            }
        }

        public async Task AgregarImprimirDocumento(string IdDocumento,bool ShowMerlinDialog, DapperContext context)
        {
            //Formato parametros visuales = Parametro1=Valor1,Parametro2=Valor2
            AgregarParametros(MerlinTipoParametro.IdDocumento, IdDocumento);
            // Booleans are written as the text literals ".T." and ".F.".
            AgregarParametros(MerlinTipoParametro.MostrarDialogoMerlin, ShowMerlinDialog ? ".T." : ".F.");
            // Uses the overload that takes the context's MachineName as the listener, so this
            // machine handles its own job.
            await AgregarTarea(MerlinTipoTarea.ImprimirDocumento, context);
        }
        public async Task AgregarImprimirDocumento(ParametrosImpresionPOS parms, DapperContext context)
        {
            //Formato parametros visuales = Parametro1=Valor1,Parametro2=Valor2
            AgregarParametros(MerlinTipoParametro.IdDocumento, parms.IdDocumento);
            AgregarParametros(MerlinTipoParametro.Impresora, parms.StrImpresora_POS);
            AgregarParametros(MerlinTipoParametro.NumeroCopias, parms.IntNumeroCopiasFactura.ToString());
            // Unlike ImprimirComandaAsync, no print flag is checked here; only the listener
            // decides whether the task is queued.
            var listener = await Cache.GetParmAsync<string>("StrEstacionGestionaTasks", context, false);
            if (listener == null)
            {
                EstadoValidar = new EstadoProceso(ListaParametros);
                EstadoValidar.AddInconsistencia("Imprimir", Errors.ABH_ImprimirComandaSinEscucha.Descripcion);
                // The list is cleared so that these parameters don't leak into the next task
                // queued by this instance.
                ListaParametros = "";
            }
            else
                await AgregarTarea(MerlinTipoTarea.ImprimirFacturaPos, listener, context);
        }
        public async Task AgregarImprimirDocumento(string IdDocumento, string Impresora, DapperContext context)
        {
            //Formato parametros visuales = Parametro1=Valor1,Parametro2=Valor2
            AgregarParametros(MerlinTipoParametro.IdDocumento, IdDocumento);
            AgregarParametros(MerlinTipoParametro.Impresora, Impresora);
            await AgregarTarea(MerlinTipoTarea.ImprimirDocumento, context);
        }
        public async Task AgregarTarea(MerlinTipoTarea TipoTarea,string listener, DapperContext context)
        {
            // Always replaces EstadoValidar, which discards any inconsistencies recorded earlier.
            EstadoValidar = new EstadoProceso(ListaParametros);
            // Expiry is five minutes after the local clock, and the listener id is stored
            // upper-cased.
            Merlin_ServicioTareas tarea = new Merlin_ServicioTareas
            {
                DatFechaCrea = DateTime.Now,
                DatFechaExpira = DateTime.Now.Add(new TimeSpan(0, 5, 0)),
                IntTipoTarea = (int)TipoTarea,
                StrParametros = ListaParametros,
                StrIdListener = listener.ToUpper(),
            };
            using (var dpCx=Cx.CloneOrDefault(context))
            {
                // The explicit transaction covers only the insert. The purge of expired rows runs
                // after the commit.
                dpCx.BeginTransaction();
                try
                {
                    
                    await dpCx.InsertAsync(tarea);
                    dpCx.Commit();
                    // Removes every task whose expiry is before the database server's current time
                    // (getdate()).
                    var command = $"delete from Merlin_ServicioTareas where getdate() > DatFechaExpira";
                    await dpCx.ExecuteAsync(command);
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    EstadoValidar.AddInconsistencia("Imprimir", ListaParametros, ex);
                }
            }
            // Reached on both success and failure, so the parameter list never survives past one
            // attempt.
            ListaParametros = "";
        }
        public async Task AgregarTareaAsync(MerlinTipoTarea TipoTarea, string listener, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    // Here the expired-task purge runs before the insert, and no transaction is
                    // opened.
                    var command = $"delete from Merlin_ServicioTareas where getdate() > DatFechaExpira";
                    await dpCx.ExecuteAsync(command);
                    // Reuses a state object the caller already created, so its earlier
                    // inconsistencies are kept.
                    if(EstadoValidar == null)
                        EstadoValidar = new EstadoProceso(ListaParametros);

                    Merlin_ServicioTareas tarea = new Merlin_ServicioTareas
                    {
                        DatFechaCrea = await SrvFuncs.NowOnServerAsync(dpCx),
                        IntTipoTarea = (int)TipoTarea,
                        StrParametros = ListaParametros,
                        StrIdListener = listener.ToUpper(),
                    };
                    tarea.DatFechaExpira = tarea.DatFechaCrea.Add(new TimeSpan(0, 5, 0));
                    await dpCx.InsertAsync(tarea);
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("Imprimir", ListaParametros, ex);
                }
                ListaParametros = "";
            }
        }
        public async Task AgregarTarea(MerlinTipoTarea TipoTarea, DapperContext context)
        {
            await AgregarTarea(TipoTarea,context.MachineName,context);
        }
        /// <summary>
        /// Appends one pair to ListaParametros. With LimpiarListaParametros the list is cleared
        /// first, so the new pair becomes the only entry.
        /// </summary>
        public void AgregarParametros(MerlinTipoParametro parm, string value, MerlinModoParametro Agregar = MerlinModoParametro.Agregar)
        {
            //Formato parametros visuales = Parametro1=Valor1,Parametro2=Valor2
            if (Agregar == MerlinModoParametro.LimpiarListaParametros)
                ListaParametros = "";
            String nuevoParametro = "";
            // Maps enum members to the key names the listener reads. Any member without a case
            // uses its own enum name.
            switch (parm)
            {
                case MerlinTipoParametro.IdDocumento:
                    nuevoParametro = nuevoParametro + "StrIdDocumento";
                    break;
                case MerlinTipoParametro.Impresora:
                    nuevoParametro = nuevoParametro + "Impresora";
                    break;
                case MerlinTipoParametro.MostrarDialogoMerlin:
                    nuevoParametro = nuevoParametro + "MostrarDialogo";
                    break;
                case MerlinTipoParametro.PrintVersionOption:
                    nuevoParametro = nuevoParametro + "PrintVersionOption";
                    break;
                case MerlinTipoParametro.Motivo:
                    nuevoParametro = nuevoParametro + "Motivo"; 
                    break;
                case MerlinTipoParametro.MenuOption:
                    nuevoParametro = nuevoParametro + "MenuOption"; 
                    break;
                default:
                    nuevoParametro = nuevoParametro + parm.ToString();
                    break;
            }
            // The value is appended unchanged, e.g. Impresora with "POS1" gives "Impresora=POS1".
            nuevoParametro =nuevoParametro + "=" + value;
            // The first pair starts the list; later pairs are added with a comma before them.
            if (string.IsNullOrEmpty(ListaParametros))
                ListaParametros = nuevoParametro;
            else
                ListaParametros = ListaParametros + "," + nuevoParametro;
        }
    
        /// <summary>Prints the last version of the document's kitchen order over the default connection.</summary>
        public Task ImprimirComandaAsync(string idDocumento) => ImprimirComandaAsync(idDocumento, PrintVersionOptions.LastVersion, Cx.CloneOrDefault(null));
}
}
