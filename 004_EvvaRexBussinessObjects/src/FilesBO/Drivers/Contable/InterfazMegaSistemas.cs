/*
 * Builds two comma-separated text exports for the Megasistemas interface: one of ledger movements
 * and one of third parties (nits). Each method fills the caller's FieldsToExportConfiguration with
 * fixed settings, field names, exclusions and forced-quote names, and hands it to a FileGenerator.
 * It then loads rows from a database view through a DapperContext, turns them into text with
 * EntityToCSV, writes that text through FileHelper.WriteInterface and returns it. The only class
 * state both methods use is OpenTargetFolder, which each passes on to the file writer.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class InterfazMegaSistemas : IInterfazContable
    {
        /*
         * TXT, & Comma Separated. 
            Los campos todos con encerrado en comillas, pero decimales como entero, los booleans como entero y los textos se reemplaza la coma por ; , , los numericos se deben usar con dot decimal no comma decimal.
            No debe llevar Header
            Se debe eliminar los saltos de linea, y espacios en blanco al inicio y fin de cada valor, reemplazandolo por un espacio.
         */
        public InterfazMegaSistemas()
        {

        }
        /// <summary>
        /// Both methods pass this unchanged to FileHelper.WriteInterface; nothing else here reads
        /// it.
        /// </summary>
        public bool OpenTargetFolder { get; set; }

        /// <summary>
        /// Exports the movements of one scenario and batch; the returned string is the same text
        /// that was written to the interface file.
        /// </summary>
        public async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {

            // The return sits inside the using block, so the context is disposed only after the
            // file has been written.
            using (DapperContext dpCx = Cx.Default())
            {
                FileGenerator engine = new FileGenerator(conf);

                conf.QuoteAllTextFields = true;
                conf.IncludeHeaders = false;
                conf.RemoveCLRF = true;
                conf.Trim = true;
                // These entries are appended to the lists already in conf rather than replacing
                // them, so anything the caller added earlier stays in place before them.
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
                
                // NumIdLote and IdEscenario are excluded from the output even though the query
                // below filters on them.
                conf.ExcludedFields.Add("EstadoValidar");
                conf.ExcludedFields.Add("IsValid");
                conf.ExcludedFields.Add("IsSelected");
                conf.ExcludedFields.Add("LockpropertyChanged");
                conf.ExcludedFields.Add("DontHandleOnPropertyChanged");
                conf.ExcludedFields.Add("HandlingMessage");
                conf.ExcludedFields.Add("NumIdLote");
                conf.ExcludedFields.Add("IdEscenario");
                // Nit, Detalle, Valor and Base are listed as fields but are not forced to quote.
                // Dia is added here before Mes, the reverse of their order in FieldsList.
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

                try
                {
                    // A row must match both the scenario and the batch. A batch with no rows for
                    // the scenario gives an empty list, which is still converted and written.
                    var lista = await dpCx.Select<EvvaRex_vw_InterfazContableMegasistemasMov>()
                        .Where(x => x.IdEscenario == IdEscenario && x.NumIdLote == IdLote).ToListAsync();

                    // The list is already in memory; AsQueryable only wraps it to match the
                    // generator's signature.
                    var data = await engine.EntityToCSV(lista.AsQueryable());



                    // The "Mov" label goes into the file write alongside "Megasistemas" and
                    // IdLote, while the nit export of the same batch uses "Nits".
                    FileHelper.WriteInterface(data, "Megasistemas", IdLote, "Mov", OpenTargetFolder);
                    return data;

                }
                finally
                {
                }

            }


        }


        /// <summary>
        /// Exports the third-party list. The query reads every row of the view, and IdLote is used
        /// only in the file write.
        /// </summary>
        public async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            FileGenerator engine = new FileGenerator(conf);

            conf.QuoteAllTextFields = true;
            conf.IncludeHeaders = false;
            conf.RemoveCLRF = true;
            conf.Trim = true;
            // There are thirteen fields, and each of them is also forced to quote below.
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


            // Comodin is excluded here on top of the flags this export shares with the movements
            // export.
            conf.ExcludedFields.Add("EstadoValidar");
            conf.ExcludedFields.Add("IsValid");
            conf.ExcludedFields.Add("IsSelected");
            conf.ExcludedFields.Add("LockpropertyChanged");
            conf.ExcludedFields.Add("DontHandleOnPropertyChanged");
            conf.ExcludedFields.Add("HandlingMessage");
            conf.ExcludedFields.Add("Comodin");

            // Unlike the movements export, this context is opened only after conf is fully set up.
            using (DapperContext dpCx = Cx.Default())
            {
                try
                {
                    // No filter is applied, so every row the view returns is exported, whatever
                    // the scenario or batch.
                    var lista = await dpCx.Select<Merlin_vw_NitsMegaSistemas>().ToListAsync();
                    var data = await engine.EntityToCSV(lista.AsQueryable());

                    FileHelper.WriteInterface(data, "Megasistemas", IdLote, "Nits", OpenTargetFolder);
                    return data;
                }
                finally
                {
                }

            }


        }
    }
}
