/*
 * Builds the display data for one spreadsheet header cell: the column letters come from the cell
 * reference and the label from the cell's text. DisplayString joins both with the linked import
 * property's description, and the handler subscribed in the constructor rebuilds it whenever
 * ColumnName, ColumnLabel or IImportProp changes.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using EvvaRex.Administrativo.BO;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;

namespace EvvaRex.Administrativo.BO.Import
{
    public class ExcelColumnParms:BaseModelPrimario
    {
        private string _ColumnLabel;

        /// <summary>
        /// Property names whose change rebuilds DisplayString; DisplayString itself is left out so
        /// rebuilding it does not trigger another rebuild.
        /// </summary>
        public string[] props = new string[] { "ColumnName", "ColumnLabel", "IImportProp" };
        
        public string ColumnLabel
        {
            get { return _ColumnLabel; }
            set
            {
                SetProperty(ref _ColumnLabel, value);
            }
        }

        private string _ColumnName;

        public string ColumnName
        {
            get { return _ColumnName; }
            set
            {
               SetProperty(ref _ColumnName, value);
            }
        }
        private IImportProperty _IImportProp;

        public IImportProperty IImportProp
        {
            get { return _IImportProp; }
            set
            {
                SetProperty(ref _IImportProp, value);
            }
        }

        private string _DisplayString;

        public string DisplayString
        {
            get { return _DisplayString; }
            set
            {
                SetProperty(ref _DisplayString, value);
            }
        }

        public ExcelColumnParms(Cell cell, SharedStringTable sharedstrings)
        {
            // Subscribed first so the two assignments below already rebuild DisplayString, and the
            // column name is read before the cell text because a cell without a value falls back
            // to it.
            PropertyChanged += ColumnParms_PropertyChanged;
            GetColumnName(cell.CellReference);
            GetCellText(cell, sharedstrings);
        }

        private void ColumnParms_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (props.Contains(e.PropertyName))
            {
                // With a null IImportProp the description part is empty, e.g. column B labelled
                // Price gives "[B]: Price" and then a line "->()".
                DisplayString = "[" + ColumnName + "]: " + ColumnLabel + "\r\n->(" + IImportProp?.Description + ")";
            }
        }

        private void GetColumnName(string cellreference)
        {
            // Takes the first run of letters, so reference AB12 yields AB.
            Regex rex = new Regex(@"[A-Za-z]+");
            var match = rex.Match(cellreference);
            ColumnName = match.Value;
        }

        private void GetCellText(Cell cell, SharedStringTable sharedstrings)
        {
            // A shared-string cell stores an index into the shared table (value 3 reads the fourth
            // entry); a cell with no value takes the column letters as its label; any other cell
            // uses its raw text.
            ColumnLabel = cell.DataType != null && cell.DataType.HasValue && cell.DataType == CellValues.SharedString ? sharedstrings.ChildElements[Int32.Parse(cell.CellValue.InnerText)].InnerText : cell.CellValue == null ? ColumnName : cell.CellValue.InnerText;
        }
    }
}
