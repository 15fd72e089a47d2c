/*
 * Carries the settings for producing a report: the report objects it owns, parameters, a process
 * mode, file and path details, copies, output options, a credential and a possible PDF result.
 * Dispose releases every held report and then empties the list.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Net;

namespace EvvaRex.Modelos.Shared.Printing.FastReport
{
    public class ReportInfoFR : BaseModel, IDisposable
    {
        #region Propiedades
        public List<IDisposable> Reports { get; set; } = new List<IDisposable>();
        public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();
        /// <summary>
        /// Defaults to Remote unless a caller sets another ModoProceso.
        /// </summary>
        public ModoProceso Modo { get; set; } = ModoProceso.Remote;
        #endregion // Propiedades

        #region Constructor
        /// <summary>
        /// This is the only constructor, so every instance must state InteractiveMode when it is
        /// created.
        /// </summary>
        public ReportInfoFR(bool interactiveMode)
        {
            InteractiveMode = interactiveMode;
        }
        #endregion // Constructor

        public void Dispose()
        {
            if (Reports == null)
                return;

            foreach (IDisposable d in Reports)
            {
                d.Dispose();
            }
            // Clearing after disposal means a second Dispose call finds an empty list and disposes
            // nothing twice.
            Reports?.Clear();
        }

        public string FileId { get; set; }

        public string ReportPath { get; set; }

        public short Copies { get; set; }

        public bool UsarFormatoAlterno { get; set; }

        public bool InteractiveMode { get; set; }

        public bool PrintToPdf { get; set; }

        public bool ShowToolBar { get; set; }

        public NetworkCredential Credential { get; set; }

        public byte[] PdfObject { get; set; }
        public string FilePath { get; set; }
        //Sirve para diferenciar la plantilla 
        public bool IsLabel { get; set; }
    }
}
