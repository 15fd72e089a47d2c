/*
 * Wraps an EPPlus worksheet together with a map from header names to columns and some row bounds.
 * Cell reads and empty-row checks go through calls on ExcelWorksheet that take that map. Dispose
 * releases the package attached through DisposeWith, if there is one.
 */
using System;
using System.Collections.Generic;
using OfficeOpenXml;

namespace EvvaRex.BussinessObjects
{
    public class WorkSheetInfo : IDisposable
    {
        private ExcelPackage _package;   // ← para poder hacer Dispose

        public ExcelWorksheet ExcelWorksheet { get; set; }
        public int HeadersRow { get; set; }
        public int StartRow { get; set; }
        public int EndRow { get; set; }
        public int TotalRows { get; set; }
        public Dictionary<string, int> Headers { get; set; } = new Dictionary<string, int>();

        public WorkSheetInfo() { }

        public void Dispose()
        {
            _package?.Dispose();
        }

        /// <summary>
        /// Hands ownership of the package to this object so that Dispose closes it. If this is
        /// never called, Dispose does nothing.
        /// </summary>
        internal void DisposeWith(ExcelPackage package)
        {
            _package = package;
        }

        public T GetValue<T>(int row, string header)
            => ExcelWorksheet.GetValue<T>(Headers, row, header);

        public DateTime? GetNullableDate(int row, string header)
            => ExcelWorksheet.GetNullableDate(Headers, row, header);

        /// <summary>
        /// Scans the worksheet's whole used column range from Dimension, not only the mapped header
        /// columns.
        /// </summary>
        public bool IsRowEmpty(int row)
        {
            return ExcelWorksheet.IsRowEmpty(
                row,
                ExcelWorksheet.Dimension.Start.Column,
                ExcelWorksheet.Dimension.End.Column);
        }
    }
}
