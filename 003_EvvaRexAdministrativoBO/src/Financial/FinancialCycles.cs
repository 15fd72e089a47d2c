/*
 * Builds a comma-separated list of cycle keys from Merlin_Ciclos, starting at the month of a given
 * date. It turns the date into a numeric key made of the year and a two-digit month. It then reads
 * up to the requested number of cycles at or after that key, in ascending key order.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.BO.Financial
{
    public class FinancialCycles
    {
        public static async Task<string> GetCyclesListFromDateAsync(DateTime fromDate, int cycles)
        {
            string CyclesList = string.Empty;
            using (DapperContext context = Cx.Default())
            {
                int Month = fromDate.Month;
                // Pads the month to two digits so the key keeps six digits: month 7 becomes "07"
                // and month 11 stays "11".
                string sMonth = (Month > 9 ? Month.ToString().Trim() : "0" + Month.ToString().Trim());
                int Year = fromDate.Year;
                string sClaveCicloInicial = string.Format("{0}{1}", Year, sMonth);
                // The key is always digits here, so the parse succeeds and the key compares
                // numerically with NumClaveCiclo.
                Decimal.TryParse(sClaveCicloInicial, out decimal ClaveCicloInicial);
                // cycles is an int formatted straight into TOP, so only a number can reach the
                // SQL; a value of 0 returns no rows and the method yields an empty string.
                string cmd = string.Format("select top {0} * \n", cycles) +
                             "    from Merlin_Ciclos \n" +
                             "    where NumClaveCiclo >= @ClaveCicloInicial \n" +
                             "    order by NumClaveCiclo \n";
                List<Merlin_Ciclos> Ciclos = (await context.QueryAsync<Merlin_Ciclos>(cmd, new { @ClaveCicloInicial = ClaveCicloInicial })).ToList();
                foreach (Merlin_Ciclos ciclo in Ciclos)
                {
                    // Prefixes a comma to every key after the first, so keys 1, 2 and 3 would give
                    // "1,2,3"; with no rows the result stays empty.
                    if (string.IsNullOrEmpty(CyclesList))
                        CyclesList += ciclo.NumClaveCiclo.ToString().Trim();
                    else
                        CyclesList += "," + ciclo.NumClaveCiclo.ToString().Trim();
                }
                return CyclesList;
            }
        }
    }
}
