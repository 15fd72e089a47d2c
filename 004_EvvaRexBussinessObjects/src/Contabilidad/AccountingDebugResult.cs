/*
 * Pairs an accounting result with its debug rows. The row list starts empty rather than null.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    public sealed class AccountingDebugResult : BaseModel
    {
        public AccountingResult Result { get; set; }

        public ObservableCollection<AccountingDebugRow> DebugRows { get; set; } = new ObservableCollection<AccountingDebugRow>();
    }
}
