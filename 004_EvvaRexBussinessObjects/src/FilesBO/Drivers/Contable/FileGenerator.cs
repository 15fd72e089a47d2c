/*
 * Exports entity lists or queryables to an Excel workbook through EPPlus or to CSV text, and
 * builds the export configurations those exports use from driver, origin and field rows read
 * through Dapper. Columns come from FieldsToExport in one of two ways. The configured fields can
 * be matched to public properties by name, or, when no fields are configured, it takes every
 * public instance property not excluded. For Excel, each column's Field is looked up again per
 * property by FindFieldForProperty, and WriteEntityExcelCell applies its format, data type and
 * zero-as-null rule. The Configuration property is the default for every export and the only
 * configuration EntityToCSV uses; EntityToCSV also changes Configuration.Isheader and ActualRecord
 * while it runs.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Reflection;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
	public class FileGenerator : BaseModel
	{
		/// <summary>
		/// Defaults to Cx.Default(). BuildConfig works on a clone of this context inside a using
		/// block, so disposing the clone leaves this instance untouched.
		/// </summary>
		public DapperContext Context { get; set; } = Cx.Default();
      public FileGenerator()
		{
			// Both constructors call SetEPPLic before any workbook is created, so every instance
			// is ready for EPPlus whichever constructor built it.
			Configuration = new FieldsToExportConfiguration();
			//Solo si es EPPlus usar esta linea
            ExcelExtensions.SetEPPLic();
		}
		public FileGenerator(FieldsToExportConfiguration conf)
		{
			Configuration = conf;
			//Solo si es EPPlus usar esta linea
            ExcelExtensions.SetEPPLic();
		}
		public FieldsToExportConfiguration Configuration { get; set; }
		/// <summary>
		/// Zero-based index of the record EntityToCSV is writing. It is reset to 0 at the start of
		/// each call and advances even for records that failed, and it decides whether a line break
		/// goes before the next record.
		/// </summary>
		public decimal ActualRecord { get; set; }

		/// <summary>
		/// The whole export, including building the column list, runs inside a
		/// Task.Factory.StartNew task. An exception thrown there reaches the caller through the
		/// await, so a result of true only means the workbook was saved to filePath.
		/// </summary>
		public async Task<bool> EntityToSheet<T>(List<T> entitySet, string filePath, bool excludeNotMapped = false, List<string> fieldsToExport = null, ProgresoTarea progreso = null, FieldsToExportConfiguration config = null)
		{
			await Task.Factory.StartNew(() =>
			{
				progreso = progreso ?? new ProgresoTarea();
				config = config ?? Configuration;

				// Filtering by fieldsToExport keeps the column order of the configuration, not the
				// order of the names passed in. Names are compared with string equality, so
				// "Importe" does not match a property called "importe".
				List<PropertyInfo> props = fieldsToExport == null ? FieldsToExport(entitySet.AsQueryable(),config) : FieldsToExport(entitySet.AsQueryable(), config).Where(x => fieldsToExport.Contains(x.Name)).ToList();
				// NotMapped filtering runs after the column list is built.
				if (excludeNotMapped) props = props.Where(p => !Attribute.IsDefined(p, typeof(NotMappedAttribute))).ToList();

				// Decided once for the whole configuration; when it is false no Field lookup
				// happens per cell and every value is written as is.
				bool metadataPath = ShouldUseExcelFieldMetadata(config);
				List<Field> fieldsList = config.FieldsList;

				using (var package = new ExcelPackage())
				{
					// add a new worksheet to the empty workbook
					var worksheet = package.Workbook.Worksheets.Add("Sheet1");
					// EPPlus cells are 1-based, so the header or the first data row lands in row
					// 1, column 1.
					int row = 1; int col = 1;

					// add headers
					if (config.IncludeHeaders)
					{
						// The header list holds one FindFieldForProperty result per property, so
						// entry i belongs to column i. WriteExcelHeaders moves col past the last
						// header, and the data loop resets it.
						WriteExcelHeaders(worksheet, row, ref col, props, props.Select(p => FindFieldForProperty(p, config)).ToList());
						row++;
					}

					// add data
					foreach (var item in entitySet)
					{
						// Each entity starts again at column 1, so cell positions follow the order
						// of props.
						col = 1;
						for (int i = 0; i < props.Count; i++)
						{
							PropertyInfo prop = props[i];
							object rawVal = prop?.GetValue(item);
							// Metadata is matched to each column through the property it was
							// built from. Columns without a matching field get no metadata and
							// are written raw.
							Field fm = metadataPath ? FindFieldForProperty(prop, config) : null;
							bool colMeta = metadataPath && ColumnHasExcelMetadata(fm);
							WriteEntityExcelCell(worksheet, row, col, rawVal, prop, fm, metadataPath, colMeta);
							col++;
						}
						row++;
					}
					//Se que EPPlus es feo con el autosize
					if (worksheet.Dimension != null)
					{
						// Dimension is null when nothing was written (no headers and no entities),
						// and the formatting below is skipped. Column widths are fitted between 10
						// and 60, and FreezePanes(2, 1) keeps row 1 in view while scrolling.
						worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns(10, 60);
						worksheet.Row(1).Style.WrapText = true;
						worksheet.Row(1).Height = 30;
						worksheet.View.FreezePanes(2, 1);
					}
					package.SaveAs(new FileInfo(filePath));
				}
			});

			return true;
		}

		/// <summary>
		/// Does the same as EntityToSheet, except that the column list and metadata flag are built
		/// before the background task starts. It also reports progress: the entity count at start,
		/// one update per written row, and a finish call once all rows are written.
		/// </summary>
		public async Task<bool> EntityToExcel<T>(List<T> EntitySet,string filePath, bool excludeNotMapped = false, List<string> fieldsToExport = null, ProgresoTarea progreso = null, FieldsToExportConfiguration config = null)
		{
			config = config ?? Configuration;
			progreso = progreso ?? new ProgresoTarea();
			List<PropertyInfo> props = fieldsToExport == null ? FieldsToExport(EntitySet.AsQueryable(), config) : FieldsToExport(EntitySet.AsQueryable(), config).Where(x => fieldsToExport.Contains(x.Name)).ToList();
			if (excludeNotMapped) props = props.Where(p => !Attribute.IsDefined(p, typeof(NotMappedAttribute))).ToList();

			bool metadataPath = ShouldUseExcelFieldMetadata(config);
			List<Field> fieldsList = config.FieldsList;

			await Task.Factory.StartNew(() =>
				{
            using (var package = new ExcelPackage())
				{
					// add a new worksheet to the empty workbook
					var worksheet = package.Workbook.Worksheets.Add("Sheet1");
							int row = 1;
							int col = 1;

					// add headers
					if (config.IncludeHeaders)
					{
									WriteExcelHeaders(worksheet,row,ref col,props,props.Select(p => FindFieldForProperty(p, config)).ToList());
							row++;
					}
							int count = EntitySet.Count;
							// The total is EntitySet.Count, which matches the single
							// ActualizarProgreso call made after each entity row below.
							progreso.IniciarProgreso(count, 0);
					// add data
					foreach (var item in EntitySet)
					{
							col = 1;
							for (int i = 0; i < props.Count; i++)
							{
								var prop = props[i];
								object rawVal = prop?.GetValue(item);
								Field fm = metadataPath ? FindFieldForProperty(prop, config) : null;
								bool colMeta = metadataPath && ColumnHasExcelMetadata(fm);
								WriteEntityExcelCell(worksheet, row, col, rawVal, prop, fm, metadataPath, colMeta);
								col++;
							}
							row++;
							progreso.ActualizarProgreso(0);
						}
						// Progress is finished once all rows are written, before column fitting
						// and saving, so it can report done while the file is still being written.
						progreso.FinalizarProgreso();
						//Se que EPPlus es feo con el autosize
					if (worksheet.Dimension != null)
					{
						worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns(10, 60);
						worksheet.Row(1).Style.WrapText = true;
						worksheet.Row(1).Height = 30;
						worksheet.View.FreezePanes(2, 1);
					}
					package.SaveAs(new FileInfo(filePath));
				}
				});

			return true;
		}

		/// <summary>
		/// col is passed by reference and ends one past the last header. With three properties
		/// starting at column 1 it ends at 4. A null or empty fieldsList writes the property names
		/// instead.
		/// </summary>
		private static void WriteExcelHeaders(ExcelWorksheet worksheet, int row, ref int col, List<PropertyInfo> props, List<Field> fieldsList)
		{
			bool haveList = fieldsList != null && fieldsList.Count > 0;
			if (haveList)
			{
				for (var i = 0; i < props.Count; i++)
				{
					// Header text comes from the field at the same position as the property. It
					// falls back to the property name when there is no such field.
					string headerText = i < fieldsList.Count && fieldsList[i] != null ? fieldsList[i].FieldHeader : props[i]?.Name;
					worksheet.Cells[row, col].Value = headerText;
					col++;
				}
			}
			else
			{
				foreach (PropertyInfo prop in props)
				{
					worksheet.Cells[row, col].Value = prop?.Name;
					col++;
				}
			}
		}

		/// <summary>
		/// Always uses the instance Configuration: it passes null to FieldsToExport, which falls
		/// back to it. Records are separated by line breaks placed before each record, so the text
		/// has no trailing line break.
		/// </summary>
		public async Task<string> EntityToCSV(IQueryable entity)
		{
			var sb = new StringBuilder();
			await Task.Factory.StartNew(() =>
			{
				var props = this.FieldsToExport(entity,null);
				int nroProps = props.Count();
				try
				{
					if (Configuration.IncludeHeaders)
					{
						// Isheader is true only while the header line is built and is cleared
						// before any data row, so anything reading it during the record loop sees
						// false.
						Configuration.Isheader = true;
						if (Configuration.QuoteHeaders)
							sb.Append(string.Join(Configuration.FieldsSeparator, Enumerable.Range(0, nroProps).Cast<int>()
								.Select(ii => props[ii].Name.QuoteName(Configuration, "")).ToArray()));
						else
							sb.Append(string.Join(Configuration.FieldsSeparator, Enumerable.Range(0, nroProps).Cast<int>().
									  Select(ii => props[ii].Name)));
					}

					Configuration.Isheader = false;
					ActualRecord = 0;
					foreach (var dr in entity)
					{
						try
						{
							// Tracing the break: with headers, record 0 gets a break after the
							// header line; without headers, record 0 starts the text; every later
							// record gets a break first. Headers plus two records give header,
							// break, record 0, break, record 1.
							if (ActualRecord == 0 & Configuration.IncludeHeaders) sb.AppendLine(); else
							{
								if (ActualRecord > 0) sb.AppendLine();
							}
							string line = string.Empty;

							// With QuoteFields, each value goes through TransformNull, ToString
							// and QuoteName. Otherwise FormatCsvData receives the matching Field,
							// or a new Field named after the property, so column metadata affects
							// the output only when QuoteFields is off.
							if (Configuration.QuoteFields)
								line = string.Join(Configuration.FieldsSeparator, Enumerable.Range(0, nroProps).Cast<int>()
								.Select(ii => props[ii].GetValue(dr).TransformNull().ToString().QuoteName(Configuration, props[ii].Name)).ToArray());
							else
								line = string.Join(Configuration.FieldsSeparator, Enumerable.Range(0, nroProps).Cast<int>().
								Select(ii => props[ii].GetValue(dr).FormatCsvData(FindFieldForProperty(props[ii], Configuration) ?? new Field(props[ii].Name, props[ii].Name), Configuration)));

							sb.Append(line);
						}
						catch (Exception e)
						{
							// A record that throws while its line is built is recorded through
							// EstadoValidar.AddInconsistencia with the record and the exception,
							// and the export goes on with the next record.
							EstadoValidar.AddInconsistencia("", "", dr, e);
						}
						ActualRecord++;
					}
				}
				catch (Exception)
				{

					// Errors outside the per-record catch, such as in the header line, are
					// rethrown with their stack trace and surface through the await.
					throw;
				}
			});
			return sb.ToString();
		}

		/// <summary>
		/// In configured mode the columns follow FieldsList order. Split-key fields, fields whose
		/// chosen source is blank and fields with no matching property are skipped. A field listed
		/// twice gives the same property twice.
		/// </summary>
		public List<PropertyInfo> FieldsToExport(IQueryable entity, FieldsToExportConfiguration config)
		{
			if (entity == null)
			{
				// config.FieldsList must not be null, because its Count is read with no check.
				throw new ArgumentNullException("entity");
			}
			config = config ?? Configuration;
			Type type = entity.ElementType;
			List<PropertyInfo> fieldsToExport = null;
			if (config.FieldsList.Count > 0)
			{
				fieldsToExport = new List<PropertyInfo>();
				var allProps = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
				var scalarFields = config.FieldsList.ToList();
				foreach (var item in scalarFields)
				{
					if (DriverExportSplitKey.IsSplitKeyField(item))
						continue;
					// FieldExportSourceMode chooses whether FieldHeader or FieldSource names the
					// property; FindFieldForProperty applies the same rule, so columns and their
					// metadata line up.
					var sourceSelec = config.FieldExportSourceMode == FieldsToExportConfiguration.FieldExportSource.FieldHeader
									  ? item.FieldHeader : item.FieldSource;
					if (string.IsNullOrWhiteSpace(sourceSelec))
						continue;
					var fieldName = sourceSelec.StringToObjectName().ToLower();
					// Matching ignores case. If two properties differ only in case, the first
					// returned by reflection wins.
					var prop = allProps.Where(x => x.Name.ToLower().Trim() == fieldName).FirstOrDefault();
					if (prop == null)
						continue;
					fieldsToExport.Add(prop);
				}
			}
			else
			{
				fieldsToExport = new List<PropertyInfo>();
				var allProps = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
				foreach (var item in allProps)
				{
					if (DriverExportSplitKey.IsSplitKeyPropertyName(item.Name))
						continue;
					// ExcludedTypes is checked against the exact declared type, so excluding int
					// does not exclude an int? property.
					if (!(config.ExcludedTypes.Contains(item.PropertyType) || config.ExcludedFields.Contains(item.Name)))
						fieldsToExport.Add(item);
				}
			}
			
			return fieldsToExport;
		}
		/// <summary>
        /// obtener la lista de las propiedades de una entidad de negocios
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public List<PropertyInfo> EntityProps(string entity)
        {
            // The type name is the assembly name plus "." plus entity. An unknown type name yields
            // an empty list, and Assembly.Load throws if the assembly cannot be loaded.
            string assemblyName = "EvvaRex.Modelos.Transaccional";
            var asm = Assembly.Load(assemblyName);
            Type type = asm.GetType(assemblyName + "." + entity);
            if (type == null)
                return new List<PropertyInfo>();
            return EntityProps(type);
        }

        /// <summary>
        /// Returns every public instance property except the nine names listed, compared exactly
        /// and with case.
        /// </summary>
        public List<PropertyInfo> EntityProps(Type entity)
        {
            string[] propsIgnored = new string[] {"EstadoValidar",
                "IsValid", "IsSelected" , "Estado", "LockPropertyChanged",
            "Ocupado", "DontHandleOnPropertyChanged" , "HandlingMessage" , "MyGuid" };
            var props = entity.GetProperties(BindingFlags.Public
                         | BindingFlags.Instance);

            var filteredProps = props.Where(x => !propsIgnored.Contains(x.Name)).ToList();

            return filteredProps;
        }
		/// <summary>
		/// Loads the driver, then all of its origins and fields, and builds one configuration per
		/// origin from the fields of that origin. Folder is set to the driver's description. An
		/// unknown driverId gives an empty list.
		/// </summary>
		public async Task<List<FieldsToExportConfiguration>> BuildConfig(int driverId)
		{
			List<FieldsToExportConfiguration> configs = new List<FieldsToExportConfiguration>();
			using (DapperContext dpCx = Cx.Clone(Context))
			{
				var driver = await dpCx.Select<EvvaRex_ContabilidadDrivers>().Where(x => x.IdDriver == driverId).FirstOrDefaultAsync();
				if (driver != null)
				{
					driver.EvvaRex_ContabilidadDrivers_Origenes = await dpCx.Select<EvvaRex_ContabilidadDrivers_Origenes>().Where(x => x.IdDriver == driverId).ToObservableAsync();
					driver.EvvaRex_ContabilidadDrivers_Fields = await dpCx.Select<EvvaRex_ContabilidadDrivers_Fields>().Where(x => x.IdDriver == driverId).ToObservableAsync();
					foreach (var origen in driver.EvvaRex_ContabilidadDrivers_Origenes.ToList())
					{
						var config = NewConfigFromOrigen(origen);
						BuildFieldsList(config, driver.EvvaRex_ContabilidadDrivers_Fields.Where(x => x.IdOrigen == origen.IdOrigen).ToList());
						config.Folder = driver.Descripcion;
						configs.Add(config);
					}
				}
				return configs;
			}
		}

		private void BuildFieldsList(FieldsToExportConfiguration config, List<EvvaRex_ContabilidadDrivers_Fields> fieldsList)
		{
			// OrderBy is stable, so fields with the same Orden keep the order in which they were
			// loaded.
			var col_order_fields = fieldsList.OrderBy(o => o.Orden).ToList();

			foreach (var field in col_order_fields)
			{
				string fh = field.FieldHeader;
				// A field is dropped when its header or its source, passed through
				// StringToObjectName, names a split-key property; a null header or source is
				// passed to the check as null.
				if (DriverExportSplitKey.IsSplitKeyPropertyName(fh == null ? null : fh.StringToObjectName()) ||
					DriverExportSplitKey.IsSplitKeyPropertyName(field.FieldSource == null ? null : field.FieldSource.StringToObjectName()))
					continue;

				// Fields are appended and config.FieldsList is never cleared, so running this
				// twice on one configuration doubles its columns.
				config.FieldsList.Add(new Field(field.FieldSource, field.FieldHeader, field.DecimalPlaces,
					field.Length, field.FieldType, field.Format, field.TreatZeroAsNull ,field.ExcelDataType));
			}
		}
		/// <summary>
		/// Copies the separator, quoting, CR/LF and trim options from the origin row and casts
		/// IdOrigen to the origin enum. With loadFields, it opens its own default context, reads
		/// the fields for this origin and driver, and reaches the private BuildFieldsList through a
		/// temporary FileGenerator. ExcludeFromExport then runs in every case.
		/// </summary>
		public static FieldsToExportConfiguration NewConfigFromOrigen(EvvaRex_ContabilidadDrivers_Origenes origen, bool loadFields = false)
        {
            var config = new FieldsToExportConfiguration()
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
                Origen = (Modelos.Shared.Enums.OrigenesExportarArchivos)origen.IdOrigen,
                ViewName = origen.Vista,
                DecimalSeparator = origen.DecimalSeparator
            };
            if (loadFields)
            {
                using (DapperContext Context = Cx.Default())
                {
                    var list = Context.Select<EvvaRex_ContabilidadDrivers_Fields>().Where(x => x.IdOrigen == origen.IdOrigen && x.IdDriver == origen.IdDriver).ToList();
                    FileGenerator fg = new FileGenerator();
                    fg.BuildFieldsList(config, list);
                }
            }
            DriverExportSplitKey.ExcludeFromExport(config);
            return config;
		}

		/// <summary>Al menos una columna tiene <c>Format</c> no vacío, <see cref="Field.ExcelDataType"/> explícito o <c>TreatZeroAsNull</c>; el resto puede seguir vacío (tipo inferido).</summary>
		private static bool ShouldUseExcelFieldMetadata(FieldsToExportConfiguration config)
		{
			// A null configuration, or a null or empty field list, turns metadata off. Because
			// ColumnHasExcelMetadata also checks each column, a column without metadata is written
			// raw either way; this flag only spares the per-cell lookups.
			if (config?.FieldsList == null || config.FieldsList.Count == 0) return false;
			return config.FieldsList.Any(f => f != null && ((!string.IsNullOrWhiteSpace(f.Format) || f.ExcelDataType != ExcelDataTypeAuto) || f.TreatZeroAsNull));
		}

		private static bool ColumnHasExcelMetadata(Field field)
		{
			// Applies the same test as ShouldUseExcelFieldMetadata to a single field; a column
			// with no matching Field counts as plain.
			if (field == null) return false;
			return !string.IsNullOrWhiteSpace(field.Format) || field.ExcelDataType != ExcelDataTypeAuto || field.TreatZeroAsNull;
		}

		/// <summary>
		/// Uses the same matching rules as FieldsToExport and returns the first match, or null. It
		/// scans the whole list on every call, and the Excel loops call it once per cell.
		/// </summary>
		private static Field FindFieldForProperty(PropertyInfo prop, FieldsToExportConfiguration config)
		{
			if (prop == null || config?.FieldsList == null) return null;
			foreach (var item in config.FieldsList)
			{
				if (DriverExportSplitKey.IsSplitKeyField(item))
					continue;
				var sourceSelec = config.FieldExportSourceMode == FieldsToExportConfiguration.FieldExportSource.FieldHeader
								  ? item.FieldHeader : item.FieldSource;
				if (string.IsNullOrWhiteSpace(sourceSelec))
					continue;
				if (prop.Name.ToLower().Trim() == sourceSelec.StringToObjectName().ToLower())
					return item;
			}
			return null;
		}

		/// <summary>
		/// Codes stored in Field.ExcelDataType. Auto (0) means the type is taken from the property.
		/// Values other than 2 and 3 fall into the text branch of WriteEntityExcelCell.
		/// </summary>
		private const byte ExcelDataTypeAuto = 0;
		private const byte ExcelDataTypeText = 1;
		private const byte ExcelDataTypeNumber = 2;
		private const byte ExcelDataTypeDate = 3;

		private static void WriteEntityExcelCell(ExcelWorksheet worksheet, int row, int col, object rawValue, PropertyInfo prop, Field fieldMeta, bool metadataPathActive, bool columnUsesMetadata)
		{
			var cell = worksheet.Cells[row, col];
			
			if (!metadataPathActive)
			{
				cell.Value = rawValue;
				return;
			}
			
			if (!columnUsesMetadata)
			{
				cell.Value = rawValue;
				return;
			}

			// An explicit ExcelDataType wins; with Auto, a DateTime property becomes a date column
			// and a numeric one a number column.
			byte tipoEfectivo = fieldMeta.ExcelDataType != ExcelDataTypeAuto ? fieldMeta.ExcelDataType : InferExcelDataTypeFromProperty(prop);
			string numFmt = string.IsNullOrWhiteSpace(fieldMeta.Format) ? null : fieldMeta.Format.Trim();
			// A number column with no Format gets a fixed-digit format built from the field's
			// Length and DecimalPlaces.
			if (tipoEfectivo == ExcelDataTypeNumber && string.IsNullOrWhiteSpace(numFmt))
				numFmt = BuildDefaultNumericExcelFormat(fieldMeta);

			switch (tipoEfectivo)
		{
				case ExcelDataTypeDate:
					// A value that cannot be read as a date leaves the cell empty rather than
					// writing the raw text.
					if (!TryGetDateTime(rawValue, out DateTime dt))
			{
						cell.Value = null;
				return;
			}
					if (fieldMeta.TreatZeroAsNull && IsSentinelDate(dt))
					{
						cell.Value = null;
						return;
					}
					cell.Value = dt;
					// Dates always carry a number format, "dd/mm/yyyy" when the field has none,
					// because Excel would otherwise show the date's serial number.
					cell.Style.Numberformat.Format = !string.IsNullOrEmpty(numFmt) ? numFmt : "dd/mm/yyyy";
					break;
				case ExcelDataTypeNumber:
					if (!TryGetDecimal(rawValue, out decimal num))
					{
						cell.Value = null;
						return;
					}
					// A zero under TreatZeroAsNull leaves the cell empty but still sets the
					// format, so the column is styled the same throughout.
					if (fieldMeta.TreatZeroAsNull && num == 0m)
					{
						cell.Value = null;
						if (!string.IsNullOrEmpty(numFmt)) cell.Style.Numberformat.Format = numFmt;
						return;
					}
					cell.Value = num;
					if (!string.IsNullOrEmpty(numFmt)) cell.Style.Numberformat.Format = numFmt;
					break;
				case ExcelDataTypeText:
				default:
					if (rawValue == null)
			{
						cell.Value = null;
					}
					else if (fieldMeta.TreatZeroAsNull && rawValue is string sValCero && (string.IsNullOrWhiteSpace(sValCero) || sValCero.Trim() == "0"))
			{
						cell.Value = null;
			}
			else
			{
						// ToString stores the value as text, so a number in a text column is not
						// numeric in Excel even when a format is given.
						cell.Value = rawValue.ToString();
				if (!string.IsNullOrEmpty(numFmt)) cell.Style.Numberformat.Format = numFmt;
			}
			break;
		}
		}

		private static byte InferExcelDataTypeFromProperty(PropertyInfo prop)
		{
			if (prop == null) return ExcelDataTypeText;
			// Nullable types are unwrapped first, so int? infers as a number and DateTime? as a
			// date. DateTimeOffset and every other type infer as text.
			Type t = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
			if (t == typeof(DateTime)) return ExcelDataTypeDate;
			if (t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) ||
				t == typeof(short) || t == typeof(byte) || t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort))
				return ExcelDataTypeNumber;
			return ExcelDataTypeText;
		}

		private static string BuildDefaultNumericExcelFormat(Field f)
		{
			// The integer part has Length zeros, or one zero when Length is not positive. For
			// example, Length 5 with DecimalPlaces 2 gives "00000.00", and Length 0 with
			// DecimalPlaces 0 gives "0".
			int lenInt = f.Length > 0 ? f.Length : 1;
			int dec = f.DecimalPlaces > 0 ? f.DecimalPlaces : 0;
			string sinDecimales = new string('0', lenInt);
			if (dec <= 0)
				return sinDecimales;
			return sinDecimales + "." + new string('0', dec);
		}

		private static bool IsSentinelDate(DateTime dt)
		{
			// default(DateTime) and DateTime.MinValue are the same value, so either check matches
			// the unset date.
			if (dt == default(DateTime)) return true;
			if (dt == DateTime.MinValue) return true;
			return false;
		}

		private static bool TryGetDateTime(object raw, out DateTime dt)
		{
			dt = default(DateTime);
			if (raw == null) return false;
			if (raw is DateTime d)
			{
				dt = d;
				return true;
			}
			if (raw is DateTimeOffset dto)
			{
				// A DateTimeOffset keeps only its DateTime part, and its offset is dropped.
				dt = dto.DateTime;
				return true;
			}
			string s = raw.ToString();
			if (string.IsNullOrWhiteSpace(s)) return false;
			// The current culture is tried first, so local formats keep their day and month
			// order. The invariant culture handles the remaining text.
			if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out dt)) return true;
			// Text that the current culture cannot read is tried once more with the invariant
			// culture; only if both fail is the cell left empty.
			if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dt)) return true;
			return false;
		}

		private static bool TryGetDecimal(object raw, out decimal value)
		{
			value = 0m;
			if (raw == null) return false;
			switch (raw)
			{
				case decimal dec:
					value = dec;
					return true;
				case double db:
					// Casting a double or float to decimal throws OverflowException for NaN,
					// infinity or values beyond decimal's range, and the exception leaves
					// WriteEntityExcelCell uncaught.
					value = (decimal)db;
					return true;
				case float fl:
					value = (decimal)fl;
					return true;
				case int i:
					value = i;
					return true;
				case long l:
					value = l;
					return true;
				case short sh:
					value = sh;
					return true;
				case byte by:
					value = by;
					return true;
				case uint ui:
					value = ui;
					return true;
				case ulong ul:
					value = ul;
					return true;
				case ushort us:
					value = us;
					return true;
				default:
		{
					// Any other type is turned into invariant text and parsed with
					// NumberStyles.Any, first with the invariant culture and then with the current
					// one. For example, "1234.5" gives 1234.5.
					string s = Convert.ToString(raw, CultureInfo.InvariantCulture);
					if (string.IsNullOrWhiteSpace(s)) return false;
					return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out value)
						|| decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
	}
	}
		}
	}
}
