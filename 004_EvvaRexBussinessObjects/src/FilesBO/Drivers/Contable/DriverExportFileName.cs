using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;

/// <summary>
/// Construye los nombres de los archivos de interfaz contable en el formato
/// {Driver}_{Origen}_{FechaIni}-{FechaFin}[_{Prefijos}][_pNN].ext
/// Segmentos con caracteres especiales se normalizan con StringExtension.StringToObjectName.
/// El total se limita a 100 caracteres;
/// los prefijos se acortan con N y +N restantes (ej: PBM-PT-CNBLN+2) y, si aun asi no caben,
/// se trunca la cola de forma que sea posible. El marcador _pNN se agrega al final cuando
/// el origen genera mas de un archivo.
/// </summary>
public static class DriverExportFileName
{
    /// <summary>
    /// Used when maxFileNameLength is null, zero or negative.
    /// </summary>
    public const int DefaultMaxFileNameLength = 100;

    public static string Build(string driverDescripcion, string originDescripcion,
        DateTime? fechaIni, DateTime? fechaFin, string lotePrefijosDescripcion,
        int partNumber, int totalParts, string extension, int? maxFileNameLength = null)
    {
        string driverTag = BuildDriverTag(driverDescripcion);
        string originTag = BuildOriginTag(originDescripcion);
        string dateRange = BuildDateRange(fechaIni, fechaFin);
        // The part marker appears only for multi-part output. Part 3 gives "_p03", and a part
        // number of 0 or below becomes "_p01".
        string partSuffix = totalParts > 1 ? "_p" + Math.Max(1, partNumber).ToString("D2", CultureInfo.InvariantCulture) : string.Empty;
        string ext = NormalizeExtension(extension);
        int maxLength = maxFileNameLength.HasValue && maxFileNameLength.Value > 0 ? maxFileNameLength.Value : DefaultMaxFileNameLength;

        // Prefijo base (nombre originario + _ + fechas). partSuffix y la extension se reservan primero
        // para que la compresion de la lista de prefijos nunca los desplace del tope de caracteres.
        string basePrefix = driverTag + originTag + "_" + dateRange;
        // The 1 subtracted here accounts for the "_" in front of the prefix segment. For example,
        // with a limit of 100, a 40-character base, "_p02" and ".txt", 100 - 40 - 4 - 4 - 1 leaves
        // 51 characters for the prefixes.
        int reserved = maxLength - basePrefix.Length - partSuffix.Length - ext.Length - 1;
        string prefijosSegment = BuildPrefijosSegment(lotePrefijosDescripcion, reserved);

        // An empty segment also drops its underscore separator.
        string raw = string.IsNullOrEmpty(prefijosSegment)
            ? basePrefix + partSuffix + ext
            : basePrefix + "_" + prefijosSegment + partSuffix + ext;

        // Defensa en profundidad: deja el nombre limpio de cualquier caracter invalido.
        return FileHelper.RemoveSpecialFilenameChars(raw, false) ?? raw;
    }

    /// <summary>Driver normalizado (ej: "ImportExport Colombia" -> "ImportExportColombia").</summary>
    public static string BuildDriverTag(string driverDescripcion)
    {
        // Blank input, or input that normalizes to nothing, falls back to "Driver".
        if (string.IsNullOrWhiteSpace(driverDescripcion)) return "Driver";
        string tag = driverDescripcion.Trim().StringToObjectName();
        return string.IsNullOrEmpty(tag) ? "Driver" : tag;
    }

    /// <summary>Origen de dato normalizado (ej: "Nits" -> "Nits", "Movimientos" / "Movimiento" -> "Mov").</summary>
    public static string BuildOriginTag(string originDescripcion)
    {
        if (string.IsNullOrWhiteSpace(originDescripcion)) return "Data";
        string origin = originDescripcion.Trim();
        // Both "Movimientos" and "Movimiento" map to "Mov".
        if (origin.StartsWith("Movimiento", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(origin, "Mov", StringComparison.OrdinalIgnoreCase))
            return "Mov";
        // The "Nit" check also matches anything starting with "Nits".
        if (origin.StartsWith("Nits", StringComparison.OrdinalIgnoreCase) ||
            origin.StartsWith("Nit", StringComparison.OrdinalIgnoreCase))
            return "Nits";
        string tag = origin.StringToObjectName();
        return string.IsNullOrEmpty(tag) ? "Data" : tag;
    }

    private static string BuildDateRange(DateTime? fechaIni, DateTime? fechaFin)
    {
        string start = FormatDate(fechaIni);
        string end = FormatDate(fechaFin);
        return start + "-" + end;
    }

    private static string FormatDate(DateTime? date)
    {
        // A missing date is written as eight zeros, so the range part of the name keeps a fixed
        // width.
        if (!date.HasValue) return "00000000";
        return date.Value.ToANSI(true); // yyyyMMdd
    }

    private static string NormalizeExtension(string extension)
    {
        // A blank extension defaults to ".xlsx". "TXT" becomes ".txt".
        if (string.IsNullOrWhiteSpace(extension)) return ".xlsx";
        string ext = extension.Trim();
        if (!ext.StartsWith(".", StringComparison.Ordinal)) ext = "." + ext;
        return ext.ToLowerInvariant();
    }

    /// <summary>
    /// Une los prefijos con '-' y compresion al estilo PBM-PT-CNBLN+2.
    /// Estrategia: prioriza la cantidad de prefijos restantes (........+N) y, si la cola
    /// por si sola no alcanza, truncar la cola para conservar la mayor parte posible.
    /// </summary>
    private static string BuildPrefijosSegment(string lotePrefijosDescripcion, int availableLength)
    {
        List<string> items = ParsePrefijos(lotePrefijosDescripcion);
        // A zero or negative budget leaves out the prefixes completely.
        if (items.Count == 0 || availableLength <= 0) return string.Empty;
        if (availableLength < 2) return string.Empty; // No cabe ni un prefijo con un marcador de cola.

        List<string> shown = [];
        for (int i = 0; i < items.Count; i++)
        {
            // Adds prefixes greedily while the joined text plus a "+N" count of the prefixes still
            // left fits the budget. For example, with prefixes A, BB and CCC and a budget of 6,
            // the result is "A-BB+1".
            string candidate = shown.Count == 0 ? items[i] : string.Join("-", shown) + "-" + items[i];
            int remaining = items.Count - (i + 1);
            string withTail = remaining > 0 ? string.Format("{0}+{1}", candidate, remaining) : candidate;
            if (withTail.Length <= availableLength)
            {
                shown.Add(items[i]);
                continue;
            }

            // When even the first prefix does not fit, it is cut down and all items are counted in
            // the tail. With a budget of 4 and prefixes PBMXX and PT, the result is "PB+2".
            if (shown.Count == 0)
            {
                // Ni el primer prefijo cabe con el tail: lo truncamos.
                string tailText = string.Format("+{0}", items.Count);
                int budget = Math.Max(0, availableLength - tailText.Length);
                string truncated = budget > 0 ? items[0].Substring(0, Math.Min(budget, items[0].Length)) : string.Empty;
                return string.IsNullOrEmpty(truncated) ? tailText : truncated + tailText;
            }

            // Cortamos en el prefijo actual y reservamos espacio para el marcador de cola.
            int tail = items.Count - shown.Count;
            string headText = string.Join("-", shown);
            string tailText2 = string.Format("+{0}", tail);
            if (headText.Length + tailText2.Length <= availableLength) return headText + tailText2;

            // Si el texto se pasa, truncamos la cabeza y dejamos el marcador.
            int headBudget = Math.Max(0, availableLength - tailText2.Length);
            // Only the head is cut, so the "+N" count always survives.
            string headTruncated = headBudget > 0 ? headText.Substring(0, Math.Min(headBudget, headText.Length)) : string.Empty;
            return headTruncated + tailText2;
        }

        // Reached only when every prefix fits, so no tail is added.
        return string.Join("-", shown);
    }

    private static List<string> ParsePrefijos(string lotePrefijosDescripcion)
    {
        if (string.IsNullOrWhiteSpace(lotePrefijosDescripcion)) return [];
        // Commas, slashes, semicolons, pipes and spaces all act as separators. Duplicates are
        // dropped without regard to case, and the first spelling is kept.
        char[] separators = [',', '/', ';', '|', ' '];
        return lotePrefijosDescripcion
            .Split(separators, StringSplitOptions.RemoveEmptyEntries)
            .Select(p => FileHelper.RemoveSpecialFilenameChars(p.Trim(), true))
            .Where(p => !string.IsNullOrWhiteSpace(p))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();
    }
}
