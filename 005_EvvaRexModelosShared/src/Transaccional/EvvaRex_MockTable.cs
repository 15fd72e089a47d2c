/*
 * Stores one row that pairs a table name with record script text, plus a decimal id; all three are
 * plain columns set through BaseModel.SetProperty, and nothing here reads or runs the script.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_MockTable : BaseModel
    {
    

		#region Propiedades

        private decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }

        private string _TableName;
        public string TableName
        {
            get { return _TableName; }
            set { this.SetProperty(ref _TableName, value); }
        }

        private string _RecordScript;
        public string RecordScript
        {
            get { return _RecordScript; }
            set { this.SetProperty(ref _RecordScript, value); }
        }

		#endregion
}

}
