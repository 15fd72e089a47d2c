/*
 * Replaces one billing item (rubro) of a contract with another concept that is configured for the
 * contract's associate type, and records the change as a service event that is both programmed and
 * effected. CambiarItemCBC looks up the contract's current row and the target configuration,
 * builds the new row, and queues a delete and an add on its context. It then calls
 * ProgramarEventoAsync, which inserts the event inside its own using block around Credentials.Db
 * and saves it before CambiarItemCBC saves anything. The queued item changes are saved only when
 * no inconsistency was recorded, including any merged in from the event step.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.ReportsBO.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.ServiciosPublicosBO.Helpers
{
    public static class EventosESP_Helper
    {
        /// <summary>
        /// rubroModificar is matched against NumRubro in the contract's current items, and
        /// nuevoItem against NumIdConcepto in the configuration. Each rejection is added to the
        /// returned state and does not throw.
        /// </summary>
        public static async Task<EstadoProceso> CambiarItemCBC(Merlin_Contratos tercero, decimal rubroModificar, decimal nuevoItem)
        {
            EstadoProceso estado = new EstadoProceso(tercero);

            using (EvvaRexEntities context = Credentials.Db)
            {
                //Buscar el rubro a modificar
                var cbc = await ESPRepository.GetCbcByTerceroAsync(tercero.NumIdContrato, context);
                // This is null when the contract has no row for that rubro. In that case a fresh
                // row is created instead of a replacement.
                var rubro = cbc.Where(x => x.NumRubro == rubroModificar).FirstOrDefault();
                var rubrosDisponibles = await ESPRepository.GetConfiguracionCBCAsync(tercero.IntTipoAsociado, context);
                // This is null when the concept is not configured for the contract's associate
                // type, which leads to the inconsistency further down.
                var rubroDestino = rubrosDisponibles.Where(x => x.NumIdConcepto == nuevoItem).FirstOrDefault();

                if (rubroDestino!=null)
                {
                    // The change is refused if the contract already holds any row in the
                    // destination rubro. For example, with rubroModificar 5 and a target concept
                    // whose rubro is also 5, the row being replaced matches, the count is 1, and
                    // nothing changes.
                    if (cbc.Where(x => x.NumRubro == rubroDestino?.NumRubro).Count() == 0)
                    {
                        string nombreNuevo = rubroDestino.Merlin_ConceptosFacturacion.StrDescripcionConcepto.Trim();
                        Merlin_CBC_Contrato nuevo = new Merlin_CBC_Contrato();
                        string observacion = string.Empty;
                        if (rubro == null)
                        {
                            // A new row starts with quantity 1, zero installments, charge flags
                            // cleared, and the current price of the concept from the contract's
                            // price list. The current user is recorded as creator.
                            nuevo = new Merlin_CBC_Contrato()
                            {
                                NumIdContrato = tercero.NumIdContrato,
                                NumRubro = rubroDestino.NumRubro,
                                NumIdConcepto = rubroDestino.NumIdConcepto,
                                NumValorUnitario = Precios.PrecioActual(rubroDestino.NumIdConcepto, tercero.IntIdListaPrecios).NumValorFacturacion,
                                NumCantidad = 1,
                                NumCuotas = 0,
                                NumCuotas_aplicadas = 0,
                                BitCobroNoCiclicoAplicado = false,
                                BitCobroCiclicloInhabilitado = false,
                                BitFechaInhabilitado = null,
                                StrUsuarioInhabilita = null,
                                StrUsuarioCrea = Credentials.usuario,
                                DatFechaCrea = FechasHelper.SrvDate(),
                                StrUsuarioModifica = null,
                                DatFechaModifica = null,
                                IntTipoAsociado = tercero.IntTipoAsociado,
                                BitForzarCobro = false,
                                NumIdCicloReactivar = null
                            };
                            // With no previous item, the note only names the new concept after the
                            // arrow.
                            observacion = Credentials.usuario + ": " + Labels.SERVICIOSPUBLICOS_CambioCBC + ". => " + nombreNuevo;
                        }
                        else
                        {
                            string nombreActual = rubro.Merlin_ConceptosFacturacion.StrDescripcionConcepto.Trim();
                            // The replacement copies quantity, installments, flags and creation
                            // audit from the old row. Only rubro, concept and unit price change,
                            // and the modification audit is stamped with the current user and
                            // server date.
                            nuevo = new Merlin_CBC_Contrato()
                            {
                                NumIdContrato = rubro.NumIdContrato,
                                NumRubro = rubroDestino.NumRubro,
                                NumIdConcepto = rubroDestino.NumIdConcepto,
                                NumValorUnitario = Precios.PrecioActual(rubroDestino.NumIdConcepto, tercero.IntIdListaPrecios).NumValorFacturacion,
                                NumCantidad = rubro.NumCantidad,
                                NumCuotas = rubro.NumCuotas,
                                NumCuotas_aplicadas = rubro.NumCuotas_aplicadas,
                                BitCobroNoCiclicoAplicado = rubro.BitCobroNoCiclicoAplicado,
                                BitCobroCiclicloInhabilitado = rubro.BitCobroCiclicloInhabilitado,
                                BitFechaInhabilitado = rubro.BitFechaInhabilitado,
                                StrUsuarioInhabilita = rubro.StrUsuarioInhabilita,
                                StrUsuarioCrea = rubro.StrUsuarioCrea,
                                DatFechaCrea = rubro.DatFechaCrea,
                                StrUsuarioModifica = Credentials.usuario,
                                DatFechaModifica = FechasHelper.SrvDate(),
                                IntTipoAsociado = rubro.IntTipoAsociado,
                                BitForzarCobro = rubro.BitForzarCobro,
                                NumIdCicloReactivar = rubro.NumIdCicloReactivar
                            };
                            observacion = Credentials.usuario + ": " + Labels.SERVICIOSPUBLICOS_CambioCBC + ". " + nombreActual + " => " + nombreNuevo;
                            // The old row is marked for deletion and a new entity is added below,
                            // instead of the existing row being edited.
                            context.Entry(rubro).State = System.Data.Entity.EntityState.Deleted;
                        }
                        context.Entry(nuevo).State = System.Data.Entity.EntityState.Added;

                        // A null parameter here means no event type is configured. This is
                        // recorded as an inconsistency, which also blocks saving the item change.
                        var idEvento = ParametrosEmpresa.ParametroEmpresa("IdTipoEventoInactivarItemCBC");
                        if (idEvento is null)
                        {
                            estado.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_TipoEventoModificarCBCSinConfigurar);
                        }
                        else
                        {
                            // The same parameter is read again as an integer. .Value assumes that
                            // conversion produced a value.
                            var tipoEvt = await ESPRepository.GetTipoEventPorIdAsync(ParametrosEmpresa.ParametroEmpresaToInt("IdTipoEventoInactivarItemCBC").Value);
                            // The event is created already effected, using the change note as the
                            // programming reason. Join merges its inconsistencies, so a failed
                            // event save prevents the item save below.
                            estado.Join(await EventosESP_Helper.ProgramarEventoAsync(tercero.NumIdContrato, tipoEvt, observacion, false, true, Credentials.usuario + ": " + Labels.SERVICIOSPUBLICOS_EventoAutomatico));
                        }
                    }
                    else
                        estado.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_ItemYaPertenceACbc);
                }
                else
                {
                    estado.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_RubroNoPerteneceATipoContrato);
                }

                // When there are inconsistencies, the queued delete and add are never saved and
                // are discarded with the context.
                if (!estado.TieneInconsistencias)
                    await context.SaveChangesAsync();
            }
            return estado;
        }

        /// <summary>
        /// Inserts a service event for the contract under a newly obtained document number. If
        /// efectuar is true, the event is marked as effected at the same moment it was programmed.
        /// The event is returned through ObjetoAnalizado.
        /// </summary>
        public static async Task<EstadoProceso> ProgramarEventoAsync(decimal idTercero, Merlin_ServiciosEfectuados_Tipos tipoEvento, string razonPrograma, bool voluntario, bool efectuar = false, string razonEfectuar="", decimal? numIdSerial = null)
        {
            EstadoProceso estadoProceso = new EstadoProceso(idTercero);
            using (EvvaRexEntities context = Credentials.Db)
            {
                // tipoEvento.IntIdDocumento must have a value. The numbering comes from the
                // document type, with a zero second argument.
                Documento documento = await DocumentsRepository.GetNewDocIdAsync(tipoEvento.IntIdDocumento.Value, decimal.Zero);
                var evento = new Merlin_ServiciosEfectuados()
                {
                    BitAnulado = false,
                    BitBajoSolicitud = voluntario,
                    NumIdContrato = idTercero,
                    IntIdServicio = tipoEvento.IntIdServicio,
                    DatFechaProgramado = FechasHelper.SrvDate(),
                    ObservacionesProgramado = razonPrograma,
                    BitEstadoServicio = false,
                    StrIdDocumentoServicio = documento.StrIdDocumento,
                    BitestadoFacturado = false,
                    DatFechaFacturado = null,
                    StrUsuarioCrea = Credentials.usuario,
                    DatFechaCrea = FechasHelper.SrvDate(),
                    IntIdDocumento = documento.IntIdDocumento,
                    NumDocumentonumero = documento.NumDocumento,
                    NumIdSerial = numIdSerial
                };

                estadoProceso.ObjetoAnalizado = evento;

                // The first save is outside the try, so a failure here propagates to the caller
                // instead of becoming an inconsistency.
                context.Entry(evento).State = System.Data.Entity.EntityState.Added;
                await context.SaveChangesAsync();

                if (efectuar)
                {
                    // The effected date, modifier and effecting user are copied from the
                    // programmed date and creator, so the event reads as done instantly by the
                    // same user.
                    evento.BitEstadoServicio = true;
                    evento.DatFechaEfectuado = evento.DatFechaProgramado;
                    evento.StrObservacionesEfectuado = razonEfectuar;
                    evento.StrUsuarioModifica = evento.StrUsuarioCrea;
                    evento.DatFechaModifica = evento.DatFechaCrea;
                    evento.StrUsuarioEfectua = evento.StrUsuarioCrea;
                }

                try
                {
                    // This second save runs whether or not efectuar was set.
                    context.Entry(evento).State = System.Data.Entity.EntityState.Modified;
                    await context.SaveChangesAsync();
                }
                catch (Exception ex)
                {
                    // Only a failure of the second save is reported here. The row inserted by the
                    // first save remains.
                    estadoProceso.AddInconsistencia(Labels.GENERAL_Importar, "", ex);
                }
                return estadoProceso;
            }
        }
    }
}
