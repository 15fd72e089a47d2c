/*
 * Static helpers for public-service contracts: they read contract types and CBC configuration,
 * build a contract from an existing row loaded by TerceroFuncs.GetByIdAsync, validate it
 * interactively, and persist it with its CBC rows, an activation event and a first-charge invoice.
 * A typical flow is CrearNuevoContratoAsync, then Ter_PropertyChanged and Cbc_PropertyChanged as
 * the user edits, then GuardarContratoAsync, which gathers contract, work-order and invoice
 * reports in one ReportHolder. Event types, contract types, CBC configuration and list prices are
 * cached in static members that LoadDefaults and GetPrecio fill lazily, and every caller shares
 * them. Most methods do their database work inside a using block around Cx.Clone(context).
 */
using EvvaRex.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.CacheInfo;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Extensions;
using System.Data.Common;
using System.Linq.Expressions;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO
{
    /// <summary>
    /// All state below is static, so cached defaults, cached prices and the GuardandoTercero flag
    /// are shared by every contract and every caller in the process.
    /// </summary>
    public static class EspFuncs
    {
        /// <summary>
        /// Returns every Merlin_TipoAsociado row, with no filter.
        /// </summary>
        public static async Task<List<Merlin_TipoAsociado>> GetTiposDeContratoAsync(DapperContext context, bool interactiveMode)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var tiposContrato = await dpCx.Select<Merlin_TipoAsociado>().ToListAsync();                

                if (interactiveMode)
                    throw new NotImplementedException("ESP.GetTiposDeContratoAsync.ModoInteractivo()");
                return tiposContrato;
            }
        }

        /// <summary>
        /// Looks up one contract type by IntTipoAsociado; FirstOrDefaultAsync gives null for an
        /// unknown id, which AgregarRubroCiclicoAConfigAsync turns into a validation error.
        /// </summary>
        public static async Task<Merlin_TipoAsociado> GetTipoDeContratoAsync(int idTipoContrato, DapperContext context, bool interactiveMode)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var tipoContrato = await dpCx.Select<Merlin_TipoAsociado>()
                    .Where(x=>x.IntTipoAsociado == idTipoContrato)
                    .FirstOrDefaultAsync();

                if (interactiveMode)
                    throw new NotImplementedException("ESP.GetTipoDeContratoAsync.ModoInteractivo()");
                return tipoContrato;
            }
        }

        /// <summary>
        /// The argument is compared with NumIdContrato, not with a third-party id. The subquery
        /// finds the NumIdTerceroParent of that contract, and the outer query returns every
        /// contract row (BitEsContrato = 1) sharing that parent, ordered by contract number.
        /// Example: contract 10 with parent 5 returns all contracts of parent 5, contract 10
        /// included. An unknown id, or a row whose parent is NULL, leaves the IN list matching
        /// nothing, so the result is empty.
        /// </summary>
        public static async Task<List<Merlin_Contratos>> GetContratosTerceoAsync(decimal idTercero, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select * 
  from Merlin_Contratos 
  where NumIdTerceroParent in (select NumIdTerceroParent from Merlin_Contratos where NumIdContrato = @NumIdContrato ) 
      and BitEsContrato = 1   order by NumContratoNumero 
";

                return (await dpCx.QueryAsync<Merlin_Contratos>(cmd, new { NumIdContrato = idTercero })).ToList();
            }
        }

        /// <summary>
        /// Loads the stored CBC rows of a contract with their configuration row and billing concept
        /// attached, then flags them all as selected.
        /// </summary>
        public static async Task<List<Merlin_CBC_Contrato>> GetCbcContratoAsync(decimal idContrato, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Each constant column aliased _SplitPoint_ marks where the next object's columns
                // begin. splitOn below must use the same alias, and the three column groups must
                // stay in the same order as the type array.
                var cmd = @"select cbc.*, '_Split_' as _SplitPoint_ , 
        cfg.*, '_Split_' as _SplitPoint_ , 
        itm.* 
from Merlin_CBC_Contrato as cbc 
    left outer join Merlin_Configuracion_CBC as cfg on cbc.NumRubro = cfg.NumRubro 
    left outer join Merlin_ConceptosFacturacion as itm on cbc.NumIdConcepto = itm.NumIdConcepto 
where NumIdContrato = @IdContrato 
";

                var itemsCbc = (await dpCx.QueryAsync<Merlin_CBC_Contrato>(
                    cmd,
                    new[] { typeof(Merlin_CBC_Contrato), typeof(Merlin_Configuracion_CBC), typeof(Merlin_ConceptosFacturacion) },
                    obs =>
                    {
                        // obs holds one object per entry of the type array, in that order: index 0
                        // is the CBC row, 1 its configuration and 2 its concept.
                        Merlin_CBC_Contrato parent = (Merlin_CBC_Contrato)obs[0];
                        parent.Merlin_Configuracion_CBC = (Merlin_Configuracion_CBC)obs[1];
                        parent.Merlin_ConceptosFacturacion = (Merlin_ConceptosFacturacion)obs[2];
                        return parent;
                    },
                    new { IdContrato = idContrato },
                    splitOn: "_SplitPoint_")).ToList();

                // Stored rows are already part of the contract, so they start selected; the save,
                // the invoice and the price checks act only on selected rows.
                itemsCbc.ForEach(x => x.IsSelected = true);
                return itemsCbc;
            }
        }

        /// <summary>
        /// Builds unsaved CBC rows for a new contract from the configuration of a contract type.
        /// NumIdContrato and NumCantidad keep their defaults: MarcarComoContratoAsync stamps the
        /// contract id on save, and ValidarTipoContrato sets the quantity to 1.
        /// </summary>
        public static async Task<List<Merlin_CBC_Contrato>> GetPlantillaCbcAsync(int tipoContrato, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                List<Merlin_CBC_Contrato> plantilla = new List<Merlin_CBC_Contrato>();

                var cmd = @"select cfg.*, '_Split_' as _SplitPoint_, 
       itm.* 
from Merlin_Configuracion_CBC as cfg 
    left outer join Merlin_ConceptosFacturacion as itm on cfg.NumIdConcepto = itm.NumIdConcepto 
where IntTipoAsociado = @TipoContrato 
";

                var cbcTipoContrato = (await dpCx.QueryAsync<Merlin_Configuracion_CBC>(
                        cmd,
                        new[] { typeof(Merlin_Configuracion_CBC), typeof(Merlin_ConceptosFacturacion) },
                        obs =>
                        {
                            Merlin_Configuracion_CBC parent = (Merlin_Configuracion_CBC)obs[0];
                            parent.Merlin_ConceptosFacturacion = (Merlin_ConceptosFacturacion)obs[1];
                            return parent;
                        },
                        new { TipoContrato = tipoContrato },
                        splitOn: "_SplitPoint_")).ToList();

                foreach (var detalle in cbcTipoContrato)
                {
                    // Example: a configuration row with BitCiclico false and Bitopcional true
                    // yields BitCobroNoCiclicoAplicado true and IsSelected false, so the user has
                    // to pick it. A mandatory cyclic row yields false and true.
                    Merlin_CBC_Contrato esteDetalle = new Merlin_CBC_Contrato()
                    {
                        NumRubro = detalle.NumRubro,
                        NumIdConcepto = detalle.NumIdConcepto,
                        NumCuotas = 0,
                        NumCuotas_aplicadas = 0,
                        BitCobroNoCiclicoAplicado = !detalle.BitCiclico,
                        BitCobroCiclicloInhabilitado = false,
                        StrUsuarioCrea = context.UserName,
                        DatFechaCrea = DateTime.Now,
                        Merlin_Configuracion_CBC = detalle,
                        Merlin_ConceptosFacturacion = detalle.Merlin_ConceptosFacturacion,
                        IsSelected = !detalle.Bitopcional,
                        IntTipoAsociado = detalle.IntTipoAsociado,
                    };

                    plantilla.Add(esteDetalle);
                }
                return plantilla;
            }
        }

        /// <summary>
        /// tipoAsociado -1 means all configuration rows. That branch runs a plain Select with no
        /// join; only the filtered branch attaches Merlin_ConceptosFacturacion through its mapping
        /// lambda. LoadDefaults caches the -1 result in ItemsCBC.
        /// </summary>
        public static async Task<List<Merlin_Configuracion_CBC>> GetConfiguracionCBCAsync(int tipoAsociado,DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                if (tipoAsociado == -1)
                    return await dpCx.Select<Merlin_Configuracion_CBC>().ToListAsync();
                else
                {
                    // The split column's value differs between queries in this class ('.',
                    // '_Split_', '_SplitPoint_'). Each is aliased _SplitPoint_, which is the name
                    // given to splitOn.
                    var cmd = @"select 
    c.*, '.' as _SplitPoint_, 
    i.* 
    from Merlin_Configuracion_CBC as c 
        left outer join Merlin_ConceptosFacturacion as i on c.NumIdConcepto = i.NumIdConcepto 
    where IntTipoAsociado = @IntTipoAsociado 
";

                    return (await dpCx.QueryAsync<Merlin_Configuracion_CBC>(
                        cmd,
                        new[] { typeof(Merlin_Configuracion_CBC), typeof(Merlin_ConceptosFacturacion) },
                        obs =>
                        {
                            Merlin_Configuracion_CBC parent = (Merlin_Configuracion_CBC)obs[0];
                            parent.Merlin_ConceptosFacturacion = (Merlin_ConceptosFacturacion)obs[1];
                            return parent;
                        },
                        new { IntTipoAsociado = tipoAsociado },
                        splitOn: "_SplitPoint_")).ToList();
                }
            }
        }
        /// <summary>
        /// Finds rows of Merlin_Contratos whose StrNitUsuario equals the given identification
        /// exactly, with their contract type attached. There is no BitEsContrato filter, so rows
        /// that are not contracts are returned as well.
        /// </summary>
        public static async Task<List<InfoContratosBasica>> GetInfoBasicaContratosByIdentification(string identificacion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select ter.*, '_SplitPoint_' as _SplitPoint_, 
    tip.* 
from Merlin_Contratos as ter 
    left outer join Merlin_TipoAsociado as tip on ter.IntTipoAsociado = tip.IntTipoAsociado 
where ter.StrNitUsuario = @StrNitUsuario 
";

                return (await dpCx.QueryAsync<InfoContratosBasica>(
                        cmd,
                        new[] { typeof(InfoContratosBasica), typeof(Merlin_TipoAsociado) },
                        obs =>
                        {
                            InfoContratosBasica parent = (InfoContratosBasica)obs[0];
                            parent.Merlin_TipoAsociado = (Merlin_TipoAsociado)obs[1];
                            return parent;
                        },
                        new { StrNitUsuario = identificacion },
                        splitOn: "_SplitPoint_")).ToList();
            }
        }


        /// <summary>
        /// Prefix search on the structured address: the input is trimmed and '%' is appended, so '
        /// CL 5 ' becomes 'CL 5%'. Any % or _ typed by the user keeps its LIKE meaning, and a null
        /// address throws on Trim.
        /// </summary>
        public static async Task<List<InfoContratosBasica>> GetInfoBasicaContratosByAddress(string address, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select ter.*, '_SplitPoint_' as _SplitPoint_, 
    tip.* 
from Merlin_Contratos as ter 
    left outer join Merlin_TipoAsociado as tip on ter.IntTipoAsociado = tip.IntTipoAsociado 
where ter.StrDireccionEstructurada like @StrDireccionEstructurada 
";

                return (await dpCx.QueryAsync<InfoContratosBasica>(
                        cmd,
                        new[] { typeof(InfoContratosBasica), typeof(Merlin_TipoAsociado) },
                        obs =>
                        {
                            InfoContratosBasica parent = (InfoContratosBasica)obs[0];
                            parent.Merlin_TipoAsociado = (Merlin_TipoAsociado)obs[1];
                            return parent;
                        },
                        new { StrDireccionEstructurada = address.Trim() + "%" },
                        splitOn: "_SplitPoint_")).ToList();
            }
        }

        /// <summary>
        /// Default event types, filled by LoadDefaults from GetTipoEventPorDefectoAsync.
        /// EventoPorDefectoAsync falls back to them when a contract type's own service id finds no
        /// event. Null means not loaded or not configured, and LoadDefaults queries again while
        /// they stay null.
        /// </summary>
        public static Merlin_ServiciosEfectuados_Tipos EventoActivacion { get; set; }
        public static Merlin_ServiciosEfectuados_Tipos EventoSuspension { get; set; }
        public static Merlin_ServiciosEfectuados_Tipos EventoTerminacion { get; set; }
        public static Merlin_ServiciosEfectuados_Tipos EventoReconexion { get; set; }
        /// <summary>
        /// Cache of all contract types. It is private, only LoadDefaults assigns it and
        /// CleanDefaults does not reset it, so after the first load it keeps what was read for the
        /// life of the process.
        /// </summary>
        private static List<Merlin_TipoAsociado> TiposDeAsociados { get; set; }
        /// <summary>
        /// All CBC configuration rows, loaded through GetConfiguracionCBCAsync(-1); the GenerarCBC
        /// overloads pick rows from it. Rows inserted later by AgregarRubroCiclicoAConfigAsync
        /// appear here only after CleanDefaults and a new LoadDefaults.
        /// </summary>
        public static List<Merlin_Configuracion_CBC> ItemsCBC { get; set; }
        /// <summary>
        /// Cache of all event types, searched by service id in EventoPorDefectoAsync. Like
        /// TiposDeAsociados, CleanDefaults does not reset it.
        /// </summary>
        private static List<Merlin_ServiciosEfectuados_Tipos> Eventos { get; set; }

        /// <summary>
        /// Drops the four default event types and ItemsCBC so the next LoadDefaults reads them
        /// again. TiposDeAsociados, Eventos and PreciosEnMemoria keep their contents.
        /// </summary>
        public static void CleanDefaults()
        {
            EventoActivacion = null;
            EventoReconexion = null;
            EventoTerminacion = null;
            EventoSuspension = null;
            ItemsCBC = null;
        }

        /// <summary>
        /// Price cache keyed by list id and item id, filled by GetPrecio. Nothing in this class
        /// removes entries, so each pair is read once and its value is reused afterwards.
        /// </summary>
        private static List<DatoPrecio> PreciosEnMemoria = new List<DatoPrecio>();

        /// <summary>
        /// Prepares an unsaved contract from an existing row. Contract fields are reset so
        /// GuardarContratoAsync treats it as a fresh contract, interactive validation is attached
        /// on request, and the document-type configuration is checked.
        /// </summary>
        public static async Task<Merlin_Contratos> CrearNuevoContratoAsync(decimal idTerceroBase, DapperContext context, bool interactiveMode)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var terceroBase = await TerceroFuncs.GetByIdAsync<Merlin_Contratos>(idTerceroBase, dpCx);

                // A source row that is already a contract gets id 0, so saving inserts a new
                // contract. A plain third-party row keeps its id, so saving updates that row into
                // a contract. Example: contract 42 becomes 0, while third party 17 stays 17.
                terceroBase.NumIdContrato = terceroBase.BitEsContrato ? 0 : terceroBase.NumIdContrato;
                terceroBase.IntTipoAsociado = 0;
                terceroBase.NumContratoNumero = 0;
                terceroBase.DatFechaInstalacion = null;
                terceroBase.BitPrimerCobroGenerado = false;
                terceroBase.BitEstadoAnulado = false;
                terceroBase.BitEstadoImpreso = false;
                terceroBase.BitEstadoInstalacion = false;
                terceroBase.BitEstadoTerminado = false;
                terceroBase.BitEstadoSuspendido = false;
                terceroBase.BitEsContrato = true;
                terceroBase.StrFechaCrea = DateTime.Now;
                terceroBase.BitCliente = true;

                // Attaches the validation handlers and runs the full contract validation before
                // the configuration check below adds its own error.
                if (interactiveMode)
                    await ActivarModoInteractivoContratoAsync(terceroBase, dpCx);

                // Records an error on the contract when no document type is configured for the
                // contracts module; GenerarFacturaPrimerCobro reads that document type.
                await ValidarConfiguracionContratosAsync(terceroBase, dpCx);

                return terceroBase;
            }
        }

        /// <summary>
        /// Saves a contract edited in interactive mode. Nothing is written unless the contract and
        /// its selected CBC rows are free of inconsistencies. A new contract (id 0) is inserted in
        /// a transaction with its CBC rows and activation event, and is then invoiced. An existing
        /// row that still lacks its first charge goes through the same steps. Any other existing
        /// row is simply updated.
        /// </summary>
        public static async Task GuardarContratoAsync(Merlin_Contratos contrato, DapperContext context)
        {
            //Verificar consistencias en el contrato
            contrato.EstadoValidar.RemoveError(Errors.VALIDATING_Ter_ContratoRequiereNumeroContrato);
            var camposPadreNoVal = contrato.EstadoValidar.TieneInconsistencias;

            // Each selected row is checked on its own validation state, where the price, quantity
            // and instalment rules record their errors.
            var camposHijosNoVal = contrato.Merlin_CBC_Contrato.Where(x => x.IsSelected && x.EstadoValidar.TieneInconsistencias).Count() > 0;

            // When either check fails, the method returns without writing, and the errors stay on
            // EstadoValidar for the caller.
            if (!(camposPadreNoVal || camposHijosNoVal))
            {
                //Datos del Reporte
                ReportHolder reportsHolder = new ReportHolder($"Contratos:{contrato.StrNitUsuario}", PrintProccessMode.Preview);
                if (contrato.NumIdContrato == 0)
                {
                    //Guardar Nuevo
                    bool contratoGenerado = false;
                    using (var dpCx = Cx.Clone(context))
                    {
                        // The transaction covers the contract insert, its CBC rows and the
                        // activation event; the invoice is produced only after the commit.
                        dpCx.BeginTransaction();

                        try
                        {
                            //Actualizar el id de contrato
                            await MarcarComoContratoYGuardarAsync(dpCx);

                            // dpCx is the transaction context, so the event insert is rolled back
                            // together with the contract if anything in the try block throws.
                            await GenerarEventoInstalacionAsync(dpCx);

                            dpCx.Commit();
                            
                            // Runs with the outer context after the commit, once the new contract
                            // id exists.
                            await TerceroFuncs.NormalizarEtiquetasSucursal(contrato.NumIdContrato, context);
                            
                            contratoGenerado = true;
                        }
                        catch (Exception ex)
                        {
                            // On any failure the transaction's work is rolled back and the
                            // exception is recorded on the contract. contratoGenerado stays false,
                            // so no invoice or preview follows.
                            dpCx.Rollback();
                            contrato.EstadoValidar.AddInconsistencia("", "EspFuncs.GuardarContratoAsync.CrearAsync()", ex);
                        }
                    }
                    if (contratoGenerado)
                    {
                        using (var dpCx = Cx.Clone(context))
                        {
                            // A fresh context is used here because the transaction context has
                            // already been disposed.
                            await GenerarFacturaPrimerCobro(dpCx);

                            AdicionarContratoASetImpresion(dpCx);
                        }
                    }
                }
                else
                {
                    //Actualizar existente
                    using (var dpCx = Cx.Clone(context))
                    {
                        // An existing row that never got its first charge is finished as a
                        // contract. CBC rows are inserted only when it has no contract number yet,
                        // and the activation event only when it has no events; then the invoice
                        // and the reports follow. Once the first charge exists, saving is a plain
                        // full update.
                        if (!contrato.BitPrimerCobroGenerado)
                        {
                            await MarcarComoContratoAsync(contrato, dpCx, contrato.NumContratoNumero == 0);

                            // DebeGenerarPrimerCobro is true only when the contract has no
                            // Merlin_ServiciosEfectuados rows, so a retry after a failed invoice
                            // does not add a second activation event.
                            if (await DebeGenerarPrimerCobro(dpCx))
                                await GenerarEventoInstalacionAsync(dpCx);

                            await GenerarFacturaPrimerCobro(dpCx);

                            // The shared holder is passed here, so ImprimirContratoAsync adds its
                            // report without opening a preview of its own.
                            await ImprimirContratoAsync(contrato, reportsHolder, context);

                            AdicionarContratoASetImpresion(dpCx);
                        }
                        else
                            await dpCx.UpdateAsync(contrato);
                    }
                }


                #region ++++++++++++++++ FUNCIONES INTERNAS ++++++++++++++++++++


                // Assigns the number, inserts or updates the contract with its selected CBC rows,
                // and adds the contract report to the shared holder. It returns whether the
                // contract row was newly inserted.
                async Task<bool> MarcarComoContratoYGuardarAsync(DapperContext context1)
                {
                    await contrato.AsignarNumeroDeContrato(context1);

                    bool normalizarEtiquetas = await MarcarComoContratoAsync(contrato, context1, true);

                    await ImprimirContratoAsync(contrato, reportsHolder, context);

                    return normalizarEtiquetas;
                }

                // Looks up the activation event type for the contract's type, inserts the event
                // through context1 and queues its work order. A null event type makes
                // ProgramarEventoAsync throw when it reads tipoEvento. In the new-contract path
                // that exception reaches the catch, and the transaction is rolled back.
                async Task GenerarEventoInstalacionAsync(DapperContext context1)
                {
                    using (var dpCx = Cx.Clone(context))
                    {
                        var evtInstalar = await EventoPorDefectoAsync(contrato, contrato.IntTipoAsociado, TiposEventosESP.EventoActivación, dpCx);
                        // The text is passed as the programming reason. DateTime.Now takes the
                        // programmed date from the local clock, not from the server.
                        var evento = await ProgramarEventoAsync(contrato.NumIdContrato, evtInstalar, false, "Pago inicial generado automáticamente durante el proceso de contratación.", DateTime.Now, null, context1);
                        await ImprimirOrdenTrabajoEventoAsync(contrato, evento.NumIdServicio, reportsHolder, context1);
                    }
                }

                // Builds and saves an invoice for the selected installation rows, and only rows
                // with NumCuotas 0 go on it. Example: selected installation rows A (0 instalments)
                // and B (3 instalments), plus a non-installation row C, give detalleFactura {A, B}
                // and an invoice with A only. BitPrimerCobroGenerado is set and stored only when
                // the document saves without inconsistencies. An invalid document leaves it false,
                // so a later save tries again.
                async Task GenerarFacturaPrimerCobro(DapperContext context1)
                {
                    if (!contrato.BitPrimerCobroGenerado)
                    {
                        IEnumerable<Merlin_CBC_Contrato> detalleFactura = contrato.Merlin_CBC_Contrato.Where(x => x.Merlin_Configuracion_CBC.BitEsInstalacion && x.IsSelected).ToList();
                        if (detalleFactura.Count() > 0)
                        {
                            using (var dpCx = Cx.Clone(context))
                            {
                                EngineDocDefinition config = EngineFuncs.GetDocDefinitionFacturaVentaEstandar();
                                config.Config.IdTercero = contrato.NumIdContrato;
                                config.Config.ModoProcesamiento = ModoProcesamiento.SoloDocumento;
                                // ValidarConfiguracionContratosAsync records an error when this
                                // document type is missing, and its lookup result is dereferenced
                                // here.
                                config.Config.IdTipoDocumento = (await Funcs.GetTipoDocuByModule(Modules.Contratos_de_servicios_públicos, dpCx)).IntIdDocumento;
                                config.Config.ModoDummie = EngineDocumentMode.ProcesoProgramado;

                                // The creating third party comes from the logged-in user.
                                var idTercero = await TerceroFuncs.SystemUserHasPerson(context.UserName, dpCx);

                                EngineDocument doc = await EngineFuncs.CreateDocument(config.Config, dpCx, idTercero);
                                foreach (var cbc in detalleFactura)
                                    if (cbc.NumCuotas == 0)
                                        await EngineFuncs.AddItem(doc, cbc.NumIdConcepto, cbc.NumCantidad, cbc.NumCuotas);
                                if (doc.IsValid)
                                {
                                    await EngineFuncs.SaveProgramaticDocument(doc, false);
                                    contrato.EstadoValidar.JoinSimple(doc.Header.EstadoValidar);
                                    // The flag is stored only after a save with no
                                    // inconsistencies, and only that column is written.
                                    if (!doc.Header.EstadoValidar.TieneInconsistencias)
                                    {
                                        contrato.BitPrimerCobroGenerado = true;
                                        await context1.UpdateAsync(contrato, nameof(contrato.BitPrimerCobroGenerado));

                                        // A failure while adding the invoice report is downgraded
                                        // to a warning, so the saved invoice and the stored flag
                                        // stand.
                                        try
                                        {
                                            string idDocumento = doc.Header.StrIdDocumento;
                                            reportsHolder.AddDocumentReport(ReportFuncs.AddDocIdParameter(ReportFuncs.GetInteraciveReportInfo(), idDocumento), (await Funcs.GetDocFinalByDocKeyAsync(idDocumento, dpCx)).GetDocNumberWithPrefix());
                                        }
                                        catch (Exception ex)
                                        {
                                            contrato.EstadoValidar.AddInconsistencia("", "EspFuncs.GuardarContratoAsync.GenerarFactura.ImprimirFactura()", ex, TipoInconsistencia.Advertencia);
                                        }
                                    }
                                }
                                else
                                    contrato.EstadoValidar.Join(doc.GetEstado());
                            }
                        }
                        else
                        {
                            // With no installation rows selected there is nothing to charge, so
                            // the first charge counts as done.
                            contrato.BitPrimerCobroGenerado = true;
                            await context1.UpdateAsync(contrato, nameof(contrato.BitPrimerCobroGenerado));
                        }
                    }
                }

                // Returns true when the contract has no Merlin_ServiciosEfectuados rows at all.
                async Task<bool> DebeGenerarPrimerCobro(DapperContext context1)
                {
                    using (var dpCx = Cx.Clone(context))
                    {
                        var eventosContrato = await dpCx.SelectCount<Merlin_ServiciosEfectuados>()
                            .Where(x => x.NumIdContrato == contrato.NumIdContrato)
                            .FirstOrDefaultAsync<int>();

                        return eventosContrato == 0;
                    }
                }

                // Records GENERAL_NadaParaImprimir when the holder is empty. Otherwise it sends
                // the holder to the print preview through Messenger.
                void AdicionarContratoASetImpresion(DapperContext context1)
                {
                    contrato.EstadoValidar.HandleError
                        (reportsHolder.Reports.Count() == 0, Errors.GENERAL_NadaParaImprimir);
                    if (!contrato.EstadoValidar.HasError(Errors.GENERAL_NadaParaImprimir))
                        Messenger.Default.Send(new GenericMessage(MessageType.ShowPrintPreview, null, reportsHolder));
                }
                #endregion
            }
        }

        /// <summary>
        /// Assigns the contract number and sets the contract flags, then inserts the row when its
        /// id is 0 or updates it otherwise. With incluirCbc, each selected CBC row is stamped with
        /// contrato.NumIdContrato as it stands after that write and is inserted; unselected rows
        /// are not stored. Returns true only in the insert case.
        /// </summary>
        private static async Task<bool> MarcarComoContratoAsync(
            Merlin_Contratos contrato, 
            DapperContext context1,
            bool incluirCbc)
        {
            bool normalizarEqtiquetas = false;
            await contrato.AsignarNumeroDeContrato(context1);
            contrato.BitEsContrato = true;
            contrato.BitContratoCreado = true;
            if (contrato.NumIdContrato == 0)
            {
                await context1.InsertAsync(contrato);
                normalizarEqtiquetas = true;
            }
            else
            {
                await context1.UpdateAsync(contrato);
            }

            if (incluirCbc)
                foreach (var cbc in contrato.Merlin_CBC_Contrato)
                    if (cbc.IsSelected)
                    {
                        cbc.NumIdContrato = contrato.NumIdContrato;
                        await context1.InsertAsync(cbc);
                    }
            return normalizarEqtiquetas;
        }

        /// <summary>
        /// Adds the contract type's main and additional report files, each with the contract id as
        /// its parameter. When reportsHolder is null, a holder is created here and shown at the
        /// end; a supplied holder is left for the caller to show. Any failure inside the try, an
        /// unknown contract type included, becomes a warning on the contract.
        /// </summary>
        public static async Task ImprimirContratoAsync(Merlin_Contratos contrato, ReportHolder reportsHolder, DapperContext context)
        {
            using (Cx.Clone(context))
            {
                var tipoAsociado = await context.Select<Merlin_TipoAsociado>()
                    .Where(x => x.IntTipoAsociado == contrato.IntTipoAsociado)
                    .FirstOrDefaultAsync();

                bool reportsSuministrado = reportsHolder != null;
                reportsHolder = reportsSuministrado ? reportsHolder : new ReportHolder($"Contratos:{contrato.StrNitUsuario}", PrintProccessMode.Preview);

                if (reportsHolder != null)
                {
                    try
                    {
                        // An empty file id skips that report.
                        if (!tipoAsociado.IntIdArchivo.IsNullOrEmptyOrWhiteSpace())
                            ReportFuncs.AddParameter(
                                ReportFuncs.AddGenericReportByFileId(reportsHolder, tipoAsociado.IntIdArchivo, contrato.StrNitUsuario),
                                ParmsAllowed.IdContrato, contrato.NumIdContrato);

                        if (!tipoAsociado.IntIdArchivoAdicional.IsNullOrEmptyOrWhiteSpace())
                            ReportFuncs.AddParameter(
                                ReportFuncs.AddGenericReportByFileId(reportsHolder, tipoAsociado.IntIdArchivoAdicional, contrato.StrNitUsuario),
                                ParmsAllowed.IdContrato, contrato.NumIdContrato);
                    }
                    catch (Exception ex)
                    {
                        contrato.EstadoValidar.AddInconsistencia("", "EspFuncs.ImprimirContratoAsync()", ex, TipoInconsistencia.Advertencia);
                    }
                }

                if (!reportsSuministrado)
                    Messenger.Default.Send(new GenericMessage(MessageType.ShowPrintPreview, null, reportsHolder));
            }
        }

        /// <summary>
        /// Creates and inserts one pending, unbilled event of the given type for a contract and
        /// returns it. The document number comes from the event type's document, and a null
        /// IntIdDocumento throws InvalidOperationException on .Value. A null fecha means server
        /// time is used for the programmed date.
        /// </summary>
        public static async Task<Merlin_ServiciosEfectuados> ProgramarEventoAsync(
            decimal idTercero,
            Merlin_ServiciosEfectuados_Tipos tipoEvento,
            bool voluntario,
            string razonPrograma,
            DateTime? fecha,
            decimal? numIdSerial,
            DapperContext context)
        {
            var documento = await EngineFuncs.GetNextDocumentIdAsync(tipoEvento.IntIdDocumento.Value, context);

            //Definir la info del evento
            var evento = new Merlin_ServiciosEfectuados()
            {
                BitAnulado = false,
                BitBajoSolicitud = voluntario,
                NumIdContrato = idTercero,
                IntIdServicio = tipoEvento.IntIdServicio,
                DatFechaProgramado = fecha ?? await SrvFuncs.NowOnServerAsync(context),
                ObservacionesProgramado = razonPrograma,
                BitEstadoServicio = false,
                StrIdDocumentoServicio = documento.StrIdDocumento,
                BitestadoFacturado = false,
                DatFechaFacturado = null,
                StrUsuarioCrea = context.UserName,
                DatFechaCrea = await SrvFuncs.NowOnServerAsync (context),
                IntIdDocumento = documento.IntIdDocumento,
                NumDocumentonumero = documento.NumDocumento,
                NumIdSerial = numIdSerial
            };

            //Insertar el evento
            await context.InsertAsync(evento);

            return evento;
        }

        /// <summary>
        /// Wraps the first overload and can also mark the event as executed. The parameter order
        /// differs from that overload: razonPrograma comes before voluntario here, and context
        /// comes before the optional values. Calls are told apart by these types.
        /// </summary>
        public static async Task<EstadoProceso> ProgramarEventoAsync(
            decimal idTercero,
            Merlin_ServiciosEfectuados_Tipos tipoEvento,
            string razonPrograma,
            bool voluntario,
            DapperContext context,
            bool efectuar = false,
            string razonEfectuar = "",
            decimal? numIdSerial = null,
            DateTime? fecha = null,
            ReportHolder reports = null)
        {

            EstadoProceso estado = new EstadoProceso(idTercero);

            var evento = await ProgramarEventoAsync(
                            idTercero,
                            tipoEvento,
                            voluntario,
                            razonPrograma,
                            fecha,
                            numIdSerial,
                            context);

            // An executed event takes its programmed date as its execution date and its creator as
            // executor and modifier. Only the listed columns are updated.
            if (efectuar)
            {
                evento.BitEstadoServicio = true;
                evento.DatFechaEfectuado = (DateTime?)evento.DatFechaProgramado;
                evento.StrObservacionesEfectuado = razonEfectuar;
                evento.StrUsuarioModifica = evento.StrUsuarioCrea;
                evento.DatFechaModifica = evento.DatFechaModifica;
                evento.StrUsuarioEfectua = evento.StrUsuarioCrea;
                await context.UpdateAsync(evento, evento.GetMemberNames(g => new
                {
                    g.BitEstadoServicio,
                    g.DatFechaEfectuado,
                    g.StrObservacionesEfectuado,
                    g.StrUsuarioModifica,
                    g.DatFechaModifica,
                    g.StrUsuarioEfectua
                }));
            }

            // The caller reads the inserted event from ObjetoAnalizado.
            estado.ObjetoAnalizado = evento;
            return estado;
        }

        /// <summary>
        /// Creates executed events that give a contract its starting state. Nothing is created for
        /// id 0, or when LoadDefaults reports missing defaults. Activation is always created;
        /// Suspendido and Cortado add a suspension, flagged as customer-requested only for
        /// Suspendido, and Terminado adds a termination. Example: Cortado gives an activation and
        /// then a suspension, both with BitBajoSolicitud false. The returned state carries only the
        /// LoadDefaults result.
        /// </summary>
        public static async Task<EstadoProceso> AplicarEstadoSaldoInicialAsync(
            Merlin_Contratos tercero,
            int idTipoAsociado,
            EstadosContrato estadoDeseado,
            DapperContext context,
            DateTime? fecha = null)
        {
            var idTercero = tercero.NumIdContrato;

            var estado = new EstadoProceso(idTercero);
            estado.Join(await LoadDefaults(context));

            if (!estado.TieneInconsistencias)
            {
                if (idTercero != 0)
                {
                    //Evento de activacion siempre
                    await ProgramarEventoAsync(
                        idTercero,
                        await EventoPorDefectoAsync(tercero, idTipoAsociado, TiposEventosESP.EventoActivación, context),
                        "Evento programado por saldos iniciales ESP.",
                        false,
                        context,
                        true,
                        "Evento efectuado por saldos iniciales ESP.",
                        fecha: fecha);

                    //Evento de suspension si es neceario
                    switch (estadoDeseado)
                    {
                        case EstadosContrato.Activo:
                            //nada que hacer
                            break;
                        case EstadosContrato.Suspendido:

                            await ProgramarEventoAsync(
                                idTercero,
                                await EventoPorDefectoAsync(tercero, idTipoAsociado, TiposEventosESP.EventoSuspension, context),
                                "Evento programado por saldos iniciales ESP.",
                                true,
                                context,
                                true,
                                "Evento efectuado por saldos iniciales ESP.",
                                fecha: fecha);
                            break;
                        case EstadosContrato.Cortado:

                            await ProgramarEventoAsync(
                                idTercero,
                                await EventoPorDefectoAsync(tercero, idTipoAsociado, TiposEventosESP.EventoSuspension, context),
                                "Evento programado por saldos iniciales ESP.",
                                false,
                                context,
                                true,
                                "Evento efectuado por saldos iniciales ESP.",
                                fecha: fecha);
                            break;
                        case EstadosContrato.Terminado:

                            await ProgramarEventoAsync(
                                idTercero,
                                await EventoPorDefectoAsync(tercero, idTipoAsociado, TiposEventosESP.EventoTerminación, context),
                                "Evento programado por saldos iniciales ESP.",
                                false,
                                context,
                                true,
                                "Evento efectuado por saldos iniciales ESP.",
                                fecha: fecha);
                            break;

                    }
                }
            }

            return estado;
        }

        /// <summary>
        /// Fills each cache only while it is null, so after the first success the same objects are
        /// reused until CleanDefaults runs. Missing default event types are reported as errors and
        /// queried again on the next call. Contract types, the event list and the CBC configuration
        /// add no errors.
        /// </summary>
        public static async Task<EstadoProceso> LoadDefaults(DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso(null);
            if (TiposDeAsociados == null)
                TiposDeAsociados = await GetTipoAsociadoAsync(context);

            if (Eventos == null)
                Eventos = await GetEventosAllAsync(context);

            if (EventoActivacion == null)
                EventoActivacion = await GetTipoEventPorDefectoAsync(TiposEventosESP.EventoActivación, context);
            if (EventoSuspension == null)
                EventoSuspension = await GetTipoEventPorDefectoAsync(TiposEventosESP.EventoSuspension, context);
            if (EventoTerminacion == null)
                EventoTerminacion = await GetTipoEventPorDefectoAsync(TiposEventosESP.EventoTerminación, context);
            if (EventoReconexion == null)
                EventoReconexion = await GetTipoEventPorDefectoAsync(TiposEventosESP.EventoReconexión, context);

            if (ItemsCBC == null)
                ItemsCBC = await GetConfiguracionCBCAsync(-1, context);

            estado.HandleError((EventoActivacion == null),Errors.SERVICIOSPUBLICOS_ServicioInstalacionPordefectoNoDefinido);
            estado.HandleError((EventoSuspension == null), Errors.SERVICIOSPUBLICOS_ServicioSuspensionPordefectoNoDefinido);
            estado.HandleError((EventoTerminacion == null), Errors.SERVICIOSPUBLICOS_ServicioTerminacionPordefectoNoDefinido);
            estado.HandleError((EventoReconexion == null), Errors.SERVICIOSPUBLICOS_ServicioReconexionPordefectoNoDefinido);

            return estado;
        }

        /// <summary>
        /// Chooses the event type for a contract type and an event kind. The service id stored on
        /// the contract type is looked up in Eventos, and the global default is used when no event
        /// matches. Example: type 3 with IntIdServicioConexion 12 gives event 12 if it exists, else
        /// EventoActivacion. An unknown contract type records TERCERO_TipoAsociadoNecesario on vld
        /// and returns null.
        /// </summary>
        public static async Task<Merlin_ServiciosEfectuados_Tipos> EventoPorDefectoAsync(
            this Merlin_Contratos vld,
            int idTipoAsociado,
            TiposEventosESP tipoEvento,
            DapperContext context)
        {
            // The returned state is ignored here; a missing default shows up only as a null
            // fallback.
            await LoadDefaults(context);


            var tipoAsociado = TiposDeAsociados.Where(x => x.IntTipoAsociado == idTipoAsociado).FirstOrDefault();
            vld.EstadoValidar.HandleError((tipoAsociado == null), Errors.TERCERO_TipoAsociadoNecesario);

            if (tipoAsociado == null)
                return null;

            Merlin_ServiciosEfectuados_Tipos evento = null;

            switch (tipoEvento)
            {
                case TiposEventosESP.EventoActivación:
                    evento = Eventos.Where(x => x.IntIdServicio == tipoAsociado.IntIdServicioConexion).FirstOrDefault();
                    if (evento == null)
                        evento = EventoActivacion;
                    break;
                case TiposEventosESP.EventoTerminación:
                    evento = Eventos.Where(x => x.IntIdServicio == tipoAsociado.IntIdServicioTerminacion).FirstOrDefault();
                    if (evento == null)
                        evento = EventoTerminacion;
                    break;
                case TiposEventosESP.EventoSuspension:
                    evento = Eventos.Where(x => x.IntIdServicio == tipoAsociado.IntIdServicioDesconexion).FirstOrDefault();
                    if (evento == null)
                        evento = EventoSuspension;
                    break;
                case TiposEventosESP.EventoReconexión:
                    evento = Eventos.Where(x => x.IntIdServicio == tipoAsociado.IntIdServicioReconexion).FirstOrDefault();
                    if (evento == null)
                        evento = EventoReconexion;
                    break;
            }
            return evento;
        }

        /// <summary>
        /// Selects configuration rows of the contract type from the cached ItemsCBC by payment
        /// kind, then inserts them for the contract. With neither flag present the list is empty
        /// and nothing is inserted.
        /// </summary>
        public static async Task<EstadoProceso> GenerarCBC(
            decimal idTercero,
            int intTipoAsociado,
            int listaPrecios,
            ItemsCBC_AplicablesAlContrato[] itemsAplicables,
            DapperContext context)
        {
            await LoadDefaults(context);

            // _PagoUnico selects the non-cyclic rows and Ciclico the cyclic rows of intTipoAsociado.
            // Both flags together give all rows of that contract type.
            bool incluirItemsPagoUnico = itemsAplicables.Contains(ItemsCBC_AplicablesAlContrato._PagoUnico);
            bool incluirItemsPagoCiclico = itemsAplicables.Contains(ItemsCBC_AplicablesAlContrato.Ciclico);

            var itemsCBC = new List<Merlin_Configuracion_CBC>();

            if (incluirItemsPagoUnico)
                itemsCBC.AddRange((ItemsCBC.Where(x => x.IntTipoAsociado == intTipoAsociado && x.BitCiclico == false).ToList()));
            if (incluirItemsPagoCiclico)
                itemsCBC.AddRange((ItemsCBC.Where(x => x.IntTipoAsociado == intTipoAsociado && x.BitCiclico).ToList()));

            return await GenerarCBC(idTercero, intTipoAsociado, listaPrecios, itemsCBC, context);
        }

        /// <summary>
        /// Inserts rows for the given concept ids, limited to concepts configured for the contract
        /// type. Ids not configured for that type are skipped without an error.
        /// </summary>
        public static async Task<EstadoProceso> GenerarCBC(
           decimal idTercero,
           int intTipoAsociado,
           int listaPrecios,
           List<decimal> items,
           DapperContext context)
        {
            await LoadDefaults(context);

            var itemsCBC = ItemsCBC.Where(x => x.IntTipoAsociado == intTipoAsociado && items.Contains(x.NumIdConcepto)).ToList();
            return await GenerarCBC(idTercero, intTipoAsociado, listaPrecios, itemsCBC, context);
        }

        /// <summary>
        /// Inserts one CBC row per configuration row, priced from the price list, with quantity 1
        /// and no instalments. Each row is inserted at once through the given context, and the
        /// returned state wraps the list of inserted rows.
        /// </summary>
        public static async Task<EstadoProceso> GenerarCBC(
            decimal idTercero,
            int intTipoAsociado,
            int listaPrecios,
            List<Merlin_Configuracion_CBC> itemsCBC,
            DapperContext context)
        {
            await LoadDefaults(context);

            List<Merlin_CBC_Contrato> ItemsCBCContrato = new List<Merlin_CBC_Contrato>();
            EstadoProceso estadoProceso = new EstadoProceso(ItemsCBCContrato);

            foreach (var itemCBC in itemsCBC)
            {
                var rubro = new Merlin_CBC_Contrato()
                {
                    NumIdContrato = idTercero,
                    NumRubro = itemCBC.NumRubro,
                    NumIdConcepto = itemCBC.NumIdConcepto,
                    NumValorUnitario = GetPrecio(listaPrecios, itemCBC.NumIdConcepto, context),
                    NumCantidad = 1,
                    NumCuotas = 0,
                    NumCuotas_aplicadas = 0,
                    BitCobroNoCiclicoAplicado = false,
                    BitCobroCiclicloInhabilitado = false,
                    BitFechaInhabilitado = null,
                    StrUsuarioInhabilita = null,
                    StrUsuarioCrea = context.UserName,
                    DatFechaCrea = DateTime.Now,
                    StrUsuarioModifica = null,
                    DatFechaModifica = null,
                    IntTipoAsociado = intTipoAsociado,
                    BitForzarCobro = false,
                    NumIdCicloReactivar = null
                };

                await context.InsertAsync(rubro);
                ItemsCBCContrato.Add(rubro);
            }

            return estadoProceso;
        }

        /// <summary>
        /// Returns the cached price of an item on a list. The first time a pair is seen, the price
        /// is read synchronously from EngineFuncs. Example: list 2 with item 500 queries once, and
        /// later calls reuse that value even if the price changes.
        /// </summary>
        private static decimal GetPrecio(int listPrecios, decimal idItem, DapperContext context)
        {
            var precio = PreciosEnMemoria.Where(x => x.IdItem == idItem && x.IntIdListaPrecios == listPrecios).FirstOrDefault();
            if (precio == null)
            {
                precio = new DatoPrecio()
                {
                    IntIdListaPrecios = listPrecios,
                    IdItem = idItem,
                    Valor = EngineFuncs.GetPrecioActivoByItemLista(idItem, listPrecios, context).NumValorFacturacion
                };
                PreciosEnMemoria.Add(precio);
            }

            return precio.Valor;
        }

        /// <summary>
        /// Returns the first event type flagged as the default for the requested kind. An enum
        /// value without a case adds no filter, so the first row of the table comes back. With
        /// several defaults of one kind, the row returned is whichever the query yields first.
        /// </summary>
        public static async Task<Merlin_ServiciosEfectuados_Tipos> GetTipoEventPorDefectoAsync(
            TiposEventosESP tiposEventos,
            DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var query = dpCx.Select<Merlin_ServiciosEfectuados_Tipos>();
                switch (tiposEventos)
                {
                    case TiposEventosESP.EventoActivación:
                        query = query.Where(x => x.BitPorDefecto == true && x.BitConexion == true);
                        break;
                    case TiposEventosESP.EventoTerminación:
                        query = query.Where(x => x.BitPorDefecto == true && x.BitEsTerminado == true);
                        break;
                    case TiposEventosESP.EventoSuspension:
                        query = query.Where(x => x.BitPorDefecto == true && x.BitDesconexion == true);
                        break;
                    case TiposEventosESP.EventoReconexión:
                        query = query.Where(x => x.BitPorDefecto == true && x.BitReconexion == true);
                        break;
                }

                return await query.FirstOrDefaultAsync();
            }
        }

        /// <summary>
        /// -1 returns every contract type; any other value filters by IntTipoAsociado.
        /// </summary>
        public static async Task<List<Merlin_TipoAsociado>> GetTipoAsociadoAsync(DapperContext context, int tipoAsociado = -1, bool sync = false)
        {
            using (var dpCx = Cx.Clone(context))
            {
                if (tipoAsociado == -1)
                    return await dpCx.Select<Merlin_TipoAsociado>().ToListAsync();
                else
                    return await dpCx.Select<Merlin_TipoAsociado>().Where(x => x.IntTipoAsociado == tipoAsociado).ToListAsync();
            }
        }

        /// <summary>
        /// Synchronous read of contract types, where -1 means no filter.
        /// </summary>
        public static List<Merlin_TipoAsociado> GetTipoAsociado(DapperContext context, int tipoAsociado = -1)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var query = dpCx.Select<Merlin_TipoAsociado>();
                if (tipoAsociado != -1)
                    query.Where(x => x.IntTipoAsociado == tipoAsociado);
                return query.ToList();
            }
        }

        /// <summary>
        /// Adds a concept to a contract type's CBC configuration as an optional cyclic row. The
        /// contract type and the item must exist. A concept already configured for that type is
        /// left alone, without any error. This insert does not refresh ItemsCBC.
        /// </summary>
        public static async Task AgregarRubroCiclicoAConfigAsync(Merlin_Configuracion_CBC config, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                //Obtener la lista de CBC por tipo
                var rubrosDisponibles = await GetConfiguracionCBCAsync(config.IntTipoAsociado, context);
                var existe = rubrosDisponibles.Where(x => x.NumIdConcepto == config.NumIdConcepto).FirstOrDefault();
                //Verificar datos del item y el tipo de contratos
                var itemExiste = await ItemFuncs.GetItemAsync(config.NumIdConcepto, dpCx);
                var tipoAsociado = await GetTipoDeContratoAsync(config.IntTipoAsociado, dpCx, false);
                    config.HandleError((tipoAsociado == null), Errors.VALIDATING_Ter_ContratoRequiereTipoContrato);
                    config.HandleError((itemExiste == null), Errors.ITEMS_NoExiste);
                if (existe == null && config.IsValid)
                {
                    //Modificar el item para que quede como ciclico opcional
                    config.BitCiclico = true;
                    config.Bitopcional = true;
                    await dpCx.InsertAsync(config);
                }
            }
        }

        /// <summary>
        /// Replaces a contract's CBC row for rubro rubroModificar with a row for concept nuevoItem.
        /// That concept must be configured for the contract's type and must not already be on the
        /// contract. If the old rubro is absent, a fresh row is inserted; otherwise its counters
        /// and flags are copied, the old row is deleted and the new one inserted. A configured
        /// event then logs the change. Example: row 7 holds concept A and B is configured as rubro
        /// 9, so row 7 is deleted and row 9 is inserted at B's price with row 7's instalments.
        /// </summary>
        public static async Task<EstadoProceso> CambiarItemCBC(
        Merlin_Contratos tercero,
        decimal rubroModificar,
        decimal nuevoItem,
        DapperContext context,
        DateTime? fecha = null)
        {
            EstadoProceso estado = new EstadoProceso(tercero);
            // GetCbcContratoAsync and the filtered GetConfiguracionCBCAsync both attach
            // Merlin_ConceptosFacturacion, whose descriptions name the rows in the log text.
            List<Merlin_CBC_Contrato> cbc = await GetCbcContratoAsync(tercero.NumIdContrato, context);
            Merlin_CBC_Contrato rubro = cbc.Where(x => x.NumRubro == rubroModificar).FirstOrDefault();
            List<Merlin_Configuracion_CBC> rubrosDisponibles = await GetConfiguracionCBCAsync(tercero.IntTipoAsociado, context);
            Merlin_Configuracion_CBC rubroDestino = rubrosDisponibles.Where(x => x.NumIdConcepto == nuevoItem).FirstOrDefault();

            if (rubroDestino != null)
            {
                // The destination rubro must not already be on the contract.
                if (cbc.Where(x=>x.NumRubro == rubroDestino?.NumRubro).Count() == 0)
                {
                    string nombreNuevo = (rubroDestino.Merlin_ConceptosFacturacion.StrDescripcionConcepto).Trim();
                    var nuevo = new Merlin_CBC_Contrato();
                    string observacion = string.Empty;
                    if (rubro == null)
                    {
                        nuevo = new Merlin_CBC_Contrato()
                        {
                            NumIdContrato = tercero.NumIdContrato,
                            NumRubro = rubroDestino.NumRubro,
                            NumIdConcepto = rubroDestino.NumIdConcepto,
                            NumValorUnitario = EngineFuncs.GetPrecioActivoByItemLista(rubroDestino.NumIdConcepto, tercero.IntIdListaPrecios, context).NumValorFacturacion,
                            NumCantidad = 1,
                            NumCuotas = 0,
                            NumCuotas_aplicadas = 0,
                            BitCobroNoCiclicoAplicado = false,
                            BitCobroCiclicloInhabilitado = false,
                            BitFechaInhabilitado = null,
                            StrUsuarioInhabilita = null,
                            StrUsuarioCrea = context.UserName,
                            DatFechaCrea = await SrvFuncs.NowOnServerAsync(context),
                            StrUsuarioModifica = null,
                            DatFechaModifica = null,
                            IntTipoAsociado = tercero.IntTipoAsociado,
                            BitForzarCobro = false,
                            NumIdCicloReactivar = null
                        };
                        observacion = context.UserName + ": Realizó cambios en el cuadro base de cobro. . => " + nombreNuevo;
                    }
                    else
                    {
                        string nombreActual = (rubro.Merlin_ConceptosFacturacion.StrDescripcionConcepto).Trim();

                        nuevo = new Merlin_CBC_Contrato()
                        {
                            NumIdContrato = rubro.NumIdContrato,
                            NumRubro = rubroDestino.NumRubro,
                            NumIdConcepto = rubroDestino.NumIdConcepto,
                            NumValorUnitario = EngineFuncs.GetPrecioActivoByItemLista(rubroDestino.NumIdConcepto, tercero.IntIdListaPrecios, context).NumValorFacturacion,
                            NumCantidad = rubro.NumCantidad,
                            NumCuotas = rubro.NumCuotas,
                            NumCuotas_aplicadas = rubro.NumCuotas_aplicadas,
                            BitCobroNoCiclicoAplicado = rubro.BitCobroNoCiclicoAplicado,
                            BitCobroCiclicloInhabilitado = rubro.BitCobroCiclicloInhabilitado,
                            BitFechaInhabilitado = rubro.BitFechaInhabilitado,
                            StrUsuarioInhabilita = rubro.StrUsuarioInhabilita,
                            StrUsuarioCrea = rubro.StrUsuarioCrea,
                            DatFechaCrea = rubro.DatFechaCrea,
                            StrUsuarioModifica = context.UserName,
                            DatFechaModifica = await SrvFuncs.NowOnServerAsync(context),
                            IntTipoAsociado = rubro.IntTipoAsociado,
                            BitForzarCobro = rubro.BitForzarCobro,
                            NumIdCicloReactivar = rubro.NumIdCicloReactivar
                        };

                        observacion = context.UserName + ": Realizó cambios en el cuadro base de cobro. . " + nombreActual + " => " + nombreNuevo;
                        await context.DeleteAsync(rubro);
                    }

                    await context.InsertAsync(nuevo);

                    // The log event type comes from the parameter IdTipoEventoInactivarItemCBC.
                    // When it is unset, the row change still stands and only an inconsistency is
                    // added.
                    var idEvento = await Cache.GetParmAsync<int?>("IdTipoEventoInactivarItemCBC", context, false);
                    if (!idEvento.HasValue)
                    {
                        estado.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_TipoEventoModificarCBCSinConfigurar.Descripcion);
                    }
                    else
                    {
                        //Registrar el evento en servicios efectuados
                        Merlin_ServiciosEfectuados_Tipos tipoEvt = await GetTipoEventPorIdAsync(idEvento.Value, context);
                        estado.Join(await ProgramarEventoAsync(
                                    tercero.NumIdContrato,
                                    tipoEvt,
                                    observacion,
                                    false,
                                    context,
                                    true,
                                    context.UserName + ": Evento automático al realizar cambios al CBC.",
                                    fecha: fecha));
                    }
                }
                else
                    estado.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_ItemYaPertenceACbc.Descripcion);
            }
            else
                estado.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_RubroNoPerteneceATipoContrato.Descripcion);

            return estado;
        }

        /// <summary>
        /// Puts a contract into interactive mode. Ter_PropertyChanged sets Ocupado itself, so
        /// listing Ocupado in FieldsToIgnoreINPC keeps the handler from reacting to its own writes.
        /// Subscribing only after the first full validation means property changes made during that
        /// pass do not reach the handler.
        /// </summary>
        public static async Task ActivarModoInteractivoContratoAsync(Merlin_Contratos ter, DapperContext context)
        {
            ter.Context = context;
            ter.FieldsToIgnoreINPC = new List<string>() { "Ocupado", "StrFechaModifica", "Merlin_Terceros_Tipos_De_Identificacion" };
            await VldFuncs.ValidateObject(ter, GetVldSetContrato(), context);
            ter.PropertyChanged += Ter_PropertyChanged;
        }

        /// <summary>
        /// Unsubscribes the contract and each row of the given collection; rows that are not in
        /// this collection keep their Cbc_PropertyChanged handler.
        /// </summary>
        public static void DesactivarModoInteractivoContrato(Merlin_Contratos ter, System.Collections.ObjectModel.ObservableCollection<Merlin_CBC_Contrato> cbc)
        {
            ter.PropertyChanged -= Ter_PropertyChanged;
             cbc.ToList().ForEach(x => x.PropertyChanged -= Cbc_PropertyChanged);
        }


        #region +++++++++++++++++++++++ PROPIEDADES VALIDACIÓN +++++++++++++++++++++++++++
        /// <summary>
        /// Shared by every contract: while one handler's save is in progress, changes to any
        /// contract are validated but not written.
        /// </summary>
        private static bool GuardandoTercero { get; set; }
        #endregion +++++++++++++++++++++++ PROPIEDADES VALIDACIÓN +++++++++++++++++++++++++++
        #region +++++++++++++++++++++++ VALIDACIÓN +++++++++++++++++++++++++++
        /// <summary>
        /// Validates the changed property and, for a stored contract (id above 0) with no
        /// inconsistencies, writes only that column. Ignored properties return at once, as do
        /// changes while Validando or ActualizandoGui is set. Ocupado is true while the work runs.
        /// Because this is async void, exceptions outside the try do not return to the code that
        /// raised the event.
        /// </summary>
        private static async void Ter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Merlin_Contratos ter = sender as Merlin_Contratos;

            if (ter != null)
            {

                if (ter.FieldsToIgnoreINPC.Contains(e.PropertyName))
                    return;

                if (ter.Validando || ter.ActualizandoGui)
                    return;
                ter.Ocupado = true;

                // This overload receives the property name rather than a context.
                await VldFuncs.ValidateObject(ter, GetVldSetContrato(), e.PropertyName);

                if (ter.NumIdContrato > 0)
                    if (!ter.EstadoValidar.TieneInconsistencias)
                        if (!GuardandoTercero)
                        {
                            GuardandoTercero = true;
                            try
                            {
                                using (var dpCx = Cx.Clone((DapperContext)ter.Context))
                                {
                                    await dpCx.UpdateAsync(ter, e.PropertyName);
                                }
                            }
                            catch (Exception ex)
                            {
                                ter.EstadoValidar.AddInconsistencia("", "EspFuncs.Ter_PropertyChanged()", ex, TipoInconsistencia.Advertencia);
                            }
                            finally
                            {
                                // The flag is reset whether or not UpdateAsync succeeds.
                                GuardandoTercero = false;
                            }
                        }


                VldFuncs.RefreshFields(ter);
                ter.Ocupado = false;
            }
        }

        /// <summary>
        /// Builds a new validation set on each call. It is the general third-party set without
        /// NormalizarTerceroAsync, plus the list-price rule triggered by IntIdListaPrecios, the
        /// contract-type rule triggered by IntTipoAsociado, and the seller check with no member
        /// list.
        /// </summary>
        public static List<ValidationItem<Merlin_Contratos>> GetVldSetContrato()
        {
            var setVld = TerceroFuncs.GetVldSetInfoGeneral();

            setVld.RemoveValidation(TerceroFuncs.NormalizarTerceroAsync);

            // GetMemberNames on a throwaway instance yields the property names that trigger each
            // rule.
            setVld.Add(new ValidationItem<Merlin_Contratos>(Vld.IdLista, ValidarPreciosDeLista,
                new Merlin_Contratos()
                    .GetMemberNames(g => new { g.IntIdListaPrecios } )));
            setVld.Add(new ValidationItem<Merlin_Contratos>(Vld.TipoContrato, ValidarTipoContrato
                , new Merlin_Contratos().GetMemberNames(g => new { g.IntTipoAsociado })));
            setVld.Add(new ValidationItem<Merlin_Contratos>(Vld.Vendedor, ValidarVendedor, null));

            return setVld;
        }

        /// <summary>
        /// The logged-in user must be linked to a third party, and that third party must be a
        /// seller. The second check applies only when the link exists.
        /// </summary>
        private static async Task ValidarVendedor(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var terceroAsociado = await TerceroFuncs.SystemUserHasPerson(context.UserName, dpCx);

                ter.HandleError
                    (!(terceroAsociado.HasValue), Errors.ABH_LoginSinTerceroAsociado, new object[] { dpCx.UserName });

                var tercero = terceroAsociado.HasValue ? await TerceroFuncs.GetByIdAsync(terceroAsociado.Value, dpCx) : null;
                ter.HandleError
                    ((tercero != null && terceroAsociado.HasValue && !tercero.BitVendedor), Errors.TERCEROS_ElTerceroNoEsVendedor, new object[] { tercero?.StrNombreUsuario });
            }
        }

        /// <summary>
        /// Reloads the CBC rows when the contract type changes. A numbered contract gets its stored
        /// rows; any other gets the template for the type. Each row is subscribed to
        /// Cbc_PropertyChanged and given quantity 1, stored rows included. Then the prices are
        /// refreshed, and the type must resolve to an activation event.
        /// </summary>
        private static async Task ValidarTipoContrato(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                ter.Merlin_CBC_Contrato = ter.NumContratoNumero != 0 ?
                        new System.Collections.ObjectModel.ObservableCollection<Merlin_CBC_Contrato>(await GetCbcContratoAsync(ter.NumIdContrato, dpCx)) :
                        new System.Collections.ObjectModel.ObservableCollection<Merlin_CBC_Contrato>(await GetPlantillaCbcAsync(ter.IntTipoAsociado, dpCx));

                // A contract type with no configuration rows gives an empty collection and
                // VALIDATING_Ter_CBC_SinDetalle.
                ter.EstadoValidar.HandleError(
                    ter.Merlin_CBC_Contrato == null || ter.Merlin_CBC_Contrato.Count() == 0, Errors.VALIDATING_Ter_CBC_SinDetalle,
                    new string[] { }, TipoInconsistencia.Error);

                ter.Merlin_CBC_Contrato.ToList().ForEach(
                    x =>
                    {
                        x.PropertyChanged += Cbc_PropertyChanged;
                        x.NumCantidad = 1;
                        x.Context = dpCx;
                    });

                ter.AddToRefreshList("Merlin_CBC_Contrato");

                await ValidarPreciosDeLista(ter, dpCx);

                ter.EstadoValidar.HandleError((await ter.EventoPorDefectoAsync
                    (ter.IntTipoAsociado, TiposEventosESP.EventoActivación, dpCx) == null), Errors.SERVICIOSPUBLICOS_ServicioInstalacionPordefectoNoDefinido);
            }
        }

        /// <summary>
        /// Sets each row's unit price from the contract's price list, or 0 when the item has no
        /// price on that list. Only selected rows get ItemCBCSinPrecioEnListaTercero, and
        /// GuardarContratoAsync writes nothing while a selected row has inconsistencies. Example:
        /// an unselected optional row without a price shows 0 and has no error.
        /// </summary>
        private static async Task ValidarPreciosDeLista(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                foreach (var item in ter.Merlin_CBC_Contrato)
                {
                    PrecioSistema precio = await ItemFuncs.GetIdPrecioByItemAsync(item.NumIdConcepto, ter.IntIdListaPrecios, dpCx);
                    item.NumValorUnitario = precio == null ? 0 : (await EngineFuncs.GetPrecioActivoByItemListaAsync(item.NumIdConcepto, ter.IntIdListaPrecios, dpCx)).NumValorFacturacion;
                    item.EstadoValidar.HandleError(((item.IsSelected) && precio == null), Errors.SERVICIOSPUBLICOS_ItemCBCSinPrecioEnListaTercero);
                }
            }
        }

        /// <summary>
        /// Records an error when no document type is configured for the contracts module.
        /// </summary>
        public static async Task ValidarConfiguracionContratosAsync(Merlin_Contratos tercero, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                tercero.EstadoValidar.HandleError((await Funcs.GetTipoDocuByModule(Modules.Contratos_de_servicios_públicos, dpCx) == null), Errors.SERVICIOSPUBLICOS_TipoDocumentoContratosSinConfigurar);
            }
        }

        /// <summary>
        /// Row rules: NumCantidad triggers ValidarCantidad, and NumCuotas triggers ValidarCuotas.
        /// </summary>
        public static List<ValidationItem<Merlin_CBC_Contrato>> GetVldSetItemCbcContrato()
        {
            var vldSet = new List<ValidationItem<Merlin_CBC_Contrato>>();

            vldSet.Add(new ValidationItem<Merlin_CBC_Contrato>(Vld.Cantidad, ValidarCantidad,
                new Merlin_CBC_Contrato().GetMemberNames(g => new { NumCantidad = g.NumCantidad } )));

            vldSet.Add(new ValidationItem<Merlin_CBC_Contrato> (Vld.Cuotas, ValidarCuotas,
                new Merlin_CBC_Contrato().GetMemberNames(g => new { NumCuotas = g.NumCuotas } )));

            return vldSet;
        }

        /// <summary>
        /// Runs only the row rules tied to the changed property.
        /// </summary>
        private static async void Cbc_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Merlin_CBC_Contrato c = sender as Merlin_CBC_Contrato;
            if (c != null)
                await VldFuncs.ValidateObject(c, GetVldSetItemCbcContrato(), e.PropertyName);
        }

        /// <summary>
        /// A zero or negative quantity is an error: 0 fails and 1 passes.
        /// </summary>
        private static void ValidarCantidad(Merlin_CBC_Contrato item, DapperContext context)
        {
            item.EstadoValidar.HandleError(
                (item.NumCantidad <= 0),
                Errors.GENERAL_CantidadDebeSerMayorQueCero,
                new string[] { }, TipoInconsistencia.Error);
        }

        /// <summary>
        /// A row with more than 0 instalments needs BitAplicaCuotas, and its count may not exceed
        /// BitNumMaxCuotas. Example: a maximum of 6 with 8 instalments fails the second check, and
        /// 3 instalments on a row without BitAplicaCuotas fail the first. The row's
        /// Merlin_Configuracion_CBC must be set, as the loaders in this class do.
        /// </summary>
        private static void ValidarCuotas(Merlin_CBC_Contrato item, DapperContext context)
        {
            item.EstadoValidar.HandleError(
                (item.NumCuotas > 0 && !item.Merlin_Configuracion_CBC.BitAplicaCuotas),
                Errors.SERVICIOSPUBLICOS_ItemNoPermiteCuotas,
                new string[] { }, TipoInconsistencia.Error);
            item.EstadoValidar.HandleError(
                (item.NumCuotas > item.Merlin_Configuracion_CBC.BitNumMaxCuotas),
                Errors.SERVICIOSPUBLICOS_MaximoCuotasPermitidas,
                new string[] { item.Merlin_Configuracion_CBC.BitNumMaxCuotas.ToString() }, TipoInconsistencia.Error);
        }

        /// <summary>
        /// Turns an existing third party into an active contract in one transaction. The contract
        /// columns are updated, missing CBC rows are inserted at value 0, and an executed
        /// activation event dated fechaActivacion is added when the contract has no events.
        /// BitPrimerCobroGenerado is set to true, so no first-charge invoice is produced for it
        /// later. Any failure rolls back and is recorded on tercero.
        /// </summary>
        public static async Task ConvertirTerceroEnContratoAsync(Merlin_Contratos tercero, List<Merlin_Configuracion_CBC> items, int idLista, DateTime fechaActivacion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                dpCx.BeginTransaction();

                try
                {
                    // Actualizar al estado de contrato
                    tercero.BitEsContrato = true;
                    // The contract type is taken from the first item. An empty list throws
                    // InvalidOperationException here, which the catch turns into a rollback.
                    tercero.IntTipoAsociado = items.First().IntTipoAsociado;
                    tercero.BitPrimerCobroGenerado = true;
                    tercero.BitEstadoContrato = true;
                    tercero.BitEstadoInstalacion = true;
                    tercero.IntIdListaPrecios = idLista;
                    tercero.DatFechaInstalacion = fechaActivacion;

                    await dpCx.UpdateAsync(tercero, tercero.GetMemberNames(g => new
                    {
                        g.IntTipoAsociado,
                        g.BitEsContrato,
                        g.BitPrimerCobroGenerado,
                        g.BitEstadoContrato,
                        g.BitEstadoInstalacion,
                        g.IntIdListaPrecios,
                        g.DatFechaInstalacion
                    }));

                    //Inicializar el CBC si es necesario
                    var itemsCbc = await EspFuncs.GetCbcContratoAsync(tercero.NumIdContrato, dpCx);
                    foreach (var item in items)
                    {
                        // Rows are matched by rubro. Example: items with rubros 1, 2 and 3, plus a
                        // stored rubro 2, insert rows 1 and 3.
                        var existe = itemsCbc.Where(x => x.NumRubro == item.NumRubro).FirstOrDefault();
                        if (existe == null)
                        {
                            var regIng = new Merlin_CBC_Contrato()
                            {
                                NumIdContrato = tercero.NumIdContrato,
                                NumRubro = item.NumRubro,
                                NumIdConcepto = item.NumIdConcepto,
                                NumValorUnitario = 0,
                                NumCantidad = 1,
                                NumCuotas = 0,
                                NumCuotas_aplicadas = 0,
                                BitCobroCiclicloInhabilitado = false,
                                BitFechaInhabilitado = null,
                                StrUsuarioInhabilita = null,
                                StrUsuarioCrea = dpCx.UserName,
                                DatFechaCrea = DateTime.Now,
                                IntTipoAsociado = item.IntTipoAsociado,
                                BitForzarCobro = false,
                                NumIdCicloReactivar = null,
                            };

                            await dpCx.InsertAsync(regIng);
                        }
                    }

                    //Aplicar el estado inicial solo si el contrato aún no tiene eventos
                    using (var eventosCx = Cx.Clone(context))
                    {
                        var eventoExistente = await eventosCx.Select<Merlin_ServiciosEfectuados>()
                            .Where(x => x.NumIdContrato == tercero.NumIdContrato)
                            .FirstOrDefaultAsync();

                        // With Activo, only the executed activation event is added.
                        if (eventoExistente == null)
                            await AplicarEstadoSaldoInicialAsync(tercero, tercero.IntTipoAsociado, EstadosContrato.Activo, dpCx, fechaActivacion);
                    }

                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    tercero.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }
        }

        /// <summary>
        /// Returns every event type, with no filter.
        /// </summary>
        public static async Task<List<Merlin_ServiciosEfectuados_Tipos>> GetEventosAllAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return await dpCx.Select<Merlin_ServiciosEfectuados_Tipos>().ToListAsync();
            }
        }

        /// <summary>
        /// Returns the event type with the given service id, or null when there is none.
        /// </summary>
        public static async Task<Merlin_ServiciosEfectuados_Tipos> GetTipoEventPorIdAsync(int tipoEvento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return await dpCx.Select<Merlin_ServiciosEfectuados_Tipos>().Where(x => x.IntIdServicio == tipoEvento).FirstOrDefaultAsync();
            }
        }

        /// <summary>
        /// Adds the service work order for a contract and an event to the holder, then queues a
        /// REPORTSPrintDocByDocId task with the whole holder, reports added earlier included.
        /// Without a holder, a new one in Print mode is used. Failures become warnings on the
        /// contract.
        /// </summary>
        public static async Task ImprimirOrdenTrabajoEventoAsync(this Merlin_Contratos contrato, decimal idEvento, ReportHolder reportsHolder, DapperContext context)
        {
            bool reportsSuministrado = reportsHolder != null;
            reportsHolder = reportsSuministrado ? reportsHolder : new ReportHolder($"Contratos de Nómina", PrintProccessMode.Print);
            try
            {
                using (var dpCx = Cx.Clone(context))
                {
                    ReportFuncs.AddParameter(
                        await ReportFuncs.AddGenericReport(reportsHolder, ReportesEmpresa.Orden_de_trabajo_de_servicio, contrato.NumIdContrato, dpCx),
                        ParmsAllowed.ServicioEjecutado, idEvento);
                    await TaskFuncs.PutTaskAsync("REPORTSPrintDocByDocId", reportsHolder, context);
                }
            }
            catch (Exception ex)
            {
                contrato.EstadoValidar.AddInconsistencia("", "EspFuncs.ImprimirOrdenTrabajoEventoAsync()", ex, TipoInconsistencia.Advertencia);
            }
        }
        #endregion +++++++++++++++++++++++ VALIDACIÓN +++++++++++++++++++++++++++
    }
}
