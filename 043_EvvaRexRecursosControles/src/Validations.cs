using EvvaRex.Modelos.Shared.Extensions;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Validation;

namespace EvvaRex.Recursos.Controles
{
    /// <summary>
    /// Has no members beyond a constructor that does nothing.
    /// </summary>
    public class Validations
    {
        /// <summary>
        /// The default Constructor for the class.
        /// </summary>
        public Validations()
        {

        }
    }
}
