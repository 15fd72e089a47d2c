/*
 * Maps ValidFormulaParms keys to column names. The map is filled through the Addparm extension.
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class FormulaAggregatorParms
    {
        public Dictionary<ValidFormulaParms, string> Args = new Dictionary<ValidFormulaParms, string>();

        public FormulaAggregatorParms()
        {
            Args = new Dictionary<ValidFormulaParms, string>();
        }
    }
}
