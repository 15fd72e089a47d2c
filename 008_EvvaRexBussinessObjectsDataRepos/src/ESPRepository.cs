/*
 * Reads billing, service-event and contract data for public-utility accounts through a
 * DapperContext. Most public methods run a single query, either as hand-built SQL or through the
 * context's fluent Select/Where/OrderBy calls. Three confirmation queries share one switch: when
 * incluirFacturasMororosSuspendidos is false they keep only current-cycle rows, and when true they
 * take rows whose generating cycle is at or above idCicloReimprimirVencidosDesde.
 * GetHistorialContratosByIdTerceroAsync merges movements, events and a portfolio balance into one
 * date-ordered list. The ANTV report method catches its own errors, records them in the static
 * EstadoUltimaOperacion and returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DataRepository
{
    /// <summary>
    /// Clase para leer información relacionada con el proceso de facturación de Servicios Públicos
    /// </summary>
    public static class ESPRepository
    {
        /// <summary>
        /// Obtiene los eventos sin efectuar
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_ServiciosEfectuados>> GetSuspensionesFinalizacionesSinEfectuarAsync(DapperContext context)
        {
            // The using block disposes dpCx when the method leaves, including after the awaited
            // query completes.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The literal _SplitPoint_ column sits between s.* and c.*, so each row's columns
                // divide into a service part and a contract part for the two-type mapping below.
                // Because the WHERE tests t.BitDesconexion and t.BitEsTerminado for 1, a service
                // with no matching type row is dropped even though the join is outer. A missing
                // contract only leaves the contract columns null.
                string cmd = "select s.*, '_SplitPoint_' as _SplitPoint_ \n" +
                    "    , c.* \n" +
                    "    from Merlin_ServiciosEfectuados as s \n" +
                    "    left outer join Merlin_ServiciosEfectuados_Tipos as t on s.IntIdServicio = t.IntIdServicio \n" +
                    "        left outer join Merlin_Contratos as c on s.NumIdContrato = c.NumIdContrato \n" +
                    "    where BitEstadoServicio = 0 \n" +
                    "        and (t.BitDesconexion = 1 or t.BitEsTerminado = 1 ) \n" +
                    "        and s.BitAnulado = 0 \n";
                // The Type array order must match the order of the column groups in the SELECT,
                // since the map function reads objects[0] as the service and objects[1] as the
                // contract.
                return (await dpCx.QueryAsync(cmd,
                    new Type[]
                    {
                            typeof(Merlin_ServiciosEfectuados),
                            typeof(Merlin_Contratos),
                    },
                    (objects) =>
                    {
                        // The contract read from the same row is attached to its service, so each
                        // returned event carries its contract without a second query.
                        Merlin_ServiciosEfectuados evt = (Merlin_ServiciosEfectuados)objects[0];
                        evt.Merlin_Contratos = (Merlin_Contratos)objects[1];
                        return evt;
                    })).ToList();
            }
        }

        /// <summary>
        /// Función que retorna los datos de ciclo según el Id ciclo
        /// </summary>
        /// <param name="claveCiclo">idciclo</param>
        /// <param name="context">Contexto de datos</param>
        /// <returns>Registro ciclo correspondiente al idciclo recibido como parámetro</returns>
        public static async Task<Merlin_Ciclos> GetCicloByIDAsync(decimal claveCiclo, DapperContext context)
        {
            // This query runs on the caller's context directly and returns the first cycle whose
            // NumClaveCiclo equals claveCiclo.
            return await context
                .Select<Merlin_Ciclos>()
                .Where<Merlin_Ciclos>(x => x.NumClaveCiclo == claveCiclo)
                .FirstOrDefaultAsync<Merlin_Ciclos>();
        }

        /// <summary>
        /// Función que retorna una lista de grupos de direcciones para el ciclo enviado
        /// </summary>
        /// <param name="idCiclo">claveCiclo</param>
        /// <param name="context">Contexto de datos</param>
        /// <returns>Lista de Grupos de Direcciones, del ciclo enviado</returns>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>> GetGruposDireccionesCicloAsync(decimal idCiclo, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {

                #region # filtro Suspendidos, parametros pantalla Facturacion
                // In the default path only rows flagged as the current cycle are read, with no
                // aggregation.
                if (!incluirFacturasMororosSuspendidos)
                    return await dpCx
                    .Select<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>()
                    .Where<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>(x => x.NumIdCiclo == idCiclo && x.BitCicloActual == true)
                    .ToListAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>();
                else
                {
                    // When earlier unpaid or suspended invoices are included, rows are summed per
                    // group over every generating cycle at or above the threshold. For example,
                    // with idCiclo 42 and idCicloReimprimirVencidosDesde 40, rows generated in
                    // cycles 40, 41 and 42 add into one total per group. Only the selected columns
                    // are filled; other properties keep their defaults.
                    string command = "  select\tIdGrupoDireccion , NombreGrupo ,NumIdCiclo ,sum(Impresos) as Impresos" +
                        " ,sum(PorImprimir) as PorImprimir" +
                        " ,sum(CantidadDocumentos) as CantidadDocumentos" +
                        "      from Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion" +
                        "      where NumIdCiclo = @NumIdCiclo and NumIdCicloGenera >= @NumIdCicloGenera" +
                        "      Group by  IdGrupoDireccion , NombreGrupo , NumIdCiclo" +
                        "      Order by NombreGrupo";
                    // The anonymous object's property names supply @NumIdCiclo and
                    // @NumIdCicloGenera in the SQL text.
                    return (await dpCx.QueryAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>(command,
                        new { NumIdCiclo = idCiclo, NumIdCicloGenera = idCicloReimprimirVencidosDesde })).ToList();
                }
                #endregion
            }
        }

        /// <summary>
        /// Retorna la lista de sectores que se mostraran en pantalla de confirmación de Facturas
        /// </summary>
        /// <param name="idCiclo">idciclo</param>
        /// <param name="incluirFacturasMororosSuspendidos">Incluye facturas de ciclos anteriores</param>
        /// <param name="idCicloReimprimirVencidosDesde">Ciclo desde el cual se reimprimen vencidos</param>
        /// <param name="context">Contexto de datos</param>
        /// <returns>Lista de Sectores, del ciclo enviado</returns>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>> GetSectoresConfirmarAsync(decimal idCiclo, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {

                #region # filtro Suspendidos, parametros pantalla Facturacion
                // Without earlier invoices, sectors come straight from the view for the current
                // cycle, ordered by sector name.
                if (!incluirFacturasMororosSuspendidos)
                    return await dpCx
                        .Select<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>()
                        .Where<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>(x => x.NumIdCiclo == idCiclo && x.BitCicloActual == true)
                        .OrderBy<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>(o => o.StrNombreSector)
                        .ToListAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>();
                else
                {
                    // With earlier invoices included, CantidadDocumentos and Impresos are summed
                    // per sector and address group across generating cycles at or above the
                    // threshold. PorImprimir is not selected here, so that property is not filled
                    // from this query.
                    string command = "  select  NumIdCiclo , NumIdSector , StrNombreSector ,IdGrupoDireccion , sum(CantidadDocumentos) as CantidadDocumentos, sum(Impresos) as Impresos \n" +
                        "      from Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores \n" +
                        "      where NumIdCiclo = @NumIdCiclo and NumIdCicloGenera >= @NumIdCicloGenera \n" +
                        "      group by NumIdCiclo , NumIdSector , StrNombreSector ,IdGrupoDireccion \n" +
                        "      order by StrNombreSector \n";
                    return (await dpCx.QueryAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>(command,
                        new { NumIdCiclo = idCiclo, NumIdCicloGenera = idCicloReimprimirVencidosDesde })).ToList();
                }
                #endregion
            }
        }

        /// <summary>
        /// Retorna todos los grupos de direcciones ordenados por nombre
        /// </summary>
        /// <param name="context">Contexto de datos</param>
        /// <returns>Lista de grupos de direcciones</returns>
        public static async Task<List<Merlin_ContratosGruposDirecciones>> GetGruposDireccionesAllAsync(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The groups are read through the caller's context and sorted by NombreGrupo.
                return await context
                    .Select<Merlin_ContratosGruposDirecciones>()
                    .OrderBy<Merlin_ContratosGruposDirecciones>(o => o.NombreGrupo)
                    .ToListAsync<Merlin_ContratosGruposDirecciones>();
            }
        }

        /// <summary>
        /// Función que retorna una lista con las facturas de un ciclo y un sector específico
        /// </summary>
        /// <param name="claveCiclo">idciclo</param>
        /// <param name="idSector">Idsector</param>
        /// <param name="context">Contexto de datos</param>
        /// <returns>Lista según transacciones realizadas en un ciclo y un sector</returns>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>> GetConfirmacionFacturaClicloBySectorAsync(
                                                                                                            decimal claveCiclo, decimal idSector, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {


                #region # filtro Suspendidos, parametros pantalla Facturacion
                // Both branches order by contract number. The first keeps only current-cycle rows
                // for the sector, and the second drops that flag in favour of the generating-cycle
                // threshold.
                if (!incluirFacturasMororosSuspendidos)
                {
                    // The SQL text depends on line breaks and spaces between fragments; removing
                    // the trailing space after @NumIdSector would join it to the next "and".
                    string command = "  select * \n" +
                        "      from Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen \n" +
                        "      where NumClaveCiclo = @NumClaveCiclo \n" +
                        "          and NumIdSector = @NumIdSector " +
                        "          and BitCicloActual = 1 \n" +
                        "      order by NumContratoNumero \n";
                    return (await dpCx.QueryAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(command,
                        new { NumClaveCiclo = claveCiclo, NumIdSector = idSector })).ToList();
                }
                else
                {
                    // Here BitCicloActual is not tested, so invoices from every generating cycle
                    // at or above @NumIdCicloGenera are listed for the sector.
                    string command = "  select * \n" +
                        "      from Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen \n" +
                        "      where NumClaveCiclo = @NumClaveCiclo \n" +
                        "          and NumIdCicloGenera >= @NumIdCicloGenera \n" +
                        "          and NumIdSector = @NumIdSector \n" +
                        "      order by NumContratoNumero \n";
                    return (await dpCx.QueryAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(command,
                        new { NumClaveCiclo = claveCiclo, NumIdCicloGenera = idCicloReimprimirVencidosDesde, NumIdSector = idSector })).ToList();
                }
                #endregion
            }
        }


        /// <summary>
        /// Función que retorna una lista con las facturas de un ciclo y un grupo específico
        /// </summary>
        /// <param name="claveCiclo">Idciclo</param>
        /// <param name="idGrupoDireccion">IdGrupoDireccion</param>
        /// <param name="context">Contexto de datos</param>
        /// <returns>Lista según transacciones realizadas en un ciclo y un grupo de direcciones</returns>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>> GetConfirmacionFacturaClicloByGrupoDireccionAsync(decimal claveCiclo, int idGrupoDireccion, DapperContext context)
        {
            // Rows are matched on IdCicloFacturaESP, not on NumClaveCiclo as in the sector query,
            // together with the address group.
            return await context
                .Select<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>()
                .Where<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(x => x.IdCicloFacturaESP == claveCiclo && x.IdGrupoDireccion == idGrupoDireccion)
                .OrderBy<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(o => o.IdGrupoDireccion)
                .ToListAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();
        }

        #region Datos de contrato

        /// <summary>
        /// Retorna la lista de infocontratos básica según strdireccion Estructurada
        /// </summary>
        /// <param name="address">Address</param>
        /// <param name="context">Context</param>
        /// <returns>Lista de infocontratos básica</returns>
        public static async Task<List<InfoContratosBasica>> GetInfoBasicaContratosByAddress(string address, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Only the columns named in this projection are selected from Merlin_Contratos,
                // and the results are read as InfoContratosBasica.
                return await dpCx
                    .Select<Merlin_Contratos>(
                    s => new
                    {
                        s.NumIdContrato,
                        s.AnchoDeBanda,
                        s.BitEsContrato,
                        s.BitEstadoAnulado,
                        s.BitEstadoContrato,
                        s.BitEstadoInstalacion,
                        s.BitEstadoSuspendido,
                        s.BitEstadoTerminado,
                        s.DatFechaInstalacion,
                        s.EstadoContrato,
                        s.Estrato,
                        s.IdContratoRelacionado,
                        s.IpAddress,
                        s.MacAddress,
                        s.Merlin_TipoAsociado,
                        s.NumContratoNumero,
                        s.StrDireccion,
                        s.StrFechaCrea,
                        s.StrFechaModifica,
                        s.StrNombreUsuario,
                        s.StrTelefono,
                        s.StrTeleFonoMoviltercero,
                        s.StrUsuarioCrea,
                        s.StrUsuariomodifica,
                        s.StrDireccionFacturacion,
                        s.StrDireccionEstructurada
                    })
                    .Where($" StrDireccionEstructurada like '{address.Trim().Replace("'", "''")}%'")
                    .OrderBy<Merlin_Contratos>(o => o.StrDireccion)
                    .ToListAsync<InfoContratosBasica>();
            }
        }

        #endregion

        #region Historial Contrato
        /// <summary>
        /// Retorna los eventos por tercero
        /// </summary>
        /// <param name="idTercero">Id tercero</param>
        /// <param name="context">Context</param>
        /// <returns>lista de EvvaRex_vw_InfoContratoEventos</returns>
        public static async Task<List<EvvaRex_vw_InfoContratoEventos>> GetEventosByIdterceroAsync(decimal idTercero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                List<EvvaRex_vw_InfoContratoEventos> Evt;
                // The idTercero value is compared with NumIdContrato, so the id passed here is a
                // contract id. The query runs on the caller's context.
                Evt = (await context
                    .Select<EvvaRex_vw_InfoContratoEventos>()
                    .Where<EvvaRex_vw_InfoContratoEventos>(x => x.NumIdContrato == idTercero)
                    .ToListAsync<EvvaRex_vw_InfoContratoEventos>()
                );

                return Evt;
            }
        }

        /// <summary>
        /// Builds a contract's history: movements and events become HistorialContratos entries, a
        /// final balance row is appended, and the whole list is sorted by FechaDocumento.
        /// </summary>
        public static async Task<List<HistorialContratos>> GetHistorialContratosByIdTerceroAsync(decimal idTercero, DapperContext context)
        {
            // Movements and events are loaded one after the other before the balance. Each call
            // receives the caller's context.
            List<EvvaRex_vw_InfoContratoMovimiento> Mov = await TercerosRepository.GetMovByTercAsync(idTercero, context);
            List<EvvaRex_vw_InfoContratoEventos> Evt = await GetEventosByIdterceroAsync(idTercero, context);
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The balance comes from the portfolio repository and is used only in the closing
                // row.
                decimal saldo = await CarteraRepository.GetEstadoCarteraMerlinByTerceroAsync(idTercero, context);
                List<HistorialContratos> hist = new List<HistorialContratos>();
                // Each movement must have DatFechaDocumento, NumValor and StrObservacionDocumento
                // set, because .Value and Trim throw on null. The document name is concatenated
                // untrimmed.
                hist.AddRange(
                    Mov.Select(s => new HistorialContratos
                    {
                        Origen = OrigenHistorialContratos.Movimiento,
                        DescripcionOrigen = s.StrDescripcion,
                        StrIdDocumento = s.StrIdDocumento,
                        FechaDocumento = s.DatFechaDocumento.Value,
                        FechaTransaccion = s.DatFechaGenera,
                        NumValor = s.NumValor.Value,
                        Observaciones = s.StrNombreDocumento + ", " + s.StrObservacionDocumento.Trim(),
                        Usuario = s.StrUsuarioGenera
                    }).ToList());

                // Annulled events are skipped. The rest are added even when not yet carried out,
                // and they are marked in the text.
                foreach (EvvaRex_vw_InfoContratoEventos s in Evt.Where(x => !x.BitAnulado))
                {
                    // Pending events get the "not carried out" label in front. For example, a
                    // pending event with document "Corte " and notes " revisar" becomes that label
                    // + " Corte, revisar", while a completed one becomes "Corte, revisar".
                    string observ = s.BitEstadoServicio ?
                        s.StrNombreDocumento.Trim() + ", " + s.ObservacionesProgramado.Trim() :
                        Labels.SERVICIOSPUBLICOS_SinEfectuar + " " + s.StrNombreDocumento.Trim() + ", " + s.ObservacionesProgramado.Trim();
                    // Events carry no amount. Completed events are dated by when they were carried
                    // out, and pending ones by their scheduled date, which decides where they fall
                    // in the sorted history.
                    HistorialContratos hst = new HistorialContratos
                    {
                        Origen = OrigenHistorialContratos.Eventos,
                        DescripcionOrigen = Labels.SERVICIOSPUBLICOS_Eventos,
                        StrIdDocumento = s.StrIdDocumento,
                        FechaDocumento = s.BitEstadoServicio ? s.DatFechaEfectuado : s.DatFechaProgramado,
                        FechaTransaccion = s.FechaRealEfectuado,
                        NumValor = 0,
                        Observaciones = observ,
                        Usuario = s.StrUsuarioEfectua
                    };
                    hist.Add(hst);
                }
                // The balance row is dated from the last day DateTime supports, passed through
                // JustBeforeNextDay, so the final sort places it after entries with earlier dates.
                hist.Add(new HistorialContratos
                {
                    Origen = OrigenHistorialContratos.Movimiento,
                    DescripcionOrigen = string.Empty,
                    StrIdDocumento = string.Empty,
                    FechaDocumento = new DateTime(9999, 12, 31, 23, 59, 59).JustBeforeNextDay(),
                    NumValor = saldo,
                    Observaciones = Labels.GENERAL_SaldoValor,
                    Usuario = string.Empty
                });
                // OrderBy is stable, so entries with equal FechaDocumento keep insertion order:
                // movements, then events, then the balance row.
                return hist.OrderBy(o => o.FechaDocumento).ToList();
            }
        }
        #endregion

        #region # GetEventosAsync

        /// <summary>
        /// Retorna los eventos efectuados
        /// </summary>
        /// <param name="idTercero">Id Tercero</param>
        /// <param name="context">Context</param>
        /// <returns>Eventos efectuados</returns>
        public static List<InfoEventoESP> GetEventosAsync(decimal idTercero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = "";

                // Only carried-out events (BitEstadoServicio = 1) that are not annulled are read.
                // The inner join keeps only services that have a type row.
                cmd = "SELECT       i.IntIdServicio , i.NumIdContrato, s.BitConexion, s.BitDesconexion, s.BitReconexion, i.DatFechaEfectuado, i.BitEstadoServicio, " +
                   "   s.BitEsTerminado, i.NumIdServicio, i.BitBajoSolicitud, i.BitAnulado, s.BitCambioDireccion, i.StrNuevaDireccionServicio, " +
                   "   i.StrNuevaDireccionFacturacion " +
                   "FROM Merlin_ServiciosEfectuados_Tipos AS s INNER JOIN " +
                   "   Merlin_ServiciosEfectuados AS i ON s.IntIdServicio = i.IntIdServicio " +
                   "WHERE BitEstadoServicio = 1 and i.BitAnulado = 0 ";
                // A positive idTercero limits the result to that contract. Zero or a negative
                // value returns events for every contract, ordered by contract and then by
                // execution date.
                if (idTercero > 0)
                    cmd = cmd +
                       " and NumIdContrato = @NumIdContrato ";
                cmd = cmd + " order by NumIdContrato , DatFechaEfectuado " +
                    "";

                // The query runs synchronously. @NumIdContrato is always passed but appears in the
                // SQL only when the filter was added.
                List<InfoEventoESP> clasescontratos = dpCx.Query<InfoEventoESP>(cmd, new { NumIdContrato = idTercero }).ToList();
                return clasescontratos;
            }
        }
        #endregion

        /// <summary>
        /// Retorna la información necesaria para la reactivacion o suspensión de los contratos
        /// </summary>
        /// <param name="idTercero">Id tercero</param>
        /// <param name="context">Context</param>
        /// <returns>Lista de ContratosInfoEstado</returns>
        public static List<ContratosInfoEstado> GetInfoContratoRevisarEstadosAsync(decimal idTercero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = "";
                // Only records marked BitEsContrato = 1 are read, with the state flags and dates
                // needed to review suspension or reactivation.
                cmd = "select NumIdContrato , NumContratoNumero , StrNombreUsuario , BitEstadoInstalacion , BitEstadoContrato , IntTipoAsociado ," +
                       "    BitEstadoTerminado ,BitEstadoSuspendido , FechaRetiro , DatFechaInstalacion , TerceroInactivo , StrDireccionFacturacion , StrDireccion from Merlin_Contratos where BitEsContrato = 1 ";

                // As in GetEventosAsync, an idTercero of zero or less means every contract is
                // returned.
                if (idTercero > 0)
                    cmd = cmd + " and NumIdContrato = @NumIdContrato ";

                List<ContratosInfoEstado> clasescontratos = dpCx.Query<ContratosInfoEstado>(cmd, new { NumIdContrato = idTercero }).ToList();
                return clasescontratos;
            }
        }

        #region Informe ANTV
        /// <summary>
        /// Retorna la lista del informe antv
        /// </summary>
        /// <param name="date">Fecha</param>
        /// <param name="context">Context</param>
        /// <returns>Lista del informe antv</returns>
        public static async Task<List<EvvaRex.Modelos.Shared.ESP.InformeAntvStruct>> GetInformeAntvInfoAsync(DateTime date, ParametrosConsultaEstadoContrato parms, DapperContext context)
        {
            // ret starts as an empty list, so a failed query still returns an empty list rather
            // than null.
            List<EvvaRex.Modelos.Shared.ESP.InformeAntvStruct> ret = new List<EvvaRex.Modelos.Shared.ESP.InformeAntvStruct>();
            using (DapperContext dpCx = Cx.Clone(context))
            {
                try
                {
                    // The subquery takes, for each NumIdTercero, the history row with the highest
                    // Id among those dated at or before @FechaInforme. The outer query joins it to
                    // its contract and sector. ROW_NUMBER over the contract number gives the final
                    // ORDER BY Row the order of contract numbers.
                    string cmd = "SELECT C.NumContratoNumero, C.StrNitUsuario, C.StrNombreUsuario, C.StrDireccion, dbo.Merlin_Sectores.StrNombreSector, \n" +
                        "     C.StrTelefono, H.Fecha, H.BitEstadoContrato,H.BitEstadoInstalado,H.BitEstadoTerminado,H.BitEstadoSuspendido, \n" +
                        "     H.FechaInstalacion, H.FechaSuspension, H.FechaTerminado, H.BitSuspensionVoluntaria, \n" +
                        "     ROW_NUMBER() OVER(ORDER BY C.NumContratoNumero) AS Row \n" +
                        "FROM dbo.EvvaRex_HistorialEstadosContratos as H INNER JOIN \n" +
                        "     dbo.Merlin_Contratos as C ON H.NumIdTercero = C.NumIdContrato INNER JOIN \n" +
                        "     dbo.Merlin_Sectores ON C.NumIdSector = dbo.Merlin_Sectores.NumIdSector \n" +
                        "WHERE C.BitEsContrato = 1 \n" +
                        "     and Id in (select max(id) as Id \n" +
                        "                 from EvvaRex_HistorialEstadosContratos as Hd \n" +
                        "                 where Fecha <= @FechaInforme \n" +
                        "                 group by NumidTercero \n" +
                        "               ) \n";
                    // Each state filter is added only when its nullable flag has a value. A null
                    // flag leaves that state unfiltered, so all three null returns every
                    // contract's latest state.
                    string filtroActivo = !parms.Activo.HasValue ? string.Empty : " and H.BitEstadoContrato = @BitEstadoContrato \n";
                    string filtroSuspendido = !parms.Suspendido.HasValue ? string.Empty : " and H.BitEstadoSuspendido = @BitEstadoSuspendido \n";
                    string filtroTerminado = !parms.Terminado.HasValue ? string.Empty : " and H.BitEstadoTerminado = @BitEstadoTerminado \n";
                    // The spaces added between filter fragments keep the SQL valid when some
                    // fragments are empty.
                    string filtroEstados = filtroActivo + " " + filtroSuspendido + " " + filtroTerminado;
                    cmd = cmd + " " + filtroEstados + " ORDER BY Row ";
                    // All three flags are passed as parameters even when their filter text is
                    // absent. The cutoff is date.JustBeforeNextDay() rather than date itself.
                    ret = (await dpCx.QueryAsync<EvvaRex.Modelos.Shared.ESP.InformeAntvStruct>(cmd, new
                    {
                        FechaInforme = date.JustBeforeNextDay(),
                        BitEstadoContrato = parms.Activo,
                        BitEstadoSuspendido = parms.Suspendido,
                        BitEstadoTerminado = parms.Terminado
                    })).ToList();




                }
                catch (Exception ex)
                {
                    // The exception is stored rather than rethrown, so callers see an empty list
                    // and must check EstadoUltimaOperacion to tell a failure from an empty report.
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }
        #endregion
        #region Métodos privados
        /// <summary>
        /// Establece EstadoUltimaOperacion a partir de la excepción recibida
        /// </summary>
        /// <param name="ex"></param>
        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            // A new EstadoProceso replaces any earlier one and carries this exception as an
            // inconsistency with empty code and description fields.
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia(string.Empty, string.Empty, ex);
        }
        #endregion
        #region Propiedades
        /// <summary>
        /// This property is shared by every caller of the class and is assigned only when an
        /// operation fails. A later successful call leaves an earlier failure's state in place.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }
        #endregion
    }
}
