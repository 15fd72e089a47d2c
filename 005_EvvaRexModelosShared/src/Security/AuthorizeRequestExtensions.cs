/*
 * Builds the human-readable activity-log text for actions guarded by a SecurityFlags value. The
 * first overload writes a general "requested" line. The generic overload dispatches on the
 * entity's runtime type name to a private GetMessageFor overload, and each of those overloads
 * picks its wording by flag. Supervisor sign-off is added as an "Autorizó" part only on the paths
 * that receive it.
 */
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;

namespace EvvaRex.Modelos.Shared.Security
{
    public static class AuthorizeRequestExtensions
    {
        /// <summary>
        /// Works even when user is null, by falling back to the name "Sistema".
        /// </summary>
        public static string GetActivitiesLog(this SystemUser user, SecurityFlags flag, string additionalInfo)
        {            
            // Nonblank extra info goes on its own line. When there is none, the message ends with
            // ". " and nothing after it.
            additionalInfo = additionalInfo.IsNullOrEmptyOrWhiteSpace() ? string.Empty : "\n" + additionalInfo;
            string nombre = (user != null && !user.UserName.IsNullOrEmptyOrWhiteSpace()) ? user.UserName.Trim() : "Sistema";
            string message = nombre + " Solicitó: " + flag.ToString().UpperSeparatedToSpaceSeparated() + ". " + additionalInfo;
            return message;
        }

        /// <summary>
        /// T must be exactly one of the types in the switch, since the match is on typeof(T).Name.
        /// Any other type name, including a subtype of DocumentoDetalleBase, reaches the default
        /// branch and throws NotImplementedException. user must be non-null, because SupervisorName
        /// is read first.
        /// </summary>
        public static string GetActivitiesLog<T, V>(this SystemUser user, SecurityFlags flag, T entity, V oldValue)
        {
            // For a supervisor called S, this yields "Autorizó: S.". Without a supervisor it
            // yields an empty string.
            var autorizadoPor = user.SupervisorName.IsNullOrEmptyOrWhiteSpace() ? string.Empty : "Autorizó: " + user.SupervisorName + '.';
            var type = typeof(T);
            string message = null;
            switch(type.Name)
            {
                case nameof(Merlin_TiposDocumentos_Resoluciones):
                    message = GetMessageFor(entity as Merlin_TiposDocumentos_Resoluciones, flag, user, oldValue, autorizadoPor);                    
                    break;
                case nameof(Merlin_TiposDocumentos):
                    message = GetMessageFor(entity as Merlin_TiposDocumentos, flag, user, oldValue, autorizadoPor);                    
                    break;
                case nameof(EvvaRex_Log_Actividades):
                    // This type has no detail builder, so only the user and the flag name go into
                    // the text.
                    message = $"{user.UserName} {"Solicitó"}: {flag}. Aun no registra el detalle.";
                    break;
                case nameof(Merlin_MovimientoDocumentosFacturacion_Enc):
                    message = GetMessageFor(entity as Merlin_MovimientoDocumentosFacturacion_Enc, flag, user, oldValue, autorizadoPor, type);
                    break;
                case nameof(DocumentoDetalleBase):
                    message = GetMessageFor(entity as DocumentoDetalleBase, flag, user, oldValue);
                    break;
                case nameof(Merlin_Movimientos_Caja_CteX_Det):
                    message = GetMessageFor(entity as Merlin_Movimientos_Caja_CteX_Det, flag, user, oldValue);
                    break;
                default:
                    throw new NotImplementedException("Registro de actividades no implementado para " + type.Name);
            }
            return message;
        }

        /// <summary>
        /// TiposDocCambiarConsecutivo returns the entity's StrUsuarioModifica, or "" when that is
        /// null. Every other flag returns an empty string.
        /// </summary>
        private static string GetMessageFor<V>(Merlin_TiposDocumentos tdoc, SecurityFlags flag, SystemUser user, V oldValue, string autorizadoPor)
        {
            switch(flag)
            {
                case SecurityFlags.TiposDocCambiarConsecutivo:
                    return tdoc.StrUsuarioModifica ?? "";
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike the document-type overloads, this one throws for any flag it does not handle.
        /// </summary>
        private static string GetMessageFor<V>(Merlin_MovimientoDocumentosFacturacion_Enc enc, SecurityFlags flag, SystemUser user, V oldValue, string autorizadoPor, Type type)
        {
            var clave = "Clave Documento=" + enc.StrIdDocumento;
            switch (flag)
            {
                case SecurityFlags.TrasladarPosCxC:
                    // The requester named here is the document's StrUsuarioGenera, not the user
                    // passed in.
                    return $"{enc.StrUsuarioGenera} {"Solicitó"} {flag}, {autorizadoPor}";

                case SecurityFlags.DescuentoPiePagina:                    
                    // The entity's current percentage is printed with one decimal, so 12.5 becomes
                    // "(12.5%)". oldValue is printed as it is, so 10 becomes "(10%)".
                    return $"{user.UserName} {"Solicitó"} {flag} de ({enc.PorcentajeDescuentoPiePagina:F1}%) a ({oldValue}%), {autorizadoPor}";
            }

            throw new NotImplementedException("Registro de actividades no implementado para " + type.Name);
        }

        /// <summary>
        /// Both branches format amounts with the current culture's currency format ("c"), so the
        /// text varies with the culture.
        /// </summary>
        static string GetMessageFor<V>(DocumentoDetalleBase det, SecurityFlags flag, SystemUser user, V oldValue)
        {
            switch (flag)
            {
                case SecurityFlags.ModificarPrecioDeLista:
                    {
                        var oldPrice = string.Format("{0:c}", oldValue);
                        var newPrice = string.Format("{0:c}", det.NumValorFacturacionDigitado);
                        return user.UserName + " Cambió el precio de: " + det.StrObservacionConcepto + ": de " + oldPrice + " a " + newPrice + ".";
                    }
                case SecurityFlags.DarDescuentos:
                    {
                        var valor = string.Format("{0:c}", det.NumValorDescuentoComercial);
                        // The "%" format multiplies by 100, so the stored percentage is divided by
                        // 100 first. For a decimal 15, this gives 0.15, which prints as "15.0%".
                        var porcentaje = string.Format("{0:0.0%}", det.NumPorcentajeDescuento / 100);
                        return user.UserName + ", asignó Descuento comercial en " + det.StrObservacionConcepto + " por " + valor + " (" + porcentaje + ")";
                    }
                default:
                    throw new NotImplementedException(flag.ToString());
            }
        }

        /// <summary>
        /// Merlin_MediosPago must be loaded on det, because its Descripcion is trimmed and placed
        /// in the message.
        /// </summary>
        static string GetMessageFor<V>(Merlin_Movimientos_Caja_CteX_Det det, SecurityFlags flag, SystemUser user, V oldValue)
        {
            switch (flag)
            {
                case SecurityFlags.ModificarCorteX:
                    {
                        var oldValor = string.Format("{0:c}", oldValue);
                        var newValor = string.Format("{0:c}", det.NumValor);
                        return user.UserName + " Cambió el valor de " + det.Merlin_MediosPago.Descripcion.Trim() + " de " + oldValor + " a " + newValor + ".";
                    }
                default:
                    throw new NotImplementedException(flag.ToString());
            }
        }

        /// <summary>
        /// TiposDocModificar names the resolution by StrCodigoAutorizacion and IntIdResolucion.
        /// Every other flag returns an empty string.
        /// </summary>
        private static string GetMessageFor<V>(Merlin_TiposDocumentos_Resoluciones res, SecurityFlags flag, SystemUser user, V oldValue, string autorizadoPor)
        {
            switch(flag)
            {
                case SecurityFlags.TiposDocModificar:
                    return $"{user.UserName} {"Modificó la resolución"}  {res.StrCodigoAutorizacion} ({res.IntIdResolucion})";
            }
            return string.Empty;
        }        
    }
}
