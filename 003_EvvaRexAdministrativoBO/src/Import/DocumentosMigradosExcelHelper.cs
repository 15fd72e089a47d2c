/*
 * Hold spreadsheet data for import: ExcelCell keeps a cell's displayed text, raw value and value
 * type, each raising change notification through SetProperty, while SheetInfo groups a sheet's
 * rows with its column count and validation result.
 */
using EvvaRex.Common;
using EvvaRex.Common.API;
using EvvaRex.FileManager;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Windows;
using EvvaRex.Modelos.Shared.Excel;

namespace EvvaRex.Administrativo.BO.Import
{
    public class ExcelCell : BaseModelPrimario
    {

        string _DisplayValue;

        public string DisplayValue
        {
            get { return _DisplayValue; }
            set { SetProperty(ref  _DisplayValue, value); }
        }


        object _Value;

        public object Value
        {
            get { return _Value; }
            set { SetProperty(ref  _Value, value); }
        }

        Type _DataType;

        public Type DataType
        {
            get { return _DataType; }
            set { SetProperty(ref  _DataType, value); }
        }




    }

    public class SheetInfo
    {
        public List<ExcelRow> Rows { get; set; }
        public int ColumnasCount { get; set; }
        /// <summary>
        /// Carries the inconsistencies found when the sheet's data is validated.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; }


    }
}
