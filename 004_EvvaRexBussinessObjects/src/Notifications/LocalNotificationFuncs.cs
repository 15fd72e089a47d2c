/*
 * Keeps notification-center entries as Merlin_Tasks rows. Each NotificationInfo is serialized with
 * ToZJson into the row's Tarea column and is found again by a UniqueId of the form
 * "<ProccessId>(<key>)". Create sends a Notification type to a template builder, which fills a
 * NotificationInfo and hands it to CreateNotification; that method inserts the row through
 * TaskFuncs or rewrites an existing one. Callers then chain extension methods that change status,
 * description, commands and inconsistencies in memory, and SaveChangesAsync writes the result
 * back. Several of those methods need the RelatedTask and Context that Create, Get or
 * GetNotificationFromTask attach. SeekMyNotificationsAsync decodes the rows that match the current
 * user's profiles and broadcasts the list, and the Get*Command factories turn an ExecutionInfo
 * into a DelegateCommandBase.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Notifications
{
    public static class LocalNotificationFuncs
    {
        static LocalNotificationFuncs()
        {
            TodosLosPerfiles = NotificationProfile.Todos.GetEnumIdsAsString();
            TodoId = ((int)NotificationProfile.Todos).ToString();
        }

        #region Generadores con plantilla
        /// <summary>
        /// Placeholder whose ProccessId is the enum's default value. It is returned as-is, with no
        /// row and no RelatedTask, when ItemCostChangedNotifyAsync or
        /// ItemCostChangedAgrupadoNotifyAsync skip creation. It is also the value the ExecutionInfo
        /// constructors below receive.
        /// </summary>
        static NotificationInfo DefaultNotifiInfo()
        {
            return new NotificationInfo
            {
                ProccessId = default(Notification)
            };
        }

        /// <summary>
        /// Builds the EnviarDocumentoElectronico entry keyed by idDoc, with no commands and the
        /// FACE-document worker. Because CreateNotification looks up the key first, a second call
        /// with the same idDoc (for example "ABC1") rewrites the row
        /// "EnviarDocumentoElectronico(ABC1)" instead of adding another.
        /// </summary>
        private static NotificationInfo NotifyEnviarDocumentoElectronicoAsync(string idDoc, DapperContext context)
        {
            var info = DefaultNotifiInfo();
            // The clone supplies the UserName and is disposed at the end of the block.
            // CreateNotification gets the caller's context and clones its own.
            using (var dpCx = Cx.Clone(context))
            {
                var fechAct = SrvFuncs.NowOnServer(context);
                // NotificactionKeyAlias carries the final document number from
                // GetDocFinalByDocKey, so the entry can show it while the key stays the internal
                // document id.
                info = new NotificationInfo
                {
                    ProccessId = Notification.EnviarDocumentoElectronico,
                    NotificactionKey = idDoc,
                    NotificactionKeyAlias = Funcs.GetDocFinalByDocKey(idDoc, context),
                    Type = NCType.General,
                    Status = NCProccessStatus.EnProceso,
                    Target = NotificationProfile.FacturacionElectronica,
                    NotificationStatus = NCNotificationState.Disponible,
                    Title = $"Enviando documento a la Dian ",
                    Description = $"Enviando documento a la Dian ",
                    EmitedDate = fechAct,
                    UserName = dpCx.UserName,
                    FechaUltimaActualizacion = fechAct,
                    ExecutionInfo = null,
                    WorkerId = "WorkerCheckFaceDocuments"
                };
            }

            CreateNotification(info, context);

            return info;
        }

        /// <summary>
        /// Builds the AceptacionTacita entry with one Acusar command. The command's ApiParms carry
        /// the caller's credentials, the document id and the AV_AceptacionTacita event id, for the
        /// API call that the command runs later.
        /// </summary>
        private static NotificationInfo NotifyAceptacionTacitaAsync(string idDoc, DapperContext context)
        {
            var info = DefaultNotifiInfo();
            using (var dpCx = Cx.Clone(context))
            {
                // The final document number is computed once here because both the alias and the
                // description use it.
                var strIdDocFinal = Funcs.GetDocFinalByDocKey(idDoc, context);
                var fechAct = SrvFuncs.NowOnServer(dpCx);

                // Inside this initializer, each new ExecutionInfo(info) is evaluated before the
                // assignment completes. It therefore receives the DefaultNotifiInfo instance that
                // info still holds, not the object being built.
                info = new NotificationInfo
                {
                    ProccessId = Notification.AceptacionTacita,
                    NotificactionKey = idDoc,
                    NotificactionKeyAlias = strIdDocFinal,
                    Type = NCType.General,
                    Status = NCProccessStatus.EnProceso,
                    Target = NotificationProfile.FacturacionElectronica,
                    NotificationStatus = NCNotificationState.Disponible,
                    Title = $"Aceptar Tácitamente",
                    Description = $"Aceptando tácitamente: No {strIdDocFinal}",
                    EmitedDate = fechAct,
                    UserName = dpCx.UserName,
                    FechaUltimaActualizacion = fechAct,
                    ExecutionInfo = new List<ExecutionInfo>
                    {
                        new ExecutionInfo(
                            info)
                        {
                            Operation = NCOperations.Acusar,
                            OperationKey = "ADMINISTRATIVO_CambioPrecioAutomatico",
                            Parameters = new string[] { },
                            Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Agreement-01.png",
                            Label = "Aceptar Tácitamente",
                            ApiParms = new ApiGenericModel(dpCx.GetCredentials()).
                                        Add(ApiParm.StrDocumento, idDoc).
                                        Add(ApiParm.IdEvento, (int)TipoEventoDIAN.AV_AceptacionTacita)
                        }
                    }
                };
            }
            CreateNotification(info, context);

            return info;
        }

        /// <summary>
        /// Builds the RecibirCompraCredito entry for the Administrativa profile with four commands:
        /// Acusar, Recibir, Aceptar and Rechazar. Each command carries the same document id and a
        /// different DIAN event id in its ApiParms. The description shows the raw idDoc, while the
        /// alias holds the final number.
        /// </summary>
        private static NotificationInfo NotifyFacturaCompraCreditoRecibidaAsync(string idDoc, DapperContext context)
        {
            var info = DefaultNotifiInfo();
            using (var dpCx = Cx.Clone(context))
            {
                var fechAct = SrvFuncs.NowOnServer(context);
                info = new NotificationInfo
                {
                    ProccessId = Notification.RecibirCompraCredito,
                    NotificactionKey = idDoc,
                    NotificactionKeyAlias = Funcs.GetDocFinalByDocKey(idDoc, context),
                    Type = NCType.General,
                    Status = NCProccessStatus.EnProceso,
                    Target = NotificationProfile.Administrativa,
                    NotificationStatus = NCNotificationState.Disponible,
                    Title = $"Recibiendo Compra",
                    Description = $"Recibiendo Compra No. {idDoc}",
                    EmitedDate = fechAct,
                    UserName = dpCx.UserName,
                    FechaUltimaActualizacion = fechAct,
                    ExecutionInfo = new List<ExecutionInfo>
                    {
                        new ExecutionInfo(
                            info)
                        {
                            Operation = NCOperations.Acusar,
                            OperationKey = "ADMINISTRATIVO_CambioPrecioAutomatico",
                            Parameters = new string[] { },
                            Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Document-Upload-WF.png",
                            Label = "Acusar",
                            ApiParms = new ApiGenericModel(dpCx.GetCredentials()).
                                        Add(ApiParm.StrDocumento, idDoc).
                                        Add(ApiParm.IdEvento, (int)TipoEventoDIAN.AR_Accepted)
                        },
                        new ExecutionInfo(
                            info)
                        {
                            Operation = NCOperations.Recibir,
                            OperationKey = "ADMINISTRATIVO_CambioPrecioAutomatico",
                            Parameters = new string[] { },
                            Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Document Unlocked-WF.png",
                            Label = "Recibir",
                            ApiParms = new ApiGenericModel(dpCx.GetCredentials()).
                                        Add(ApiParm.StrDocumento, idDoc).
                                        Add(ApiParm.IdEvento, (int)TipoEventoDIAN.AV_Recibo)
                        },
                        new ExecutionInfo(
                            info)
                        {
                            Operation = NCOperations.Aceptar,
                            OperationKey = "ADMINISTRATIVO_CambioPrecioAutomatico",
                            Parameters = new string[] { },
                            Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Document-Check.png",
                            Label = "Aceptar",
                            ApiParms = new ApiGenericModel(dpCx.GetCredentials()).
                                        Add(ApiParm.StrDocumento, idDoc).
                                        Add(ApiParm.IdEvento, (int)TipoEventoDIAN.AV_Aval)
                        },
                        new ExecutionInfo(
                            info)
                        {
                            Operation = NCOperations.Rechazar,
                            OperationKey = "ADMINISTRATIVO_CambioPrecioAutomatico",
                            Parameters = new string[] { },
                            Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Document Error-WF.png",
                            Label = "Rechazar",
                            ApiParms = new ApiGenericModel(dpCx.GetCredentials()).
                                        Add(ApiParm.StrDocumento, idDoc).
                                        Add(ApiParm.IdEvento, (int)TipoEventoDIAN.AV_Rechazo)
                        }
                    }
                };
                // This is set after the initializer but still before CreateNotification serializes
                // info, so the stored copy carries the worker id.
                info.WorkerId = "WorkerCheckFaceDocuments";
            }
            CreateNotification(info, context);

            return info;
        }

        /// <summary>
        /// Builds the e-payroll enabling entry. Its key is the type's own name, so the row
        /// "HabilitacionNomElectronica(HabilitacionNomElectronica)" is unique, and Exists(type),
        /// which uses type.ToString() as the key, finds it.
        /// </summary>
        private static NotificationInfo NotifyHabilitacionNominaElectronica(DapperContext context)
        {
            var info = DefaultNotifiInfo();
            using (var dpCx = Cx.Clone(context))
            {
                var fechAct = SrvFuncs.NowOnServer(dpCx);
                info = new NotificationInfo
                {
                    ProccessId = Notification.HabilitacionNomElectronica,
                    NotificactionKey = Notification.HabilitacionNomElectronica.ToString(),
                    NotificactionKeyAlias = Notification.HabilitacionNomElectronica.ToString(),
                    Type = NCType.General,
                    Status = NCProccessStatus.EnProceso,
                    Target = NotificationProfile.NominaElectronica,
                    NotificationStatus = NCNotificationState.Disponible,
                    Title = $"Habilitar Nomina Electrónica",
                    Description = $"Iniciando habilitación nómina electronica",
                    EmitedDate = fechAct,
                    UserName = dpCx.UserName,
                    FechaUltimaActualizacion = fechAct,
                    ExecutionInfo = null,
                    WorkerId = "WorkerRevisarHabilitacionNominaElectronica"
                };
            }
            CreateNotification(info, context);

            return info;
        }

        /// <summary>
        /// Creates the per-item price suggestion only when the cached parameter
        /// BitSugerirCambioPrecioCompras is true. Otherwise it returns the placeholder without
        /// writing anything. The boxed decimal item is the key, so an item 1001 gives the UniqueId
        /// "ItemCostChanged(1001)". A repeated cost change for that item updates the same row.
        /// </summary>
        private static NotificationInfo ItemCostChangedNotifyAsync(decimal item, DapperContext context)
        {
            var info = DefaultNotifiInfo();
            if (CacheInfo.Cache.GetParm<bool>("BitSugerirCambioPrecioCompras", context))
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // Reads the billing concept's description for the item, which is used in the
                    // "<item>-<description>" text below.
                    var nombreConcepto = dpCx.Select<Merlin_ConceptosFacturacion>(s => s.StrDescripcionConcepto).
                                            Where<Merlin_ConceptosFacturacion>(x => x.NumIdConcepto == item).
                                            FirstOrDefault<string>();

                    var fechAct = SrvFuncs.NowOnServer(dpCx);

                    // This entry starts as NoIniciado with one command that opens the price
                    // module. Unlike most templates, it sets no WorkerId.
                    info = new NotificationInfo
                    {
                        ProccessId = Notification.ItemCostChanged,
                        NotificactionKey = item,
                        NotificactionKeyAlias = item,
                        Type = NCType.PriceUpdating,
                        Status = NCProccessStatus.NoIniciado,
                        Target = NotificationProfile.Ventas,
                        NotificationStatus = NCNotificationState.Disponible,
                        Title = $"Actualizar Precio de Venta",
                        Description = $"{item}-{nombreConcepto.Trim()}",
                        EmitedDate = fechAct,
                        UserName = context.UserName,
                        FechaUltimaActualizacion = fechAct,
                        ExecutionInfo = new List<ExecutionInfo>
                    {
                        new ExecutionInfo(
                            info)
                        {
                            Operation = NCOperations.AbrirModuloPrecios,
                            OperationKey = "ADMINISTRATIVO_CambioPrecioAutomatico",
                            Parameters = new string[]{},
                            Asset = "/EvvaRex.Recursos.Styles;component/Themes/ThemeImages/abrir.png"
                        }
                    }
                    };
                    // CreateNotification runs inside the parameter check, so nothing is persisted
                    // when the suggestion is disabled.
                    CreateNotification(info, context);
                }
            }

            return info;
        }

        /// <summary>
        /// Builds the test-set entry for electronic invoicing, keyed by the LimpiarDocumentos enum
        /// value itself. RetryTime is set here directly in milliseconds (60000). SetRetryTime, by
        /// contrast, takes seconds and multiplies them by 1000.
        /// </summary>
        private static NotificationInfo SetPruebasFactENotifyAsync(DapperContext context)
        {
            NotificationInfo info = DefaultNotifiInfo();
            using (var dpCx = Cx.Clone(context))
            {
                var fechAct = SrvFuncs.NowOnServer(dpCx);
                info = new NotificationInfo
                {
                    ProccessId = Notification.LimpiarDocumentos,
                    NotificactionKey = Notification.LimpiarDocumentos,
                    Type = NCType.General,
                    Target = NotificationProfile.FacturacionElectronica,
                    Status = NCProccessStatus.EnProceso,
                    NotificationStatus = NCNotificationState.Disponible,
                    Title = "FactE:  Set de pruebas",
                    Description = "FactE:  Set de pruebas",
                    EmitedDate = fechAct,
                    UserName = context.UserName,
                    FechaUltimaActualizacion = fechAct,
                    WorkerId = "WorkerCheckSetPruebasStatus",
                    RetryTime = 60000
                };
            }
            CreateNotification(info, context);

            return info;
        }

        /// <summary>
        /// Grouped form of the price suggestion, guarded by the same cached parameter. With no key,
        /// every call maps to the single row "ItemCostChangedAgrupado(-)". All cost changes
        /// therefore share one entry instead of one per item.
        /// </summary>
        private static NotificationInfo ItemCostChangedAgrupadoNotifyAsync(DapperContext context)
        {
            var info = DefaultNotifiInfo();
            if (CacheInfo.Cache.GetParm<bool>("BitSugerirCambioPrecioCompras", context))
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var fechAct = SrvFuncs.NowOnServer(dpCx);

                    info = new NotificationInfo
                    {
                        ProccessId = Notification.ItemCostChangedAgrupado,
                        Type = NCType.PriceUpdating,
                        Status = NCProccessStatus.NoIniciado,
                        Target = NotificationProfile.Ventas,
                        NotificationStatus = NCNotificationState.Disponible,
                        Title = $"Actualizar Precio de Venta",
                        Description = $"Costo ha cambiado.",
                        EmitedDate = fechAct,
                        UserName = context.UserName,
                        FechaUltimaActualizacion = fechAct,
                        ExecutionInfo = new List<ExecutionInfo>
                        {
                            new ExecutionInfo(
                                info)
                            {
                                Operation = NCOperations.AbrirModuloPrecios,
                                OperationKey = "ADMINISTRATIVO_CambioPrecioAutomatico",
                                Parameters = new string[]{},
                                Asset = "/EvvaRex.Recursos.Styles;component/Themes/ThemeImages/abrir.png"
                            }
                        }
                    };
                    CreateNotification(info, context);
                }
            }

            return info;

        }

        /// <summary>
        /// Loads a notification straight from a Merlin_Tasks UniqueId. It returns null when no row
        /// matches.
        /// </summary>
        public static async Task<NotificationInfo> GetNotificationFromTask(string taskId, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var task = await dpCx.Select<Merlin_Tasks>().
                                Where<Merlin_Tasks>(x => x.UniqueId == taskId).
                                FirstOrDefaultAsync();

                if (task != null)
                {
                    // Stored payloads may start with the "InternalNotifications;" prefix, which is
                    // stripped before decoding. Payloads without it pass through unchanged.
                    var b64Data = task.Tarea.Replace("InternalNotifications;", "");
                    var info = Zipper.FromZJson<NotificationInfo>(b64Data);

                    // RelatedTask and Context aren't part of the decoded payload. They are
                    // attached here so that SaveChangesAsync, MarkToDelete and the worker flags
                    // can act on the row.
                    info.RelatedTask = task;
                    info.Context = context;

                    return info;
                }

                return null;
            }
        }

        /// <summary>
        /// Builds the email-to-customer entry for an electronic document. Its key and worker are
        /// the same kind as EnviarDocumentoElectronico, but its ProccessId differs, so the two use
        /// separate rows for the same idDoc.
        /// </summary>
        private static NotificationInfo NotifyEmailDocumentoElectronicoAsync(string idDoc, DapperContext context)
        {
            var info = DefaultNotifiInfo();
            using (var dpCx = Cx.Clone(context))
            {
                var fechAct = SrvFuncs.NowOnServer(dpCx);
                info = new NotificationInfo
                {
                    ProccessId = Notification.EmailDocFact,
                    NotificactionKey = idDoc,
                    NotificactionKeyAlias = Funcs.GetDocFinalByDocKey(idDoc, dpCx),
                    Type = NCType.General,
                    Status = NCProccessStatus.EnProceso,
                    Target = NotificationProfile.FacturacionElectronica,
                    NotificationStatus = NCNotificationState.Disponible,
                    Title = $"Enviando email al cliente.",
                    Description = $"Enviando email al cliente.",
                    EmitedDate = fechAct,
                    UserName = dpCx.UserName,
                    FechaUltimaActualizacion = fechAct,
                    ExecutionInfo = null,
                    WorkerId = "WorkerCheckFaceDocuments"
                };
            }

            CreateNotification(info, context);

            return info;
        }

        /// <summary>
        /// Builds a report-refresh entry addressed to every profile. With no key, its UniqueId is
        /// always "ReportUpdate(-)", so concurrent requests share one row.
        /// </summary>
        public static NotificationInfo NotifyUpdatingReportsAsync(DapperContext context)
        {
            var info = DefaultNotifiInfo();
            using (var dpCx = Cx.Clone(context))
            {
                var fechAct = SrvFuncs.NowOnServer(dpCx);
                info = new NotificationInfo
                {
                    ProccessId = Notification.ReportUpdate,
                    Type = NCType.General,
                    Status = NCProccessStatus.NoIniciado ,
                    Target = NotificationProfile.Todos,
                    NotificationStatus = NCNotificationState.Disponible,
                    Title = $"Actualizar Informe",
                    Description = $"Actualizar Informe",
                    EmitedDate = fechAct,
                    UserName = context.UserName,
                    FechaUltimaActualizacion = fechAct
                };
            }
            CreateNotification(info, context);

            return info;
        }

        /// <summary>
        /// Builds a general message whose text doubles as its key: two calls with the same text
        /// share a row, and a null text gets a fresh Guid key and its own row.
        /// WorkerBorrarNotificacion is the worker that SaveChangesAsync also assigns to entries
        /// marked for deletion.
        /// </summary>
        public static NotificationInfo NotifyGenericMessageAsync(string message, DapperContext context)
        {
            var info = DefaultNotifiInfo();
            using (var dpCx = Cx.Clone(context))
            {
                var fechAct = SrvFuncs.NowOnServer(dpCx);

                info = new NotificationInfo
                {
                    ProccessId = Notification.GenericMessage,
                    NotificactionKey = message ?? Guid.NewGuid().ToString(),
                    NotificactionKeyAlias = "Importante",
                    Type = NCType.General,
                    Status = NCProccessStatus.Procesando,
                    Target = NotificationProfile.Todos,
                    NotificationStatus = NCNotificationState.Disponible,
                    Title = $"Importante",
                    Description = message,
                    EmitedDate = fechAct,
                    UserName = dpCx.UserName,
                    FechaUltimaActualizacion = fechAct,
                    ExecutionInfo = null,
                    WorkerId = "WorkerBorrarNotificacion"
                };
            }

            CreateNotification(info, context);

            return info;
        }
        #endregion

        #region Conectores a Tasks

        /// <summary>
        /// Async lookup of a task row by UniqueId, read without locks. It returns null when the key
        /// is absent.
        /// </summary>
        private static async Task<Merlin_Tasks> GetTaskByIdAsync(string id, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var notificationTask = await dpCx.Select<Merlin_Tasks>().
                                                WithNoLock().
                                                Where<Merlin_Tasks>(x => x.UniqueId == id).
                                                FirstOrDefaultAsync();

                return notificationTask;
            }
        }

        /// <summary>
        /// Synchronous counterpart used by CreateNotification and UpdateNotification.
        /// </summary>
        private static Merlin_Tasks GetTaskById(string id, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var notificationTask = dpCx.Select<Merlin_Tasks>().
                                                WithNoLock().
                                                Where<Merlin_Tasks>(x => x.UniqueId == id).
                                                FirstOrDefault();

                return notificationTask;
            }
        }

        /// <summary>
        /// Persists a freshly built notification and returns its UniqueId. A new key inserts a task
        /// through the internal service worker; an existing key rewrites that row. In both cases
        /// info leaves with RelatedTask set, so later state methods and SaveChangesAsync can work
        /// on it.
        /// </summary>
        private static string CreateNotification(NotificationInfo info, DapperContext context)
        {
            // When no alias was given, the key is reused so the entry always has something to
            // show.
            info.NotificactionKeyAlias ??= info.NotificactionKey;
            using (var dpCx = Cx.Clone(context))
            {
                string id = GetTaskKey(info);

                var task = GetTaskById(id, dpCx);
                if (task == null)
                {
                    // It passes "InternalNotify" and the target profile number, which are the same
                    // values SeekMyNotificationsAsync matches against Maquina and Usuario.
                    task = TaskFuncs.CallInternalServiceWorker(
                                            "InternalNotifications",
                                            new[] { info.ToZJson() },
                                            context,
                                            "InternalNotify",
                                            ((int)info.Target).ToString(),
                                            id);
                }
                else
                {
                    // For an existing row, UpdateNotification overwrites Tarea with the new
                    // content and increases AttemptsCounter. It doesn't rewrite Usuario.
                    UpdateNotification(info, task, dpCx);
                }

                info.RelatedTask = task;
                // A separate clone is stored because dpCx is disposed when this block ends.
                info.Context = Cx.Clone(context);
                return id;
            }
        }

        /// <summary>
        /// Key format shared by every lookup in this file. For example, ProccessId EmailDocFact
        /// with key "ABC1" gives "EmailDocFact(ABC1)", and a null key gives "EmailDocFact(-)". Keys
        /// are formatted through string interpolation, so a decimal key appears as its ToString
        /// text.
        /// </summary>
        private static string GetTaskKey(NotificationInfo info)
        {
            return $"{info.ProccessId}({info.NotificactionKey ?? "-"})";
        }

        /// <summary>
        /// Same format as the NotificationInfo overload, built from a type and key directly.
        /// </summary>
        private static string GetTaskKey(Notification type, object key)
        {
            return $"{type}({key ?? "-"})";
        }

        /// <summary>
        /// Builds a throwaway NotificationInfo only to reuse GetTaskKey, so this lookup matches the
        /// UniqueId that CreateNotification wrote.
        /// </summary>
        private static Merlin_Tasks GetTask(Notification notificationType, object notificationKey, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var key = GetTaskKey(new NotificationInfo
                {
                    ProccessId = notificationType,
                    NotificactionKey = notificationKey
                });
                var notificationTask = dpCx.Select<Merlin_Tasks>().
                                                WithNoLock().
                                                Where<Merlin_Tasks>(x => x.UniqueId == key).
                                                FirstOrDefault();

                return notificationTask;
            }
        }

        private async static Task<Merlin_Tasks> GetTaskAsync(Notification notificationType, object notificationKey, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var key = GetTaskKey(new NotificationInfo
                {
                    ProccessId = notificationType,
                    NotificactionKey = notificationKey
                });
                var notificationTask = await dpCx.Select<Merlin_Tasks>().
                                                WithNoLock().
                                                Where<Merlin_Tasks>(x => x.UniqueId == key).
                                                FirstOrDefaultAsync();

                return notificationTask;
            }
        }

        /// <summary>
        /// Stamps the server time, increases AttemptsCounter and serializes the whole info into
        /// Tarea. It then updates only the Tarea, WorkerNeeded and WorkerOcupado columns. Other
        /// changes made to the task object are not written.
        /// </summary>
        private static void UpdateNotification(NotificationInfo info, Merlin_Tasks task, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // When no task is given, it is looked up by the key computed from info.
                task = task ?? GetTaskById(GetTaskKey(info), dpCx);

                info.LastExceutedDate = SrvFuncs.NowOnServer(dpCx);
                info.AttemptsCounter += 1;

                // Serialization comes after the date and counter updates so that the stored copy
                // includes them.
                task.Tarea = info.ToZJson();

                dpCx.Update(task, (task.GetMemberNames<Merlin_Tasks>(
                                        g =>
                                            new
                                            {
                                                g.Tarea,
                                                g.WorkerNeeded,
                                                g.WorkerOcupado
                                            })));
            }
        }

        /// <summary>
        /// Async form used by SaveChangesAsync. It also writes the Usuario column, which is how a
        /// changed Target reaches the profile filter in SeekMyNotificationsAsync. Any exception is
        /// caught and reported as a separate notification instead of being rethrown.
        /// </summary>
        private async static Task UpdateNotificationAsync(NotificationInfo info, Merlin_Tasks task, DapperContext context)
        {
            try
            {
                using (var dpCx = Cx.Clone(context))
                {
                    task = task ?? await GetTaskByIdAsync(GetTaskKey(info), dpCx);

                    info.LastExceutedDate = await SrvFuncs.NowOnServerAsync(dpCx);
                    info.AttemptsCounter += 1;

                    task.Tarea = info.ToZJson();

                    await dpCx.UpdateAsync(task, (task.GetMemberNames<Merlin_Tasks>(
                                                        g =>
                                                            new
                                                            {
                                                                g.Tarea,
                                                                g.WorkerNeeded,
                                                                g.WorkerOcupado,
                                                                g.Usuario
                                                            })));
                }
            }
            catch (Exception ex)
            {
                // Wraps the exception in a Validable and copies it as text into the GenericMessage
                // entry keyed "Notificando.". It marks that entry as an error to delete after the
                // default delay and saves it. Because the key is fixed, repeated failures land in
                // the same row.
                using (var dpCx = Cx.Clone(context))
                {
                    var vld = new Validable();
                    vld.EstadoValidar.AddInconsistencia(ex);

                    await SaveChangesAsync(
                                AddInconsistencesLite(
                                    Get(Notification.GenericMessage, "Notificando.", context), vld).
                                                            ChangeToErrorAndMarkToDelete(null, 0));

                }
            }
        }

        /// <summary>
        /// Deletes the row for a type and key. Nothing happens when no row matches.
        /// </summary>
        public static async Task DeleteNotificationByIdAsync(Notification notificationType, object notificationKey, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var key = GetTaskKey(new NotificationInfo
                {
                    ProccessId = notificationType,
                    NotificactionKey = notificationKey
                });

                var task = await GetTaskByIdAsync(key, dpCx);
                if (task != null) await dpCx.DeleteAsync(task);
            }
        }

        /// <summary>
        /// Deletes the row whose UniqueId is derived from info's ProccessId and key.
        /// </summary>
        public async static Task DeleteNotificationAsync(NotificationInfo info, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var key = GetTaskKey(info);
                var task = await GetTaskByIdAsync(key, dpCx);

                await dpCx.DeleteAsync(task);
            }
        }

        #endregion

        #region Consultas masivas

        static string TodosLosPerfiles { get; set; }
        static string TodoId { get; set; }
        static bool NotificationProfileExists { get; set; }

        /// <summary>
        /// Collects the notifications visible to the current user and also broadcasts them. The
        /// local functions share dpCx, userProfiles and the notifications list through closure.
        /// With no profile preference, the method returns an empty list before querying and sends
        /// no message.
        /// </summary>
        public static async Task<List<NotificationInfo>> SeekMyNotificationsAsync(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            //Listado de objetos de tipo notificación.
            List<NotificationInfo> notifications = new();
            //variable que guarda temporalmente la información de cada notificación que viene del query de Merlin_Tasks
            Merlin_Tasks infoNotificacionActual = null;
            //Hallando los perfiles asociados a la consulta del usuario actual dentro de la tabla de EvvaRex_PreferenciasUsuario
            string userProfiles = await BuscarPerfilUsuario();
            //Cuando no pertenece a ningún perfil termina la consulta.
            if (userProfiles == null) return notifications;

            //Consultando las notificaciones relacionadas al perfil o al id del usuario
            await ConsultarNotificaciones();

            return notifications;


            async Task<string> BuscarPerfilUsuario()
            {
                var perfilesNotificacion = await BuscarPerfilesNotificacion();

                string tmpPerfiles = perfilesNotificacion;

                if (perfilesNotificacion != null)
                {
                    //Consultando si está asociado el perfil en la tabla de preferencias del usuario: Esto es porque también se puede asociar solo el login, aun así que no esté en el perfil.
                    //Todo depende del administrador y de cómo maneje los usuarios.
                    if (perfilesNotificacion.Contains(((int)NotificationProfile.Propietario).ToString())) tmpPerfiles = string.Empty;
                    if (perfilesNotificacion.Contains(TodoId)) tmpPerfiles = TodosLosPerfiles;

                    tmpPerfiles += tmpPerfiles.IsNullOrEmptyOrWhiteSpace() ? TodoId + ",'" + dpCx.UserName + "'" : "," + TodoId + ",'" + dpCx.UserName + "'";
                }

                return tmpPerfiles;
            }

            // Reads the PerfilesNotificacion preference from the cache. If the read throws, it
            // calls Funcs.GetNotificationProfiles and returns null, so that search ends with an
            // empty list.
            async Task<string> BuscarPerfilesNotificacion()
            {
                string tmp = null;
                try
                {
                    tmp = (await Cache.GetAsync<EvvaRex_PreferenciasUsuario>(
                            new CacheHelperParms((int)PreferenciasUsuarioEnum.PerfilesNotificacion, dpCx.UserName, null, null), dpCx, false)).
                            StringValue;
                }
                catch (Exception)
                {
                    await Funcs.GetNotificationProfiles(dpCx);
                }
                return tmp;
            }

            async Task ConsultarNotificaciones()
            {
                var notificaciones =
                    await ConsultarNotificacionesMerlin();

                //Iterando dentro de las notificaciones de merlin_tasks
                foreach (var notificacion in notificaciones)
                {
                    try
                    {
                        infoNotificacionActual = notificacion;
                        // Only payloads that are valid Base64 after the prefix is stripped are
                        // decoded. Others are skipped without any error entry.
                        var b64Data = notificacion.Tarea.Replace("InternalNotifications;", "");
                        //Parseando el texto plano del notas a una notificación con parámetros de ejecución.
                        if (StringExtension.IsBase64(b64Data))
                            notifications.Add(Zipper.FromZJson<NotificationInfo>(b64Data));
                    }
                    catch (Exception ex)
                    {
                        // Uses the numeric TaskId, formatted with "G0" (57 gives "57"), as the key
                        // of a GenericMessage entry that reports this row's decode failure.
                        var key = notificacion.TaskId.ToString("G0");

                        //Verificando que exista la notificación de errores para que no salga un mensaje por cada error que tenga la notificación
                        if (!await Exists(Notification.GenericMessage, key, dpCx))
                        {
                            // Get loads the error entry or creates it, which gives it a
                            // RelatedTask, and AddManualCloseCommand needs that task. The chain
                            // then attaches the exception, sets the error status and the formatted
                            // description, and saves.
                            await SaveChangesAsync(
                                ChangeToError(
                                    AddInconsistences(
                                        AddManualCloseCommand(
                                            Get(Notification.GenericMessage, key, dpCx)), ex),
                                        string.Format(Errors.NOTIFICACIONES_NoSePudoProcesarLaNotificacion.Descripcion,
                                            notificacion.TaskId)));
                        }
                    }

                }
                
                //Usado para que el CentroDeNotificaciónViewModel recoja los datos y los refleje en la interfaz
                Messenger.Default.Send(new GenericMessage(
                    MessageType.SendingNotifications,
                    null, notifications), MessageType.SendingNotifications);

                // Selects the InternalNotify rows whose Usuario is one of the profile ids or the
                // login.
                async Task<List<Merlin_Tasks>> ConsultarNotificacionesMerlin()
                {
                    // Splits on commas and removes spaces and single quotes, so "3, 5,'user1'"
                    // gives 3, 5 and user1.
                    var usuarios = userProfiles.Split(',').Select(u => u.Trim().Trim('\'')).ToList();
                    var cmd = @"select * 
    from Merlin_Tasks with (nolock) 
    where Maquina = @Maquina 
        and Usuario in @Usuarios 
";
                    // Dapper expands the Usuarios list into the IN clause, one parameter per
                    // value.
                    return (await dpCx.QueryAsync<Merlin_Tasks>(cmd, new { Maquina = "InternalNotify", Usuarios = usuarios })).ToList();
                }
            }
        }
        #endregion

        #region Comandos
        /// <summary>
        /// Command that queues the ExecutionInfo's OperationKey and Parameters as a task. It can
        /// always run, and each run uses a fresh clone of the context.
        /// </summary>
        public static DelegateCommandBase GetOpenCommand(ExecutionInfo info, DapperContext context)
        {
            return new DelegateCommandBase(async (p) =>
            {
                await TaskFuncs.PutTaskAsync(info.OperationKey, info.Parameters, Cx.Clone(context));
            },
            (p) => true,
            null,
            info.Label,
            info.Asset,
            info.Index);
        }

        /// <summary>
        /// Command that resends an electronic payroll through the FactE API. It first clears the
        /// transmitting mark for the NIT in ApiParms, then sends the serialized ApiParms. Failures
        /// are recorded in the owning notification's EstadoValidar instead of being rethrown.
        /// </summary>
        public static DelegateCommandBase GetReenviarNominaCommand(ExecutionInfo info, DapperContext context)
        {
            return new DelegateCommandBase((async (p) =>
            {

                // The API client is created per execution and disposed when the lambda ends.
                using var svcClient = await ServicesFactory.GetAPIService();
                var svc = new FactE(svcClient);
                try
                {
                    NominaFuncs.DesMarcarTransmitiendo(info.ApiParms.Get<string>(ApiParm.StrNIT), context);

                    IValidable validable = info.Notification;
                    var resp = await svc.EnviarNominaSyncAsync(info.ApiParms.ToZJson());

                    // ResultPack.GetResult reads the response with the notification as the
                    // IValidable it receives.
                    var respuesta = ResultPack.GetResult<string>(validable, resp);
                }
                catch (Exception ex)
                {
                    info.Notification.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }),
            (p) => true,
            null,
            info.Label,
            info.Asset ?? "/EvvaRex.Recursos.Imagenes;component/Resources/MailSync-WF.png",
            info.Index);
        }

        /// <summary>
        /// Command that prints the document identified by OperationKey, using the context captured
        /// when the command was built.
        /// </summary>
        public static DelegateCommandBase GetPrintDocumentCommand(ExecutionInfo info, DapperContext context)
        {
            return new DelegateCommandBase(
                (async (p) =>
                {

                    using var dpCx = Cx.Clone(context);
                    var print =
                            new Printing.PrintDocumentBase(info.OperationKey);

                    await print.PrintDocument(context);
                }),
                (p) => true,
                null,
                info.Label,
                info.Asset,
                info.Index);
        }

        /// <summary>
        /// Command that resends an electronic document through FactE. The API response is read with
        /// the notification as the validable, and exceptions are added to its inconsistencies
        /// instead of escaping the command.
        /// </summary>
        public static DelegateCommandBase GetReenviarFacturaElectronica(ExecutionInfo info, DapperContext context)
        {
            return new DelegateCommandBase((async (p) =>
            {
                using var svcClient = await ServicesFactory.GetAPIService();
                var svc = new FactE(svcClient);
                try
                {
                    IValidable validable = info.Notification;
                    var resp = await svc.EnviarDocumentoSyncAsync(info.ApiParms.ToZJson());

                    var respuesta = ResultPack.GetResult<string>(validable, resp);
                }
                catch (Exception ex)
                {
                    info.Notification.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }),
            (p) => true,
            null,
            info.Label,
            info.Asset ?? "/EvvaRex.Recursos.Imagenes;component/Resources/MailSync-WF.png",
            info.Index);
        }

        /// <summary>
        /// Command that emails an electronic document to the customer through FactE, using the
        /// ApiParms stored on the ExecutionInfo. Errors are kept on the notification the same way
        /// as in the resend commands.
        /// </summary>
        public static DelegateCommandBase GetEmailDocElectronico(ExecutionInfo info, DapperContext context)
        {
            return new DelegateCommandBase((async (p) =>
            {

                using var svcClient = await ServicesFactory.GetAPIService();
                var svc = new FactE(svcClient);
                try
                {
                    IValidable validable = info.Notification;
                    var resp = await svc.SendFaceDocToCustomerAsync(info.ApiParms.ToZJson());

                    var respuesta =
                        ResultPack.GetResult<string>(validable, resp);
                }
                catch (Exception ex)
                {
                    info.Notification.EstadoValidar.AddInconsistencia("", "", ex);
                }

            }),
            (p) => true,
            null,
            info.Label,
            info.Asset ?? "/EvvaRex.Recursos.Imagenes;component/Resources/MailSync-WF.png",
            info.Index);
        }

        /// <summary>
        /// Command behind EliminarManual. It deletes the Merlin_Tasks row whose TaskId
        /// AddManualCloseCommand stored as the first parameter. int.Parse throws if that parameter
        /// is not a number.
        /// </summary>
        public static DelegateCommandBase GetManualDeletionCommand(ExecutionInfo info, DapperContext context)
        {
            return new DelegateCommandBase(
                (async (p) =>
                {
                    // Only the key is filled in, since the delete needs nothing else from the row.
                    var t = new Merlin_Tasks { TaskId = int.Parse(info.Parameters[0]) };
                    using (var dpCx = Cx.Clone(context))
                    {
                        await dpCx.DeleteAsync(t);
                    }
                }),
                (p) => true,
                null,
                info.Label,
                info.Asset,
                info.Index);
        }

        /// <summary>
        /// Command that sends a DIAN event for a document. For a rejection (AV_Rechazo), it first
        /// asks the user to pick a reason as tags. If no reason is confirmed, it shows a message
        /// instead of calling the API.
        /// </summary>
        public static DelegateCommandBase GetGenerarEventoCommand(ExecutionInfo info, DapperContext context)
        {
            return new DelegateCommandBase(
                (async (p) =>
                {

                    using var svcClient = await ServicesFactory.GetAPIService();
                    // Any Etiquetas left from an earlier run are removed before they are added
                    // again below.
                    info.ApiParms.Delete(ApiParm.Etiquetas);
                    var etiquetaInfo = new CapturarEtiquetaInfo();
                    var doc = info.ApiParms.Get<string>(ApiParm.StrDocumento );

                    // Returns the stored rejection event for this document, or a new unsaved one
                    // with the same document and event id. It is the object whose tag capture info
                    // fills the dialog.
                    async Task<EvvaRex_FACE_EventosPorDocumento> GetObjectToCured()
                    {
                        using var dpCx = Cx.Clone(context);
                        var idEventoRechazo = (int)TipoEventoDIAN.AV_Rechazo;

                        var existe = await dpCx.Select<EvvaRex_FACE_EventosPorDocumento>().
                            Where<EvvaRex_FACE_EventosPorDocumento>(x =>
                                x.StrIdDocumentoBase == doc && x.IdEvento == idEventoRechazo).FirstOrDefaultAsync();

                        return existe ?? new EvvaRex_FACE_EventosPorDocumento
                        {
                            StrIdDocumentoBase = doc,
                            IdEvento = (int)TipoEventoDIAN.AV_Rechazo
                        };
                    }



                    var svc = new FactE(svcClient);
                    try
                    {
                        // For any event other than a rejection, can stays true and no dialog is
                        // shown.
                        var can = true;

                        if (info.ApiParms.Get<int>(ApiParm.IdEvento) == (int)TipoEventoDIAN.AV_Rechazo)
                        {
                            using var dpCx = Cx.Clone(context);
                            Messenger.Default.Send(new GenericMessage(MessageType.EjecturandoProcedimientoLocal));
                            var evt = await GetObjectToCured();
                            etiquetaInfo = await evt.GetInfoCaptura(
                                new List<EvvaRexTagsGroups> { EvvaRexTagsGroups.ObjetoVentaNube }, dpCx);

                            etiquetaInfo.Descripcion = "Indicanos el motivo del rechazo";


                            var dialog = PlatformObjects.UIPlatform.CapturarEtiquetaDialog(etiquetaInfo);
                            // can becomes false when there is no UI platform or the dialog is not
                            // confirmed.
                            can = PlatformObjects.UIPlatform?.ShowDialog(dialog) ?? false;
                        }

                        string respuesta = null;
                        // For a non-rejection event, etiquetaInfo is still the empty instance, so
                        // the selected tags come from that empty instance.
                        info.ApiParms.Add(ApiParm.Etiquetas, etiquetaInfo.GetEtiquetasSeleccionadas().ToZJson());
                        if (can)
                        {
                            IValidable validable = info.Notification;
                            var resp = await svc.GenerarEventoFacturaAsync(info.ApiParms.ToZJson());

                            respuesta = ResultPack.GetResult<string>(validable, resp);

                        }
                        else PlatformObjects.UIPlatform?.ShowMessageBox(Errors.FACE_NoSeleccionasteMotivoRechazo.Descripcion);
                    }
                    catch (Exception ex)
                    {
                        info.Notification.EstadoValidar.AddInconsistencia("", "", ex);
                    }
                }),
                (p) => true,
                null,
                info.Label,
                info.Asset ?? "/EvvaRex.Recursos.Imagenes;component/Resources/MailSync-WF.png",
                info.Index, info.CommandState);
        }

        #endregion

        #region Extensiones

        #region CREATE

        /// <summary>
        /// Entry point for building and persisting a notification by type. The type decides how
        /// keyOrMessage is cast: ItemCostChanged needs a boxed decimal (a boxed int throws
        /// InvalidCastException), and the document and message types need a string or null.
        /// HabilitacionNomElectronica, ItemCostChangedAgrupado, ReportUpdate and LimpiarDocumentos
        /// ignore keyOrMessage. Unlisted types throw NotImplementedException.
        /// </summary>
        public static NotificationInfo Create(this Notification type, object keyOrMessage, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            {
                return type switch
                {
                    Notification.HabilitacionNomElectronica => NotifyHabilitacionNominaElectronica(context),
                    Notification.ItemCostChanged => ItemCostChangedNotifyAsync((decimal)keyOrMessage, context),
                    Notification.ItemCostChangedAgrupado => ItemCostChangedAgrupadoNotifyAsync(context),
                    Notification.EnviarDocumentoElectronico => NotifyEnviarDocumentoElectronicoAsync((string)keyOrMessage, context),
                    Notification.AceptacionTacita => NotifyAceptacionTacitaAsync((string)keyOrMessage, context),
                    Notification.RecibirCompraCredito => NotifyFacturaCompraCreditoRecibidaAsync((string)keyOrMessage, context),
                    Notification.EmailDocFact => NotifyEmailDocumentoElectronicoAsync((string)keyOrMessage, context),
                    Notification.GenericMessage => NotifyGenericMessageAsync((string)keyOrMessage, context),
                    Notification.ReportUpdate => NotifyUpdatingReportsAsync(context),
                    Notification.LimpiarDocumentos => SetPruebasFactENotifyAsync(context),
                    _ => throw new NotImplementedException($"Notificacion {type}, No Implementada"),
                };
            }
        }


        /// <summary>
        /// Adds a command for operation only if none exists yet. An existing command of that
        /// operation is kept, not replaced, so calling this twice has no extra effect.
        /// </summary>
        public static NotificationInfo AddActionCommand(this NotificationInfo info, NCOperations operation,
                                        string operationKey, string[] parameters, string asset = null)
        {
            info.ExecutionInfo ??= new List<ExecutionInfo>();
            var comando = info.ExecutionInfo.FirstOrDefault(x => x.Operation == operation);
            if(comando == null)
            {
                info.ExecutionInfo.Add(new ExecutionInfo(info)
                {
                    Operation = operation,
                    OperationKey = operationKey,
                    Parameters = parameters,
                    Asset = asset
                });
            }
            return info;
        }

        /// <summary>
        /// Same first-wins rule as AddActionCommand, for commands that carry ApiParms instead of an
        /// OperationKey.
        /// </summary>
        public static NotificationInfo AddApiCommand(this NotificationInfo info,
            NCOperations operation, ApiGenericModel apiParms, string asset = null)
        {
            info.ExecutionInfo ??= new List<ExecutionInfo>();
            var comando = info.ExecutionInfo.FirstOrDefault(x => x.Operation == operation);
            if (comando == null)
            {
                info.ExecutionInfo.Add(new ExecutionInfo(info)
                {
                    Operation = operation,
                    Asset = asset,
                    ApiParms = apiParms
                });
            }
            return info;
        }

        /// <summary>
        /// Removes the first command with that operation. The Add methods never add a duplicate
        /// operation, so that is the only one they put there.
        /// </summary>
        public static NotificationInfo RemoveCommand(this NotificationInfo info, NCOperations operation)
        {
            info.ExecutionInfo ??= new List<ExecutionInfo>();
            var comando = info.ExecutionInfo.FirstOrDefault(x => x.Operation == operation);
            if (comando != null)
            {
                info.ExecutionInfo.Remove(comando);
            }
            return info;
        }

        /// <summary>
        /// Drops the whole list. Any later Add call starts a new one through its null check.
        /// </summary>
        public static NotificationInfo RemoveCommands(this NotificationInfo info)
        {
            info.ExecutionInfo = null;
            return info;
        }

        /// <summary>
        /// Adds the Junk-icon command whose parameter is the row's TaskId, read by
        /// GetManualDeletionCommand. This needs RelatedTask to be a Merlin_Tasks.
        /// </summary>
        public static NotificationInfo AddManualCloseCommand(this NotificationInfo info)
        {
            if (info != null) {
                info.ExecutionInfo ??= new List<ExecutionInfo>();
                var comando = info.ExecutionInfo.FirstOrDefault(x => x.Operation == NCOperations.EliminarManual);
                if (comando == null)
                {
                    info.ExecutionInfo.Add(new ExecutionInfo(info)
                    {
                        Operation = NCOperations.EliminarManual,
                        Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Junk.png",
                        Parameters = new[] { ((Merlin_Tasks)info.RelatedTask).TaskId.ToString() }
                    });
                }
            }
            
            return info;
        }

        /// <summary>
        /// Changes the state of an existing command. A null label or asset keeps the current one,
        /// and an absent operation leaves info unchanged.
        /// </summary>
        public static NotificationInfo ChangeCommandState(this NotificationInfo info, 
            NCOperations operation, CommandState newState, string newLabel = null, string newAsset = null)
        {
            info.ExecutionInfo ??= new List<ExecutionInfo>();
            var comando = info.ExecutionInfo.FirstOrDefault(x => x.Operation == operation);
            if (comando != null)
            {
                comando.CommandState = newState;
                comando.Label = newLabel ?? comando.Label;
                comando.Asset = newAsset ?? comando.Asset;
            }

            return info;
        }


        #endregion

        #region GET
        /// <summary>
        /// Calls Get with a null key. Inside Get, GetTask wraps it in "&lt;type&gt;(...)", so the
        /// UniqueId it looks up is the bare
        /// "&lt;type&gt;(-)".
        /// </summary>
        public static NotificationInfo Get(this Notification type, DapperContext context)
        {
            return Get(type, null, context);
        }
        /// <summary>
        /// Loads the notification for a type and key, or creates it through Create when no row
        /// exists. The returned info has Context set, plus RelatedTask when a row was found or
        /// written.
        /// </summary>
        public static NotificationInfo Get(this Notification type, object taskKey, DapperContext context)
        {
            NotificationInfo info = null;
            using (var dpCx = Cx.Clone(context))
            {
                var task = GetTask(type, taskKey, dpCx);
                if (task == null)
                {
                    // On this path, RelatedTask comes from CreateNotification. It stays null only
                    // for the price templates when their parameter is off.
                    info = type.Create(taskKey, dpCx);
                }
                else
                {
                    // Same prefix handling as GetNotificationFromTask.
                    var b64Data = task.Tarea.Replace("InternalNotifications;", "");
                    info = Zipper.FromZJson<NotificationInfo>(b64Data);
                    info.RelatedTask = task;
                }

                info.Context = dpCx;

                return info;
            }
        }


        #endregion

        #region STATE

        public static NotificationInfo ChangeToNotStarted(this NotificationInfo info)
        {
            if (info != null) info.Status = NCProccessStatus.NoIniciado;
            return info;
        }
        public static NotificationInfo ChangeToLocked(this NotificationInfo info)
        {
            if (info != null) info.Status = NCProccessStatus.Bloqueado;
            return info;
        }
        public static NotificationInfo ChangeToStarted(this NotificationInfo info, string newDescription = null)
        {
            if (info != null)
            {
                info.Status = NCProccessStatus.EnProceso;
                info.SetNewDescription(newDescription);
            }

            return info;
        }
        public static NotificationInfo ChangeToInProcess(this NotificationInfo info, string newDescription = null)
        {
            if (info != null)
            {
                info.Status = NCProccessStatus.Procesando;
                info.SetNewDescription(newDescription);
            }

            return info;
        }
        /// <summary>
        /// Shorthand that keeps the description and sets only the delay.
        /// </summary>
        public static NotificationInfo ChangeToEndedAndMarkToDelete(this NotificationInfo info,
                                                                        int elapsedTimeToDelete)
        {
            return info.ChangeToEndedAndMarkToDelete(null, elapsedTimeToDelete);
        }
        /// <summary>
        /// Sets Completado, replaces the description only if the new one isn't blank, and marks the
        /// entry for deletion. The delay goes through SetRetryTime.
        /// </summary>
        public static NotificationInfo ChangeToEndedAndMarkToDelete(this NotificationInfo info,
                                                                        string newDescription = null,
                                                                        int elapsedTimeToDelete = 0)
        {
            if (info != null)
            {
                info.Status = NCProccessStatus.Completado;
                info.SetNewDescription(newDescription);
                info.MarkToDelete(elapsedTimeToDelete);
            }

            return info;
        }
        /// <summary>
        /// Error counterpart of the shorthand above.
        /// </summary>
        public static NotificationInfo ChangeToErrorAndMarkToDelete(this NotificationInfo info,
                                                                int elapsedTimeToDelete)
        {
            return info.ChangeToErrorAndMarkToDelete(null, elapsedTimeToDelete);
        }
        public static NotificationInfo ChangeToErrorAndMarkToDelete(this NotificationInfo info,
                                                                        string newDescription = null,
                                                                        int elapsedTimeToDelete = 0)
        {
            if (info != null)
            {
                info.Status = NCProccessStatus.ConError;
                info.SetNewDescription(newDescription);
                info.MarkToDelete(elapsedTimeToDelete);
            }

            return info;
        }
        public static NotificationInfo ChangeToEnded(this NotificationInfo info, string newDescription = null)
        {
            if (info != null)
            {
                info.Status = NCProccessStatus.Completado;
                info.SetNewDescription(newDescription);
            }

            return info;
        }
        /// <summary>
        /// Flags the entry for deletion and sets RetryTime from the delay in seconds; for example,
        /// 30 gives 30000. It also adds the manual-close command. Without a RelatedTask it returns
        /// unchanged, so an unsaved placeholder is never flagged. SaveChangesAsync hands flagged
        /// entries to WorkerBorrarNotificacion.
        /// </summary>
        public static NotificationInfo MarkToDelete(this NotificationInfo info, int milisecondsToDelete = 0)
        {
            if (info != null)
            {

                var task = (Merlin_Tasks)info.RelatedTask;
                if (task == null) return info;

                info.ToDelete = true;
                SetRetryTime(info, milisecondsToDelete);

                AddManualCloseCommand(info);
            }
            return info;
        }
        /// <summary>
        /// Puts the entry on hold and sets when it is retried. A retryTime of 0 uses the cached
        /// default.
        /// </summary>
        public static NotificationInfo ChangeToAwaiting(this NotificationInfo info, int retryTime = 0, string newDescription = null)
        {
            if (info != null)
            {
                info.Status = NCProccessStatus.EnEspera;
                info.SetNewDescription(newDescription);
                SetRetryTime(info, retryTime);
            }

            return info;
        }

        /// <summary>
        /// A null, empty or whitespace-only description keeps the current text.
        /// </summary>
        static void SetNewDescription(this NotificationInfo info, string newDescription)
        {
            info.Description = newDescription.IsNullOrEmptyOrWhiteSpace()? info.Description : newDescription;
        }

        public static NotificationInfo ChangeToError(this NotificationInfo info, string newDescription = null)
        {
            if (info != null)
            {
                info.Status = NCProccessStatus.ConError;
                info.SetNewDescription(newDescription);
            }

            return info;
        }
        /// <summary>
        /// Sets the error status and asks for another worker run: the task is marked not busy and
        /// needed, and RetryTime is set. RelatedTask must be set, since both worker helpers use it
        /// without a null check.
        /// </summary>
        public static NotificationInfo ChangeToErrorAndRetry(this NotificationInfo info, int retryTime)
        {
            if (info != null)
            {
                info.Status = NCProccessStatus.ConError;
                info.SetWorkerNotBussy();
                info.EnableWorker();

                SetRetryTime(info, retryTime);
            }

            return info;
        }

        /// <summary>
        /// Converts seconds to the milliseconds stored in RetryTime. For example, 15 gives 15000,
        /// and 0 reads the TiempoPredeterminadoEsperaNotficaciones parameter through info's Context
        /// and multiplies it by 1000.
        /// </summary>
        static void SetRetryTime(NotificationInfo info, int retryTime)
        {
            if (info != null)
            {

                info.RetryTime = retryTime == 0 ?
                        CacheInfo.Cache.GetParm<int>("TiempoPredeterminadoEsperaNotficaciones",(DapperContext)info.Context) * 1000 : retryTime * 1000;
            }        
        }

        #endregion

        #region OPERATIONS
        /// <summary>
        /// Same rule as SetNewDescription: a blank value is ignored.
        /// </summary>
        public static NotificationInfo ChangeDescriptionTo(this NotificationInfo info, string newDescription)
        {
            if (info != null)
            {
                if(!newDescription.IsNullOrEmptyOrWhiteSpace()) info.Description = newDescription;
            }

            return info;
        }
        public static NotificationInfo CleanDescription(this NotificationInfo info)
        {
            if(info != null)
            {
                info.Description = string.Empty;
            }
            return info;
        }
        /// <summary>
        /// Appends with a leading space, even when textToAdd is null. For example, "Procesados"
        /// plus "2" gives "Procesados 2".
        /// </summary>
        public static NotificationInfo AddToDescription(this NotificationInfo info, string textToAdd)
        {
            if (info != null) info.Description += " " + (textToAdd ?? string.Empty);
            return info;
        }
        public static NotificationInfo AddNewLineToDescription(this NotificationInfo info, string textToAdd)
        {
            // Puts the new text on a line above the current description. For example, "b" added to
            // "a" gives "b\na".
            if (info != null) info.Description = (textToAdd ?? string.Empty) + "\n" + info.Description;
            return info;
        }
        /// <summary>
        /// The stamp is a resource key string stored on the notification.
        /// </summary>
        public static NotificationInfo AddApprovedStamp(this NotificationInfo info)
        {
            if (info != null) info.Stamp = "PN_IMG_AprobadoStamp";
            return info;
        }
        public static NotificationInfo AddRejectedStamp(this NotificationInfo info)
        {
            if (info != null) info.Stamp = "PN_IMG_RechazadoStamp";
            return info;
        }
        public static NotificationInfo AddCautionStamp(this NotificationInfo info)
        {
            if (info != null) info.Stamp = "PN_IMG_PrecaucionStamp";
            return info;
        }
        public static NotificationInfo RemoveStamp(this NotificationInfo info)
        {
            if (info != null) info.Stamp = null;
            return info;
        }
        public static NotificationInfo ChangeNotificationStateToAvailable(this NotificationInfo info)
        {
            if (info != null) info.NotificationStatus = NCNotificationState.Disponible;
            return info;
        }
        public static NotificationInfo ChangeNotificationStateToArchived(this NotificationInfo info)
        {
            if (info != null) info.NotificationStatus = NCNotificationState.Archivada;
            return info;
        }
        /// <summary>
        /// These change only the in-memory task. WorkerNeeded and WorkerOcupado reach the database
        /// when UpdateNotification or UpdateNotificationAsync writes those columns.
        /// </summary>
        public static NotificationInfo EnableWorker(this NotificationInfo info)
        {
            if (info != null)
            {
                var tsk = (Merlin_Tasks)info.RelatedTask;
                tsk.WorkerNeeded = true;
            }

            return info;
        }
        public static NotificationInfo DisableWorker(this NotificationInfo info)
        {
            if (info != null)
            {
                var tsk = (Merlin_Tasks)info.RelatedTask;
                tsk.WorkerNeeded = false;
            }

            return info;
        }
        /// <summary>
        /// Unlike the other worker helpers, this one checks for a missing task.
        /// </summary>
        public static NotificationInfo SetWorkerBussy(this NotificationInfo info)
        {
            if (info != null)
            {
                var tsk = (Merlin_Tasks)info.RelatedTask;
                if (tsk != null) tsk.WorkerOcupado = true;
            }

            return info;
        }
        public static NotificationInfo SetWorkerNotBussy(this NotificationInfo info)
        {
            if (info != null)
            {
                var tsk = (Merlin_Tasks)info.RelatedTask;
                tsk.WorkerOcupado = false;
            }

            return info;
        }

        /// <summary>
        /// Copies only text. An entry with an exception keeps its description plus the exception
        /// message, and any other entry moves its description to the second argument.
        /// </summary>
        public static NotificationInfo AddInconsistencesLite(this NotificationInfo info, IValidable validable)
        {
            foreach (var infoEstado in validable.EstadoValidar.ListaInconsistencias)
            {
                if(infoEstado.Exception != null)info.EstadoValidar.AddInconsistencia(infoEstado.Descripcion, infoEstado.Exception.Message);
                else info.EstadoValidar.AddInconsistencia("", infoEstado.Descripcion);
            }

            return info;
        }

        public static NotificationInfo AddInconsistences(this NotificationInfo info, IValidable validable)
        {
            if (validable != null && validable.EstadoValidar != null) info.AddInconsistences(validable.EstadoValidar);
            return info;
        }
        /// <summary>
        /// Joins the given state into the notification's state. A null state adds nothing.
        /// </summary>
        public static NotificationInfo AddInconsistences(this NotificationInfo info, EstadoProceso estado)
        {
            if (info != null)
            {
                if (estado != null) info.EstadoValidar.Join(estado);
            }

            return info;
        }
        /// <summary>
        /// Wraps a single exception in a new EstadoProceso so it joins like any other state.
        /// </summary>
        public static NotificationInfo AddInconsistences(this NotificationInfo info, Exception ex)
        {
            if (info != null)
            {
                var estado = new EstadoProceso();
                estado.AddInconsistencia(ex);
                info.EstadoValidar.Join(estado);
            }

            return info;
        }
        public static NotificationInfo RemoveInconsistences(this NotificationInfo info)
        {
            if (info != null) info.EstadoValidar.Clean();
            return info;
        }

        public static NotificationInfo ReplaceInconsistences(this NotificationInfo info, IValidable validable)
        {
            if (info != null)
            {
                if (validable != null && validable.EstadoValidar != null) info.ReplaceInconsistences(validable.EstadoValidar);
            }
            return info;
        }
        /// <summary>
        /// Clears existing inconsistencies first, so only those of estado remain.
        /// </summary>
        public static NotificationInfo ReplaceInconsistences(this NotificationInfo info, EstadoProceso estado)
        {
            if (info != null)
            {
                info.EstadoValidar.Clean();
                info.EstadoValidar.Join(estado);
            }
            return info;
        }

        /// <summary>
        /// Propietario is never set as a target. That request is ignored and the current target
        /// stays.
        /// </summary>
        public static NotificationInfo ChangeProfile(this NotificationInfo info, NotificationProfile profile)
        {
            if(info != null && profile != NotificationProfile.Propietario) info.Target = profile;
            return info;
        }

        public static NotificationInfo SetContext(this NotificationInfo info, DapperContext context)
        {
            info.Context = context;
            return info;
        }

        /// <summary>
        /// Saves and replaces the description in the same step.
        /// </summary>
        public static async Task<NotificationInfo> SavechangesWithNewDescription(this NotificationInfo info, string nuevaDescripcion)
        {
            return await SaveChangesAsync(info, nuevaDescripcion);
        }

        /// <summary>
        /// Puts the text on a new first line of the description, then saves.
        /// </summary>
        public static async Task<NotificationInfo> SavechangesAddingLineToDescription(this NotificationInfo info, string nuevaDescripcion)
        {
            info.AddNewLineToDescription(nuevaDescripcion);
            return await SaveChangesAsync(info, null);
        }
        /// <summary>
        /// Writes the in-memory state to the task row. It needs Context and RelatedTask, which
        /// Create, Get or GetNotificationFromTask attach. A non-blank nuevaDescripcion replaces the
        /// description first. Entries flagged ToDelete are handed to WorkerBorrarNotificacion and
        /// marked as needing a free worker.
        /// </summary>
        public static async Task<NotificationInfo> SaveChangesAsync(this NotificationInfo info, string nuevaDescripcion = null)
        {
            if (info != null)
            {
                if(!nuevaDescripcion.IsNullOrEmptyOrWhiteSpace()) info.ChangeDescriptionTo(nuevaDescripcion);
                using var dpCx = Cx.Clone((DapperContext)info.Context);

                var tmpContext = info.Context;
                var task = (Merlin_Tasks)info.RelatedTask;
                
                // Both are cleared before UpdateNotificationAsync serializes info, so neither the
                // task nor the context goes into the stored payload. They are restored after the
                // write.
                info.RelatedTask = null;
                info.Context = null;

                info.FechaUltimaActualizacion = await SrvFuncs.NowOnServerAsync(dpCx);
                // Stores the target profile number as Usuario. For example, a Target of value 7
                // gives "7", which SeekMyNotificationsAsync matches.
                task.Usuario= ((int)info.Target).ToString();

                if (info.ToDelete)
                {
                    info.WorkerId = "WorkerBorrarNotificacion";
                    task.WorkerOcupado = false;
                    task.WorkerNeeded = true;
                }

                await UpdateNotificationAsync(info, task, dpCx);

                info.Context = tmpContext;
                info.RelatedTask = task;

            }

            return info;
        }

        /// <summary>
        /// Removes commands, inconsistencies and stamp in one call, leaving status and description
        /// unchanged.
        /// </summary>
        public static NotificationInfo RemoveAddedOptions(this NotificationInfo info)
        {
            if (info != null)
            {
                info.RemoveCommands();
                info.RemoveInconsistences();
                info.RemoveStamp();
            }

            return info;
        }

        public static NotificationInfo SetWorker(this NotificationInfo info, string workerId)
        {
            if (info != null)
            {
                info.WorkerId = workerId;
            }

            return info;
        }

        public static NotificationInfo NewTitle(this NotificationInfo info, string title)
        {
            if (info != null) info.Title = title;
            return info;
        }

        /// <summary>
        /// Adds quantity to Counter and appends a non-blank description after a space. For example,
        /// Counter 2 with quantity 3 becomes 5.
        /// </summary>
        public static NotificationInfo CounterIncrease(this NotificationInfo info, int quantity = 1, string description = null)
        {
            if (info != null)
            {
                info.Counter += quantity;
                if (!description.IsNullOrEmptyOrWhiteSpace())
                {
                    info.AddToDescription(description);
                }
            }

            return info;
        }

        /// <summary>
        /// Subtracts quantity. Once Counter reaches zero or below, the entry is marked for deletion
        /// with a delay of 30 seconds (RetryTime 30000).
        /// </summary>
        public static NotificationInfo CounterDecrease(this NotificationInfo info, int quantity = 1)
        {
            if (info != null)
            {
                info.Counter -= quantity;
                if (info.Counter <= 0)
                    info.MarkToDelete(30);
            }

            return info;
        }

        /// <summary>
        /// Uses the type name as the key, which matches entries keyed by their own type, such as
        /// HabilitacionNomElectronica.
        /// </summary>
        public static async Task<bool> Exists(this Notification type, DapperContext context)
        {
            return await Exists(type, type.ToString(), context);
        }

        /// <summary>
        /// Checks for a row under the UniqueId built from type and key, without loading or decoding
        /// it.
        /// </summary>
        public static async Task<bool> Exists(this Notification type, object taskKey, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var task = await GetTaskAsync(type, taskKey, dpCx);
            return task != null;
        }

        #endregion

        /// <summary>
        /// cuando se va a usar un CTOR sin Ctx, este método lo suple.
        /// </summary>
        public static NotificationInfo ChangeCreds(this NotificationInfo info, DapperContext context)
        {
            // Overwrites the credentials inside each command's ApiParms with those of context. A
            // null command list is skipped.
            info.ExecutionInfo?.ForEach(x =>
            {
                x.ApiParms.Creds = context.GetCredentials();
            });

            info.UserName = context.UserName;

            return info;
        }
        #endregion

        /// <summary>
        /// Adds a warning (an Advertencia entry, which counts as no inconsistency) to the notification.
        /// </summary>
        public static NotificationInfo AddWarning(this NotificationInfo info, string warning)
        {
            info?.EstadoValidar.AddInconsistencia("", warning, TipoInconsistencia.Advertencia);
            return info;
        }

        /// <summary>
        /// Adds the process's inconsistencies and one entry per row of detalle (a JSON list of Id and
        /// Mensaje: the documents affected and what happened to each).
        /// </summary>
        public static NotificationInfo AddInconsistences(this NotificationInfo info, EstadoProceso estado, Newtonsoft.Json.Linq.JArray detalle)
        {
            if (info != null)
            {
                info.AddInconsistences(estado);
                // A row missing Id or Mensaje contributes an empty string in that place.
                foreach (var row in detalle)
                    info.EstadoValidar.AddInconsistencia(row["Id"]?.ToString() ?? "", row["Mensaje"]?.ToString() ?? "");
            }
            return info;
        }
    }
}
