/*
 * Builds the two text exports that the Softland accounting interface takes for one accounting lot:
 * a movements file and a third-party (Nits) file. Each method opens short-lived connections from
 * Cx.Default to load rows from a database view. It then sets formatting flags and column mappings
 * on the FieldsToExportConfiguration it is given, and has FileGenerator.EntityToCSV render the
 * rows with that configuration. The text is written through FileHelper.WriteInterface and also
 * returned. The two methods share no state apart from OpenTargetFolder and whatever the caller
 * passes in as the configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Tools.Dapper;
using EvvaRex.Tools;


using EvvaRex.Modelos.Shared;

using EvvaRex.Common.Interfaces;
using EvvaRex.Common;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Softland implementation of IInterfazContable; each call to an export method changes the
    /// configuration object the caller supplies.
    /// </summary>
    public class InterfazSoftland : EvvaRex.BussinessObjects.FilesBO.Drivers.Contable.IInterfazContable
    {
        /// <summary>
        /// Passed to FileHelper.WriteInterface on every write; the Nits export also opens the
        /// folder afterwards whether or not this is set.
        /// </summary>
        public bool OpenTargetFolder { get; set; }
        /// <summary>
        /// Returns the string "false" when no lot has the given IdLote; otherwise it writes the
        /// movement file and returns its full text.
        /// </summary>
        public async Task<String> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            // Sentinel returned on the early exit, so callers must compare against "false" rather
            // than test for null.
            String strResponse = "false";

            Merlin_LotesContabilizados oLote = null;
            // This lookup only gates the export; the lot's fields are not read afterwards.
            using (var con = Cx.Default())
            {
                oLote = con.Select<Merlin_LotesContabilizados>().Where(x => x.NumIdLote == IdLote).FirstOrDefault();
            }
            if (oLote is null)
                return strResponse;

            // The generator is built from the same configuration object that the following lines
            // change.
            var fileGen = new FileGenerator(conf);

            // Movement files leave text fields unquoted and have no header line, so each line is
            // pure data separated by "!".
            conf.QuoteAllTextFields = false;
            conf.IncludeHeaders = false;
            conf.RemoveCLRF = true;
            conf.Trim = true;
            conf.FieldsSeparator = "!";
            // Fields are appended to whatever FieldsList already holds, so passing one
            // configuration object to both methods would carry these movement columns into the
            // Nits export as well.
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

            // Rows come from a view that already holds the consolidated movement lines for the
            // lot.
            List<merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland> ConsolidadaContableSoftland;

            using (var con = Cx.Default())
            {
                // Rows are ordered by document number, so the lines of each document stay together
                // in the file; the nolock hint reads without waiting on locks held by other
                // transactions.
                string sqlConsolidadaContableSoftlandConso1 = "select * from merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland with (nolock) where NumIdLote  = @IdLote order by NumeroDocumento ";
                // The anonymous object supplies the @IdLote parameter by its property name.
                var consulta = await con.QueryAsync<merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland>(sqlConsolidadaContableSoftlandConso1, new { IdLote });

                ConsolidadaContableSoftland = consulta.ToList();
            }
            // The in-memory list is wrapped with AsQueryable only to match the parameter type of
            // EntityToCSV; no further database query takes place here.
            string strCSVConsolidadaContableSoftland = await fileGen.EntityToCSV(ConsolidadaContableSoftland.AsQueryable());

            strResponse = strCSVConsolidadaContableSoftland;
            // Written with the "Mov" tag and the lot id, so each lot and file kind gets its own
            // output.
            FileHelper.WriteInterface(strResponse, "Softland", IdLote, "Mov", OpenTargetFolder);
            return strResponse;
        }

        /// <summary>
        /// Unlike the movement export, there is no early return here when the lot is missing, so a
        /// file is produced and returned for any IdLote.
        /// </summary>
        public async Task<String> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            String strResponse = "false";
            Merlin_LotesContabilizados oLote = null;
            using (var con = Cx.Default())
            {
                // The loaded lot does not affect what follows; the rows come from a view that has
                // no lot filter.
                oLote = con.Select<Merlin_LotesContabilizados>().Where(x => x.NumIdLote == IdLote).FirstOrDefault();
            }

            var fileGen = new FileGenerator(conf);

            // Nits lines quote every text field, unlike movement lines, so names and addresses
            // that contain the "!" separator stay within their own column.
            conf.QuoteAllTextFields = true;
            conf.IncludeHeaders = false;
            conf.RemoveCLRF = true;
            conf.Trim = true;
            conf.FieldsSeparator = "!";
            // Column names are the same on both sides of each Field, mirroring the third-party
            // columns of the view.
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

            List<Merlin_vw_NitsSoftland> ConsolidadaContableSoftlandNits;


            using (var con = Cx.Default())
            {
                // Loads every row of the Nits view, sorted by the first identifier; an empty view
                // still yields a file, whose content is whatever EntityToCSV produces for no rows.
                ConsolidadaContableSoftlandNits = await con.Select<Merlin_vw_NitsSoftland>().OrderBy(o => o.GBLIdentificadorUnoTerceros).ToListAsync();
            }
            var strCSVNits = await fileGen.EntityToCSV(ConsolidadaContableSoftlandNits.AsQueryable());

            strResponse = strCSVNits;

            // IdLote here only names the output, alongside the "Nits" tag.
            FileHelper.WriteInterface(strResponse, "Softland", IdLote, "Nits", OpenTargetFolder);
            // The folder is opened every time after the Nits file is written, regardless of
            // OpenTargetFolder.
            FileHelper.OpenFolder();

            // Returns the same text that was just written to the file.
            return strResponse;
        }

    }
}
