/*
 * Keeps the print state of a comanda for one table and document: the print version, which CENs
 * failed, and when the last attempt ran, with the list and document id starting empty rather than
 * null.
 */
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Printing
{
    public class ComandaPrintEstado
    {
        public int IntIdMesa { get; set; }

        public string StrIdDocumento { get; set; } = string.Empty;

        public PrintVersionOptions PrintVersion { get; set; }

        public List<ComandaCenPrintFailure> FailedCens { get; set; } = new List<ComandaCenPrintFailure>();

        public DateTime LastAttemptUtc { get; set; }
    }
}
