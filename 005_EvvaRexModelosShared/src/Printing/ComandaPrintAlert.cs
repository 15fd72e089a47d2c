/*
 * Describes a comanda print problem for one table and document: the table's id and name, the print
 * version, the CENs that failed, and when the last attempt ran.
 */
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Printing
{
    public class ComandaPrintAlert
    {
        public int IntIdMesa { get; set; }

        public string StrIdDocumento { get; set; } = string.Empty;

        public string StrNombreMesa { get; set; } = string.Empty;

        public PrintVersionOptions PrintVersion { get; set; }

        public List<ComandaCenPrintFailure> FailedCens { get; set; } = new List<ComandaCenPrintFailure>();

        /// <summary>
        /// Defaults to DateTime.MinValue; nothing here sets or checks the DateTimeKind, so the UTC
        /// meaning rests on whoever assigns it.
        /// </summary>
        public DateTime LastAttemptUtc { get; set; }
    }
}
