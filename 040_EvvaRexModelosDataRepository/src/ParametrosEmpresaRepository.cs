/*
 * Reads and writes flexible enterprise parameters stored one row per name, each row holding
 * string, bit, date and numeric value columns. Every update overload loads the row by name in a
 * fresh context, changes one value column, flags just that column as modified, saves, and then
 * calls ParametrosEmpresa.ParametersChanged.
 */
using EvvaRex.Modelos.Transaccional;
using System;
using System.Data.Entity;
using System.Linq;

namespace EvvaRex.Modelos.DataRepository
{
    public static class ParametrosEmpresaRepository
    {
        #region Methods

        public static async System.Threading.Tasks.Task<Merlin_parametrosEmpresa_Flex> GetMerlin_parametrosEmpresa_FlexByName (string ParmName, bool sync = false)
        {
            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                return await GetMerlin_parametrosEmpresa_FlexByName(ParmName, db , sync);
            }

        }

        /// <summary>
        /// Trims the stored name but not the argument: a stored "IVA  " matches "IVA", while " IVA"
        /// matches nothing. With sync true the query runs synchronously and its result is wrapped
        /// in the returned Task.
        /// </summary>
        public static async System.Threading.Tasks.Task<Merlin_parametrosEmpresa_Flex> GetMerlin_parametrosEmpresa_FlexByName(
            string ParmName, EvvaRexEntities context, bool sync = false)
        {
            var query = context.Merlin_parametrosEmpresa_Flex
                        .Where(x => x.StrNombreParametro.Trim() == ParmName);

            return sync ? query.FirstOrDefault() : await query.FirstOrDefaultAsync();

        }

        public static async System.Threading.Tasks.Task UpdateMerlin_parametrosEmpresa_Flex(string ParmName, string SValue)
        {

            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                // The name must exist; a null result makes the assignment below throw.
                var parm = await GetMerlin_parametrosEmpresa_FlexByName(ParmName, db);

                parm.StrValue = SValue;

                // Marking the property explicitly makes this column part of the update without
                // relying on automatic change detection.
                db.Entry(parm).Property("StrValue").IsModified = true;
                await  db.SaveEntityAsync(parm);
                // Runs only after the save completes; if saving throws, no change notification is
                // sent.
                ParametrosEmpresa.ParametersChanged();
            }

            return;

        }

        public static async System.Threading.Tasks.Task UpdateMerlin_parametrosEmpresa_Flex(string ParmName, bool BValue)
        {

            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                var parm = await GetMerlin_parametrosEmpresa_FlexByName(ParmName, db);

                // Same load, mark and save sequence as the string overload, applied to the bit
                // column.
                parm.BitValue = BValue;

                db.Entry(parm).Property("BitValue").IsModified = true;
                await db.SaveEntityAsync(parm);
                ParametrosEmpresa.ParametersChanged();
            }

            return;

        }

        public static async System.Threading.Tasks.Task UpdateMerlin_parametrosEmpresa_Flex(string ParmName, DateTime DValue)
        {

            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                var parm = await GetMerlin_parametrosEmpresa_FlexByName(ParmName, db);

                parm.DatValue = DValue;

                db.Entry(parm).Property("DatValue").IsModified = true;
                await db.SaveEntityAsync(parm);
                ParametrosEmpresa.ParametersChanged();
            }

            return;

        }

        public static async System.Threading.Tasks.Task UpdateMerlin_parametrosEmpresa_Flex(string ParmName, decimal NValue)
        {

            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                var parm = await GetMerlin_parametrosEmpresa_FlexByName(ParmName, db);

                parm.NumValue = NValue;

                db.Entry(parm).Property("NumValue").IsModified = true;
                await db.SaveEntityAsync(parm);
                ParametrosEmpresa.ParametersChanged();
            }

            return;

        }



        #endregion
    }
}
