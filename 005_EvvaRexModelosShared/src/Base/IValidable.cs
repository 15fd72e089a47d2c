using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Una entidad que se puede validar tendrá los siguientes campos
    /// TIPOS DE VALIDACION
    /// 1. Se pueden validar campos individualmente
    /// 2. Se puede validar el registro completo (Like validate when save...)
    /// </summary>
    public interface IValidable
    {
        EstadoProceso EstadoValidar { get; set; }

        /// <summary>
        /// Indica si el objeto ha sido ya validado y está bien
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// Con este campo controlamos la actualización a través del GUI
        /// En caso contrario es basada en notificacion de propiedad
        /// </summary>
        bool ActualizandoGui { get; set; }

        /// <summary>
        /// lista de campos que se pueden actualizar en el GUI
        /// </summary>
        List<string> FieldsToRefresh { get; set; }

        /// <summary>
        /// Lista de campos no se pueden actualizar y no notifican a los demás
        /// la idea es que el campo se ofrezca en la UI para edición por parte del usuario
        /// Ejemplo tipo mensajero a un lado los visualiza el usuario pero en caso de actualizarse
        /// no generan revalidación lo que afectaría la performance.
        /// </summary>
        List<string> FieldsToUpdate { get; set; }

        /// <summary>
        /// Como el campo no posee todavía el valor actualizado este campo es útil
        /// para informar a quienes si lo están pidiendo que su campo está viejo 
        /// y por tanto vale más la pena recalcularlo que retornar un valor antiguo.
        /// </summary>
        List<string> StaleFields { get; set; }

        bool Validando { get; set; }

        string LastPropertyChangedName { get; set; }

        /// <summary>
        /// Permite indicar que el documento está procesando un complejo proceso que hace validaciones
        /// adicionales
        /// </summary>
        bool Ocupado { get; set; }

        decimal TicketId { get; set; }

        /// <summary>
        /// The caller evaluates expresion before the call, even when nothing ends up recorded. C#
        /// copies optional-parameter defaults into each call site. Changing a default such as tipo
        /// or grupo therefore reaches existing callers only after they are recompiled.
        /// </summary>
        void HandleError(bool expresion, Error error, object[] formatParms = null, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, MerlinTaskInfo[] taskInfo = null, bool removeByCode = false, string grupo = "", Exception exception = null);

        /// <summary>
        /// How two Error arguments are judged equal depends on the Error type.
        /// </summary>
        bool HasError(Error error);

        /// <summary>
        /// A List is required even to check a single error.
        /// </summary>
        bool HasOnlyThisErrors(List<Error> errors);

        /// <summary>
        /// True when EstadoValidar holds no inconsistencies (warnings and info do not count).
        /// </summary>
        bool NoTieneInconsistencias { get; }
    }
}
