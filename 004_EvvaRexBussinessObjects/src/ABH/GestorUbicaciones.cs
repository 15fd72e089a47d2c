/*
 * Manages one dining or lodging location and the records attached to it. It covers opening the
 * location, keeping its diner rows, attaching documents, checking billing, cleaning it up, voiding
 * its invoices, moving it between state tags and taking or freeing its lock. The location entity
 * is loaded once by GetUbicacion and cached in _Ubicacion, and every operation works on that same
 * in-memory object. Changes are written either through the Entity Framework context or through
 * partial Dapper updates of named columns. Each operation returns an EstadoProceso that collects
 * inconsistencies and warnings rather than throwing. Open, AddDocument and AnularFactura call
 * CambiarEstadoAsync, so state-transition rules apply to all of them.
 */
using EvvaRex.BussinessObjects.BloqueoDeObjetos;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Locks;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;

namespace EvvaRex.BussinessObjects.ABH
{
    [IsSecured("GestorUbicaciones", SecurityModules.ABH, "Gestor Ubicaciones* Gestor de Ubicaciones en ABH ")]
    public class GestorUbicaciones : EvvaRexViewModelBase
    {
        /// <summary>
        /// Cached location entity, filled on first use by GetUbicacion and never reloaded
        /// afterwards. Every method therefore sees the in-memory changes made by earlier calls on
        /// the same instance, such as TagEstado updated by CambiarEstadoAsync.
        /// </summary>
        private Merlin_BR_Mesas _Ubicacion;

        /// <summary>
        /// Only stores its arguments and does not load the location. The first method that calls
        /// GetUbicacion triggers the load.
        /// </summary>
        public GestorUbicaciones(int idUbicacion, UserCredentials credentials, EvvaRexEntities context)
        {
            Context = context;
            IdUbicacion = idUbicacion;
            LocalUserCredentials = credentials;
        }
        /// <summary>
        /// True only while Open is running on this instance. AddDocument reads it to decide whether
        /// to save a newly added document row at once.
        /// </summary>
        public bool Opening { get; set; }

        public Merlin_BR_Mesas Ubicacion
        {
            get { return _Ubicacion; }
            set { _Ubicacion = value; }
        }

        public int IdUbicacion { get; set; }

        /// <summary>
        /// Entity Framework context shared by all operations. The overloads that take their own
        /// context use it only for diner and document rows; GetUbicacion and CambiarEstadoAsync
        /// always use this property.
        /// </summary>
        public EvvaRexEntities Context { get; set; }

        /// <summary>
        /// Identity used for lock checks, the workstation name on documents, the vendor lookup,
        /// and, through AppMode, the authorized profile passed to state transitions.
        /// </summary>
        private UserCredentials LocalUserCredentials { get; set; }

        public async Task<EstadoProceso> Open()
        {
            EstadoProceso estado = new EstadoProceso();
            Opening = true;
            await GetUbicacion();
            // Opening requires two things: the location's current tag must be the available state,
            // and IsLockedBy must succeed for these credentials. TagEstado.Value throws if the tag
            // is null, so a location with no tag cannot be opened here.
            if (Ubicacion.TagEstado.Value == (int)EvvaRexTags.ABH_UbicacionDisponible
                &&
               Ubicacion.IsLockedBy<Merlin_BR_Mesas>(LocalUserCredentials, estado))
            {
                // IsLockedBy can record problems in estado while still returning true. In that
                // case nothing is changed and the estado is returned as it stands.
                if (estado.TieneInconsistencias == false)
                {
                    // Cambia el estado a abierta
                    await CambiarEstadoAsync(EvvaRexTags.ABH_UbicacionAbierta);
                    // Marca la ubicación como abierta
                    Ubicacion.BitAbierta = true;
                    // The opening user and time come from the shared Credentials, not from
                    // LocalUserCredentials.
                    Ubicacion.StrUsuarioAbre = Credentials.usuario;
                    Ubicacion.DatFechaAbierta = Credentials.FechaServidor;
                    // Only these three properties are flagged as modified. SaveChangesAsync
                    // therefore writes just the opening fields and not the whole entity.
                    Context.Entry(Ubicacion).Property(p => p.BitAbierta).IsModified = true;
                    Context.Entry(Ubicacion).Property(p => p.StrUsuarioAbre).IsModified = true;
                    Context.Entry(Ubicacion).Property(p => p.DatFechaAbierta).IsModified = true;
                    await Context.SaveChangesAsync();
                }
            }
            else
            {
                // Reached when the location is not available or the lock check fails. The result
                // of CambiarEstadoAsync above is not merged into estado, so a rejected transition
                // does not show up here.
                estado.AddInconsistencia("", Errores.ABH_NoSePudoAbrir,
                                          TipoInconsistencia.Inconsistencia);
            }
            Opening = false;
            return estado;
        }

        public async Task<EstadoProceso> ActualizarComensales(int cantidadComensales)
        {
            return await ActualizarComensales(cantidadComensales, Context);
        }

        public async Task<EstadoProceso> ActualizarComensales(int cantidadComensales, EvvaRexEntities context)
        {
            var idUbicacion = IdUbicacion;
            await GetUbicacion();
            // The estado is seeded with the requested count. Any database failure surfaces as an
            // exception rather than as an inconsistency.
            EstadoProceso estado = new EstadoProceso(cantidadComensales);
            List<Merlin_BR_ComensalesMesa> comensales =
                    await ABHRepository.GetComensalesUbicacionAsync(Ubicacion.IntIdMesa, 0, context);
            // Diner zero always exists alongside the requested diners. For example, a request for
            // 3 diners targets 4 rows (ids 0 to 3).
            var comensalesACrear = cantidadComensales + 1; // Se debe crear incluso el comenssal cero.
            var comensalesCreados = comensales.Count;
            // The difference decides the branch. With 4 targeted and 6 stored it is -2, so two
            // rows are deleted. With 4 targeted and 2 stored it is 2, so two rows are created.
            // With no difference nothing is written.
            var comensalesXCrear = comensalesACrear - comensalesCreados;
            if (comensalesXCrear < 0)
            {
                // eliminar comensales
                foreach (Merlin_BR_ComensalesMesa comensal in
                comensales.OrderByDescending(o => o.IntIdComensal).Take(Math.Abs(comensalesXCrear)).ToList())
                {
                    // Extra rows are removed from the highest IntIdComensal downward, so diner
                    // zero and the lowest ids survive a reduction.
                    context.Entry(comensal).State = EntityState.Deleted;
                }
                await context.SaveChangesAsync();
            }
            if (comensalesXCrear > 0)
            {
                // New ids continue after the highest existing id, not after the count. For
                // example, stored ids 0 and 5 make the next new diner id 6. An empty list starts
                // at 0.
                int comensalActual = (comensales.Count == 0) ? (int)0 : comensales.Max(m => m.IntIdComensal) + 1;
                for (int i = 0; i < comensalesXCrear; i++)
                {
                    // Each new diner gets a placeholder name built from its id, such as
                    // "____2____". It starts with no tip or footer discount and inherits the
                    // location's third party for invoicing.
                    var nuevo =
                            new Merlin_BR_ComensalesMesa()
                            {
                                IntIdMesa = Ubicacion.IntIdMesa,
                                IntIdComensal = comensalActual,
                                StrNombreComensal = string.Format("____{0}____", comensalActual.ToString().Trim()),
                                NumValorPropina = null,
                                NumValorDescuentoPieFactura = null,
                                NumIdterceroFactura = Ubicacion.NumIdTercero
                            };

                    context.Entry(nuevo).State = EntityState.Added;
                    // The new row is appended to the local list only. The list is not returned, so
                    // callers see the result only through the database.
                    comensales.Add(nuevo);
                    comensalActual++;
                }
                await context.SaveChangesAsync();
            }
            return estado;
        }

        public async Task<EstadoProceso> AddDocument(string idDocumento, string guid)
        {
            return await AddDocument(idDocumento, guid, Context);
        }

        public async Task<EstadoProceso> AddDocument(string idDocumento, string guid, EvvaRexEntities context)
        {
            var idUbicacion = IdUbicacion;
            EstadoProceso estado = new EstadoProceso(idUbicacion);
            await GetUbicacion();
            // The Dapper context opened here is used for the partial updates of the document row
            // and the billing header further down. It is disposed when the method ends.
            using (DapperContext dpCx = DapperContextFromEfFactory.Invoke(context.Database.Connection.ConnectionString))
            {
                // CanBeModifiedAsync runs first, and it may itself write the guest-registration
                // id. The lock check runs only if that passes. When either fails, the method
                // returns estado with whatever those calls recorded.
                if (await CanBeModifiedAsync(estado)
                    &&
                    Ubicacion.IsLockedBy<Merlin_BR_Mesas>(LocalUserCredentials, estado))
                {
                    // A document id that is empty after trimming produces a warning, and nothing
                    // is attached. A null id throws at Trim.
                    if (!string.IsNullOrEmpty(idDocumento.Trim()))
                    {
                        // A location still in the available state is opened as part of attaching
                        // its first document. When no diners exist yet, diner zero is created
                        // first by calling ActualizarComensales with 0.
                        if (Ubicacion.TagEstado.Value == (int)EvvaRexTags.ABH_UbicacionDisponible)
                        {
                            // Si encuentra comensales, eso significa que ya se abrió la mesa desde el plugin.
                            var comensales = await ABHRepository.GetComensalesUbicacionAsync(idUbicacion, 0, context);
                            if (comensales.Count == 0)
                                await ActualizarComensales(0, Context);
                            // Open's inconsistencies are merged into this estado, but attaching
                            // the document continues whether or not the open succeeded.
                            estado.JoinSimple(await Open());
                        }
                        // Añade el Id de documento a la ubicación si no existe aún.
                        var doc = await ABHRepository.GetDocUbicacionAsync(idUbicacion, idDocumento);

                        // When no row is found, a new document row is tracked on the supplied
                        // context, stamped with this machine's name.
                        if (doc == null)
                        {
                            var newDoc = new Merlin_BR_Documentos_Mesa()
                            {
                                IntIdMesa = idUbicacion,
                                StrIdDocumento = idDocumento,
                                EstacionDeTrabajo = LocalUserCredentials.MachineName
                            };
                            context.Entry(newDoc).State = EntityState.Added;
                            // The new row is saved right away unless an Open on this instance is
                            // in progress. Otherwise it stays tracked until a later
                            // SaveChangesAsync on the same context.
                            if (!Opening)
                                await context.SaveChangesAsync();
                        }
                        else
                        {
                            // Existing rows get a workstation name only if they have none. That
                            // single column is written through Dapper.
                            if (doc.EstacionDeTrabajo == null)
                            {
                                doc.EstacionDeTrabajo = LocalUserCredentials.MachineName;
                                await dpCx.UpdateAsync(doc, doc.GetMemberNames(s => s.EstacionDeTrabajo));
                            }
                            // A stored row whose IntIdMesa differs from this location adds an
                            // inconsistency. Execution still continues to the billing header
                            // update below.
                            if (doc.IntIdMesa != idUbicacion)
                            {
                                estado.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_DocumentoAsignadoAOtraUbicacion,
                                                                 TipoInconsistencia.Inconsistencia);
                            }
                        }
                        // A detached header object carrying only the document id and the two
                        // fields to change. The Dapper update writes StrUsuarioAtiende and
                        // NumIdTerceroVendedor for that document id.
                        var tmpDoc = new Merlin_MovimientoDocumentosFacturacion_Enc();
                        tmpDoc.StrIdDocumento = idDocumento;
                        tmpDoc.StrUsuarioAtiende = Ubicacion.StrUsuarioAbre;
                        tmpDoc.NumIdTerceroVendedor = await TercerosRepository.GetPersonIdByLoginNameAsync(LocalUserCredentials.Usuario, Context);
                        // The lookup returns 0 when the login has no linked person. That 0 is
                        // turned into null so the header stores no vendor.
                        tmpDoc.NumIdTerceroVendedor = tmpDoc.NumIdTerceroVendedor == 0 ? null : tmpDoc.NumIdTerceroVendedor;
                        estado.AddInconsistencia(!tmpDoc.NumIdTerceroVendedor.HasValue ? null : "", 
                            string.Format(Errores.ABH_LoginSinTerceroAsociado, LocalUserCredentials.Usuario) ?? "",
                            TipoInconsistencia.Aviso);
                        await dpCx.UpdateAsync(tmpDoc, tmpDoc.GetMemberNames(g => new { g.StrUsuarioAtiende, g.NumIdTerceroVendedor }));
                    }
                    else
                        estado.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_DocumentoRequerido,
                                                    TipoInconsistencia.Aviso);
                }
            }
            return estado;
        }

        private async Task<Merlin_BR_Mesas> GetUbicacion()
        {
            // The location is fetched with the shared Context only when it is not cached yet.
            // Setting Ubicacion from outside skips the load entirely.
            if (Ubicacion == null)
            {
                if (IdUbicacion != 0)
                    Ubicacion = await ABHRepository.GetUbicacionInfoByIdAsync(IdUbicacion, true, Context);
                else
                    Ubicacion = await ABHRepository.GetUbicacionInfoByIdAsync(IdUbicacion, true, Context);
            }
            return Ubicacion;
        }

        public async Task<bool> CanBeModifiedAsync(EstadoProceso estado)
        {
            bool canBe = true;
            await GetUbicacion();
            // A location that is not billed can always be modified. Only billed locations are
            // checked further.
            if (Ubicacion.BitFacturada)
            {
                // Billed rooms (type "H") remain modifiable. Any other billed type is refused with
                // an inconsistency.
                if (Ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion == "H")
                {
                    // Es una habitacion, se debe crear el registro de huesped.
                    if (Ubicacion.IdRegistroHuesped == null
                            &&
                        Ubicacion.Merlin_BR_Documentos_Mesa.Count() > 0)
                    {
                        // A billed room with documents but no guest registration takes the latest
                        // registration for the location. It then persists just IdRegistroHuesped
                        // through Dapper. If the repository returns null, reading
                        // IdRegistroHuesped here throws.
                        Ubicacion.EvvaRex_Hotel_RegistroHuesped = await ABHRepository.GetUltimoRegistroByUbicacionAsync(Ubicacion.IntIdMesa, Context);
                        Ubicacion.IdRegistroHuesped = Ubicacion.EvvaRex_Hotel_RegistroHuesped.IdRegistroHuesped;
                        using (DapperContext dpCx = DapperContextFromEfFactory.Invoke(Context.Database.Connection.ConnectionString))
                        {
                            await dpCx.UpdateAsync(Ubicacion, Ubicacion.GetMemberNames(g => g.IdRegistroHuesped));
                        }
                    }
                    // canBe is already true at this point, so for rooms the outcome does not
                    // depend on this check.
                    if (Ubicacion.IdRegistroHuesped != null)
                        canBe = true;
                }
                else
                {
                    // A billed non-room location cannot take new documents.
                    canBe = false;
                    estado.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_UbicacionYaFacturada,
                    TipoInconsistencia.Inconsistencia);
                }
            }
            return canBe;
        }

        public async Task<EstadoProceso> CleanUp(bool desdeCheckOut)
        {
            return await CleanUp(desdeCheckOut, Context);
        }

        public async Task<EstadoProceso> CleanUp(bool desdeCheckOut, EvvaRexEntities context)
        {
            await GetUbicacion();
            // All validations below run one after another without stopping early. The
            // inconsistencies accumulate, and cleanup happens only if none were recorded.
            EstadoProceso estado = new EstadoProceso(Ubicacion);
            // Realiza las validaciones necesarias antes de permitir el clean up.
            if (Ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion == "H" && desdeCheckOut == false)
            {
                estado.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_LimpiezaHabitacionDebeSerDesdeCheckOut,
                                            TipoInconsistencia.Inconsistencia);
            }
            // Locations of type "A" skip the open-orders check. Every other type, rooms included,
            // must have no open orders.
            if (Ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion != "A")
            {
                if (await ABHRepository.UbicacionTienePedidosAbiertosAsync(Ubicacion.IntIdMesa))
                {
                    estado.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_UbicacionConPedidosAbiertos,
                                                TipoInconsistencia.Inconsistencia);
                }
            }
            var facsMesa = await ABHRepository.GetFacturasEnUbicacionResumenByIdAsync(Ubicacion.IntIdMesa);
            // An invoice with neither a cash document nor a receivables document counts as
            // unsettled.
            if (facsMesa.Where(x => x.StrIdDocumentoCaja == null && x.StrIdDocumentoCxC == null).Count() > 0)
            {
                // Valida huérfanos:
                var huerfanos = await ABHRepository.ListaHuerfanosUbicacion(Ubicacion.IntIdMesa, Context);
                // Unsettled invoices that the repository lists as orphans are voided one by one,
                // with a reason that includes the location id. This voiding happens even if
                // earlier checks already recorded inconsistencies.
                if (huerfanos.Count() > 0)
                {
                    #region Borra huerfanos
                    AnularDocument anular = new AnularDocument(Context);
                    foreach (string huerfano in huerfanos)
                    {
                        await anular.AnularDocumentoAsync(huerfano, string.Format("Documento huerfano Ubicacion {0}", Ubicacion.IntIdMesa), null);
                    }
                    #endregion
                }
                // The summary is read again after voiding. Only invoices that are still unsettled
                // block the cleanup.
                facsMesa = await ABHRepository.GetFacturasEnUbicacionResumenByIdAsync(Ubicacion.IntIdMesa);
                if (facsMesa.Where(x => x.StrIdDocumentoCaja == null &&
                    x.StrIdDocumentoCxC == null).Count() > 0)
                    estado.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_UbicacionConRecaudosPendientes,
                                                 TipoInconsistencia.Inconsistencia);
            }
            // The repository cleanup runs first, and the state change follows. A room goes to the
            // dirty state and any other type back to available. The result of the state change is
            // not merged into estado.
            if (!estado.TieneInconsistencias)
            {
                await ABHRepository.CleanUpUbicacionByIdAsync(Ubicacion.IntIdMesa, Context);
                if (Ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion == "H")
                    await CambiarEstadoAsync(EvvaRexTags.ABH_UbicacionSucia);
                else
                    await CambiarEstadoAsync(EvvaRexTags.ABH_UbicacionDisponible);
            }
            return estado;
        }

        /// <summary>
        /// The third argument is the same key that IsAllowed checks below, so the registered option
        /// and the check must keep matching strings.
        /// </summary>
        [SecurityOptions("GestorUbicaciones",
                             "Permite modificar pedidos confirmados en ABH",
                             "ModificarPedidosConfirmados",
                             true)]
        public EstadoProceso ModificarPedidosConfirmados()
        {
            // Performs no action. The returned estado is empty when the current user holds the
            // permission, and carries one inconsistency otherwise. The other Puede* methods follow
            // the same pattern with their own keys.
            EstadoProceso estado = new EstadoProceso(string.Empty);
            if (!IsAllowed("ModificarPedidosConfirmados"))
                estado.AddInconsistencia(Labels.ABH_Titulo,
                    string.Format(" {0}: ABH => ModificarPedidosConfirmados() {1}", Credentials.usuario,
                    Errores.SEGURIDAD_SinAccesoAMetodo), TipoInconsistencia.Inconsistencia);
            return estado;
        }

        /// <summary>
        /// The text before the asterisk and the text after it are the option's short label and its
        /// description, in the same style as the class-level IsSecured attribute.
        /// </summary>
        [SecurityOptions("GestorUbicaciones",
                           "Liberar Bloqueo*Puede Liberar bloqueos de ubicaciones bloqueadas por otros usuarios",
                           "PuedeForzarLiberarBloqueo",
                           true)]
        public EstadoProceso PuedeForzarLiberarBloqueo()
        {
            EstadoProceso estado = new EstadoProceso(string.Empty);
            if (!IsAllowed("PuedeForzarLiberarBloqueo"))
                estado.AddInconsistencia(Labels.ABH_Titulo,
                    string.Format(" {0}: ABH => PuedeForzarLiberarBloqueo() {1}", Credentials.usuario,
                    Errores.SEGURIDAD_SinAccesoAMetodo), TipoInconsistencia.Inconsistencia);
            return estado;
        }

        /// <summary>
        /// The key "PuedeDarObsequios" here must equal the string checked by IsAllowed in the
        /// method body.
        /// </summary>
        [SecurityOptions("GestorUbicaciones",
                           "Dar Obsequios*Puede dar obsequios",
                           "PuedeDarObsequios",
                           true)]
        public EstadoProceso PuedeDarObsequios()
        {
            EstadoProceso estado = new EstadoProceso(string.Empty);
            if (!IsAllowed("PuedeDarObsequios"))
                estado.AddInconsistencia(Labels.ABH_Titulo,
                    string.Format(" {0}: ABH => PuedeDarObsequios() {1}", Credentials.usuario,
                    Errores.SEGURIDAD_SinAccesoAMetodo), TipoInconsistencia.Inconsistencia);
            return estado;
        }

        /// <summary>
        /// The key "PuedeAsignarDescuentos" here must equal the string checked by IsAllowed in the
        /// method body.
        /// </summary>
        [SecurityOptions("GestorUbicaciones",
                            "Asignar descuentos*Puede asignar descuentos",
                            "PuedeAsignarDescuentos",
                            true)]
        public EstadoProceso PuedeAsignarDescuentos()
        {
            EstadoProceso estado = new EstadoProceso(string.Empty);
            if (!IsAllowed("PuedeAsignarDescuentos"))
                estado.AddInconsistencia(Labels.ABH_Titulo,
                    string.Format(" {0}: ABH => PuedeAsignarDescuentos() {1}", Credentials.usuario,
                    Errores.SEGURIDAD_SinAccesoAMetodo), TipoInconsistencia.Inconsistencia);
            return estado;
        }

        public async Task<EstadoProceso> AnularFactura(string motivoAnular)
        {
            // Works on the invoices view for this location, splitting it into invoices without a
            // cash document (facs) and invoices already paid (facsR).
            await GetUbicacion();
            EstadoProceso estado = new EstadoProceso();
            List<string> facs =
            await Context.Merlin_vw_Br_FacturasMesa.Where(x=>x.IntIdMesa==Ubicacion.IntIdMesa && x.StrIdDocumentoCaja == null ).Select(s => s.StrIdDocumentoFactura).ToListAsync();
            List<string> facsR =
            await Context.Merlin_vw_Br_FacturasMesa.Where(x => x.IntIdMesa == Ubicacion.IntIdMesa && x.StrIdDocumentoCaja != null).Select(s => s.StrIdDocumentoFactura).ToListAsync();
            // Voiding happens only when there is at least one unpaid invoice and none paid. For
            // example, two unpaid invoices and one paid invoice leave everything untouched and
            // return an empty estado.
            if (facs.Count() > 0 && facsR.Count() == 0)
            {
                #region Anula las facturas

                foreach (var idDoc in facs)
                {
                    AnularDocument anularDocument = new AnularDocument(Context);
                    estado.JoinSimple(
                        await anularDocument.AnularDocumentoAsync(idDoc, motivoAnular, null));
                }
                // The state accumulates across iterations, so the location's billed flag is
                // cleared once, only when every invoice was voided.
                if (!estado.TieneInconsistencias)
                {
                    using (DapperContext dpCx = DapperContextFromEfFactory.Invoke(Context.Database.Connection.ConnectionString))
                    {
                        // Quitar ubicacion
                        Ubicacion.BitFacturada = false;
                        Ubicacion.StrIdDocumentoFactura = null;
                        // TagEstado is written with its in-memory value together with the cleared
                        // billing fields. The transition to the open state then starts from that
                        // in-memory tag.
                        await dpCx.UpdateAsync(Ubicacion, Ubicacion.GetMemberNames(g => new { g.BitFacturada, g.StrIdDocumentoFactura, g.TagEstado }));
                        await CambiarEstadoAsync(EvvaRexTags.ABH_UbicacionAbierta);
                    }
                }
                #endregion
            }
            return estado;
        }

        /// <summary>
        /// Moves the location to a target state tag. Only tags in group 5 are accepted, and the
        /// change must be a valid transition for the user's profile. Any refusal is reported as a
        /// single inconsistency.
        /// </summary>
        public async Task<EstadoProceso> CambiarEstadoAsync(EvvaRexTags idtagTarget)
        {
            EstadoProceso estado = new EstadoProceso();
            if (idtagTarget.GetTagInfo().TagGroup == 5)
            {
                // The credentials' AppMode is read as a tag and passed as the authorized profile
                // to both the transition check and the update.
                EvvaRexTags idtagPerfilAutorizado
                    = (EvvaRexTags)(LocalUserCredentials.AppMode);
                await GetUbicacion();
                bool puedeCambiarEstado = false;
                // A location with no tag is first treated as available, and the change is then
                // allowed without any transition check.
                if (!Ubicacion.TagEstado.HasValue)
                {
                    Ubicacion.TagEstado = (int)EvvaRexTags.ABH_UbicacionDisponible;
                    puedeCambiarEstado = true;
                }
                else
                {
                    puedeCambiarEstado = await Funcs.IsValidTagTransition(
                                            (EvvaRexTags)Ubicacion.TagEstado.Value, idtagTarget,
                                            idtagPerfilAutorizado, DapperContextFromEfFactory.Invoke(Context.Database.Connection.ConnectionString));
                    if (puedeCambiarEstado == false)
                    {
                        // A transition the rules refuse is still allowed when the target is
                        // available and the location has no document rows. For example, cleaning
                        // up a location whose documents were all removed.
                        if (idtagTarget == EvvaRexTags.ABH_UbicacionDisponible)
                        {
                            int documentosUbicacion = await Context.Merlin_BR_Documentos_Mesa.Where(x => x.IntIdMesa == Ubicacion.IntIdMesa).CountAsync();
                            if (documentosUbicacion == 0)
                                puedeCambiarEstado = true;
                        }
                    }
                }
                if (puedeCambiarEstado)
                {
                    bool ok = await UbicacionFuncs.UpdateEstadoAsync(Ubicacion.IntIdMesa,
                                                        LocalUserCredentials.Usuario,
                                                        idtagTarget,
                                                        idtagPerfilAutorizado, DapperContextFromEfFactory.Invoke(Context.Database.Connection.ConnectionString));
                    if (!ok) estado.AddInconsistencia("", Errores.ABH_NuevoEstadoNoEsUnEstadoValido, TipoInconsistencia.Inconsistencia);
                    // The cached tag follows the database only when the update reports success.
                    // Otherwise it keeps the old value.
                    Ubicacion.TagEstado = (ok) ? (int)idtagTarget : Ubicacion.TagEstado;
                    // Returning to available also unlinks the guest registration. Only that column
                    // is persisted through Dapper.
                    if (ok && idtagTarget == EvvaRexTags.ABH_UbicacionDisponible)
                    {
                        Ubicacion.IdRegistroHuesped = null;
                        using (DapperContext dpCx = DapperContextFromEfFactory.Invoke(Context.Database.Connection.ConnectionString))
                        {
                            await dpCx.UpdateAsync(Ubicacion, Ubicacion.GetMemberNames(g => g.IdRegistroHuesped));
                        }
                    }
                }
                else estado.AddInconsistencia("", Errores.ABH_NuevoEstadoNoEsUnEstadoValido, TipoInconsistencia.Inconsistencia);
            }
            else
                estado.AddInconsistencia("", Errores.ABH_NuevoEstadoNoEsUnEstadoValido,
                                              TipoInconsistencia.Inconsistencia);
            return estado;
        }
    
        /// <summary>
        /// Gestor of the SOA services (051), for the user of the current login; each call opens its own connection.
        /// </summary>
        public GestorUbicaciones(int idUbicacion)
            : this(idUbicacion, new UserCredentials { Usuario = Credentials.usuario, MachineName = Environment.MachineName }, null)
        {
        }

        /// <summary>
        /// With no EF context, which is the case for the constructor that takes only an id, the
        /// lock operations use CloneOrDefault(null). Otherwise the Dapper context is built from the
        /// EF context's connection.
        /// </summary>
        DapperContext LockContext() => Context == null ? CloneOrDefault(null) : ConnectionHelper.DapperContextFromEfFactory(Context);

        /// <summary>
        /// Takes the lock of the location for one client session (guid, kept in the lock id): the lock manager refuses it
        /// while another user holds it and it has not expired; the session's guid is then written with it.
        /// </summary>
        public async Task<EstadoProceso> GetLock(int idUbicacion, string guid)
        {
            var estado = new EstadoProceso(idUbicacion);
            // The location is read fresh through this Dapper context, not taken from the cached
            // Ubicacion. Lock state therefore reflects the database at call time.
            using var dpCx = LockContext();
            var ubicacion = await UbicacionFuncs.GetUbicacionByIdAsync(idUbicacion, false, dpCx);
            // An unknown id is reported as a failure to open. The lock is not attempted.
            if (ubicacion == null)
                estado.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_NoSePudoAbrir, TipoInconsistencia.Inconsistencia);
            else if (await ubicacion.GetLockAsync(estado, dpCx))
            {
                // The session guid is written only after GetLockAsync succeeds. A refused lock
                // leaves LockId untouched and relies on what GetLockAsync recorded in estado.
                ubicacion.LockId = guid;
                // The table, LockId column and key column names come from the entity's own
                // mapping. The guid and key value are sent as query parameters, and only LockId is
                // updated.
                await dpCx.ExecuteAsync($"update {ubicacion.ClassName} set {ubicacion.Map[nameof(ICanBeLocked.LockId)]} = @guid where {ubicacion.KeyName} = @KeyValue",
                    new { guid, ubicacion.KeyValue });
            }
            return estado;
        }

        /// <summary>
        /// Frees the lock of the location taken by the session guid (or by none); forzar frees another session's lock too.
        /// </summary>
        public async Task<EstadoProceso> ReleaseLock(int idUbicacion, string guid, bool forzar = false)
        {
            var estado = new EstadoProceso(idUbicacion);
            using var dpCx = LockContext();
            var ubicacion = await UbicacionFuncs.GetUbicacionByIdAsync(idUbicacion, false, dpCx);
            // A missing or unlocked location returns an empty estado. Releasing is therefore
            // harmless to repeat.
            if (ubicacion == null || !ubicacion.Locked)
                return estado;
            // The lock is freed when forced, when no session id was stored, or when the caller's
            // guid matches. Otherwise a critical error names the holder and the workstation in
            // upper case; a null holder or workstation shows as empty through the null-conditional
            // calls.
            if (forzar || string.IsNullOrEmpty(ubicacion.LockId) || ubicacion.LockId == guid)
                await ubicacion.ReleaseLock<Merlin_BR_Mesas>(estado, dpCx);
            else
                estado.AddInconsistencia("", string.Format(Errores.ABH_UbicacionBloqueadaPorOtroUsuario, ubicacion.LockedFor?.Trim().ToUpper(),
                    ubicacion.LockedFrom?.Trim().ToUpper()), TipoInconsistencia.ErrorCritico);
            return estado;
        }
    }
}
