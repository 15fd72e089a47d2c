/*
 * Holds one Table entry read from the comparison XML together with the SQL scripts built for it.
 * LoadXML_Data fills the settings, Compare fills the copy, insert and update scripts, and
 * UpdateTarget joins them into one batch. Every setter goes through SetProperty.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace EvvaRex.DbTools
{
    /// <summary>
    /// Modelo de datos para cargar el XML DbToolsCompareData_Tables.xml.
    /// </summary>
    public class DbToolsStage_DataXMLStructure : BaseModelPrimario
    {
        string _TableName;
        /// <summary>
        /// Sort key for the table list, so lower values are compared and updated first.
        /// </summary>
        int _UpdateOrder;
        bool _ForUpdate;
        bool _ForInsert;
        bool _ForDelete;
        /// <summary>
        /// Column names passed to the update script builder.
        /// </summary>
        List<ExcludedColumn> _ExcludedColumns;
        /// <summary>
        /// Extra SQL filter; the placeholder TmpPrefix is replaced with the alias of the copied
        /// rows before use.
        /// </summary>
        string _Condition;

        /// <summary>
        /// UpdateTarget appends the update, insert and drop lines into this same collection before
        /// executing it.
        /// </summary>
        StringCollection _CopyDataScript;
        StringCollection _InsertScript;
        StringCollection _DeleteScript;
        StringCollection _UpdateScript;


        public string TableName
        {
            get { return _TableName; }
            set { SetProperty(ref _TableName, value); }
        }
        public int UpdateOrder
        {
            get { return _UpdateOrder; }
            set { SetProperty(ref _UpdateOrder, value); }
        }
        public bool ForUpdate
        {
            get { return _ForUpdate; }
            set
            {
                SetProperty(ref _ForUpdate, value);
            }
        }
        public bool ForInsert
        {
            get { return _ForInsert; }
            set { SetProperty(ref _ForInsert, value); }
        }
        public bool ForDelete
        {
            get { return _ForDelete; }
            set { SetProperty(ref _ForDelete, value); }
        }
        public List<ExcludedColumn> ExcludedColumns
        {
            get { return _ExcludedColumns; }
            set { SetProperty(ref _ExcludedColumns, value); }
        }
        public string Condition
        {
            get { return _Condition; }
            set { SetProperty(ref _Condition, value); }
        }

        public StringCollection CopyDataScript
        {
            get { return _CopyDataScript; }
            set { SetProperty(ref _CopyDataScript, value); }
        }

        public StringCollection InsertScript
        {
            get { return _InsertScript; }
            set { SetProperty(ref _InsertScript, value); }
        }
        public StringCollection DeleteScript
        {
            get { return _DeleteScript; }
            set { SetProperty(ref _DeleteScript, value); }
        }
        public StringCollection UpdateScript
        {
            get { return _UpdateScript; }
            set { SetProperty(ref _UpdateScript, value); }
        }



    }

    /// <summary>
    /// One Column element from ExcludedColumns, holding its text.
    /// </summary>
    public class ExcludedColumn : BaseModelPrimario
    {
        string _Column;
        public string Column
        {
            get { return _Column; }
            set { SetProperty(ref _Column, value); }
        }
    }
}
