/*
 * Builds two "!"-separated text files for a Softland accounting interface: a movements file for
 * one batch and a third-party ("Nits") file. Each method takes the caller's
 * FieldsToExportConfiguration, sets its output flags and appends column mappings, then passes the
 * queried rows to FileGenerator.EntityToCSV. The resulting text goes to FileHelper.WriteInterface,
 * labelled with "Softland", the batch id and "Mov" or "Nits". The mappings are appended to
 * whatever FieldsList already holds, so a configuration reused across calls gets the columns added
 * again.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using EvvaRex.FileManager;
using EvvaRex.Helpers.Extensions;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using Field = EvvaRex.Helpers.Extensions.Field;
using Merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland = EvvaRex.Modelos.Transaccional.merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class InterfazSoftland : IInterfazContable
    {
        /// <summary>
        /// Passed as the last argument of every WriteInterface call in this class.
        /// </summary>
        public bool OpenTargetFolder { get; set; } = false;

        #region Archivos de texto
        /// <summary>
        /// Looks up the batch first, and only when it exists configures the export, reads that
        /// batch's view rows ordered by document number, converts them to text and writes the "Mov"
        /// file.
        /// </summary>
        public async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            // Sentinel result kept when no batch matches IdLote, so callers get the text "false"
            // rather than null or an empty string.
            var csv = "false";
            Merlin_LotesContabilizados lote = null;
            // The lookup uses its own context, which is disposed before any file work begins; the
            // export later opens a second one.
            using (var dbLote = Credentials.Db)
            {
                lote = dbLote.Merlin_LotesContabilizados.
                FirstOrDefault(x => x.NumIdLote == IdLote);
            }

            if (lote != null)
            {
                var fileGen = new FileGenerator(conf);

                // Movement text fields are left unquoted, unlike the Nits export, while headers
                // are dropped, CR/LF removed and values trimmed.
                conf.QuoteAllTextFields = false;
                conf.IncludeHeaders = false;
                conf.RemoveCLRF = true;
                conf.Trim = true;
                conf.FieldsSeparator = "!";

                // Each Field pairs two names. Several movement columns use the same name on both
                // sides, while others map a differently named source such as IntIdYear or Row.
                conf.FieldsList.Add(new Field("IntIdYear", "CMDAnoMovimiento"));
                conf.FieldsList.Add(new Field("Mes", "CMDPeriodoMovimiento"));
                conf.FieldsList.Add(new Field("StrCodigoComprobante", "CMDComprobanteMovimiento"));
                conf.FieldsList.Add(new Field("StrPrefijoDocumento", "CMDPrefijoMovimiento"));
                conf.FieldsList.Add(new Field("NumeroDocumento", "CMDDocumentoMovimiento"));
                conf.FieldsList.Add(new Field("FechaDocumento", "CMDFechaMovimiento"));
                conf.FieldsList.Add(new Field("Row", "CMDItemMovimiento"));
                conf.FieldsList.Add(new Field("StrCuenta", "CMDCodigoCuentaMovimiento"));
                conf.FieldsList.Add(new Field("StrCodigoCentroDeCostos", "CMDCodCentroCostosMovimiento"));
                conf.FieldsList.Add(new Field("CMDCodigoMonedaMovimiento", "CMDCodigoMonedaMovimiento"));
                conf.FieldsList.Add(new Field("CMDCodigoActivoMovimiento", "CMDCodigoActivoMovimiento"));
                conf.FieldsList.Add(new Field("CMDCodigoDiferidoMovimiento", "CMDCodigoDiferidoMovimiento"));
                conf.FieldsList.Add(new Field("CMDIdentificadorUnoMovimiento", "CMDIdentificadorUnoMovimiento"));
                conf.FieldsList.Add(new Field("CMDSucursalMovimiento", "CMDSucursalMovimiento"));
                conf.FieldsList.Add(new Field("CMDIdentificadorDosMovimiento", "CMDIdentificadorDosMovimiento"));
                conf.FieldsList.Add(new Field("PrefijoDocCruce", "CMDPrefijoRefmovimiento"));
                conf.FieldsList.Add(new Field("NumDocumentoCruce", "CMDDocumentoRefMovimiento"));
                conf.FieldsList.Add(new Field("StrDetalle", "CMDComentariosMovimiento"));
                // The amount column is fed from Debito alone, and the debit/credit side is carried
                // separately by StrIdCrDb in the nature column.
                conf.FieldsList.Add(new Field("Debito", "CMDValorMovimiento"));
                conf.FieldsList.Add(new Field("NumValorBase", "CMDValorBaseMovimiento"));
                conf.FieldsList.Add(new Field("CMDValorMonedaMovimiento", "CMDValorMonedaMovimiento"));
                conf.FieldsList.Add(new Field("StrIdCrDb", "CMDNaturalezaMovimiento"));
                conf.FieldsList.Add(new Field("CMDOrigenMovimiento", "CMDOrigenMovimiento"));
                conf.FieldsList.Add(new Field("CMDConsecutivoCruceExtractoMovimiento", "CMDConsecutivoCruceExtractoMovimiento"));
                conf.FieldsList.Add(new Field("CMDAnoCruceExtractoMovimiento", "CMDAnoCruceExtractoMovimiento"));
                conf.FieldsList.Add(new Field("CMDPeriodoCruceExtractoMovimiento", "CMDPeriodoCruceExtractoMovimiento"));
                conf.FieldsList.Add(new Field("CMDTipoAsientoMovimiento", "CMDTipoAsientoMovimiento"));
                conf.FieldsList.Add(new Field("CMDValorOtraMonedaMovimiento", "CMDValorOtraMonedaMovimiento"));

                using (var db = Credentials.Db)
                {
                    var data = db.Set<Merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland>();

                    // IdLote is bound through the @p0 parameter rather than concatenated into the
                    // text. Ordering by NumeroDocumento keeps lines of the same document next to
                    // each other in the output.
                    var query = "select * from merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland where NumIdLote  = @p0 order by NumeroDocumento ";

                    // The raw query is read without change tracking and materialized into a list
                    // before conversion. AsQueryable then wraps that in-memory list, so the
                    // generator issues no further database queries.
                    var aux = data.SqlQuery(query, IdLote).AsNoTracking().Cast<Merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland>().ToList();
                    csv = await fileGen.EntityToCSV(aux.AsQueryable());

                    // The file is written only after the whole CSV string has been produced, and
                    // still inside the export context's using block.
                    FileManager.FileHelper.WriteInterface(csv, "Softland", IdLote, "Mov", OpenTargetFolder);
                }
            }
            // Either the generated text or "false" when the batch lookup found nothing.
            return csv;
        }

        /// <summary>
        /// Unlike the movements export, nothing here depends on the batch lookup. Every row of the
        /// third-party view is exported, and IdLote only labels the written file.
        /// </summary>
        public async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            var csv = "false";
            Merlin_LotesContabilizados lote = null;
            using (var dbLote = Credentials.Db)
            {
                lote = dbLote.Merlin_LotesContabilizados.
                    FirstOrDefault(x => x.NumIdLote == IdLote);
            }

            var fileGen = new FileGenerator(conf);

            // Here every text field is quoted. Headers are still omitted, line breaks removed and
            // values trimmed, with the same "!" separator.
            conf.QuoteAllTextFields = true;
            conf.IncludeHeaders = false;
            conf.RemoveCLRF = true;
            conf.Trim = true;
            conf.FieldsSeparator = "!";

            conf.FieldsList.Add(new Field("GBLIdentificadorUnoTerceros", "GBLIdentificadorUnoTerceros"));
            conf.FieldsList.Add(new Field("GBLSucursalTerceros", "GBLSucursalTerceros"));
            conf.FieldsList.Add(new Field("GBLRazonSocialTerceros", "GBLRazonSocialTerceros"));
            conf.FieldsList.Add(new Field("GBLDireccionTerceros", "GBLDireccionTerceros"));
            conf.FieldsList.Add(new Field("GBLCiudadTerceros", "GBLCiudadTerceros"));
            conf.FieldsList.Add(new Field("GBLTelefono1Terceros", "GBLTelefono1Terceros"));
            conf.FieldsList.Add(new Field("GBLTelefono2Terceros", "GBLTelefono2Terceros"));
            conf.FieldsList.Add(new Field("GBLFaxTerceros", "GBLFaxTerceros"));
            conf.FieldsList.Add(new Field("GBLEMailTerceros", "GBLEMailTerceros"));
            conf.FieldsList.Add(new Field("GBLContactoTerceros", "GBLContactoTerceros"));
            conf.FieldsList.Add(new Field("GBLPaisTerceros", "GBLPaisTerceros"));
            conf.FieldsList.Add(new Field("GBLFechaIngresoTerceros", "GBLFechaIngresoTerceros"));
            conf.FieldsList.Add(new Field("GBLRepresentanteLegalTerceros", "GBLRepresentanteLegalTerceros"));
            conf.FieldsList.Add(new Field("GBLFechaRetiroTerceros", "GBLFechaRetiroTerceros"));

            conf.FieldsList.Add(new Field("GBLIdentificadorClienteTerceros", "GBLIdentificadorClienteTerceros"));
            conf.FieldsList.Add(new Field("GBLIdentificadorAcreedorTerceros", "GBLIdentificadorAcreedorTerceros"));
            conf.FieldsList.Add(new Field("GBLIdentificadorProveedorTerceros", "GBLIdentificadorProveedorTerceros"));
            conf.FieldsList.Add(new Field("GBLIdentificadorEmpleadoTerceros", "GBLIdentificadorEmpleadoTerceros"));
            conf.FieldsList.Add(new Field("GBLIdentificadorDeudorTerceros", "GBLIdentificadorDeudorTerceros"));
            conf.FieldsList.Add(new Field("GBLPersonaNaturalTerceros", "GBLPersonaNaturalTerceros"));
            conf.FieldsList.Add(new Field("GBLAutorretenedorTerceros", "GBLAutorretenedorTerceros"));
            conf.FieldsList.Add(new Field("GBLRegimenTributarioTerceros", "GBLRegimenTributarioTerceros"));
            conf.FieldsList.Add(new Field("GCODMUNICIPIOTERCERO", "GCODMUNICIPIOTERCERO"));
            conf.FieldsList.Add(new Field("GCODDEPARTAMENTOTERCERO", "GCODDEPARTAMENTOTERCERO"));
            conf.FieldsList.Add(new Field("GBLDEPARTAMENTOTERCERO", "GBLDEPARTAMENTOTERCERO"));
            conf.FieldsList.Add(new Field("GBLAutorretenedorCREETerceros", "GBLAutorretenedorCREETerceros"));
            conf.FieldsList.Add(new Field("GLBCodActEconomTerceros", "GLBCodActEconomTerceros"));

            using (var db = Credentials.Db)
            {

                // Loads the whole third-party view asynchronously, sorted by identifier, with no
                // batch filter applied.
                var Merlin_vw_NitsSoftland = await db.Merlin_vw_NitsSoftland.OrderBy(o => o.GBLIdentificadorUnoTerceros).ToListAsync();

                // The list is already in memory, so AsQueryable only adapts it to the generator's
                // parameter type.
                csv = await fileGen.EntityToCSV(Merlin_vw_NitsSoftland.AsQueryable());


                // Written under the same "Softland" label and batch id as the movements file,
                // differing only in the "Nits" tag.
                FileManager.FileHelper.WriteInterface(csv, "Softland", IdLote, "Nits", OpenTargetFolder);
                // OpenFolder is called after writing no matter how OpenTargetFolder is set.
                FileManager.FileHelper.OpenFolder();
            }
            // Returns the generated third-party text. The "false" initial value is overwritten
            // whenever the query and conversion complete.
            return csv;
        }


        #endregion Archivos de texto
    }
}
