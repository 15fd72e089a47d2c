/*
 * Builds MigraDoc documents from an EvvaRexSchema form and renders them to PDF files. SchemaToPdf
 * creates a document, registers its named styles, adds one Letter-sized section and gives it a
 * header and a footer. The header holds a page counter, company data and a scaled logo, and the
 * footer holds the print time. It then walks the schema's sections and rows, writing each row as a
 * table of titles over values, with the value drawn according to the control type.
 * RenderDocumentToFile writes a document to disk as a PDF. PrintDocument and EsquemasToPdf build
 * on it: the first queues a viewer task, and the second merges one PDF per schema into a single
 * file and opens it. Column widths are percentages of the last section's printable width, so a
 * section's page setup must be assigned before any width is computed.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.IO;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Schema;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Salud;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using PdfSharpCore.Fonts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.Printing.PdfBuilder;
using EvvaRex.Modelos.Shared.Enums;
using Color = MigraDocCore.DocumentObjectModel.Color;
using Font = MigraDocCore.DocumentObjectModel.Font;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;


namespace EvvaRex.BussinessObjects.Printing
{

    public static class PdfBuilder
    {

        #region Properties

        // MigraDoc reads image data through the ImageSharp image source.
        static PdfBuilder() => ImageSource.ImageSourceImpl ??= new ImageSharpImageSource<Rgba32>();


        /// <summary>
        /// Hairline border width used by SetBordersAndShading and for the header cell edges that
        /// are drawn back in by hand.
        /// </summary>
        static Unit TableBorderWidth { get; set; } = Unit.FromPoint(.1);
        /// <summary>
        /// Height cap for the header logo. GetScale measures how far the logo exceeds it.
        /// </summary>
        static Unit MaxLogoHeigth { get; set; } = Unit.FromCentimeter(2.3);

        #endregion

        #region Public Methods

        /// <summary>
        /// Unzips the stored logo, measures its pixels with a GDI+ Bitmap and converts them to
        /// picas. It then shrinks the image by the fraction GetScale returns, so each side becomes
        /// size × (1 − scale). Example: 200×100 px gives 12.5×6.25 picas, about 5.29×2.65 cm. With
        /// maxWidth 4 cm, the width excess is 1.29/5.29 ≈ 0.244 and the height excess is 0.35/2.65
        /// ≈ 0.132. The scale is therefore 0.244, which gives about 4.0×2.0 cm.
        /// </summary>
        public static void SetLogoDimensions(Image image, string base64, Unit maxWidth)
        {
            byte[] bytes = Zipper.UnzipFileToBytes(base64);

            MemoryStream ms = new MemoryStream(bytes);

            Bitmap bitmap = new Bitmap(ms);
            var widthU = PixelsToPica(bitmap.Width);
            var heightU = PixelsToPica(bitmap.Height);

            var scale = GetScale(ref widthU, maxWidth, ref heightU);

            image.Height = new Unit((heightU.Centimeter) - (heightU.Centimeter) * scale, UnitType.Centimeter);
            image.Width = new Unit((widthU.Centimeter) - (widthU.Centimeter) * scale, UnitType.Centimeter);
        }


        /// <summary>
        /// 0.0625 picas per pixel matches 96 pixels per inch, since an inch is 6 picas. Example: 96
        /// px gives 6 picas, one inch or about 2.54 cm.
        /// </summary>
        public static Unit PixelsToPica(double pixeles)
        {
            // 1 pixel = 0.0625 picas (aproximadamente)
            return Unit.FromPica(pixeles * 0.062499992175197);
        }


        /// <summary>
        /// Builds the document and hands it to PrintDocument, with the trimmed title prefixed by
        /// "(PDF) " as the viewer title.
        /// </summary>
        public static async Task PrintSchema(EvvaRexSchema schema, DapperContext context)
        {
            var doc = await SchemaToPdf(schema, context);
            await PrintDocument(doc, "(PDF) " + schema.Titulo.Trim(), context);
        }


        public static async Task<Document> SchemaToPdf(EvvaRexSchema schema, DapperContext context)
        {

            // The value from Cx.Clone serves every logo, cache parameter and diagnosis lookup in
            // the build. It is disposed when the using block ends, after the document is complete.
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var doc = SchemaToPdfInitializeDocument();

                // Captured once, so the footer shows when the build started rather than when it
                // was rendered.
                DateTime start = DateTime.Now;

                // Normal gets its font first. The three styles below are added with Normal as
                // their base, so they inherit its non-bold Noto Sans at 9 pt and override only
                // colour or size. They must exist before any cell refers to them by name.
                void SchemaToPdfAddStyles()
                {
                    var style = doc.Styles[DocStyles.Normal.ToString()];
                    var font = new Font { Name = "Noto Sans", Bold = true, Color = Color.Parse("Black"), Size = 9 };
                    style.Font = font;

                    // Normal
                    style.Font.Bold = false;

                    // TituloSeccion
                    style = doc.Styles.AddStyle(DocStyles.TituloSeccion.ToString(), DocStyles.Normal.ToString());
                    style.Font.Color = Colors.DarkGray;
                    style.Font.Size = 9;


                    // TituloItem
                    style = doc.Styles.AddStyle(DocStyles.TituloItem.ToString(), DocStyles.Normal.ToString());
                    style.Font.Color = Color.Parse("Gray");



                    // Nombre de la empresa
                    style = doc.Styles.AddStyle(DocStyles.InfoEmpresa.ToString(), DocStyles.Normal.ToString());
                    style.Font.Color = Color.Parse("Black");
                    style.Font.Size = 10;
                }

                // The page setup is applied before any ColumnWidth call, because ColumnWidth reads
                // the last section's PageSetup. The 25/75 header columns depend on it.
                async Task<Section> SchemaToPdfAddSections()
                {
                    // Section
                    var section = doc.AddSection();
                    SetSectionPageSetup(doc, section);
                    section.PageSetup.FooterDistance = Unit.FromCentimeter(.5);

                    // Header table with two rows. The first row carries the page counter and the
                    // second carries the logo and the company data.
                    async Task AddHeader()
                    {
                        var table = section.Headers.Primary.AddTable();
                        SetBordersAndShading(table);

                        var colLogo = table.AddColumn(doc.ColumnWidth(25));
                        var colData = table.AddColumn(doc.ColumnWidth(75));


                        Row rowPageCounter = table.AddRow();
                        Row row = table.AddRow();

                        // The inner edge between the logo and data cells is removed, so they read
                        // as one box. The top edges are set here because SetBordersAndShading
                        // zeroes the table's top border.
                        row.Cells[0].Borders.Right.Width = 0;
                        row.Cells[1].Borders.Left.Width = 0;
                        row.Cells[1].Borders.Top.Width = TableBorderWidth;

                        // Fills only the right cell with "Página X de Y". The page fields are
                        // resolved when the document is rendered, and both cells lose their
                        // borders so the counter row prints unboxed.
                        void AddPageCounter()
                        {
                            rowPageCounter.Cells[1].Format.Alignment = ParagraphAlignment.Right;
                            rowPageCounter.Cells[1].Borders.Width = 0;
                            rowPageCounter.Cells[0].Borders.Width = 0;

                            var paragraph = rowPageCounter.Cells[1].AddParagraph();


                            paragraph.Format.Font.Color = Color.Parse("Red");

                            paragraph.AddFormattedText(" Página ");
                            paragraph.AddPageField();
                            paragraph.AddText(" de ");
                            paragraph.AddNumPagesField();

                        }

                        // FromBinary takes a factory, so the logo is unzipped when MigraDoc reads
                        // the image. SetLogoDimensions unzips it again to measure it, using the
                        // logo column width (25% of the printable width) as the width cap.
                        async Task AddLogo()
                        {
                            string b64 = await Funcs.GetLogoEmpresaB64Async(dpCx);

                            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
                            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
                            row.Cells[0].Borders.Top.Width = TableBorderWidth;
                            // The stored logo must be unzipped before it is handed to MigraDoc as image
                            // data.
                            var image = row.Cells[0].AddImage(ImageSource.FromBinary("logo", () => Zipper.UnzipFileToBytes(b64)));
                            SetLogoDimensions(image, b64, row.Cells[0].Column.Width);
                        }

                        // A single-column table nested in the data cell. Its width is the outer
                        // column's width minus its paddings.
                        async Task AddInfoEmpresaData()
                        {
                            var table1 = new Table();
                            row.Cells[1].Elements.Add(table1);

                            table1.AddColumn(colData.ColumnWidth(100));

                            // Each call adds one centred, borderless row in the InfoEmpresa style.
                            // The local Row shadows the header row of the same name.
                            void AddInfoEmpresa(string info, bool bold = false)
                            {
                                Row row = table1.AddRow();
                                row.Cells[0].Style = DocStyles.InfoEmpresa.ToString();
                                row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
                                row.Cells[0].Borders.Width = 0;
                                var paragraph = row.Cells[0].AddParagraph(info);
                                if (bold) paragraph.Format.Font.Bold = true;
                            }

                            // The counter row was created before the data row, so it prints above
                            // the company lines whatever the call order here.
                            AddPageCounter();

                            AddInfoEmpresa(schema.Titulo.Trim(), true);
                            // The values come from cached parameters. A null parameter prints
                            // empty.
                            AddInfoEmpresa((await Cache.GetParmAsync<string>("StrRazonSocial", dpCx, false))?.Trim() ?? "", true);
                            // Joins the tax number and its verification digit with a hyphen. For
                            // example, "900123456" and "7" give "900123456-7". A null value
                            // concatenates as empty, so the line may be just "-".
                            AddInfoEmpresa((await Cache.GetParmAsync<string>("StrNit", dpCx, false))?.Trim() + "-" + (await Cache.GetParmAsync<string>("IntDigitoVerificacion", dpCx, false))?.Trim(), false);
                            // The phone value is not trimmed. A null value leaves just "Tels: ".
                            AddInfoEmpresa("Tels: " + await Cache.GetParmAsync<string>("Strtelefono".Trim(), dpCx, false), false);
                            AddInfoEmpresa(await Cache.GetParmAsync<string>("StrDireccion".Trim(), dpCx, false), false);

                        }

                        // Both helpers write to separate cells of the same row, so this order only
                        // decides which lookups run first.
                        await AddInfoEmpresaData();
                        await AddLogo();
                    }

                    // Single full-width footer row, right-aligned, ending with the build start
                    // time formatted by ToANSI(false).
                    void AddFooter()
                    {
                        var table = section.Footers.Primary.AddTable();
                        table.AddColumn(doc.ColumnWidth(100));


                        Row row = table.AddRow();
                        row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
                        row.Cells[0].AddParagraph("Software en www.proveedor-software.example / Impreso " + start.ToANSI(false));

                    }




                    // The header and footer are attached before the section is returned to receive
                    // the form content.
                    await AddHeader();
                    AddFooter();

                    return section;
                }

                // For each schema section it adds a shaded title table, then one table per row
                // from GetRows, all appended to the same document section in order.
                async Task SchemaToPdfAddContent(Section thisSection)
                {

                    // Full-width single cell with light gray shading, showing the section's
                    // Encabezado in the TituloSeccion style.
                    void AddTitleSection(EvvaRexSchemaSection section)
                    {
                        var table = thisSection.AddTable();
                        table.AddColumn(doc.ColumnWidth(100));

                        Row row = table.AddRow();
                        Cell cell = row.Cells[0];
                        cell.Style = DocStyles.TituloSeccion.ToString();
                        cell.Format.Alignment = ParagraphAlignment.Left;
                        cell.Shading.Color = Colors.LightGray;
                        cell.AddParagraph(section.Section.Encabezado);

                    }

                    // One column per item, each TitleWidth percent of the printable width. For
                    // example, items with 30 and 70 split the width 30/70. Row one holds the item
                    // titles and row two the values. KeepTogether asks MigraDoc not to split the
                    // table across pages.
                    async Task<Table> AddRowItem(SchemaSectionRow row)
                    {

                        var tmpTable = thisSection.AddTable();
                        tmpTable.KeepTogether = true;
                        SetBordersAndShading(tmpTable);


                        row.Items.ForEach(i =>
                        {
                            tmpTable.AddColumn(doc.ColumnWidth(i.GetTitlePropValue<decimal>("TitleWidth")));
                        });

                        Row thisRowTitles = tmpTable.AddRow();
                        Row thisRowContent = tmpTable.AddRow();

                        // Ties each item to the same cell index in both rows. It advances after
                        // each item is written.
                        int colIndex = 0;
                        foreach (var item in row.Items)
                        {

                                // Accepts two stored formats. A value beginning with [{" is read
                                // as a JSON list of Cie10Holder. Anything else goes through the
                                // tilde-separated legacy parser.
                                async Task<List<Cie10Holder>> GetDiagnosticsAsync(string data)
                                {

                                    // Legacy entries are code|description|typeId, separated by
                                    // '~'. The type description is fetched per entry by its
                                    // numeric id. Example: "X1|desc|2" yields one holder with
                                    // TipoDiagnostico 2. An entry with fewer than three parts, or
                                    // a non-numeric id, throws.
                                    async Task<List<Cie10Holder>> ConvertOldDataAsync(string data)
                                    {
                                        List<Cie10Holder> converted = new();
                                        string[] diagnosticos = item.Value.Split('~');
                                        foreach (var diagnostico in diagnosticos)
                                        {
                                            var partes = diagnostico.Split('|');
                                            converted.Add(new Cie10Holder
                                            {
                                                CodigoCie10 = partes[0],
                                                Descripcion = partes[1],
                                                TipoDiagnostico = Convert.ToInt32(partes[2]),
                                                DescripcionTipo = ( await SaludFuncs.GetDiagnoseByIdAsync(Convert.ToInt32(partes[2]), dpCx) ).Descripcion
                                            });
                                        }

                                        return converted;
                                    }


                                    if (data.StartsWith("[{\""))
                                        return JsonConvert.DeserializeObject<List<Cie10Holder>>(data);
                                    else
                                        return await ConvertOldDataAsync(data);
                                }

                            // Chooses the renderer by exact, case-sensitive TipoObjeto text. Any
                            // type not listed is printed as plain text.
                            async Task AssignStyle()
                            {
                                if ((item.TipoObjeto == "TextBox") || (item.TipoObjeto == "editbox")) { AddSimplePreviewData(); }
                                else if (item.TipoObjeto == "diagnostico") { await AddDiagnosticTable(); }
                                else if (item.TipoObjeto == "image") { AddImage(); }
                                else if (item.TipoObjeto == "Optiongroup") { AddOptionGroup(); }
                                else if (item.TipoObjeto == "checkbox") { AddCheckBox(); }
                                else AddSimplePreviewData();


                                // A null value prints the placeholder "xxxxx".
                                void AddSimplePreviewData() { thisRowContent.Cells[colIndex].AddParagraph(item.Value ?? "xxxxx"); }

                                // Adds a separate three-column table (code, description, type) to
                                // the section, not the cell. It therefore appears below the whole
                                // row table, and the item's own value cell stays empty. A blank
                                // value adds nothing.
                                async Task AddDiagnosticTable()
                                {
                                    if (!item.Value.IsNullOrEmptyOrWhiteSpace())
                                    {
                                        var diagnostics = await GetDiagnosticsAsync(item.Value);

                                        Table table = thisSection.AddTable();
                                        PdfBuilder.SetBordersAndShading(table);


                                        table.AddColumn(doc.ColumnWidth(15));
                                        table.AddColumn(doc.ColumnWidth(55));
                                        table.AddColumn(doc.ColumnWidth(30));


                                        foreach (var diagnostic in diagnostics)
                                        {
                                            Row dRow = table.AddRow();
                                            dRow.Cells[0].AddParagraph(diagnostic.CodigoCie10);
                                            dRow.Cells[1].AddParagraph(diagnostic.Descripcion);
                                            dRow.Cells[2].AddParagraph(diagnostic.DescripcionTipo);
                                        }
                                    }

                                }
                                // A null value leaves the cell empty. A value with no '~' is drawn
                                // as one image by SingleImage.
                                void AddImage()
                                {
                                    if (item.Value is null) return;
                                    List<string> images = item.Value.Split('~').ToList();

                                    if (images.Count() > 1)
                                    {

                                    }

                                    else
                                    {
                                        void SingleImage()
                                        {
                                            string thisFile = item.Value;

                                            // Gallery JSON is reduced to the FileData of its first
                                            // entry. Otherwise the value itself is taken as base64
                                            // image data.
                                            if (thisFile.StartsWith("[{\"FileData\":") || thisFile.StartsWith("[{\"CanBeDeleted\"") || thisFile.StartsWith("[{"))
                                            {
                                                var toDisplayData = JsonConvert.DeserializeObject<List<FileGalleryHolder>>(thisFile);
                                                thisFile = toDisplayData.FirstOrDefault()?.FileData;
                                            }


                                            // The cell index doubles as the image name. Decoding
                                            // is deferred until MigraDoc reads the image.
                                            var image = thisRowContent.Cells[colIndex].AddImage(ImageSource.FromBinary(colIndex.ToString(), () => Convert.FromBase64String(thisFile)));




                                            // Only the fixed signature item is resized. Example:
                                            // 400 px wide gives 25 picas, about 10.58 cm. That
                                            // exceeds 5 cm, so the factor is about 0.472, making
                                            // it 5 cm wide with the height scaled by the same
                                            // factor to keep the proportions.
                                            if (item.Nombre == "FIRMA_AUTORIZADA_FIXED")
                                            {

                                                //El control tiene el tamaño que tenga la imagen pero a veces es demse do grande, este codigo mira si la imagen es demasiado grande y la ajusta
                                                if (image != null)
                                                {


                                                    // Original image in MemoryStream
                                                    byte[] imageBytes = Convert.FromBase64String(thisFile);
                                                    using (MemoryStream ms = new MemoryStream(imageBytes))
                                                    {
                                                        using (Bitmap bitmap = new Bitmap(ms))
                                                        {
                                                            double thisWitdthCms = PdfBuilder.PixelsToPica(bitmap.Width).Centimeter;
                                                            double thisHeightCms = PdfBuilder.PixelsToPica(bitmap.Height).Centimeter;

                                                            double maxWidthCms = 5; // Maximum width in centimeters

                                                            // Images up to 5 cm wide keep their natural size
                                                            // (factor 1.0).
                                                            double scaleFactor = thisWitdthCms > maxWidthCms ? (maxWidthCms / thisWitdthCms) : 1.0; // Width/Height

                                                            image.Width = Unit.FromCentimeter(thisWitdthCms * scaleFactor);
                                                            image.Height = Unit.FromCentimeter(thisHeightCms * scaleFactor);
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        SingleImage();
                                    }
                                }
                                // For a JSON list it prints the title of the first checked option,
                                // or "xxxxx" if none is checked. For a null value it prints "N/A".
                                // Otherwise tilde-separated text is joined with commas, so "A~B"
                                // prints "A, B".
                                void AddOptionGroup()
                                {
                                    if (item.Value.IsValidJson())
                                    {
                                        var toDisplayData = JsonConvert.DeserializeObject<List<OptionHolder>>(item.Value);
                                        var result = toDisplayData.FirstOrDefault(x => x.IsChecked);
                                        thisRowContent.Cells[colIndex].AddParagraph(result?.Title ?? "xxxxx");
                                    }

                                    else
                                    {

                                        if (item.Value is null)
                                        {
                                            thisRowContent.Cells[colIndex].AddParagraph("N/A");
                                        }

                                        else
                                        {
                                            var items = item.Value.Split('~');
                                            string joinedItems = string.Join(", ", items);

                                            thisRowContent.Cells[colIndex].AddParagraph(joinedItems);
                                        }
                                    }
                                }
                                // Each option becomes its own paragraph, "[X] Title" when checked
                                // or "[ ] Title" otherwise. A value that is not JSON leaves the
                                // cell empty.
                                void AddCheckBox()
                                {
                                    if (item.Value.IsValidJson())
                                    {

                                        var itemsChecked = JsonConvert.DeserializeObject<List<CheckBoxHolder>>(item.Value);

                                        foreach (var i in itemsChecked)
                                        {
                                            string tick = i.IsChecked ? "X" : " ";
                                            string text = $"[{tick}] {i.Title}";
                                            thisRowContent.Cells[colIndex].AddParagraph(text);
                                        }
                                    }

                                }
                            }

                            // The title cell is written before the value. The await finishes each
                            // item, including any diagnosis table, before the next, which keeps
                            // the section order stable.
                            FormatSectionTitle(thisRowTitles.Cells[colIndex], item.Encabezado);
                            await AssignStyle();

                            colIndex++;

                        }

                        return tmpTable;
                    }



                    foreach (var section in schema.Sections)
                    {
                        AddTitleSection(section);

                        foreach (var row in section.GetRows())
                        {
                            await AddRowItem(row);
                        }
                    }
                }



                // Order matters here. The styles must exist before cells use them, and the
                // section's page setup must exist before content widths are computed.
                SchemaToPdfAddStyles();
                Section section = await SchemaToPdfAddSections();
                await SchemaToPdfAddContent(section);

                return doc;
            }
        }


        /// <summary>
        /// Works on a clone, so the document's default setup stays unchanged. The 4 cm top margin
        /// is larger than the others so the page body starts below the header area.
        /// </summary>
        public static void SetSectionPageSetup(Document doc, Section section)
        {
            // Configurar Section
            section.PageSetup = doc.DefaultPageSetup.Clone();
            section.PageSetup.PageFormat = PageFormat.Letter;
            section.PageSetup.LeftMargin = Unit.FromCentimeter(1);
            section.PageSetup.RightMargin = Unit.FromCentimeter(1);
            section.PageSetup.TopMargin = Unit.FromCentimeter(4);
            section.PageSetup.BottomMargin = Unit.FromCentimeter(1);
            section.PageSetup.FooterDistance = Unit.FromCentimeter(.5);
        }


        public static void RenderDocumentToFile(Document doc, string path)
        {
            #region FilePath

            // A path with no extension gets ".pdf" appended, so "reporte" becomes "reporte.pdf". A
            // path that already has an extension is kept as given.
            path = System.IO.Path.GetExtension(path).IsNullOrEmptyOrWhiteSpace() ? path.Trim() + ".pdf" : path;

            #endregion

            // The font resolver is global to the process. It is set only when none is registered,
            // and never replaced.
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new PdfFontResolver();
            }
            var pdfRenderer = new PdfDocumentRenderer()
            {
                Document = doc
            };

            try
            {
                // On any render or save failure, the document is dumped as DDL to a temporary
                // error.mdddl file. The error is then rethrown with the original exception as its
                // inner exception.
                pdfRenderer.RenderDocument();
                string fileName = path;
                pdfRenderer.PdfDocument.Save(fileName);
            }
            catch (Exception ex)
            {
                // Save for debug
                string tempFilePath = FileHelper.TemporalFile("error.mdddl").LocalPath;
                DdlWriter.WriteToFile(doc, tempFilePath);

                throw new Exception("Error al renderizar el documento a PDF: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a percentage of the printable width, which is page width minus the left and
        /// right margins. It uses the last section's setup, or the default setup when there are no
        /// sections. Example: a printable width of 500 and 25 percent gives 125.
        /// </summary>
        public static Unit ColumnWidth(this Document doc, decimal porcentaje)
        {
            PageSetup cfg;

            if (doc.Sections != null && doc.Sections.Count > 0)
                cfg = doc.Sections[doc.Sections.Count - 1].PageSetup;
            else
                cfg = doc.DefaultPageSetup;

            float width = (float)((cfg.PageWidth - cfg.LeftMargin - cfg.RightMargin) * (float)(porcentaje / 100M));
            return new Unit(width);

        }

        /// <summary>
        /// Same percentage rule, applied to a column's width minus its left and right padding. This
        /// is how nested tables fit inside a cell.
        /// </summary>
        public static Unit ColumnWidth(this Column column, decimal porcentaje)
        {
            float width = (float)((column.Width - column.LeftPadding - column.RightPadding) * (float)(porcentaje / 100M));
            return new Unit(width);

        }

        /// <summary>
        /// Renders to a temporary PDF named by a new GUID. The viewer task, with the title and path
        /// as arguments, is queued only when CheckAndInstallWebView returns true.
        /// </summary>
        public static async Task PrintDocument(Document doc, string title, DapperContext context)
        {
            // Guardar el documento como archivo temporal
            string guid = Guid.NewGuid().ToString();
            string path = FileHelper.TemporalFile($"{guid}", "pdf").LocalPath;

            RenderDocumentToFile(doc, path);
            if (Funcs.CheckAndInstallWebView())
                await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_WebViewer", [title, path], context, DifundirAOtrasSessiones.LasNuevas);


        }


        // CONVIERTE TODA UNA COLECCION DE ESQUEMAS A PDF
        public static async Task EsquemasToPdf(List<EvvaRexSchema> schemas, string fileName, DapperContext context)
        {
            // Each schema is built and rendered to its own GUID-named temporary PDF, recorded as
            // printed. PDFMerge then combines the list under the HistoriaClinica path with the
            // given file name, and the merged file is opened.
            List<PDFInfo> paths = new List<PDFInfo>();
            foreach (var schema in schemas)
            {
                Document doc = await SchemaToPdf(schema, context);
                string guid = Guid.NewGuid().ToString();
                string path = FileHelper.TemporalFile($"{guid}", "pdf").LocalPath;

                RenderDocumentToFile(doc, path);
                paths.Add(new PDFInfo
                {
                    Ruta = path,
                    Name = System.IO.Path.GetFileName(path),
                    Impreso = true

                });
            }



            var merge = new PDFMerge(null, context);
            merge.Path("HistoriaClinica", fileName);
            var pathFinal = merge.MergeFiles(paths, true);
            FileHelper.OpenFile(pathFinal);
        }
        #endregion

        #region  Private Methods
        /// <summary>
        /// Wraps any construction failure in an exception with a Spanish message, keeping the cause
        /// as its inner exception.
        /// </summary>
        internal static Document SchemaToPdfInitializeDocument()
        {
            try
            {
                Document doc = new Document();
                return doc;
            }
            catch (Exception ex)
            {
                throw new Exception("Error al crear el documento PDF: " + ex.Message, ex);
            }
        }



        /// <summary>
        /// Writes a bold 8 pt TituloItem paragraph. The 2 pt top padding applies to the cell's
        /// whole row, not only this cell.
        /// </summary>
        internal static void FormatSectionTitle(Cell cell, string text)
        {

            string style = DocStyles.TituloItem.ToString();
            var titulo = cell.AddParagraph();
            titulo.Style = style;
            titulo.Format.Font.Bold = true;
            titulo.Format.Font.Size = 8;
            cell.VerticalAlignment = VerticalAlignment.Center;
            cell.Format.Alignment = ParagraphAlignment.Left;
            cell.Row.TopPadding = 2;
            titulo.AddText(text);
        }


        /// <summary>
        /// Light gray hairline borders with the top edge removed. Callers that need a top edge,
        /// such as the header, set it per cell.
        /// </summary>
        internal static void SetBordersAndShading(Table table)
        {
            table.Borders.Width = TableBorderWidth;
            table.Borders.Top.Width = Unit.FromPoint(0);
            table.Borders.Color = Colors.LightGray;
        }



        #region Private Methods


        /// <summary>
        /// Returns 0 when the logo is already under both caps. Otherwise it returns each side's
        /// excess as a fraction of its own size and takes the larger. A side within its cap yields
        /// a negative fraction, so the other side decides.
        /// </summary>
        private static double GetScale(ref Unit widthU, Unit maxWidth, ref Unit heightU)
        {
            double scale = 0;

            if (widthU < maxWidth && heightU < MaxLogoHeigth) return scale;


            else
            {
                var thisYDistance = widthU.Centimeter - maxWidth.Centimeter;
                var thisXDistance = heightU.Centimeter - MaxLogoHeigth.Centimeter;

                var escalaY = thisXDistance / heightU.Centimeter;
                var escalaX = thisYDistance / widthU.Centimeter;

                // Example: width 3 cm with a 4 cm cap gives (3−4)/3 ≈ −0.33, and height 4.6 cm
                // gives (4.6−2.3)/4.6 = 0.5. The scale is 0.5, so the logo becomes 1.5×2.3 cm.
                scale = (escalaX > escalaY) ? escalaX : escalaY;

                return scale;
            }
        }



        #endregion
        #endregion
    }

}
