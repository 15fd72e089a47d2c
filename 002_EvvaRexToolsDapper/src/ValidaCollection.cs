using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// The validation set of a record of type T, as ValidateObject runs it.
    /// </summary>
    public class ValidaCollection<T> : List<ValidationItem<T>> where T : BaseModel
    {
        public ValidaCollection(IEnumerable<ValidationItem<T>> validations) : base(validations) { }
    }
}
