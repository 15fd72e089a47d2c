/*
 * Holds one spreadsheet column's header text and column identifier; both setters assign through
 * the SetProperty helper inherited from BaseModel.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Excel;

namespace EvvaRex.Modelos.Shared.Excel
{
    public class ExcelHeader : BaseModel
    {
        private string _Header = null;
        public string Header { get => _Header; set => SetProperty(ref _Header, value); }

        private string _ExcelColumnId = null;
        public string ExcelColumnId { get => _ExcelColumnId; set => SetProperty(ref _ExcelColumnId, value); }
    }
}
