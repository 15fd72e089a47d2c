/*
 * Turns an attendance workbook into punch records and defines an in-memory access-control record.
 * ListadoRegistrosDesdeExcel calls LeerPrimeraHoja to open the .xlsx archive and read its first
 * worksheet's XML into text rows. It then parses each date and punch cell with LeerFecha and emits
 * one RegistroControlAccesoImportado per punch. RegistroControlDeAcceso links an identification
 * and a registration time with a payroll cycle and with the current and previous worked shifts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Nomina
{
    public class RegistroControlAccesoImportado : BaseModel
    {
        string _Nombre ;
        string _Identificacion ;
        string _Dept ;
        DateTime _Fecha ;
        /// <summary>
        /// The ten Perfora slots are not filled by ListadoRegistrosDesdeExcel, which puts each
        /// punch into its own record's Fecha instead.
        /// </summary>
        DateTime? _Perfora1 ;
        DateTime? _Perfora2 ;
        DateTime? _Perfora3 ;
        DateTime? _Perfora4 ;
        DateTime? _Perfora5 ;
        DateTime? _Perfora6 ;
        DateTime? _Perfora7 ;
        DateTime? _Perfora8 ;
        DateTime? _Perfora9 ;
        DateTime? _Perfora10 ;

        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre,value); }
        public string Identificacion { get => _Identificacion; set => SetProperty(ref _Identificacion,value); }
        public string Dept { get => _Dept; set => SetProperty(ref _Dept,value); }
        public DateTime Fecha { get => _Fecha; set => SetProperty(ref _Fecha,value); }
        public DateTime? Perfora1 { get => _Perfora1; set => SetProperty(ref _Perfora1,value); }
        public DateTime? Perfora2 { get => _Perfora2; set => SetProperty(ref _Perfora2,value); }
        public DateTime? Perfora3 { get => _Perfora3; set => SetProperty(ref _Perfora3,value); }
        public DateTime? Perfora4 { get => _Perfora4; set => SetProperty(ref _Perfora4,value); }
        public DateTime? Perfora5 { get => _Perfora5; set => SetProperty(ref _Perfora5,value); }
        public DateTime? Perfora6 { get => _Perfora6; set => SetProperty(ref _Perfora6,value); }
        public DateTime? Perfora7 { get => _Perfora7; set => SetProperty(ref _Perfora7,value); }
        public DateTime? Perfora8 { get => _Perfora8; set => SetProperty(ref _Perfora8,value); }
        public DateTime? Perfora9 { get => _Perfora9; set => SetProperty(ref _Perfora9,value); }
        public DateTime? Perfora10 { get => _Perfora10; set => SetProperty(ref _Perfora10,value); }

        /// <summary>
        /// Reads the first sheet of an attendance workbook (.xlsx): a header row, then one row per
        /// person and date with the columns Nombre, Identificacion, Dept, Fecha and up to ten punch
        /// times. Each punch becomes one record whose Fecha is the row's date plus the punch time;
        /// a row without a date keeps the default date, so the caller reports it. A workbook that
        /// cannot be read is reported on validable and gives an empty list.
        /// </summary>
        public static List<RegistroControlAccesoImportado> ListadoRegistrosDesdeExcel(Stream stream, IValidable validable, DateTime importDate)
        {
            var registros = new List<RegistroControlAccesoImportado>();
            List<string[]> filas;
            try
            {
                // Any failure while reading the archive or its XML lands in the catch below, such
                // as a workbook with no worksheet entry or a bad shared-string index.
                filas = LeerPrimeraHoja(stream);
            }
            catch (Exception e)
            {
                validable.EstadoValidar.AddInconsistencia(e);
                return registros;
            }

            // The first row stored in the sheet is taken as the header; rows the workbook omits as
            // empty are absent from filas, so they do not shift this skip.
            foreach (var fila in filas.Skip(1))
            {
                // Returns the trimmed cell text, or null when the row is shorter than the index,
                // so short rows need no bounds checks.
                string Celda(int i) => i < fila.Length ? fila[i]?.Trim() : null;
                // Rows without an Identificacion in column B are skipped entirely.
                if (string.IsNullOrEmpty(Celda(1)))
                    continue;
                // Only the date part of column D is kept; a missing or unparseable date gives
                // default(DateTime).
                var fecha = LeerFecha(Celda(3))?.Date ?? default;
                // Columns E through N, indexes 4 to 13, hold the ten possible punches; empty or
                // unparseable ones are skipped.
                for (var i = 4; i < 14; i++)
                {
                    var perforacion = LeerFecha(Celda(i));
                    if (perforacion == null)
                        continue;
                    // Only the punch's time of day is added to the row's date, so a date cell of
                    // 45000 with a punch of 0.75 gives that date at 18:00. With no date, Fecha
                    // stays default whatever the punch.
                    registros.Add(new RegistroControlAccesoImportado
                    {
                        Nombre = Celda(0),
                        Identificacion = Celda(1),
                        Dept = Celda(2),
                        Fecha = fecha == default ? default : fecha + perforacion.Value.TimeOfDay,
                    });
                }
            }
            return registros;
        }

        // A cell holds an Excel serial number (date, time or both) or a text date or time.
        static DateTime? LeerFecha(string valor)
        {
            if (string.IsNullOrEmpty(valor))
                return null;
            // Numbers are tried first as OLE Automation serials, so a bare 8 is read as serial day
            // 8 at midnight, not as 8 hours.
            if (double.TryParse(valor, NumberStyles.Float, CultureInfo.InvariantCulture, out var serial))
                return DateTime.FromOADate(serial);
            // A text time such as 07:30 becomes DateTime.MinValue plus that span, and the caller
            // uses only its TimeOfDay.
            if (TimeSpan.TryParse(valor, CultureInfo.CurrentCulture, out var hora))
                return DateTime.MinValue + hora;
            // Anything else goes through the current culture's date parsing, so the same text may
            // read differently under other regional settings; if nothing parses, the result is
            // null.
            return DateTime.TryParse(valor, CultureInfo.CurrentCulture, DateTimeStyles.None, out var fecha) ? fecha : null;
        }

        // Rows of the workbook's first sheet as texts by column (A = 0); shared strings are resolved.
        static List<string[]> LeerPrimeraHoja(Stream stream)
        {
            XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            // leaveOpen true keeps the caller's stream open after the archive is disposed.
            using var zip = new ZipArchive(stream, ZipArchiveMode.Read, true);
            var compartidos = new List<string>();
            // The shared-strings part is optional; without it compartidos stays empty, and any
            // cell of type s then fails on its index lookup.
            var sst = zip.GetEntry("xl/sharedStrings.xml");
            // Each si entry joins all its t texts, so rich-text runs come back as one string; its
            // position in the list is the index that cells of type s refer to.
            if (sst != null)
                using (var s = sst.Open())
                    compartidos = XDocument.Load(s).Root.Elements(ns + "si").Select(si => string.Concat(si.Descendants(ns + "t").Select(t => t.Value))).ToList();
            // Prefers sheet1.xml and otherwise takes the first worksheet entry in archive order;
            // First throws if there is none, and the caller records that error.
            var hoja = zip.GetEntry("xl/worksheets/sheet1.xml") ?? zip.Entries.First(e => e.FullName.StartsWith("xl/worksheets/sheet"));
            using var h = hoja.Open();
            var filas = new List<string[]>();
            foreach (var row in XDocument.Load(h).Descendants(ns + "row"))
            {
                var celdas = new SortedDictionary<int, string>();
                foreach (var c in row.Elements(ns + "c"))
                {
                    // Column index from the letters of the cell reference, read in base 26 with A
                    // = 1 and then reduced by one: B3 gives 1, and AB12 gives 1*26+2-1 = 27.
                    var columna = ((string)c.Attribute("r") ?? "").TakeWhile(char.IsLetter).Aggregate(0, (n, l) => n * 26 + char.ToUpperInvariant(l) - 'A' + 1) - 1;
                    // A cell without a reference gets the column after the last one seen in the
                    // row, or 0 if it is the first.
                    if (columna < 0)
                        columna = celdas.Count == 0 ? 0 : celdas.Keys.Last() + 1;
                    var v = (string)c.Element(ns + "v");
                    // Type s looks the text up in the shared strings, and inlineStr joins its t
                    // elements. Every other type keeps the raw v text, so numbers and dates arrive
                    // as Excel serial numbers.
                    celdas[columna] = (string)c.Attribute("t") switch
                    {
                        "s" => compartidos[int.Parse(v, CultureInfo.InvariantCulture)],
                        "inlineStr" => string.Concat(c.Descendants(ns + "t").Select(t => t.Value)),
                        _ => v,
                    };
                }
                // The row array spans up to the last used column and leaves skipped columns null;
                // a row with no cells becomes an empty array.
                var fila = new string[celdas.Count == 0 ? 0 : celdas.Keys.Last() + 1];
                foreach (var celda in celdas)
                    fila[celda.Key] = celda.Value;
                filas.Add(fila);
            }
            return filas;
        }

    }
	/// <summary>
	/// Clase en memoria, siempre y cuando tenga una entrada y una salida cual ciclo tiene predomancia
	/// </summary>
	public class RegistroControlDeAcceso : BaseModel
    {
        public string Identificacion { get; set; }
        public DateTime FechaRegistro { get; set; }
        public Merlin_nm_CiclosDeNomina Ciclo { get; set; }
        public Merlin_Nm_TurnosTrabajados TurnoTrabajado { get; set; }
        public Merlin_Nm_TurnosTrabajados TurnoTrabajadoAnterior { get; set; }
        public DateTime? ImportedDate { get; set; }
    }
}
