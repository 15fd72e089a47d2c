/*
 * Collects the SQL text and the positional values of a where clause. GetParmName hands out T0, T1
 * and so on from a counter. GetParms and GetParmsDictionary rebuild the same names from list
 * positions, so each name handed out must be matched by exactly one ParmValues entry, in the same
 * order.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace EvvaRex.Tools.Dapper
{
    public class WhereOBject
    {
        public WhereOBject()
        {
            // Every clause starts with "where ", so an expression that adds nothing leaves only
            // that keyword.
            SqlWhereClause = "where ";
            ParmValues = new List<object>();
        }
        private int ParmIndex { get; set; }
        public string SqlWhereClause { get; set; }
        public List<object> ParmValues { get; set; }
        public string GetParmName()
        {
            // Post-increment: the first call returns T0 and leaves the counter at 1.
            return "T" + (ParmIndex++).ToString().Trim();
        }
        public dynamic GetParms()
        {
            dynamic parms = new ExpandoObject();
            for (int i = 0; i < ParmValues.Count(); i++)
            {
                ((IDictionary<string, object>)parms).Add("T" + i.ToString().Trim(), ParmValues[i]);
            }
            return parms;
        }
        public Dictionary<string, object> GetParmsDictionary()
        {
            Dictionary<string, object> retVal = new Dictionary<string, object>();

            for (int i = 0; i < ParmValues.Count(); i++)
                retVal.Add("T" + i.ToString().Trim(), ParmValues[i]);

            return retVal;
        }
    }
}
