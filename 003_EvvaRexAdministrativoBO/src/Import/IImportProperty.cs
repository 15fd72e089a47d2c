/*
 * Describes one importable field: the Excel column and header it is paired with, the target column
 * name and description, the expected value type, the default, and flags for optional and
 * user-hidden fields. It also carries a numeric group, column parameters and a command.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel;

namespace EvvaRex.Administrativo.BO.Import
{
    public interface IImportProperty : INotifyPropertyChanged
    {
        #region Properties

        string ExcelColumn { get; set; }

        string ExcelHeaderLabel { get; set; }

        string ColumnName { get; set; }

        string Description { get; set; }

        bool NotAllowedForUser { get; set; }

        Type ExpectedValueType { get; set; }

        string DefaultValue { get; set; }

        bool IsOptional { get; set; }

        int Group { get; set; }

        ExcelColumnParms ColParms { get; set; }

        DelegateCommandBase LimpiarEmparejamientoCommand { get; set; }
        #endregion
    }
}
