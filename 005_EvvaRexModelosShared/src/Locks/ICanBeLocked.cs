using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Locks
{
    /// <summary>
    /// Extends IValidable, so a lockable record is also validable.
    /// </summary>
    public interface ICanBeLocked :IValidable
    {
        /// <summary>
        /// Maps names to strings for the locked record.
        /// </summary>
        Dictionary<string, string> Map { get; set; }
        /// <summary>
        /// Valor de la clave en el registro al que se le va a aplicar lock
        /// </summary>
        object KeyValue { get;}
        /// <summary>
        /// Propiedad que indicará si un registro está o no bloqueado
        /// </summary>
        bool Locked { get; set; }
        /// <summary>
        /// Fecha en la que se bloqueó el registro
        /// </summary>
        DateTime? LockedDate { get; set; }
        /// <summary>
        /// Instancia desde la que se pidió realizar el bloqueo
        /// </summary>
        string LockedFrom { get; set; }
        /// <summary>
        /// Descripción del motivo del bloqueo
        /// </summary>
        string LockedFor { get; set; }
        /// <summary>
        /// GUID para facilitar la precision de los locks
        /// </summary>
        string LockId { get; set; }

        /// <summary>
        /// Together with KeyValue, names and values the key of the locked record.
        /// </summary>
        string KeyName { get; }

        string ClassName { get;}

    }
}
