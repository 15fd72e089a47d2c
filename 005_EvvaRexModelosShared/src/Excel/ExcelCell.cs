/*
 * Models one table cell by its column name and header, plus a value with its display text and data
 * type; only Value, DisplayValue and DataType are set through the base SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Excel
{
    public class ExcelCell : BaseModelPrimario
    {
        public  ExcelCell(string header, string columnName)
        {
            // A null header falls back to the column name, so Header is null only when both
            // arguments are null.
            Header   = header ?? columnName;
            Columname = columnName;
        }
        public string Columname { get; set; }
        public string Header { get; set; }
        private string _DisplayValue;
        public string DisplayValue
        {
            get { return _DisplayValue; }
            set { SetProperty(ref _DisplayValue, value); }
        }
        private object _Value;
        public object Value
        {
            get { return _Value; }
            set { SetProperty(ref _Value, value); }
        }

        private Type _DataType;
        public Type DataType
        {
            get => _DataType;
            set => SetProperty(ref _DataType, value);
        }
    }
}
