/*
 * Builds a preview report for one or more documents and queues it as a "REPORTSPrintDocByDocId"
 * task. Subclasses override the virtual Preproceso(string) hook to write print data before the
 * report is queued; the base hook does nothing. The single-key path runs that hook first and then
 * stops silently if the key has no final document. The list path checks every key before any
 * preprocessing and adds one document report per key, each bound to its own document-id parameter.
 * The parameterless overloads act on IdDocumento, set through a constructor or the property.
 */
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFuncs;
using static EvvaRex.BussinessObjects.Tasks.TaskFuncs;

namespace EvvaRex.BussinessObjects.Printing
{
    public class PrintDocumentBase : IPrintDocument
    {
        public string IdDocumento { get; set; }
        public List<string> IdDocumentos { get; set; }
        public DapperContext Context { get; set; }
        public PrintDocumentBase()
        {
        }
        public PrintDocumentBase(DapperContext context)
        {
            Context = context;
        }
        public PrintDocumentBase(string idDoc)
        {
            IdDocumento = idDoc;
        }
        /// <summary>
        /// Forwards to the virtual overload with IdDocumento, so a subclass override runs for the
        /// stored key too.
        /// </summary>
        public async Task Preproceso()
        {
            await Preproceso(IdDocumento);
        }
        public virtual async Task Preproceso(string idDocumento)
        {
        }
        /// <summary>
        /// Prints IdDocumento; it must be set beforehand, for example through the string
        /// constructor.
        /// </summary>
        public async Task PrintDocument(DapperContext context, bool showMerlinDialog = false)
        {
            await PrintDocument(IdDocumento, context, showMerlinDialog);
        }
        public virtual async Task PrintDocument(string idDocumento, DapperContext context, bool showMerlinDialog = false)
        {
            // Preprocessing runs before the report is built so the report sees the freshly written
            // rows; a print object made without a context works on the caller's.
            Context ??= context;
            await Preproceso(idDocumento);

            // Preprocessing has already run by this point, so a key without a final document still
            // gets its print data written but no report is queued.
            var docFinal = await Funcs.GetDocFinalByDocKeyAsync(idDocumento, context);
            if (docFinal == null) return;
            ReportHolder rpt = new ReportHolder("Imprimir: " + Funcs.GetDocNumberWithPrefix(docFinal) + " ", PrintProccessMode.Preview);
            // The final document is fetched a second time here only to build the numbered label
            // for the report entry.
            ReportFuncs.AddDocumentReport(rpt, ReportFuncs.AddDocIdParameter(GetInteraciveReportInfo(), idDocumento), Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(idDocumento, context), 10));
            await PutTaskAsync("REPORTSPrintDocByDocId", rpt, context);
        }
        public virtual async Task PrintDocument(List<string> idDocumentos, DapperContext context, bool showMerlinDialog = false)
        {
            List<string> docsFinales = new List<string>(); 
            // All keys are validated first; one key without a final document aborts the whole
            // batch before any preprocessing or queuing.
            foreach (var idDocumento in idDocumentos)
            {
                var docFinal = await Funcs.GetDocFinalByDocKeyAsync(idDocumento, context);
                if (docFinal == null) return;
                docsFinales.Add(docFinal);
            }
            foreach (var idDocumento in idDocumentos)
            {
                // Preprocessing receives the keys passed in.
                await Preproceso(idDocumento);
            }
            
            // The title uses the first document's number; with an empty list First() throws
            // InvalidOperationException.
            ReportHolder rpt = new ReportHolder("Imprimir: " + Funcs.GetDocNumberWithPrefix(docsFinales.First()) + " ", PrintProccessMode.Preview);
            ParmsAllowed oparm = ParmsAllowed.StrIdDocumento_Param;
            foreach (var idDocumento in idDocumentos)
            {
                // The position picks the document-id parameter: 0 to 3 map to four distinct
                // parameters, and a fifth or later key keeps the previous value, Param4. IndexOf
                // returns the first occurrence, so for keys [A, B, A] the second A is bound to
                // StrIdDocumento_Param again.
                switch (idDocumentos.IndexOf(idDocumento))
                {
                    case 0:
                        oparm = ParmsAllowed.StrIdDocumento_Param;
                        break;
                    case 1:
                        oparm = ParmsAllowed.StrIdDocumentoParam2;
                        break;
                    case 2:
                        oparm = ParmsAllowed.StrIdDocumentoParam3;
                        break;
                    case 3:
                        oparm = ParmsAllowed.StrIdDocumentoParam4;
                        break;
                }
                ReportFuncs.AddDocumentReport(rpt, ReportFuncs.AddDocIdParameter(GetInteraciveReportInfo(), idDocumento,oparm), Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(idDocumento, context), 10));
            }
            await PutTaskAsync("REPORTSPrintDocByDocId", rpt, context);
        }
    }
}
