/*
 * Bindable result row holding a decimal Id, a TableName and a RecordScript string, each stored in
 * a private field and set through BaseModel's SetProperty. Nothing in this type reads or runs the
 * script text.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Data.Entity.Core.Objects.DataClasses;

namespace EvvaRex.Modelos.Transaccional
{
    public class GetMockDataByTable_Result : BaseModel
    {
        private decimal _id;
        public decimal Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }
        private string _tableName;
        public string TableName
        {
            get { return _tableName; }
            set { SetProperty(ref _tableName, value); }
        }
        private string _recordScript;
        public string RecordScript
        {
            get { return _recordScript; }
            set { SetProperty(ref _recordScript, value); }
        }
    }
}
