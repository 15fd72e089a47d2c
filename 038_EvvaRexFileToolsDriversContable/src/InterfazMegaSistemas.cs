/*
 * Builds the two flat text exports for this accounting interface, the movements file and the
 * third-party file, and writes each one to disk before returning its text. Each method fills in
 * the caller's FieldsToExportConfiguration, reads a database view through the context from
 * Credentials.Db, turns the rows into text with FileGenerator.EntityToCSV, and writes the result
 * with FileHelper.WriteInterface. Files are labelled "Megasistemas", the lot id and "Mov" or
 * "Nits". The only state on the class is OpenTargetFolder, which both methods pass to every write.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.FileManager;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class InterfazMegaSistemas : IInterfazContable
    {
        public InterfazMegaSistemas()
        {
        }

        /// <summary>
        /// Passed unchanged to FileHelper.WriteInterface in both exports.
        /// </summary>
        public bool OpenTargetFolder { get; set; }

        /// <summary>
        /// Returns the movement rows for one scenario and lot as text, after also writing them to a
        /// file.
        /// </summary>
        public async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            // The generator is built from the same conf object that the lines below go on to
            // change.
            var engine = new FileGenerator(conf);

            // Every export from this class uses these four settings: all text is quoted, there is
            // no header row, and line breaks are removed and values trimmed.
            conf.QuoteAllTextFields = true;
            conf.IncludeHeaders = false;
            conf.RemoveCLRF = true;
            conf.Trim = true;

            // The calls below append to conf's lists, so a new configuration should be passed on
            // each call to avoid repeated entries.
            conf.FieldsList.Add(new Field("Dummie1"));
            conf.FieldsList.Add(new Field("Cuenta"));
            conf.FieldsList.Add(new Field("Comprobante"));
            conf.FieldsList.Add(new Field("Mes"));
            conf.FieldsList.Add(new Field("Dia"));
            conf.FieldsList.Add(new Field("Anio"));
            conf.FieldsList.Add(new Field("Documento"));
            conf.FieldsList.Add(new Field("DocReferencia"));
            conf.FieldsList.Add(new Field("nit"));
            conf.FieldsList.Add(new Field("Detalle"));
            conf.FieldsList.Add(new Field("DbCr"));
            conf.FieldsList.Add(new Field("Valor"));
            conf.FieldsList.Add(new Field("Base"));
            conf.FieldsList.Add(new Field("Consecutivo"));

            // These entity properties are kept out of the output, including the two filter keys
            // used by the query below.
            conf.ExcludedFields.Add("EstadoValidar");
            conf.ExcludedFields.Add("IsValid");
            conf.ExcludedFields.Add("IsSelected");
            conf.ExcludedFields.Add("LockpropertyChanged");
            conf.ExcludedFields.Add("DontHandleOnPropertyChanged");
            conf.ExcludedFields.Add("HandlingMessage");
            conf.ExcludedFields.Add("NumIdLote");
            conf.ExcludedFields.Add("IdEscenario");

            // Detalle, nit, Valor and Base are left out of this list, so only the general
            // QuoteAllTextFields setting applies to them.
            conf.FieldsForcedToQuote.Add("Dummie1");
            conf.FieldsForcedToQuote.Add("Cuenta");
            conf.FieldsForcedToQuote.Add("Comprobante");
            conf.FieldsForcedToQuote.Add("Dia");
            conf.FieldsForcedToQuote.Add("Mes");
            conf.FieldsForcedToQuote.Add("Anio");
            conf.FieldsForcedToQuote.Add("DocReferencia");
            conf.FieldsForcedToQuote.Add("Documento");
            conf.FieldsForcedToQuote.Add("DbCr");
            conf.FieldsForcedToQuote.Add("Consecutivo");

            // The context is disposed when this block ends, after the file has been written.
            using (var db = EvvaRex.Modelos.Transaccional.Credentials.Db)
            {
                try
                {
                    // Filters on both scenario and lot and loads the rows before conversion. An
                    // empty result still goes on to produce and write output.
                    var lista = await db.EvvaRex_vw_InterfazContableMegasistemasMov.Where(x => x.IdEscenario == IdEscenario && x.NumIdLote == IdLote).ToListAsync();
                    var data = await engine.EntityToCSV(lista.AsQueryable());
                    // The file is written before the text is returned. IdLote here sets only the
                    // file's label.
                    FileHelper.WriteInterface(data, "Megasistemas", IdLote, "Mov", this.OpenTargetFolder);
                    return data;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns the full third-party list as text and writes it to a file labelled with the lot
        /// id.
        /// </summary>
        public async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            var engine = new FileGenerator(conf);

            conf.QuoteAllTextFields = true;
            conf.IncludeHeaders = false;
            conf.RemoveCLRF = true;
            conf.Trim = true;

            conf.FieldsList.Add(new Field("StrNit"));
            conf.FieldsList.Add(new Field("IntDigitoVerificacion"));
            conf.FieldsList.Add(new Field("StrNombre"));
            conf.FieldsList.Add(new Field("RegimenComun"));
            conf.FieldsList.Add(new Field("Autoretenedor"));
            conf.FieldsList.Add(new Field("GranContribuyente"));
            conf.FieldsList.Add(new Field("StrDireccion"));
            conf.FieldsList.Add(new Field("StrEmail"));
            conf.FieldsList.Add(new Field("StrTelefono"));
            conf.FieldsList.Add(new Field("StrTeleFonoMoviltercero"));
            conf.FieldsList.Add(new Field("StrCodigoCiudad"));
            conf.FieldsList.Add(new Field("StrNombregeografico"));
            conf.FieldsList.Add(new Field("StrCiudad"));

            // Unlike the movements export, every listed column is forced into quotes.
            conf.FieldsForcedToQuote.Add("StrNit");
            conf.FieldsForcedToQuote.Add("IntDigitoVerificacion");
            conf.FieldsForcedToQuote.Add("StrNombre");
            conf.FieldsForcedToQuote.Add("RegimenComun");
            conf.FieldsForcedToQuote.Add("Autoretenedor");
            conf.FieldsForcedToQuote.Add("GranContribuyente");
            conf.FieldsForcedToQuote.Add("StrDireccion");
            conf.FieldsForcedToQuote.Add("StrEmail");
            conf.FieldsForcedToQuote.Add("StrTelefono");
            conf.FieldsForcedToQuote.Add("StrTeleFonoMoviltercero");
            conf.FieldsForcedToQuote.Add("StrCodigoCiudad");
            conf.FieldsForcedToQuote.Add("StrNombregeografico");
            conf.FieldsForcedToQuote.Add("StrCiudad");

            conf.ExcludedFields.Add("EstadoValidar");
            conf.ExcludedFields.Add("IsValid");
            conf.ExcludedFields.Add("IsSelected");
            conf.ExcludedFields.Add("LockpropertyChanged");
            conf.ExcludedFields.Add("DontHandleOnPropertyChanged");
            conf.ExcludedFields.Add("HandlingMessage");
            // Comodin is kept out in addition to the common exclusions.
            conf.ExcludedFields.Add("Comodin");

            using (var db = EvvaRex.Modelos.Transaccional.Credentials.Db)
            {
                try
                {
                    // The view is read without any filter, so the result does not depend on
                    // scenario or lot.
                    var lista = await db.Merlin_vw_NitsMegaSistemas.ToListAsync();
                    var data = await engine.EntityToCSV(lista.AsQueryable());
                    FileHelper.WriteInterface(data, "Megasistemas", IdLote, "Nits", this.OpenTargetFolder);
                    return data;
                }
                finally
                {
                }
            }
        }
    }
}
