/*
 * Carries the settings for one report run: parameters, ReportViewer instances, processing mode
 * (Remote unless changed), local data sources, server details, credential, copy count and display
 * and PDF flags. The bool, int and decimal AddParameter overloads turn values into strings and
 * pass them to the enum-and-string overload. Dispose then releases the local report of each viewer
 * in Reports.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.Reporting.WinForms;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.ReportsBO
{
    public class ReportInfo : BaseModel, IDisposable
    {
        /// <summary>
        /// The setter is private, and no overload checks for duplicates, so adding one name twice
        /// leaves two entries.
        /// </summary>
        public List<ReportParameter> Parameters { get; private set; } = new List<ReportParameter>();
        public List<ReportViewer> Reports { get; set; } = new List<ReportViewer>();
        public ModoProceso Modo { get; set; } = ModoProceso.Remote;
        public List<ReportDataSource> LocalDataSources { get; set; } = new List<ReportDataSource>();

        /// <summary>
        /// Only InteractiveMode is set here. Copies starts at 0, the other flags are false, and the
        /// URLs, path, credential and PdfObject are null.
        /// </summary>
        public ReportInfo(bool interactiveMode)
        {
            InteractiveMode = interactiveMode;
        }

        public enum ModoProceso
        {
            Local,
            Remote,
            LocalWithLocalDataSources
        }

        
        public string FileId { get; set; }
        public string SSRSPath { get; set; }
        public short Copies { get; set; }
        public bool UsarFormatoAlterno { get; set; }
        public bool InteractiveMode { get; set; }
        public bool PrintToPdf { get; set; }
        public bool ShowToolBar { get; set; }
        public string ServerUrl { get; set; }
        public string ServiceUrl { get; set; }
        public NetworkCredential Credential { get; set; }
        public byte[] PdfObject { get; set; }
        public bool ShowPrompts { get; set; }

        /// <summary>
        /// Agrega un parámetro. El tipo se convierte automáticamente a string usando ToString
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="value"></param>
        public void AddParameter(ReportParmsAllowed parameter, string value)
        {
            // The list is rebuilt if it was null, so adding never fails on a missing list. The
            // name is the enum member's name from ToString.
            Parameters = Parameters ?? new List<ReportParameter>();
            Parameters.Add(new ReportParameter(parameter.ToString(), value));
        }

        public void AddParameter(ReportParmsAllowed parameter, bool value)
        {
            // Booleans are sent as "1" or "0", so true becomes "1", not "True".
            AddParameter(parameter, value ? "1" : "0");
        }

        public void AddParameter(ReportParmsAllowed parameter, int value)
        {
            AddParameter(parameter, value.ToString());
        }

        public void AddParameter(ReportParmsAllowed parameter, decimal value)
        {
            // ToString without a format uses the current culture, so 1.5m can become "1,5" where
            // the comma is the decimal separator.
            AddParameter(parameter, value.ToString());
        }

        public void AddParameters(List<SSRSInfoParametro> parameters)
        {
            foreach (var o in parameters)
            {
                AddParameter(o);
            }
        }

        public void AddParameter(SSRSInfoParametro parameter)
        {
            Parameters = Parameters ?? new List<ReportParameter>();
            Parameters.Add(new ReportParameter(parameter.NombreInterno.ToString(), parameter.GetValue(parameter)));
        }

        public void AddParameter(string parameter, string value)
        {
            Parameters = Parameters ?? new List<ReportParameter>();
            // Only the name is trimmed, so " Total " becomes "Total". The value is passed
            // unchanged.
            Parameters.Add(new ReportParameter(parameter.Trim(), value));
        }

        public void Dispose()
        {
            foreach (var o in Reports)
            {
                // Each LocalReport is disposed and then its sandbox app domain is released. The
                // null checks skip viewers without a local report, and the viewers themselves are
                // not disposed.
                o.LocalReport?.Dispose();
                o.LocalReport?.ReleaseSandboxAppDomain();
            }
        }


    }
}
