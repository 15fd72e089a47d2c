/*
 * Exports one accounting batch as two WorldOffice spreadsheets: one with its movement lines and
 * one with third-party records. Both methods follow the same path. Each looks up the batch by id
 * and builds file names from its start and end dates and the company tax id. It then appends
 * column mappings onto the caller's configuration, reads a database view into memory and hands the
 * rows to FileGenerator to fill the sheet. Each method returns "true" only when the batch exists
 * and the rows were written, and "false" when no batch matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;
using EvvaRex.Helpers;
using EvvaRex.FileManager;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class InterfazWorldOffice : BaseModel, IInterfazContable
    {
        public InterfazWorldOffice() { }

        public bool OpenTargetFolder { get; set; }

        /// <summary>
        /// Uses IdLote to select both the batch and the view rows. The batch is read through its
        /// own short-lived context, which is disposed before any file work starts.
        /// </summary>
        public async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            Merlin_LotesContabilizados Lote = null;
            string salida = "false";
            using (var model = Credentials.Db)
            {
                Lote = model.Merlin_LotesContabilizados.FirstOrDefault(x => x.NumIdLote == IdLote);
            }

            // An unknown batch id skips all file work and leaves the result as "false". A batch
            // with a null start or end date throws InvalidOperationException from .Value below.
            if (Lote != null)
            {
                // The base name is "start-end-Mov", with both dates formatted by
                // FechasHelper.ToANSI. The sheet name below puts the trimmed company tax id first
                // (format index {2}). For a tax id T and formatted dates A and B, it gives
                // "T_A-B_Mov".
                string strFileName = string.Format("{0}-{1}-Mov",FechasHelper.ToANSI(Lote.DatFechaIni.Value, true),FechasHelper.ToANSI(Lote.DatFechaFin.Value, true));
                var excelFileToFill = FileHelper.CreateExcelSheetInterface("WorldOffice", IdLote, string.Format("{2}_{0}-{1}_Mov", FechasHelper.ToANSI(Lote.DatFechaIni.Value, true), FechasHelper.ToANSI(Lote.DatFechaFin.Value, true), ((string)ParametrosEmpresa.ParametroEmpresa("StrNit")).Trim()), strFileName);

                // procesando el archivo
                FileGenerator file = new FileGenerator(conf);

                conf.QuoteAllTextFields = true;
                conf.IncludeHeaders = false;
                conf.RemoveCLRF = true;
                conf.Trim = true;

                conf.IncludeHeaders = true;
                // Mappings are appended to whatever FieldsList the configuration already holds, so
                // each call needs its own configuration. First arguments such as
                // StrPrefijoDocumento, NumDocumentonumero and StrCuenta match properties of the
                // view rows queried below.
                conf.FieldsList.Add(new Field("StrRazonSocial", "Empresa"));
                conf.FieldsList.Add(new Field("StrPrefijoDocumento", "IdCuentaContableDocumento"));
                conf.FieldsList.Add(new Field("Prefijo", "prefijo"));
                conf.FieldsList.Add(new Field("NumDocumentonumero", "DocumentoNúmero"));
                conf.FieldsList.Add(new Field("StrFechaDocumento", "Fecha"));
                conf.FieldsList.Add(new Field("StrNit", "Terceros_Identificacion"));
                conf.FieldsList.Add(new Field("StrIdDocContableCruce", "NúmDocumentoExterno"));
                conf.FieldsList.Add(new Field("Terceros_1_Identificacion", "Terceros_1_Identificacion"));
                conf.FieldsList.Add(new Field("StrNombreDocumento", "CuentasContables - Asientos_Nota"));
                conf.FieldsList.Add(new Field("CuentasContablesAsientos_Verificado", "CuentasContables - Asientos_Verificado"));
                conf.FieldsList.Add(new Field("FormaDePago", "FormaDePago"));
                conf.FieldsList.Add(new Field("CCA_Clasificaciones_Clasificación", "CCA_Clasificaciones_Clasificación"));
                conf.FieldsList.Add(new Field("Personalizado1", "Personalizado1"));
                conf.FieldsList.Add(new Field("Personalizado2", "Personalizado2"));
                conf.FieldsList.Add(new Field("Personalizado3", "Personalizado3"));
                conf.FieldsList.Add(new Field("Personalizado4", "Personalizado4"));
                conf.FieldsList.Add(new Field("Personalizado5", "Personalizado5"));
                conf.FieldsList.Add(new Field("Personalizado6", "Personalizado6"));
                conf.FieldsList.Add(new Field("Personalizado7", "Personalizado7"));
                conf.FieldsList.Add(new Field("Personalizado8", "Personalizado8"));
                conf.FieldsList.Add(new Field("Personalizado9", "Personalizado9"));
                conf.FieldsList.Add(new Field("Personalizado10", "Personalizado10"));
                conf.FieldsList.Add(new Field("Personalizado11", "Personalizado11"));
                conf.FieldsList.Add(new Field("Personalizado12", "Personalizado12"));
                conf.FieldsList.Add(new Field("Personalizado13", "Personalizado13"));

                conf.FieldsList.Add(new Field("Personalizado14", "Personalizado14"));
                conf.FieldsList.Add(new Field("Personalizado15", "Personalizado15"));
                // The account code and the debit and credit columns follow the header and custom
                // fields, so each row carries one posting line of a document.
                conf.FieldsList.Add(new Field("StrCuenta", "CódigoCuentaContable"));
                conf.FieldsList.Add(new Field("Debito", "Débito"));
                conf.FieldsList.Add(new Field("Credito", "Crédito"));
                conf.FieldsList.Add(new Field("Terceros_2_Identificacion", "Terceros_2_Identificacion"));
                conf.FieldsList.Add(new Field("DatFechaVencimiento", "Vencimiento"));
                conf.FieldsList.Add(new Field("StrDetalle", "CuentasContables - Asientos - Detalles_Nota"));
                conf.FieldsList.Add(new Field("CuentasContables_Asientos_Detalles_Verificado", "CuentasContables - Asientos - Detalles_Verificado"));
                conf.FieldsList.Add(new Field("Banco_Cheque", "Banco_Cheque"));
                conf.FieldsList.Add(new Field("AbonaCheque", "AbonaCheque"));
                conf.FieldsList.Add(new Field("Porcentaje_Rentecion", "Porcentaje_Rentecion"));
                conf.FieldsList.Add(new Field("CCD_Clasificaciones_1_Clasificación", "CCD_Clasificaciones_1_Clasificación"));
                conf.FieldsList.Add(new Field("DocumentoDePago", "DocumentoDePago"));
                conf.FieldsList.Add(new Field("Anulado", "Anulado"));

                // Rows are typed to the WorldOffice detail view for posted batches.
                List<merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice> info = null;
                using (var model = Credentials.Db)
                {
                    // Sorting by document prefix, then document number, then account keeps the
                    // lines of each document together and in a stable order. ToListAsync loads
                    // every row before the sheet is written. A batch with no rows still produces a
                    // sheet and returns "true".
                    info = await model.merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice.Where(x => x.NumIdLote == IdLote).OrderBy(o => o.StrPrefijoDocumento).ThenBy(o => o.NumDocumentonumero).ThenBy(o => o.StrCuenta).ToListAsync();
                    // Runs inside the using block after the rows are already materialized, so the
                    // writer never touches the context once it is disposed.
                    await file.EntityToExcel(info, excelFileToFill, false);
                    salida = "true";
                }
            }
            return salida;
        }

        /// <summary>
        /// Has the same shape as ObtenerArchivoMov but exports third parties to a "Nits" sheet. It
        /// also opens a folder after a successful write.
        /// </summary>
        public async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            Merlin_LotesContabilizados Lote = null;
            string salida = "false";

            using (var model = Credentials.Db)
            {
                // This lookup only gates the export and supplies the dates for the file names. The
                // third-party query below does not filter on this batch.
                Lote = model.Merlin_LotesContabilizados.FirstOrDefault(x => x.NumIdLote == IdLote);
            }

            if (Lote != null)
            {
                // The name pattern matches the movement export with the suffix "Nits". For a tax
                // id T and formatted dates A and B, the sheet name is "T_A-B_Nits". Null batch
                // dates throw here as well.
                string strFileName = string.Format("{0}-{1}-Nits", FechasHelper.ToANSI(Lote.DatFechaIni.Value, true), FechasHelper.ToANSI(Lote.DatFechaFin.Value, true));
                var excelFileToFill = FileHelper.CreateExcelSheetInterface("WorldOffice", IdLote, string.Format("{2}_{0}-{1}_Nits", FechasHelper.ToANSI(Lote.DatFechaIni.Value, true), FechasHelper.ToANSI(Lote.DatFechaFin.Value, true), ((string)ParametrosEmpresa.ParametroEmpresa("StrNit")).Trim()), strFileName);

                // procesando el archivo
                FileGenerator file = new FileGenerator(conf);

                conf.QuoteAllTextFields = true;
                conf.IncludeHeaders = false;
                conf.RemoveCLRF = true;
                conf.Trim = true;

                conf.IncludeHeaders = true;
                // First arguments such as StrNitUsuario are expected as properties of
                // Merlin_vw_NitsWorldOffice rows. The listed fields cover identification type,
                // names, classifications, custom fields, zones and address data.
                conf.FieldsList.Add(new Field("StrCodigoTipoIdentificacion", "TipoDeIdentificacion"));
                conf.FieldsList.Add(new Field("StrNitUsuario", "Terceros_Identificacion"));
                conf.FieldsList.Add(new Field("StrCiudad", "Ciudad"));
                conf.FieldsList.Add(new Field("CodigoTercero", "CódigoTercero"));
                conf.FieldsList.Add(new Field("PrimerNombre", "Primer_Nombre"));
                conf.FieldsList.Add(new Field("SegundoNombre", "Segundo_Nombre"));
                conf.FieldsList.Add(new Field("PrimerApellido", "Primer_Apellido"));
                conf.FieldsList.Add(new Field("SegundoApellido", "Segundo_Apellido"));
                conf.FieldsList.Add(new Field("Terceros_Propiedades", "Terceros_Propiedades"));
                conf.FieldsList.Add(new Field("Nota", "Nota"));
                conf.FieldsList.Add(new Field("Activo", "Activo"));
                conf.FieldsList.Add(new Field("StrDescripcionConceptoTransaccional", "Terceros - ClasificaciónUno_Clasificación"));
                conf.FieldsList.Add(new Field("ClasificacionDos", "Terceros - ClasificaciónDos_Clasificación"));
                conf.FieldsList.Add(new Field("ClasificacionTres", "Terceros - ClasificaciónTres_Clasificación"));
                conf.FieldsList.Add(new Field("StrFechaCrea", "FechaDeCreación"));
                conf.FieldsList.Add(new Field("IntPlazoPagodias", "Plazo"));
                conf.FieldsList.Add(new Field("Descripcion", "Descripcion"));
                conf.FieldsList.Add(new Field("TarifaIca", "TarifaIca"));
                conf.FieldsList.Add(new Field("ColaboradorCargo", "Cargo"));
                // The Terceros_1_Identificacion column also appears in the movement export, under
                // the same label.
                conf.FieldsList.Add(new Field("Terceros_1_Identificacion", "Terceros_1_Identificacion"));
                conf.FieldsList.Add(new Field("LisPrecios", "ListPrecios"));
                conf.FieldsList.Add(new Field("Personalizado1", "Personalizado1"));
                conf.FieldsList.Add(new Field("Personalizado2", "Personalizado2"));
                conf.FieldsList.Add(new Field("Personalizado3", "Personalizado3"));
                conf.FieldsList.Add(new Field("Personalizado4", "Personalizado4"));
                conf.FieldsList.Add(new Field("Personalizado5", "Personalizado5"));
                conf.FieldsList.Add(new Field("Personalizado6", "Personalizado6"));
                conf.FieldsList.Add(new Field("Personalizado7", "Personalizado7"));
                conf.FieldsList.Add(new Field("Personalizado8", "Personalizado8"));
                conf.FieldsList.Add(new Field("Personalizado9", "Personalizado9"));
                conf.FieldsList.Add(new Field("Personalizado10", "Personalizado10"));
                conf.FieldsList.Add(new Field("Personalizado11", "Personalizado11"));
                conf.FieldsList.Add(new Field("Personalizado12", "Personalizado12"));
                conf.FieldsList.Add(new Field("Personalizado13", "Personalizado13"));
                conf.FieldsList.Add(new Field("Personalizado14", "Personalizado14"));
                conf.FieldsList.Add(new Field("Personalizado15", "Personalizado15"));
                // The zone, address, phone and city-address mappings close the list, after the
                // fifteen custom fields.
                conf.FieldsList.Add(new Field("Zona1", "ZonaUno"));
                conf.FieldsList.Add(new Field("Zona2", "ZonaDos"));
                conf.FieldsList.Add(new Field("StrDireccion", "Dirección"));
                conf.FieldsList.Add(new Field("StrTelefono", "Teléfonos"));
                conf.FieldsList.Add(new Field("StrNombregeografico", "Ciudad_Direccion"));
                conf.FieldsList.Add(new Field("Dir_Principal", "Dir_Principal"));

                // Rows come from the third-party view rather than the batch detail view.
                List<Merlin_vw_NitsWorldOffice> data = null;
                using (var model = Credentials.Db)
                {
                    // Reads every row of the view, ordered by third-party id, with no Where
                    // clause. The same rows are exported whatever batch id is passed.
                    data = await model.Merlin_vw_NitsWorldOffice.OrderBy(o => o.StrNitUsuario).ToListAsync();
                    await file.EntityToExcel(data, excelFileToFill, false);
                    salida = "true";
                    // Called only after a successful write, and only in this method, so the
                    // movement export alone does not open a folder.
                    FileHelper.OpenFolder();
                }
            }
            return salida;
        }
    }
}
