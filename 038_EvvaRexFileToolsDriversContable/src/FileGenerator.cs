/*
 * Turns lists or queries of entities into spreadsheet rows or delimited text, picking columns by
 * reflection according to a FieldsToExportConfiguration. FieldsToExport decides the column list,
 * either by matching each configured field header to a public property or by taking all public
 * properties minus excluded types and names. The Excel and CSV writers then read each property of
 * each record in that order. BuildConfig loads an accounting driver with its origins and fields
 * from the database and produces one configuration per origin, with fields sorted by their order
 * value. EntityToCSV writes Isheader and ActualRecord on the instance while it runs.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace EvvaRex.FileTools.Drivers.Contable
{
    /// <summary>
    /// Holds one export configuration and the running record counter used while CSV text is built.
    /// </summary>
    public class FileGenerator : BaseModel
    {
        /// <summary>
        /// Starts from a new default FieldsToExportConfiguration.
        /// </summary>
        public FileGenerator()
        {
            Configuration = new FieldsToExportConfiguration();
        }

        /// <summary>
        /// Uses the given configuration for header, quoting and column choices in every export
        /// method.
        /// </summary>
        public FileGenerator(FieldsToExportConfiguration conf)
        {
            Configuration = conf;
        }

        #region Properties

        /// <summary>
        /// When its FieldsList is non-empty, that list overrides the property-based column list and
        /// supplies the header text.
        /// </summary>
        public FieldsToExportConfiguration Configuration { get; set; }

        /// <summary>
        /// Index of current record on loop
        /// </summary>
        public decimal ActualRecord { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Runs on a separate task, fills the first sheet of the workbook with an optional header
        /// row and one row per entity, then saves and closes the document, so the caller cannot
        /// keep writing to it afterwards.
        /// </summary>
        public async Task<bool> EntityToSheet<T>(List<T> EntitySet, DocumentFormat.OpenXml.Packaging.SpreadsheetDocument exceldoc, string sheetName, bool excludeNotMapped = false, List<string> fieldsToExport = null, EvvaRex.Modelos.Transaccional.ProgresoTarea progreso = null)
        {
            bool success = true;
            await Task.Factory.StartNew(() =>
            {
                // With fieldsToExport, the columns are those from FieldsToExport whose name is in
                // the list, kept in FieldsToExport's order and not the list's: ["B","A"] against
                // properties A, B, C yields A, B.
                var props = (fieldsToExport != null) ? FieldsToExport(EntitySet.AsQueryable()).Where(x => fieldsToExport.Contains(x.Name)).ToList() : FieldsToExport(EntitySet.AsQueryable());
                // excludeNotMapped drops every property that carries [NotMapped].
                if (excludeNotMapped)
                    props = props.Where(p => !Attribute.IsDefined(p, typeof(NotMappedAttribute))).ToList();

                var propsCount = props.Count();
                var workbookPart = exceldoc.WorkbookPart;
                var workbook = workbookPart.Workbook;
                var sheets = workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>();
                // The first Sheet element of the workbook is the target, whatever sheetName holds.
                var sheet = sheets.FirstOrDefault();
                var worksheetPart = (DocumentFormat.OpenXml.Packaging.WorksheetPart)exceldoc.WorkbookPart.GetPartById(sheet.Id);
                SheetData sheetData = new SheetData();
                // The worksheet is replaced by a new, empty one, so any cells it held before are
                // discarded.
                worksheetPart.Worksheet = new Worksheet(sheetData);

                Array entity = EntitySet.ToArray();
                try
                {
                    if (sheet != null)
                    {
                        if (Configuration.IncludeHeaders)
                        {
                            var headerRow = new Row();

                            // With no configured fields the header shows raw property names.
                            // Otherwise there is one header cell per configured field, and
                            // FieldSource is used when FieldHeader is empty, so the header count
                            // follows FieldsList rather than props.
                            if (Configuration.FieldsList.Count() == 0)
                            {
                                foreach (var prop in props)
                                {

                                    Cell cell4 = new Cell() { DataType = prop.Name.ToEnumCellValue() };
                                    cell4.CellValue = new CellValue(prop.Name);
                                    headerRow.AppendChild(cell4);
                                }
                            }
                            else
                            {
                                foreach (var field in Configuration.FieldsList.ToList())
                                {
                                    Cell cell4 = new Cell() { DataType = field.FieldHeader.ToEnumCellValue() };
                                    cell4.CellValue = new CellValue(!string.IsNullOrEmpty(field.FieldHeader) ? field.FieldHeader.ToExcelValue() : field.FieldSource.ToExcelValue());

                                    headerRow.AppendChild(cell4);
                                }
                            }
                            sheetData.AppendChild(headerRow);
                        }

                        foreach (var v in EntitySet)
                        {
                            if (progreso != null)
                                progreso.IniciarProgreso(EntitySet.Count, 0, "");

                            // Values are read in props order, one cell per column; the helper
                            // ToEnumCellValue picks each cell's data type and ToExcelValue its
                            // text.
                            var cols = from ii in Enumerable.Range(0, propsCount) select props[ii].GetValueOrDefault(v);

                            var row = new Row();
                            foreach (var c in cols)
                            {
                                Cell cell4 = new Cell() { DataType = c.ToEnumCellValue() };
                                cell4.CellValue = new CellValue(c.ToExcelValue());

                                row.AppendChild(cell4);
                            }
                            sheetData.AppendChild(row);
                        }
                    }

                    // Reached only when every row was built, so a failure leaves the worksheet
                    // unsaved at this point.
                    worksheetPart.Worksheet.Save();
                }
                catch (Exception ex)
                {
                    // An error while building rows is turned into a false result, and the message
                    // is not passed on.
                    string d = ex.Message;
                    success = false;
                }

                // The workbook is saved and the document closed after the try block whether or not
                // it failed, so the caller always gets back a closed document.
                workbook.Save();
                exceldoc.Close();
                if (progreso != null)
                {
                    progreso.FinalizarProgreso();
                }
            });
            // Returns false when writing the rows failed inside the task.
            return success;
        }

        /// <summary>
        /// Same steps as EntityToSheet, line for line, without a sheet name parameter; both write
        /// to the first sheet of the workbook.
        /// </summary>
        public async Task<bool> EntityToExcel<T>(List<T> EntitySet, DocumentFormat.OpenXml.Packaging.SpreadsheetDocument exceldoc, bool excludeNotMapped = false, List<string> fieldsToExport = null, EvvaRex.Modelos.Transaccional.ProgresoTarea progreso = null)
        {
            bool success = true;
            await Task.Factory.StartNew(() =>
            {
                var props = (fieldsToExport != null) ? FieldsToExport(EntitySet.AsQueryable()).Where(x => fieldsToExport.Contains(x.Name)).ToList() : FieldsToExport(EntitySet.AsQueryable());
                if (excludeNotMapped)
                    props = props.Where(p => !Attribute.IsDefined(p, typeof(NotMappedAttribute))).ToList();

                var propsCount = props.Count();
                var workbookPart = exceldoc.WorkbookPart;
                var workbook = workbookPart.Workbook;
                var sheets = workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>();
                var sheet = sheets.FirstOrDefault();
                var worksheetPart = (DocumentFormat.OpenXml.Packaging.WorksheetPart)exceldoc.WorkbookPart.GetPartById(sheet.Id);
                SheetData sheetData = new SheetData();
                worksheetPart.Worksheet = new Worksheet(sheetData);

                Array entity = EntitySet.ToArray();
                try
                {
                    if (sheet != null)
                    {
                        if (Configuration.IncludeHeaders)
                        {
                            var headerRow = new Row();

                            if (Configuration.FieldsList.Count() == 0)
                            {
                                foreach (var prop in props)
                                {

                                    Cell cell4 = new Cell() { DataType = prop.Name.ToEnumCellValue() };
                                    cell4.CellValue = new CellValue(prop.Name);
                                    headerRow.AppendChild(cell4);
                                }
                            }
                            else
                            {
                                foreach (var field in Configuration.FieldsList.ToList())
                                {
                                    Cell cell4 = new Cell() { DataType = field.FieldHeader.ToEnumCellValue() };
                                    cell4.CellValue = new CellValue(!string.IsNullOrEmpty(field.FieldHeader) ? field.FieldHeader.ToExcelValue() : field.FieldSource.ToExcelValue());

                                    headerRow.AppendChild(cell4);
                                }
                            }
                            sheetData.AppendChild(headerRow);
                        }

                        foreach (var v in EntitySet)
                        {
                            if (progreso != null)
                                progreso.IniciarProgreso(EntitySet.Count, 0, "");

                            var cols = from ii in Enumerable.Range(0, propsCount) select props[ii].GetValueOrDefault(v);

                            var row = new Row();
                            foreach (var c in cols)
                            {
                                Cell cell4 = new Cell() { DataType = c.ToEnumCellValue() };
                                cell4.CellValue = new CellValue(c.ToExcelValue());

                                row.AppendChild(cell4);
                            }
                            sheetData.AppendChild(row);
                        }
                    }

                    worksheetPart.Worksheet.Save();
                }
                catch (Exception ex)
                {
                    string d = ex.Message;
                    success = false;
                }

                workbook.Save();
                exceldoc.Close();
                if (progreso != null)
                {
                    progreso.FinalizarProgreso();
                }
            });
            return success;
        }

        /// <summary>
        /// Builds the whole CSV text in memory on a separate task and returns it, with line breaks
        /// between lines and none after the last record.
        /// </summary>
        public async Task<string> EntityToCSV(IQueryable entity)
        {

            var sb = new StringBuilder();

            await Task.Factory.StartNew(() =>
            {
                var props = FieldsToExport(entity);
                var propsCount = props.Count();
                try
                {
                    if (Configuration.IncludeHeaders)
                    {
                        // QuoteName receives the configuration, and Isheader is true only while
                        // the header text is produced and is reset before any record.
                        Configuration.Isheader = true;
                        if (Configuration.QuoteHeaders)
                            sb.Append(string.Join(Configuration.FieldsSeparator, (from ii in Enumerable.Range(0, propsCount) select props[ii].Name.QuoteName(Configuration, "")).ToArray()));
                        else
                            sb.Append(string.Join(Configuration.FieldsSeparator, from ii in Enumerable.Range(0, propsCount) select props[ii].Name));
                    }

                    Configuration.Isheader = false;
                    // Reset here so the line-break logic below treats the first record of this
                    // call as record 0.
                    ActualRecord = 0;

                    foreach (var dr in entity)
                    {
                        try
                        {
                            // Line breaks go before a record rather than after it. With headers,
                            // record 0 gets one to end the header line; without, record 0 starts
                            // the text and each later record gets one. Headers plus two records
                            // give "H", break, "R0", break, "R1".
                            if (ActualRecord == 0 && Configuration.IncludeHeaders)
                                sb.AppendLine();
                            else
                            {
                                if (ActualRecord > 0)
                                    sb.AppendLine();
                            }

                            var all_record_fields = string.Empty;
                            // With QuoteFields each value is null-transformed, turned to text and
                            // passed to QuoteName with its property name. Otherwise, when
                            // FieldsList is non-empty, FormatCsvData gets the field at the same
                            // index, which relies on props following FieldsList position for
                            // position, as FieldsToExport builds it.
                            if (Configuration.QuoteFields)
                                all_record_fields = string.Join(Configuration.FieldsSeparator, (from ii in Enumerable.Range(0, propsCount) select props[ii].GetValue(dr).TransformNull().ToString().QuoteName(Configuration, props[ii].Name)).ToArray());
                            else
                                all_record_fields = string.Join(Configuration.FieldsSeparator, from ii in Enumerable.Range(0, propsCount) select (Configuration.FieldsList.Count > 0 ? (object)props[ii].GetValue(dr).FormatCsvData(Configuration.FieldsList[ii], Configuration) : props[ii].GetValue(dr).TransformNull()));

                            sb.Append(all_record_fields);
                        }
                        catch (Exception ex)
                        {
                            // A record that fails is logged with EstadoValidar and the loop goes
                            // on. Its leading line break is already written, so it leaves an empty
                            // line, and ActualRecord still advances.
                            EstadoValidar.AddInconsistencia("", "", dr, ex);
                        }
                        ActualRecord++;
                    }
                }
                catch (Exception)
                {
                    // Errors outside the per-record try, such as while writing the header, leave
                    // the task faulted and are rethrown to the caller at the await.
                    throw;
                }

            });
            return sb.ToString();
        }


        /// <summary>
        /// Returns the columns in output order. With a configured FieldsList, each field's header
        /// goes through StringToObjectName and is lowercased, then compared with each trimmed,
        /// lowercased property name. The first match is added, and a field with no match adds a
        /// null entry, keeping positions aligned with FieldsList. Without one, all public instance
        /// properties are kept except those whose type is in ExcludedTypes or whose name is in
        /// ExcludedFields.
        /// </summary>
        private List<PropertyInfo> FieldsToExport(IQueryable entity)
        {
            if (entity == null)
            {
                throw new System.ArgumentNullException("entity");
            }


            var entityType = entity.ElementType;
            List<PropertyInfo> props = null;

            if (Configuration.FieldsList.Count > 0)
            {
                props = new List<PropertyInfo>();

                var all_entity_props = entityType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (var field in Configuration.FieldsList.ToList())
                {

                    // Matching uses FieldHeader, not FieldSource: a header that StringToObjectName
                    // turns into "Importe" matches a property named Importe through "importe".
                    var fieldName = field.FieldHeader.StringToObjectName().ToLower();

                    var prop = (from x in all_entity_props
                                where x.Name.ToLower().Trim() == fieldName
                                select x).FirstOrDefault();
                    props.Add(prop);
                }
            }
            else
                props = entityType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                           .Where(x => !Configuration.ExcludedTypes.Contains(x.PropertyType) && !Configuration.ExcludedFields.Contains(x.Name))
                                           .ToList();
            return props;
        }

        /// <summary>
        /// Resolves the type by name inside the assembly loaded as EvvaRex.Modelos.Transaccional.
        /// An unknown name returns an empty list rather than throwing.
        /// </summary>
        public List<PropertyInfo> EntityProps(string entity)
        {
            string nameSpace = "EvvaRex.Modelos.Transaccional";
            // Assembly.Load throws when no assembly of that name can be loaded; only a null from
            // GetType becomes the empty list.
            System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.Load(nameSpace);
            Type t = thisAssembly.GetType($"{nameSpace}.{entity}");
            if (t == null)
                return new List<PropertyInfo>();

            return EntityProps(t);
        }

        /// <summary>
        /// Lists public instance properties minus a fixed set of names. Unlike FieldsToExport, it
        /// ignores Configuration entirely.
        /// </summary>
        public List<PropertyInfo> EntityProps(Type entity)
        {
            var propsIgnored = new[] { "EstadoValidar", "IsValid", "IsSelected", "Estado", "LockPropertyChanged", "Ocupado", "DontHandleOnPropertyChanged", "HandlingMessage", "MyGuid" };
            var props = entity.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var all_props = props.Where(x => !propsIgnored.Contains(x.Name))
                                               .ToList();
            return all_props;
        }

        /// <summary>
        /// Loads the driver by id, with its origins and fields, in one query on a context from
        /// Credentials.DbNoDetectChanges. It returns one configuration per origin, or an empty list
        /// when no driver has that id.
        /// </summary>
        public async Task<List<FieldsToExportConfiguration>> BuildConfig(int driverId)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                List<FieldsToExportConfiguration> configs = new List<FieldsToExportConfiguration>();
                var driver = await context.EvvaRex_ContabilidadDrivers
                       .Include(i => i.EvvaRex_ContabilidadDrivers_Origenes)
                            .Include(i => i.EvvaRex_ContabilidadDrivers_Fields)
                            .Where(x => x.IdDriver == driverId).FirstOrDefaultAsync();

                if (driver != null)
                {
                    foreach (var origen in driver.EvvaRex_ContabilidadDrivers_Origenes.ToList())
                    {
                        var config = NewConfigFromOrigen(origen);
                        // Each origin receives only the driver's fields whose IdOrigen matches it.
                        BuildFieldsList(config, driver.EvvaRex_ContabilidadDrivers_Fields.Where(x => x.IdOrigen == origen.IdOrigen).ToList());
                        // Folder is set only here and not in NewConfigFromOrigen, so
                        // configurations built there leave it as initialised.
                        config.Folder = driver.Descripcion;
                        configs.Add(config);
                    }
                }
                return configs;
            }
        }

        /// <summary>
        /// Appends the fields in ascending Orden and does not clear FieldsList first: rows with
        /// Orden 3, 1, 2 are added as 1, 2, 3 after any existing entries.
        /// </summary>
        private void BuildFieldsList(FieldsToExportConfiguration config, List<EvvaRex_ContabilidadDrivers_Fields> fieldsList)
        {
            var field_list_ordered = fieldsList.OrderBy(o => o.Orden).ToList();

            foreach (var item in field_list_ordered)
            {
                config.FieldsList.Add(new Field(item.FieldSource, item.FieldHeader, item.DecimalPlaces));
            }
        }

        /// <summary>
        /// Copies the origin's separator, quoting, trimming and decimal settings, and casts
        /// IdOrigen to the OrigenesExportarArchivos enum. With loadFields it opens its own context
        /// and loads the fields that match both the origin and its driver; without it FieldsList is
        /// left as the new configuration holds it.
        /// </summary>
        public static FieldsToExportConfiguration NewConfigFromOrigen(EvvaRex_ContabilidadDrivers_Origenes origen, bool loadFields = false)
        {
            FieldsToExportConfiguration config =  new FieldsToExportConfiguration()
            {
                FieldsSeparator = origen.FieldsSeparator,
                IncludeHeaders = origen.IncludeHeaders,
                QuoteFields = origen.QuoteFields,
                FieldsQuoter = origen.FieldsQuoter,
                QuoteHeaders = origen.QuoteHeaders,
                HeadersQuoter = origen.HeadersQuoter,
                QuoteAllTextFields = origen.QuoteAllTextFields,
                RemoveCLRF = origen.RemoveCLRF,
                Trim = origen.Trim,
                Origen = (OrigenesExportarArchivos)origen.IdOrigen,
                ViewName = origen.Vista,
                DecimalSeparator = origen.DecimalSeparator
            };

            if (loadFields)
            {
                using (var context = Credentials.DbNoDetectChanges)
                {
                    var fieldsList = context.EvvaRex_ContabilidadDrivers_Fields.Where(x => x.IdOrigen == origen.IdOrigen && x.IdDriver == origen.IdDriver).ToList();

                    // A new FileGenerator only provides access to the private method;
                    // BuildFieldsList changes the config passed in, not that instance's own
                    // Configuration.
                    new FileGenerator().BuildFieldsList(config, fieldsList);
                }
            }
            return config;

        }

        #endregion

    }
}
