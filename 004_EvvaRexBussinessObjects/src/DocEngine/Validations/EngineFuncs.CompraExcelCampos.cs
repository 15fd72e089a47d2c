/*
 * Checks and prepares rows imported from a purchases spreadsheet before they become engine
 * documents, and loads the inventory balances those documents change. GetValidacionesDetalle pairs
 * each row check with an order number and the columns it covers. Each check passes a failure
 * condition and an error code to HandleError on the row. GetDocDefinition, BuildTagFields and
 * UpdateDocFields turn the import header into a document definition, an export column layout and
 * header values. GetSaldo caches balances per document in doc.SaldosInventario and reads each
 * missing one from the database under row locks.
 */
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Serialization;
using Merlin_ConceptosFacturacion = EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The condition is true only when the row names a tax (nonzero IdImpuesto) and
        /// ImpuestoIncluido cannot be read as a boolean. A row with no tax passes whatever that
        /// column holds.
        /// </summary>
        private static void VldImportImpIncluido(ImportComprasExcelDetail detail, DapperContext context)
        {
            detail.HandleError(detail.IdImpuesto != decimal.Zero && (detail.ImpuestoIncluido.StringToBool() == null), Modelos.Shared.Base.Errors.COMPRAS_ImportarImpSinEspecificarIncluido);
        }

        /// <summary>
        /// The check is async because it reads the tax item from the database.
        /// </summary>
        private static async Task VldImportImpuesto(ImportComprasExcelDetail detail, DapperContext context)
        {

            // The lookup runs on a clone of the caller's context, and the clone is disposed when
            // the block ends.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                Merlin_ConceptosFacturacion item = null;
                // A zero IdImpuesto means the row has no tax, so no lookup is made and item stays
                // null.
                if (detail.IdImpuesto != decimal.Zero)
                    item = await ItemFuncs.GetItemAsync(detail.IdImpuesto, dpCx);
                // The nonzero test is repeated so that a row with no tax and a null item does not
                // pass an error condition of true.
                detail.HandleError(detail.IdImpuesto != decimal.Zero && item == null,
                    Modelos.Shared.Base.Errors.IMPUESTOS_ImpuestoNoExiste);
            }
        }
        private static void VldImportInventariable(ImportComprasExcelDetail detail, DapperContext context)
        {
            // Inventariable is required: an empty or unreadable value makes StringToBool return
            // null, which fails the row.
            detail.HandleError(detail.Inventariable.StringToBool() == null,
                Modelos.Shared.Base.Errors.COMPRAS_NoIndicasteSiElItemEsInventariable);
        }

        private static void VldImportReferencia(ImportComprasExcelDetail detail, DapperContext context)
        {
            // This step never fails. It only replaces a null reference with an empty string, so
            // later steps can assume Referencia is not null.
            detail.Referencia = detail.Referencia ?? string.Empty;
        }
        private static void VldImportCodBarras(ImportComprasExcelDetail detail, DapperContext context)
        {
            // A barcode that is null, empty or only whitespace fails the row.
            detail.HandleError(detail.CodigoBarras.IsNullOrEmptyOrWhiteSpace(),
                Modelos.Shared.Base.Errors.ITEMS_DebesAgregarUnCodigoDeBarras);
        }

        private static EngineDocDefinition GetDocDefinition(ImportCompraExcel compra)
        {
            // The module chosen in the import header picks the document definition. Any module
            // other than these three throws NotImplementedException, so an unsupported import
            // stops here.
            switch (compra.Header.Modulo)
            {
                case Modules.FacturaCompra:
                    return GetDocDefinitionFacturaCompra(); 
                case Modules.RemisionCompra:
                    return GetDocDefinitionRemisionCompra(); 
                case Modules.InventarioEntradasySalidas:
                    return GetDocDefinitionInventarioES(); 
                default:
                    throw new NotImplementedException();
            }
        }

        static async Task<string> GetComprasExcelFolder(DapperContext context)
        {  
            // Builds an "Excel" subfolder under the purchases folder and calls MakeDir on every
            // call before returning the path.
            string comprasFolder = await GetComprasFolder(context);           
            string tmppath = Path.Combine(comprasFolder, "Excel");
            FileHelper.MakeDir(tmppath);
            return tmppath;
        }

        static async Task<string> GetJsonFile(DapperContext context)
        {
            // Only the path of JsonName inside the Excel folder is built. The file itself is
            // neither created nor read here.
            string folderexcel = await GetComprasExcelFolder(context);
            string outputFile = Path.Combine(folderexcel, JsonName);
           
 
            return outputFile;
        }

        static List<ValidationItem<ImportComprasExcelDetail>> GetValidacionesDetalle()
        {
            // This instance only supplies the member selectors for GetMemberNames. The number on
            // each entry gives the check's order: 0 to 13 for the column checks, then 99 for
            // VldItem, which is added last.
            ImportComprasExcelDetail detail = new ImportComprasExcelDetail();
            List<ValidationItem<ImportComprasExcelDetail>> validations =
                new List<ValidationItem<ImportComprasExcelDetail>>();
            // The name check comes first, under order 0, and is tied to both the item name and the
            // item id columns.
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(0, EvaluarNombreItem,
                detail.GetMemberNames(g => new
                {
                    g.NombreItem,
                    g.Iditem
                })));

            validations.Add(new ValidationItem<ImportComprasExcelDetail>(1, VldClase, detail.GetMemberNames(g => new
            {
                g.Clase,
                g.IdClase
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(2, VldLinea, detail.GetMemberNames(g => new
            {
                g.Linea,
                g.IdLinea
            })));


            validations.Add(new ValidationItem<ImportComprasExcelDetail>(3, VldGrupo, detail.GetMemberNames(g => new
            {
                g.Grupo,
                g.IdGrupo
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(4, VldUnidadMed,
                detail.GetMemberNames(g => new
                {
                    g.NombreItem,
                    g.Iditem
                })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(5, VldImportCodBarras, detail.GetMemberNames(g => new{
                g.CodigoBarras
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(6, VldImportReferencia, detail.GetMemberNames(g => new{
                g.Referencia
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(7, VldImportInventariable, detail.GetMemberNames(g => new
            {
                g.Inventariable
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(8, VldImportImpuesto, detail.GetMemberNames(g => new
            {
                g.IdImpuesto
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(9, VldImportImpIncluido, detail.GetMemberNames(g => new
            {
                g.ImpuestoIncluido
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(10, VldImportCantidad, detail.GetMemberNames(g => new
            {
                g.Cantidad
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(11, VldImportPrecioCompra, detail.GetMemberNames(g => new
            {
                g.PrecioCompra
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(12, VldImportPrecioVenta, detail.GetMemberNames(g => new
            {
                g.PrecioVenta
            })));
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(13, VldImportEtiquetas, detail.GetMemberNames(g => new
            {
                g.Etiqueta1,
                g.Etiqueta2,
                g.Etiqueta3,
                g.Etiqueta4,
                g.Etiqueta5
            }))); 
            // VldItem gets order 99, well above the column checks, and is tied to the same name
            // and id columns as the first check.
            validations.Add(new ValidationItem<ImportComprasExcelDetail>(99, VldItem, detail.GetMemberNames(g => new
            {
                g.NombreItem,
                g.Iditem
            })));

            return validations;
        }

        private static string GenerarImportId(string nit,string docReferencia)
        {
            // A null on either side gives a null id rather than a partial key.
            if (nit == null || docReferencia == null)
                return null;
            // Both parts are trimmed and joined with an underscore. For example, " 123 " and "A-7
            // " give "123_A-7".
            string id = nit.Trim() + "_" + docReferencia.Trim();
            return id;
        }

        private static FieldsToExportConfiguration BuildTagFields(ImportCompraExcel compra)
        {
            // The list set here is replaced a few lines below. Fields that are not mapped are
            // excluded, and field names are taken from the source.
            FieldsToExportConfiguration exportConfig = new FieldsToExportConfiguration()
            {
                FieldAliases = new Dictionary<string, string>(),
                FieldsList = new List<Field>(),
                ExcludeNotMapped = true,
                FieldExportSourceMode = FieldsToExportConfiguration.FieldExportSource.FieldSource
            };
            Merlin_ConceptosFacturacion item = new Merlin_ConceptosFacturacion();
            ImportComprasExcelDetail detail = new ImportComprasExcelDetail();
            // Columns are added in three steps: five fixed item columns first, then the tag
            // columns, then the code, tax, quantity and price columns.
            exportConfig.FieldsList = new List<Field>()
                        {
                            new Field(nameof(detail.Clase),nameof(detail.Clase)),
                            new Field(nameof(detail.Linea),nameof(detail.Linea)),
                            new Field(nameof(detail.Grupo),nameof(detail.Grupo)),
                            new Field(nameof(detail.NombreItem),nameof(detail.NombreItem)),
                            new Field(nameof(detail.UnidadMedida),nameof(detail.UnidadMedida)),
                        };

            // A tag column is added only for a header tag group with an id above zero. For
            // example, if only groups 1 and 3 are set, Etiqueta1 and Etiqueta3 fall between
            // UnidadMedida and CodigoBarras.
            AddEtiquetaIfExists(nameof(detail.Etiqueta1), compra.Header.IdGrupoEtiquetas1, ref exportConfig);
            AddEtiquetaIfExists(nameof(detail.Etiqueta2), compra.Header.IdGrupoEtiquetas2, ref exportConfig);
            AddEtiquetaIfExists(nameof(detail.Etiqueta3), compra.Header.IdGrupoEtiquetas3, ref exportConfig);
            AddEtiquetaIfExists(nameof(detail.Etiqueta4), compra.Header.IdGrupoEtiquetas4, ref exportConfig);
            AddEtiquetaIfExists(nameof(detail.Etiqueta5), compra.Header.IdGrupoEtiquetas5, ref exportConfig);

            exportConfig.FieldsList.AddRange(new Field[]{

                         new Field(nameof(detail.CodigoBarras),nameof(detail.CodigoBarras)),
                        new Field(nameof(detail.Referencia),nameof(detail.Referencia)),
                        new Field(nameof(detail.Inventariable),nameof(detail.Inventariable)),
                        new Field(nameof(detail.IdImpuesto),nameof(detail.IdImpuesto)),
                        new Field(nameof(detail.ImpuestoIncluido),nameof(detail.ImpuestoIncluido)),
                        new Field(nameof(detail.Cantidad),nameof(detail.Cantidad)),
                        new Field(nameof(detail.PrecioCompra),nameof(detail.PrecioCompra)),
                        new Field(nameof(detail.PrecioVenta),nameof(detail.PrecioVenta)),

            }); 
            return exportConfig;
        }

        private static async Task UpdateDocFields(EngineDocument doc, ImportCompraExcel compra)
        {
            // Each key is the name of a document header property, mapped to the matching import
            // header value. SetHeaderValues applies them all in one call.
            await SetHeaderValues(doc, new Dictionary<string, object>
            {
                { nameof(doc.Header.IntIdListaPrecios), compra.Header.ListaPrecios },
                { nameof(doc.Header.StrDocReferenciaCompras), compra.Header.DocReferenciaCompras },
                { nameof(doc.Header.IntIdBodega), compra.Header.IdBOdega },
                { nameof(doc.Header.IntIdMovimientoInv), compra.Header.IdMovInventario }, 
                { nameof(doc.Header.DatFechaDocumento), compra.Header.FechaCompra },
                { nameof(doc.Header.DatFechaVencimiento), compra.Header.FechaVence }
            });
        }
 
        public static async Task<EngineSaldoInventario> GetSaldoInventarioWithLock(EngineDocument doc, IDetalleMovimiento detalle, DapperContext context)
        {         
            // Items without inventory control skip the query and get null back.
            if (detalle.Merlin_ConceptosFacturacion.BitControlInventario)
            {
                // Both errors are recorded on the line's state, but the query below still runs.
                // With a zero concept or a missing warehouse it simply matches no row.
                detalle.EstadoValidar.HandleError(detalle.NumIdConcepto == decimal.Zero, Modelos.Shared.Base.Errors.ITEMS_NoExiste);
                detalle.EstadoValidar.HandleError(!detalle.IntIdBodega.HasValue, Modelos.Shared.Base.Errors.DOCUMENTO_BodegaRequerida);

                // The updlock and holdlock hints hold the balance row for the rest of the transaction on this
                // context, so concurrent documents cannot read the same balance before this one
                // writes it back.
                string cmd = @"select IntIdBodega,NumIdConcepto,NumCantidad,NumCostoPromedioUnitario,NumUltimoCosto,NumId
    from Merlin_INV_MaestroInventarios with (updlock, holdlock, rowlock)
    where IntIdBodega = @IntIdBodega
    and NumIdConcepto = @NumIdConcepto ";
                // When there is no balance row for this warehouse and concept, FirstOrDefault
                // returns null. Any lock taken lasts as long as the transaction on the passed
                // context.
                return (await context.QueryAsync<EngineSaldoInventario>(cmd, new
                {
                    detalle.IntIdBodega,
                    detalle.NumIdConcepto
                })).FirstOrDefault();
            }
            return null;
        }

        private static async Task<EngineSaldoInventario> GetSaldo(this EngineDocument doc, IDetalleMovimiento detalle, DapperContext context)
        {
            // Balances already loaded for this document are reused. Each warehouse and concept
            // pair is therefore read and locked at most once per document, and every line for that
            // pair shares one object.
            EngineSaldoInventario saldo = doc.SaldosInventario.Where(x => x.NumIdConcepto == detalle.NumIdConcepto 
                && x.IntIdBodega == detalle.IntIdBodega).FirstOrDefault();
            if (saldo == null)
            {
                // A null here means either that the item does not control inventory or that no
                // balance row exists yet.
                EngineSaldoInventario sprev = await GetSaldoInventarioWithLock(doc, detalle, context);
                if (sprev == null)
                {
                    // A missing balance starts from a quantity of zero. IntIdBodega.Value throws
                    // InvalidOperationException when the line has no warehouse.
                    sprev = new EngineSaldoInventario();
                    sprev.IntIdBodega = detalle.IntIdBodega.Value;
                    sprev.NumIdConcepto = detalle.NumIdConcepto;
                    sprev.NumCantidad = 0;
                }
                saldo = sprev;
                // The new or loaded balance is cached before it is returned, so later calls for
                // the same pair see every change made to it.
                doc.SaldosInventario.Add(saldo);
            }

            return saldo;
        }

        public static async Task ValidarInventarioProgramatico(EngineDocument doc, List<IDetalleMovimiento> detalle, DapperContext context)
        {
            
            // The check runs only when the document's module affects inventory. Other documents
            // return without touching balances.
            if (doc.Header.Merlin_Modulos.BitAfectaInventario)
            {
                // Lines are consolidated first, and the negative-stock check receives that
                // consolidated summary rather than the individual lines.
                List<MovimientoConsolidado> resumen = GetMovimientoConsolidado(detalle);
                await VerificarInventarioNegativoProgramatico(doc, resumen, context);
            }
           
        }

        /// <summary>
        /// Adds the tag column when the header names a tag group (id above zero) for it.
        /// </summary>
        private static void AddEtiquetaIfExists(string campo, int idGrupoEtiquetas, ref FieldsToExportConfiguration exportConfig)
        {
            if (idGrupoEtiquetas > 0)
                exportConfig.FieldsList.Add(new Field(campo, campo));
        }
    }
}
