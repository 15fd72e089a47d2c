/*
 * Reads and changes the lock columns (Locked, LockBy, LockExpiration, LockId) of one billing
 * document header row. The constructor snapshots the row's current lock state and creates a fresh
 * LockId for this instance. A caller then picks LockOperation and sets LockOperationAllowed.
 * ReleaseLock does both for a release. That property change drives LockState_PropertyChanged. When
 * allowed, it writes the row for Lock, Release or Renew. When refused, it records a warning in
 * Estado. ProcesandoBloqueo keeps the handler from running twice at once.
 */
namespace EvvaRex.Helpers
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Modelos.Transaccional;
    using Modelos.Shared.Base;
    using EvvaRex.Recursos.Lenguaje;
    using System.Data.Entity.Core.Objects;

    /// <summary>
    /// Es para controlar el bloqueo sobre un registro en la base de datos
    /// Incluye el tiempo maximo que permanece bloqueado
    /// </summary>
    public class LockState : BaseModelPrimario
    {
        /// <summary>
        /// Estado del proceso
        /// </summary>
        public EstadoProceso Estado { get; set; }

        /// <summary>
        /// Para constructores de la clase
        /// </summary>
        public LockState(string doc, LockOperations operation, decimal? seconds)
        {
            if (!seconds.HasValue)
            {
                // The company parameter is unboxed straight to decimal, so it must be stored as a
                // boxed decimal or the cast throws.
                DefaultMaxLockTime = (decimal)ParametrosEmpresa.ParametroEmpresa("NumTiempoMaximoBloqueoDocumento");
                seconds = DefaultMaxLockTime;
            }

            using (var db = Credentials.Db)
            {
                // Only the lock columns are projected, so this read does not load the whole
                // document row.
                var Doc = db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == doc)
                    .Select(x => new
                    {
                        x.StrIdDocumento,
                        x.LockBy,
                        x.Locked,
                        x.LockExpiration,
                        x.LockId
                    }).FirstOrDefault();

                Locked = Doc.Locked;
                LockBy = Doc.LockBy;
                LockExpiration = Doc.LockExpiration;
                IdDocumento = Doc.StrIdDocumento;
                // Each instance gets its own GUID; a Lock writes it to the row, which lets
                // ReleaseLock later recognise the lock as belonging to this instance, while
                // LockIdDb keeps the value that was stored.
                LockId = Guid.NewGuid().ToString();
                LockIdDb = Doc.LockId;
                // MaxLockTime always ends up with a value, either the argument or the company
                // default, which the Lock and Renew branches rely on via .Value.
                MaxLockTime = seconds;
                LockOperation = operation;
                LockOperationAllowed = false;
            }

            // The handler is attached only after all fields are set, so the constructor's own
            // assignment of LockOperationAllowed cannot trigger a database write.
            PropertyChanged += LockState_PropertyChanged;
        }


        /// <summary>
        /// Puede ser true o false en el bloqueo y liberacion de bloqueos
        /// </summary>
        public bool ProcesandoBloqueo { get; set; }
        /// <summary>
        /// Runs as async void: the flag below stays set across the awaited database calls, so a
        /// further change while a save is in flight is ignored rather than queued.
        /// </summary>
        private async void LockState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!ProcesandoBloqueo)
            {
                ProcesandoBloqueo = true;
                // Reacts only to the name passed explicitly by the LockOperationAllowed setter.
                if (e.PropertyName == "LockOperationAllowed")
                {
                    if (LockOperationAllowed)
                    {
                        using (var db = Credentials.Db)
                        {
                            var Doc = await db.Merlin_MovimientoDocumentosFacturacion_Enc
                                .Where(x => x.StrIdDocumento == IdDocumento)
                                .FirstOrDefaultAsync();
                            if (Doc != null)
                            {
                                switch (LockOperation)
                                {
                                    case LockOperations.Lock:
                                        Doc.LockBy = Credentials.usuario;
                                        Doc.Locked = true;
                                        // Expiration is server time plus MaxLockTime seconds; with
                                        // 300 the lock lasts five minutes from the server's clock,
                                        // not the client's.
                                        Doc.LockExpiration = FechasHelper.SrvDate().AddSeconds((double)MaxLockTime.Value);
                                        Doc.LockId = LockId;
                                        LockBy = Credentials.usuario;
                                        Locked = true;
                                        // The local state is updated to mirror the row, so LockBy
                                        // and LockId match it for a later ReleaseLock by this same
                                        // instance.
                                        LockExpiration = Doc.LockExpiration;
                                        LockIdDb = LockId;
                                        break;
                                    // Release clears only the row; this object's Locked, LockBy
                                    // and LockExpiration keep their previous values.
                                    case LockOperations.Release:
                                        Doc.LockBy = null;
                                        Doc.Locked = false;
                                        Doc.LockExpiration = null;
                                        Doc.LockId = null;

                                        break;
                                    case LockOperations.Renew:
                                        // Renew extends the expiration only; owner and LockId in
                                        // the row are left as they are.
                                        Doc.LockExpiration = FechasHelper.SrvDate().AddSeconds((double)MaxLockTime.Value);
                                        break;
                                    default:
                                        break;
                                }
                                // Flagging all four columns as modified makes sure each is
                                // included in the update, whichever operation ran.
                                db.Entry(Doc).Property(p => p.Locked).IsModified = true;
                                db.Entry(Doc).Property(p => p.LockBy).IsModified = true;
                                db.Entry(Doc).Property(p => p.LockExpiration).IsModified = true;
                                db.Entry(Doc).Property(p => p.LockId).IsModified = true;

                                await db.SaveChangesAsync();
                                // The locked notification is sent only after a Lock has been
                                // saved, and is marked not to go to other sessions.
                                if (LockOperation == LockOperations.Lock)
                                {
                                    Modelos.Transaccional.Messaging.Messenger.Default.Send(new GenericMessage(MsgEventTypes.DocumentoBloqueado, LockId, IdDocumento, null),
                                        MsgEventTypes.DocumentoBloqueado, DifundirAOtrasSessiones.No);
                                }

                            }
                        }
                    }
                    else
                    {
                        // The Minutes member of this result is what the warning message shows.
                        var RemainTime = FechasHelper.TimeBetweenDates(LockExpiration.Value, FechasHelper.SrvDate());
                        // Earlier lock warnings are cleared first, so Estado holds at most the one
                        // added below.
                        Estado.Clean(GrupoInconsistencias.BloqueoDocumentos);
                        switch (LockOperation)
                        {
                            case LockOperations.Lock:
                                // Lock and Renew refusals share the same message text.
                                Estado.AddInconsistencia(Labels.DOCUMENTO_Documento,
                                    string.Format(Errores.GENERAL_DocumentoNoSePuedeBloquear, IdDocumento, LockBy.Trim(), RemainTime.Minutes), 
                                    TipoInconsistencia.Advertencia, GrupoInconsistencias.BloqueoDocumentos);
                                break;
                            case LockOperations.Renew:
                                Estado.AddInconsistencia(Labels.DOCUMENTO_Documento,
                                    string.Format(Errores.GENERAL_DocumentoNoSePuedeBloquear, IdDocumento, LockBy.Trim(), RemainTime.Minutes), 
                                    TipoInconsistencia.Advertencia, GrupoInconsistencias.BloqueoDocumentos);
                                break;
                            case LockOperations.Release:
                                Estado.AddInconsistencia(Labels.DOCUMENTO_Documento,
                                    string.Format(Errores.GENERAL_DocumentoNoSePuedeLiberarElBloqueo, IdDocumento, LockBy.Trim(), RemainTime.Minutes), 
                                    TipoInconsistencia.Advertencia, GrupoInconsistencias.BloqueoDocumentos);
                                break;
                            default:
                                break;
                        }
                    }
                }
                ProcesandoBloqueo = false;
            }
        }
        /// <summary>
        /// Tiempo maximo en segundos del bloqueo, por defecto se cojera de la info de EvvaRexEntities
        /// </summary>
        public decimal DefaultMaxLockTime { get; set; }

        /// <summary>
        /// El documento esta bloqueado o no
        /// </summary>
        public bool Locked { get; set; }
        /// <summary>
        /// El id del documento
        /// </summary>
        public string IdDocumento { get; set; }
        /// <summary>
        /// Usuario que lo tiene bloqueado
        /// </summary>
        public string LockBy { get; set; }
        /// <summary>
        /// Vencimiento del bloqueo
        /// </summary>
        public DateTime? LockExpiration { get; set; }
        /// <summary>
        /// Tiempo maximo de bloqueo en segundos
        /// </summary>
        public decimal? MaxLockTime { get; set; }

        /// <summary>
        /// La operacion que realizar sobre el bloqueo del documento
        /// </summary>
        public LockOperations LockOperation { get; set; }


        /// <summary>
        /// El id del bloqueo de la operacion actual
        /// </summary>
        public string LockId { get; set; }

        /// <summary>
        /// Id del bloqueo en la db
        /// </summary>
        public string LockIdDb { get; set; }

        private bool _LockOperationAllowed;
        public bool LockOperationAllowed
        {
            get => _LockOperationAllowed;
            set
            {
                SetPropertyNocheckChange(ref _LockOperationAllowed, value, "LockOperationAllowed");
            }
        }

        /// <summary>
        /// Para liberar el bloqueo, si se supera la fecha de bloqueo se permite
        /// </summary>
        /// <returns>Indica si se pudo o no</returns>
        public LockState ReleaseLock()
        {
            // The operation is set before LockOperationAllowed is assigned, because the handler
            // switches on it when the assignment fires.
            LockOperation = LockOperations.Release;
            bool lockedDb;
            using (var dbState = Credentials.Db)
            {
                // A separate short-lived context reads just the flag; if no row matches,
                // FirstOrDefault yields false and the release is allowed outright.
                lockedDb = dbState.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == IdDocumento)
                    .Select(x => x.Locked).FirstOrDefault();
            }
            if (lockedDb)
            {
                using (var db = Credentials.Db)
                {
                    var Doc = db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == IdDocumento)
                        .Select(x => new
                        {
                            x.StrIdDocumento,
                            x.LockBy,
                            x.Locked,
                            x.LockExpiration,
                            x.LockId
                        }).FirstOrDefault();
                    // Release is allowed when this instance's recorded owner is the current user
                    // and its LockId matches the row, or when the stored expiration has passed; a
                    // null expiration makes that comparison false.
                    if (
                            (LockBy == Credentials.usuario && LockId == Doc.LockId)
                            ||
                            (FechasHelper.SrvDate() > Doc.LockExpiration)
                        )
                    {
                        LockOperationAllowed = true;
                    }
                    else
                    {
                        // A refusal still goes through the handler, which then records the warning
                        // in Estado.
                        LockOperationAllowed = false;
                    }
                }

            }
            else
                LockOperationAllowed = true;

            // Returns the same instance; the handler's database work is asynchronous, so it may
            // still be pending when this returns.
            return this;
        }
    }
}
