/*
 * Turns the inconsistencies of an EstadoProceso into VldError entries (field name and message) and
 * answers, per field, whether it is valid and which messages apply. Instance members work on
 * ErrorMsgs, filled by SetMessages; the static overloads take an EstadoProceso and convert it on
 * each call. The field name Fields.ValidarSiempre selects every message regardless of field. The
 * Notificar family wraps Radzen's NotificationService with success, error and warning shortcuts,
 * each closing on click.
 */
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using Radzen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Services
{
    /// <summary>
    /// One validation message, tied to the field name it was raised for.
    /// </summary>
    public class VldError
    {
        #region public
        public string? FieldName { get; set; }
        public string? Message { get; set; }
        #endregion
    }
    public class VldHelperService
    {
        private NotificationService _NotificationService;
        public VldHelperService(NotificationService notificationService)
        {
            // Starts empty, so every field reads as valid until SetMessages runs.
            ErrorMsgs = new List<VldError>();
            this._NotificationService = notificationService;
        }

        #region Public
        // generica
        public List<VldError>? ErrorMsgs { get; set; }
        public void SetMessages(EstadoProceso estado)
        {
            // Replaces the whole list; errors from an earlier state are not kept.
            this.ErrorMsgs = VldHelperService.GetErrors(estado);
        }
        /// <summary>
        /// A field is valid only when the list exists and no entry carries its name.
        /// </summary>
        public bool IsValid(string fieldName)
        {
            return VldHelperService.EvaluateValidObject(ErrorMsgs, fieldName);
        }
        // mas immediata: no hace falta mandar el nameof della propiedad hay tags para cada ancla
        public bool IdValid(EvvaRexTags etiqueta)
        {
            // The tag's enum name is used as the field name, so tags must match the FieldName
            // values set in the inconsistencies.
            return IsValid(etiqueta.ToString());
        }
        public string? GetMessages(EvvaRexTags etiqueta)
        {
            return GetMessages(etiqueta.ToString());
        }
        public List<string?> GetMessagesAsList(EvvaRexTags etiqueta)
        {
            return GetMessagesAsList(etiqueta.ToString());
        }
        public List<string?> GetMessagesAsList(string fieldName)
        {
            return GetMessagesAsList(this.ErrorMsgs, fieldName);
        }
        public string? GetMessages(string fieldName)
        {
            return GetMessages(this.ErrorMsgs, fieldName);
        }
        // estaa es con estado
        public static bool IsValid(EstadoProceso estado, string fieldName)
        {
            return EvaluateValidObject(GetErrors(estado), fieldName);
        }
        public static string? GetMessages(EstadoProceso estado, string fieldName)
        {
            return GetMessages(GetErrors(estado), fieldName);
        }
        public List<string?> GetMessagesAsList(EstadoProceso estado, string fieldName)
        {
            return GetMessagesAsList(GetErrors(estado), fieldName);
        }
        /// <summary>
        /// Same result as the instance overload above, usable without an instance.
        /// </summary>
        public static List<string?>? GetAllMessagesAsList(EstadoProceso estado, string fieldName)
        {
            return GetMessagesAsList(GetErrors(estado), fieldName);
        }

        /// <summary>
        /// Shows a fixed success title with an empty detail.
        /// </summary>
        public async Task NotificarOk(double duration = 6000)
        {
            Notificar(NotificationSeverity.Success, "Todo bien por acá!!!", String.Empty!, duration, true);
        }
        public void NotificarOk(string message, double duration = 6000)
        {
            Notificar(NotificationSeverity.Success, "Todo bien por acá!!!", message, duration, true);
        }

        public void NotificarOk(string titulo, string message, double duration = 6000)
        {
            Notificar(NotificationSeverity.Success, titulo, message, duration, true);
        }
        /// <summary>
        /// Without a title, the description of Errors.NOTIFICACIONES_LoSientoMucho is used as the
        /// summary.
        /// </summary>
        public void NotificarError(string message, double duration = 6000, string? title = null)
        {
            Notificar(NotificationSeverity.Error, title ?? Errors.NOTIFICACIONES_LoSientoMucho.Descripcion, message, duration, true);
        }
        public void NotificarError(Exception ex, double duration = 10000, string? title = "Error")
        {
            // The exception goes through a Validable so its text comes from EstadoValidar's
            // ToString, the same formatting as the IValidable overload; it stays on screen 10
            // seconds by default.
            var v = new Validable();
            v.EstadoValidar.AddInconsistencia(ex);
            Notificar(NotificationSeverity.Error, title, v.EstadoValidar.ToString(), duration, true);

        }
        public void NotificarError(Error error, double duration = 6000, string? title = null)
        {
            Notificar(NotificationSeverity.Error, title ?? Errors.NOTIFICACIONES_LoSientoMucho.Descripcion, error.Descripcion, duration, true);
        }
        public void NotificarError(Error error, object[] parms, double duration = 6000, string? title = null)
        {
            // The description is a format string: a description "{0} items" with parms [3] shows
            // "3 items".
            Notificar(NotificationSeverity.Error, title ?? Errors.NOTIFICACIONES_LoSientoMucho.Descripcion, string.Format(error.Descripcion, parms), duration, true);
        }
        public void NotificarError(IValidable error, double duration = 6000, string? title = null)
        {
            // A null validable shows nothing.
            if (error == null) return;
            Notificar(NotificationSeverity.Error, title ?? Errors.NOTIFICACIONES_LoSientoMucho.Descripcion, error.EstadoValidar.ToString(), duration, true);
        }
        // generica
        public void Notificar(NotificationSeverity severity, string summary, string detail, double duration = 6000, bool closeOnClick = false)
        {
            _NotificationService.Notify(new NotificationMessage()
            {
                Severity = severity,
                Summary = summary,
                Detail = detail,
                Duration = duration,
                CloseOnClick = closeOnClick
            });
        }

        public void NotificarAdvertencia(string message, double duration = 6000, string? title = null)
        {
            // Warnings default to the title "Importante".
            Notificar(NotificationSeverity.Warning, title ?? "Importante", message, duration, true);
        }
        public void NotificarAdvertencia(Error error, double duration = 6000, string? title = null)
        {
            Notificar(NotificationSeverity.Warning, title ?? "Importante", error.Descripcion, duration, true);
        }
        #endregion

        #region Private
        private static List<VldError>? GetErrors(EstadoProceso estado)
        {
            // Each inconsistency keeps its FieldName and uses its Descripcion as the message.
            return estado.ListaInconsistencias.Select(s => new VldError { FieldName = s.FieldName, Message = s.Descripcion }).ToList();
        }
        private static bool EvaluateValidObject(List<VldError> errors, string fieldName)
        {
            // A null list counts as invalid for every field.
            if (errors == null || errors.Where(x => x.FieldName == fieldName).Any())
                return false;
            else
                return true;
        }
        private static string? GetMessages(List<VldError> errors, string fieldName)
        {
            // A null list yields an empty string rather than null.
            if (errors == null) return String.Empty;

            var lstMsgs = fieldName == Fields.ValidarSiempre ? errors.ToList() : errors.Where(x => x.FieldName == fieldName).ToList();

            if (lstMsgs.Count == 0) return String.Empty;

            // Messages are joined with newlines: "A" and "B" give "A\nB".
            var msgs = String.Empty;
            foreach (var msg in lstMsgs)
            {
                // A blank result so far is replaced, not appended to, so messages "" and "B" give
                // "B" with no leading newline.
                if (msgs.IsNullOrEmptyOrWhiteSpace())
                    msgs = msg.Message;
                else
                    msgs += "\n" + msg.Message;

            }
            return msgs;
        }
        private static List<string?> GetMessagesAsList(List<VldError> errors, string fieldName)
        {
            var lstMsgs = new List<VldError>();
            // A null field name returns every message, as ValidarSiempre does.
            if (fieldName == null)
            {
                lstMsgs = errors.ToList();
            }
            else
            {
                lstMsgs = fieldName == Fields.ValidarSiempre
                    ? errors.ToList()
                    : lstMsgs = errors.Where(x => x.FieldName == fieldName).ToList();

            }
            // Messages come back in list order, null ones included.
            return lstMsgs.Select(x => x.Message).ToList();
        }
        #endregion


    }
}
