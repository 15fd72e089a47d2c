/*
 * Builds contract state history from service events. ConsolidarEventos loads events that have an
 * effective date and no history row yet. It turns each qualifying connection, reconnection,
 * disconnection or termination into an EvvaRex_HistorialEstadosContratos row with state flags, and
 * inserts them all with one save. For each row it calls UpdateFechasContrato, which keeps the
 * first installation and termination date per contract in the instance's ResumenFechas list and
 * copies them onto the row. Events arrive sorted by contract and then by date, so "first seen"
 * means earliest.
 */
using EvvaRex.Common;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.ServicisoPublicosBO.Helpers
{
    public class InformeANTV : BaseModelPrimario
    {
        public InformeANTV(ProgresoTarea progreso)
        {
            Progreso = progreso;
            ResumenFechas = new List<FechasPorContrato>();
        }
        public ProgresoTarea Progreso { get => _Progreso; set => SetProperty(ref _Progreso, value); }
        private ProgresoTarea _Progreso;
        /// <summary>
        /// This list lives as long as the instance, so calling ConsolidarEventos twice on the same
        /// object carries the dates from the first run into the second.
        /// </summary>
        private List<FechasPorContrato> ResumenFechas
        {
            get;set;
        }
        /// <summary>
        /// Holds the running dates for one contract; Nuevo is true only until the entry has been
        /// added to ResumenFechas.
        /// </summary>
        private class FechasPorContrato
        {
            public decimal NumIdContrato { get; set; }
            public DateTime? FechaInstalacion { get; set; }
            public DateTime? FechaTerminado { get; set; }
            public bool Nuevo { get; set; }
        }
        public async Task ConsolidarEventos(bool Reprocesar)
        {
            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                // The script runs before the query, so the exclusion filter below sees the history
                // as it stands after the script.
                if (Reprocesar) await db.Database.ExecuteSqlCommandAsync(Scripts.SSPP_EliminarhistoricoEventos);

                // Events already referenced by a history row are skipped, so a run without
                // Reprocesar only adds new events. The ordering by contract and then date is what
                // makes the dates kept in ResumenFechas the earliest ones.
                List<Merlin_ServiciosEfectuados> Eventos = await db.Merlin_ServiciosEfectuados
                .Where(s => !db.EvvaRex_HistorialEstadosContratos.Select(h => h.IdEvento).Contains(s.NumIdServicio))
                .Where(s => s.DatFechaEfectuado != null)
                .OrderBy(x => x.NumIdContrato)
                .ThenBy(x => x.DatFechaEfectuado)
                .AsNoTracking()
                .Include(x => x.Merlin_ServiciosEfectuados_Tipos)
                .Include(x => x.Merlin_Contratos).ToListAsync();

                // The loop runs on a separate task that is awaited before the save, and it uses
                // the same context.
                await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // The total is every loaded event, including skipped ones, because
                    // ActualizarProgreso below runs once per event either way.
                    Progreso.IniciarProgreso(Convert.ToDecimal(Eventos.Count()), 0, "");
                    Progreso.ActualizarProgreso(1);

                    List<EvvaRex_HistorialEstadosContratos> lstNueva = new List<EvvaRex_HistorialEstadosContratos>();
                    foreach (Merlin_ServiciosEfectuados evento in Eventos)
                    {
                        if ((evento.Merlin_ServiciosEfectuados_Tipos.BitConexion ||
                            evento.Merlin_ServiciosEfectuados_Tipos.BitDesconexion ||
                            evento.Merlin_ServiciosEfectuados_Tipos.BitReconexion ||
                            evento.Merlin_ServiciosEfectuados_Tipos.BitEsTerminado) &&
                            !evento.BitAnulado &&
                            evento.Merlin_Contratos.DatFechaInstalacion != null)
                        {
                            EvvaRex_HistorialEstadosContratos nuevo = new EvvaRex_HistorialEstadosContratos()
                            {
                                NumIdTercero = evento.NumIdContrato,
                                IdEvento = evento.NumIdServicio,
                                Fecha = evento.DatFechaEfectuado.Value
                            };

                            // The blocks run in order and each overwrites the flags. If a type has
                            // several bits set, the last matching block wins: a type with both
                            // connection and termination ends as terminated.
                            if (evento.Merlin_ServiciosEfectuados_Tipos.BitConexion || evento.Merlin_ServiciosEfectuados_Tipos.BitReconexion)
                            {
                                nuevo.BitEstadoContrato = true;
                                nuevo.BitEstadoInstalado = true;
                                nuevo.BitEstadoTerminado = false;
                                nuevo.BitEstadoSuspendido = false;

                                // UpdateFechasContrato overwrites this value, so a reconnection
                                // row still ends up with the contract's first connection date.
                                nuevo.FechaInstalacion =
                                    evento.Merlin_ServiciosEfectuados_Tipos.BitConexion ? evento.DatFechaEfectuado : null;

                            }
                            // A disconnection on request marks the contract inactive and the
                            // suspension voluntary, while keeping it installed.
                            if (evento.Merlin_ServiciosEfectuados_Tipos.BitDesconexion && evento.BitBajoSolicitud)
                            {
                                nuevo.BitEstadoContrato = false;
                                nuevo.BitEstadoInstalado = true;
                                nuevo.BitEstadoTerminado = false;
                                nuevo.BitEstadoSuspendido = false;
                                nuevo.FechaSuspension = evento.DatFechaEfectuado;
                                nuevo.BitSuspensionVoluntaria = true;
                            }
                            // A disconnection not on request keeps the contract active but flagged
                            // as suspended.
                            if (evento.Merlin_ServiciosEfectuados_Tipos.BitDesconexion && !evento.BitBajoSolicitud)
                            {
                                nuevo.BitEstadoContrato = true;
                                nuevo.BitEstadoInstalado = true;
                                nuevo.BitEstadoTerminado = false;
                                nuevo.BitEstadoSuspendido = true;
                                nuevo.FechaSuspension = evento.DatFechaEfectuado;
                            }
                            if (evento.Merlin_ServiciosEfectuados_Tipos.BitEsTerminado)
                            {
                                nuevo.BitEstadoContrato = false;
                                nuevo.BitEstadoInstalado = false;
                                nuevo.BitEstadoTerminado = true;
                                nuevo.BitEstadoSuspendido = true;
                                nuevo.FechaTerminado = evento.DatFechaEfectuado;
                            }

                            UpdateFechasContrato(nuevo, evento);

                            lstNueva.Add(nuevo);
                            // Marking the entity as Added queues it for insertion by the single
                            // SaveChangesAsync call below.
                            db.Entry(nuevo).State = EntityState.Added;
                        }
                        Progreso.ActualizarProgreso();
                    }
                });
                await db.SaveChangesAsync();
            }
        }
        private void UpdateFechasContrato(EvvaRex_HistorialEstadosContratos hist, Merlin_ServiciosEfectuados evento)
        {
            FechasPorContrato fch = ResumenFechas.Where(x => x.NumIdContrato == evento.NumIdContrato).FirstOrDefault();

            //Fecha instalación
            if (fch == null)
            {
                fch = new FechasPorContrato();
                fch.NumIdContrato = evento.NumIdContrato;
                fch.Nuevo = true;
            }
            // The ?? operator keeps the first connection date seen. With events sorted by date,
            // that is the earliest one.
            if (evento.Merlin_ServiciosEfectuados_Tipos.BitConexion)
                fch.FechaInstalacion = fch.FechaInstalacion ?? evento.DatFechaEfectuado;

            //Fecha Terminado
            if (evento.Merlin_ServiciosEfectuados_Tipos.BitEsTerminado)
                fch.FechaTerminado = fch.FechaTerminado ?? evento.DatFechaEfectuado;

            // For a contract with a connection, a reconnection and then a termination, all three
            // rows get the connection date. Only the termination row and any later rows get a
            // termination date.
            hist.FechaInstalacion = fch.FechaInstalacion;
            hist.FechaTerminado = fch.FechaTerminado;

            // The flag makes sure each contract is added once. Later events find the same object
            // and update it in place.
            if (fch.Nuevo) ResumenFechas.Add(fch);
            fch.Nuevo = false;
        }
    }
}
